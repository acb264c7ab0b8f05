using System;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PrileRia.Model;
using PrileRia.Model.EntityZB;
using PrileRia.Model.NJCA;
using PrileRia.Model.ZB;

namespace PrileRia.Tests
{
    /// <summary>招标端测试的工程、清单文件和正式文件</summary>
    internal static class ZbFixture
    {
        public const string 标段编号 = "NJ-ZB-001";
        public const string 工程名称 = "南京市某某学校教学楼工程";

        /// <summary>新建招标工程（合理低价法、资格后审、示范合同、简易计税）</summary>
        public static Project NewProject()
        {
            TestUtil.InstallProgramFiles();
            // Tests share Global_ZB through the "Global" collection, so it is reset before
            // NewFile.
            Global_ZB._Project = null;
            new FileOp().NewFile();
            BasicInfo b = Global_ZB._Project._BasicInfo;
            b.BiaoDuanBianHao = 标段编号;
            b.ProjectName = 工程名称;
            b.ZB_DanWeiName = "南京市某某学校";
            b.DL_DanWeiName = "某某招标代理有限公司";
            b.ZBFS = 1;
            b.PBFF = 1;
            b.ZiGeShenChaFS = 2;
            b.txtHeTong = 1;
            b.QD_JiShuiFangFa = 1;
            return Global_ZB._Project;
        }

        /// <summary>页面值（无页面时由 List_HtmlEVal 保存）</summary>
        public static void Val(string id, string type, string value)
        {
            WebBrow_Handle.LstVal_Set(id, type, value, "");
        }

        /// <summary>
        /// 招标清单（.enzf）或招标控制价（.enbf）：一个单位工程、一条清单（单价 2.5）；控制价带费用汇总
        /// </summary>
        public static string QdFile(bool kzj, string sl = "500", string zbkzj = null)
        {
            // The control price total is quantity × 2.5. The default "500" gives 1250.00. sl is
            // parsed with the current culture.
            decimal hj = kzj ? decimal.Parse(sl) * 2.5m : 0;
            // For the bill of quantities hj is 0, so every amount is written as "0.00".
            string je = hj.ToString("0.00");
            string 人员 = "ZbrDb=\"王五\" Zxr=\"某某咨询公司\" ZxrDb=\"赵六\" Bzr=\"李四\" BzTime=\"2024-05-01\" Fhr=\"钱七\" FhTime=\"2024-05-02\"";
            // zbkzj replaces only the header total. For example, "1300.00" disagrees with the
            // 1250.00 line and fee totals.
            string info = kzj
                ? "<ZhaoBiaoKzXx Zbr=\"南京市某某学校\" " + 人员 + " Zbkzj=\"" + (zbkzj ?? je) + "\" Zbdlf=\"0\" Zgj=\"0\" Aqwmf=\"0\" Gf=\"0\" />"
                : "<ZhaoBiaoXx Zbr=\"南京市某某学校\" " + 人员 + " />";
            // Only the control price carries a fee summary. Rows 1 and 6 hold the total and row 4
            // is zero.
            string fywj = !kzj ? "" : "<Fywj><FywjMx Xh=\"1\" Fyxlb=\"1\" Mc=\"分部分项工程费\" Je=\"" + je + "\" Zgj=\"0\" />"
                + "<FywjMx Xh=\"4\" Fyxlb=\"4\" Mc=\"规费\" Je=\"0\" Zgj=\"0\" /><FywjMx Xh=\"6\" Fyxlb=\"6\" Mc=\"工程造价\" Je=\"" + je + "\" Zgj=\"0\" /></Fywj>";
            string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n"
                + "<JingJiBiao Xmmc=\"" + 工程名称 + "\" BiaoDuanNO=\"" + 标段编号 + "\" Qdgf=\"GB50500-2013\" Jsfs=\"1\">" + info
                + "<Dxgcxx Dxgcbh=\"01\" Dxgcmc=\"教学楼\" Je=\"" + je + "\" Zgj=\"0\" Aqwmf=\"0\" Gf=\"0\"><Dwgcxx Dwgcbh=\"0101\" Dwgcmc=\"教学楼土建工程\" Zylb=\"1\">"
                + "<Qdxm><Qdmx Xh=\"1\" Qdbm=\"010101001001\" Mc=\"平整场地\" Xmtz=\"土壤类别：三类土\" Dw=\"m2\" Sl=\"" + sl + "\" Zhdj=\"" + (kzj ? "2.50" : "0") + "\" Zhhj=\"" + je + "\" Zgj=\"0\" /></Qdxm>"
                + "<Qtxm />" + fywj + "</Dwgcxx></Dxgcxx></JingJiBiao>\n";
            // A new folder per call, so earlier files are never overwritten.
            string path = Path.Combine(TestUtil.NewTempDir(), kzj ? "控制价.enbf" : "清单.enzf");
            File.WriteAllText(path, xml);
            return path;
        }

        /// <summary>一页文字的 PDF（如招标人上传的答疑说明）</summary>
        public static string OnePagePdf(string path, string text)
        {
            Document doc = new Document(PageSize.A4);
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                PdfWriter.GetInstance(doc, fs);
                doc.Open();
                // The font comes from the program's helper rather than iTextSharp's default.
                doc.Add(new Paragraph(text, PrileRia.Pdf.ITextPdfHelper.GetFont(12)));
                // Close runs before the stream is disposed, so the PDF is complete when the file
                // closes.
                doc.Close();
            }
            return path;
        }

        /// <summary>
        /// 生成正式文件，同 CreateZBFile.CreateFile 选定文件夹之后的步骤：PBZB 文件夹压缩为 ZB.rar，用加密锁签名，
        /// 写 .NZF（答疑时 .NCF），导入了控制价时再写 .NBF。pbzbXml 代替页面生成的 ZBContent.xml
        /// </summary>
        public static string CreateFiles(string pbzbXml)
        {
            Project p = Global_ZB._Project;
            string pbzb = CommonUtils.FilePathCombine(p.TempFileName, "PBZB");
            Directory.CreateDirectory(pbzb);
            File.WriteAllText(Path.Combine(pbzb, "pbzb.xml"), pbzbXml);
            // Packs PBZB into ZB.rar in the project temp folder. The path below must use the same
            // "ZB" name.
            Common_Compress.CompressRAR_ZB("", pbzb, CommonUtils.FilePathCombine(p.TempFileName, ""), "ZB");
            string rar = CommonUtils.FilePathCombine(p.TempFileName, "ZB.rar");

            // Index 0 picks the first key found in PRILERIA_CA_DEVICE_DIR.
            CryptoKitLib.CryptoAgent signSC = DigitalSignCommon.GetSignSC(0);
            CryptoKitLib.CryptoAgent enSC = DigitalSignCommon.GetEnCryptSC(0);
            DigitalSignCommon.SignFile2(rar, signSC, out string sign);
            DigitalSignCommon.GetCertConext2(signSC, out string cert);
            DigitalSignCommon.GetSelCertEncrypt2(enSC, out string cert2);
            DigitalSignCommon.GetSelCertUnitName2(signSC, out string ou);
            // Verifies right away, so a bad signature fails here rather than when the file is read
            // back.
            if (!DSVerifyCommon.FileVerify2(rar, signSC, cert, sign)) throw new Exception("招标文件验证失败");

            string dir = TestUtil.NewTempDir();
            // Gives names like "[NJ-ZB-001]招标文件电子版.NZF". The separator is a literal backslash.
            string head = dir + "\\[" + p._BasicInfo.BiaoDuanBianHao + "]";
            // An answer project writes .NCF instead of .NZF, never both.
            if (p._IsDY)
                CreateZBFile.CreateDYF(head + "答疑文件.NCF", rar, cert, cert2, sign, ou, p._BasicInfo);
            else
                CreateZBFile.CreateNZF(head + "招标文件电子版.NZF", rar, cert, cert2, sign, ou, p._BasicInfo);
            // The .NBF is written only when a control price file is set. It also takes signSC.
            if (!string.IsNullOrEmpty(p._ZhaoBiaoKongZhiJia.XmlKZJFilePath))
                CreateZBFile.CreateNBF(head + "招标控制价电子版上传文件.NBF", cert, cert2, sign, ou, p._BasicInfo, signSC);
            return dir;
        }
    }
}
