using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using AxiWebPDF;
using CryptoKitLib;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PrileRia.Model;
using PrileRia.Model.EntityTB;
using PrileRia.Model.TB;
using PrileRia.Pdf;
using PrileRia.Tool.TB.UserControls;
using Xunit;

namespace PrileRia.Tests
{
    /// <summary>签章、生成标书的测试工程：加密锁、投标工程（招标信息、网页数据、网上资料、导入的PDF、扫描件）、程序生成的签章文件、签章</summary>
    internal static class SignFixture
    {
        /// <summary>用户在“文件签章”中签章的PDF（临时目录下的文件名）</summary>
        public static readonly string[] 签章PDF = { "封面.pdf", "投标函.pdf", "授权委托书.pdf", "项目管理机构.pdf", "资格审查.pdf", "业绩.pdf" };

        /// <summary>换一个加密锁设备目录，插入 count 把锁</summary>
        public static string 插入加密锁(int count)
        {
            // Each call starts a new, empty device directory, so earlier keys are gone; count 0
            // leaves no key at all.
            string dir = TestUtil.NewTempDir();
            Environment.SetEnvironmentVariable("PRILERIA_CA_DEVICE_DIR", dir);
            for (int i = 0; i < count; i++) CryptoAgent.CreateKey("示例建设有限公司");
            return dir;
        }

        /// <summary>临时目录下的文件全路径</summary>
        public static string Temp(string name)
        {
            return CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, name);
        }

        /// <summary>新的投标工程（Global_TB._Project），签章文件都已由程序生成、未签章</summary>
        public static Project NewProject()
        {
            TestUtil.InstallProgramFiles();
            插入加密锁(1);
            // Cleared so that p is the project NewFile creates, not one left by an earlier test.
            Global_TB._Project = null;
            new FileOp().NewFile();
            Project p = Global_TB._Project;
            p.StartTime = DateTime.Now;
            p._ZBFile.BiaoDuanNo = "NJ-2024-001";
            p._ZBFile.BiaoDuanName = "南京市某某学校教学楼工程";
            var bs = p._XiangMuInfo._BiaoShu;
            bs.Str招标代理 = "某某咨询公司";
            bs.Str建设单位 = "南京市某某学校";
            bs.Str计税方法 = "一般计税法";
            bs.Str招标方式 = "G";
            bs.Str资格审查方式 = "1";
            bs.Is是否2013清单 = true;
            bs.Is施工组织设计是否要求编制 = true;
            bs.Is是否采用技术标横向打分 = true;

            var qz = p._QianZhangFiles;
            qz.投标文件封面_FileFullPath = "封面.pdf";
            qz.投标函_FileFullPath = "投标函.pdf";
            qz.法定代表人身份证明和授权委托书_FileFullPath = "授权委托书.pdf";
            qz.项目管理机构_FileFullPath = "项目管理机构.pdf";
            qz.资格审查资料_FileFullPath = "资格审查.pdf";
            qz.业绩资料_FileFullPath = "业绩.pdf";
            qz.拟分包项目情况表_FileFullPath = "拟分包.pdf";
            // These paths are relative to TempFileName; Temp joins them.
            p._ComBidGclQdFile.PDF_FileFullPath = "清单.pdf";
            p._ComBidGclQdFile.Xml_FileFullPath = "清单_QD.entf";
            // A minimal list file with just the bidder attributes.
            File.WriteAllText(Temp("清单_QD.entf"), "<JingJiBiao><TouBiaoXx Tbzj=\"0\" Gq=\"\" Zlcn=\"\" Xmjl=\"\" /></JingJiBiao>");
            WritePdf(Temp("清单.pdf"), "清单");

            // 投标正文页上导入的PDF：保证金、施组各章节（评审因素）
            bs.List评审因素列表 = new List<string> { "施工方案", "质量保证措施" };
            PrileRia.Model.TB.ZBFile.PBZB.Init_SGZZJ();
            BidCheckFixture.导入PDF("TBBZJ", "保证金");
            BidCheckFixture.导入PDF("施工方案", "施组1");
            BidCheckFixture.导入PDF("质量保证措施", "施组2");
            // 施组第一章的附件：像投标正文页的“添加附件”按钮那样（UControl_TBFileMake.AddAttach）
            string 附件 = BidCheckFixture.写PDF("平面布置图", "施组附件");
            using (UControl_TBFileMake control = new UControl_TBFileMake())
                Assert.True(control.AddAttach("施工方案", 附件));

            // Name/value pairs for the web page values. The total matches the report total
            // 77,662.68.
            string[] web = { "TBZJ", "77,662.68", "input373BaoJia", "77,662.68", "GongQi", "365", "ZLCN", "合格", "TBBZJ", "10", "XMJL", "王五",
                "ShouQuWeiTuoRen", "李四", "JiShuFuZeRen", "赵六", "select", "51" };
            for (int i = 0; i < web.Length; i += 2) File_TBTemp.LstVal_Set(web[i], web[i + 1]);

            BidCheckFixture.选网上资料();
            // Run last, after every input it reads has been set.
            new Create_QianZhang().Create_QianZhangFile();
            return p;
        }

        /// <summary>一页的PDF（中文字体）</summary>
        public static void WritePdf(string path, string text)
        {
            // FileMode.Create truncates any existing file.
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                Document doc = new Document(PageSize.A4);
                PdfWriter.GetInstance(doc, fs);
                doc.Open();
                doc.Add(new Paragraph(text, ITextPdfHelper.GetFont(12)));
                doc.Close();
            }
        }

        /// <summary>在PDF上加一行字（整个文件重写，像其他PDF工具那样）</summary>
        public static void ChangePdf(string path)
        {
            // The bytes are read first because FileMode.Create on the same path truncates the file
            // before the stamper reads it.
            PdfReader reader = new PdfReader(File.ReadAllBytes(path));
            using (FileStream fs = new FileStream(path, FileMode.Create))
            {
                PdfStamper stamper = new PdfStamper(reader, fs);
                ColumnText.ShowTextAligned(stamper.GetOverContent(1), Element.ALIGN_LEFT, new Phrase("changed"), 50, 50, 0);
                // Close writes the whole file again, so a signature made before no longer matches
                // the content.
                stamper.Close();
            }
        }

        /// <summary>用当前加密锁给临时目录下的PDF签章（打开、签章、保存），默认签全部签章PDF</summary>
        public static void 签章(AxPDFReader reader, params string[] files)
        {
            // With no files given, all six signing PDFs are signed.
            foreach (string file in files.Length == 0 ? 签章PDF : files)
            {
                reader.WebOpenLocalFile(Temp(file));
                // A failed signature or save throws with the file name, and WebClose is skipped.
                if (!reader.WebSignature("投标人印章") || !reader.WebSave()) throw new InvalidOperationException("签章失败：" + file);
                reader.WebClose();
            }
        }
    }
}
