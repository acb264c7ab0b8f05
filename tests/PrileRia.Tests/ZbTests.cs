using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using PrileRia.Model;
using PrileRia.Model.EntityCommon;
using PrileRia.Model.EntityZB;
using PrileRia.Model.ZB;
using PrileRia.Model.ZB.DY;
using Xunit;

namespace PrileRia.Tests
{
    /// <summary>招标端：工程、清单与控制价、招标正文、答疑汇总、正式文件</summary>
    [Collection("Global")]
    public class ZbTests
    {
        private static string Temp(string file)
        {
            return CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, file);
        }

        [Fact]
        public void 工程_保存后打开_转答疑保留原值()
        {
            ZbFixture.NewProject();
            ZbFixture.Val("inp01019", "INPUT", "365日历天");
            string file = Path.Combine(TestUtil.NewTempDir(), "工程.HPZB");
            Assert.True(new FileOp().SaveFile(file));

            Global_ZB._Project = null;
            new FileOp().OpenFile(file);
            Project p = Global_ZB._Project;
            Assert.Equal(ZbFixture.工程名称, p._BasicInfo.ProjectName);
            Assert.Equal("365日历天", WebBrow_Handle.LstVal_Get("inp01019"));
            Assert.NotNull(p.xmld_Html2Word.SelectSingleNode("//*[@id='inp01019']"));

            new FileOp().ZB2DY();
            Assert.True(p._IsDY);
            Assert.Equal(ZbFixture.工程名称, p._BasicInfo_Old.ProjectName);
            Assert.Equal("365日历天", p.List_HtmlEVal_Old.Single(o => o.Html_Id == "inp01019").Html_Value);
        }

        [Fact]
        public void 导入清单和控制价_生成各自的PDF()
        {
            Project p = ZbFixture.NewProject();
            new PDFOp().LoadQDFile(ZbFixture.QdFile(false));
            Assert.EndsWith("_QD.enzf", p._GongChengLiangQD.Xml_FilePath);
            Assert.Contains("招标工程量清单", TestUtil.PdfText(Temp(p._GongChengLiangQD.PDF_FilePath)));

            new PDFOp().LoadKZJFile(ZbFixture.QdFile(true));
            Assert.Empty(p.dtError);
            Assert.Equal("1250.00", p._ZhaoBiaoKongZhiJia.Zbkzj);
            Assert.Contains("招标控制价", TestUtil.PdfText(Temp(p._ZhaoBiaoKongZhiJia.PDFKZJFilePath)));

            //计税方式与工程不同：不导入，清的是控制价的导入标志
            string kzj = ZbFixture.QdFile(true);
            File.WriteAllText(kzj, File.ReadAllText(kzj).Replace("Jsfs=\"1\"", "Jsfs=\"2\""));
            p._ZhaoBiaoKongZhiJia.IsImport = 1;
            using (DialogAnswers answers = new DialogAnswers("OK"))
            {
                new PDFOp().LoadKZJFile(kzj);
                Assert.Equal(new[] { "当前上传的控制价文件的计税方式与工程所选择的计税方式不同，请检查！" }, answers.Messages);
            }
            Assert.Equal(0, p._ZhaoBiaoKongZhiJia.IsImport);
        }

        [Fact]
        public void 控制价与清单不符_报出错误()
        {
            var qd = new XmlDocument();
            qd.Load(ZbFixture.QdFile(false));
            Func<string, string, List<XmlError>> check = (sl, zbkzj) =>
            {
                var kzj = new XmlDocument();
                kzj.Load(ZbFixture.QdFile(true, sl, zbkzj));
                var errors = new List<XmlError>();
                bool ok = true;
                new ValiData_Xml().验证工程量清单2013(kzj, qd, ref errors, ref ok);
                Assert.Equal(errors.Count == 0, ok);
                return errors;
            };
            Assert.Empty(check("500", null));
            XmlError e = Assert.Single(check("600", null));
            Assert.Equal("分部分项清单", e.Catalog);
            Assert.Contains("数量错误(600->500)", e.Prompt);
            e = Assert.Single(check("500", "1300.00"));
            Assert.Equal("控制价总价", e.Catalog);

            //唯一的单位工程编号为空、控制价没有其他项目：照常与清单比对
            Func<bool, XmlDocument> 无编号 = kzj =>
            {
                var x = new XmlDocument();
                x.Load(ZbFixture.QdFile(kzj, "600"));
                ((XmlElement)x.SelectSingleNode("//Dwgcxx")).SetAttribute("Dwgcbh", "");
                if (kzj) x.SelectSingleNode("//Dwgcxx").RemoveChild(x.SelectSingleNode("//Qtxm"));
                return x;
            };
            var errs = new List<XmlError>();
            bool passed = true;
            new ValiData_Xml().验证工程量清单2013(无编号(true), 无编号(false), ref errs, ref passed);
            Assert.Empty(errs);

            //清单项的数量为空：照常检查明细合价
            Func<bool, XmlDocument> 数量为空 = kzj =>
            {
                var x = new XmlDocument();
                x.Load(ZbFixture.QdFile(kzj, "0"));
                ((XmlElement)x.SelectSingleNode("//Qdmx")).SetAttribute("Sl", "");
                return x;
            };
            new ValiData_Xml().验证工程量清单2013(数量为空(true), 数量为空(false), ref errs, ref passed);
            Assert.Empty(errs);
        }

        [Fact]
        public void 检查招标文件_没有项目基本信息_报错()
        {
            Project p = ZbFixture.NewProject();
            p._BasicInfo = null;
            StringBuilder message = new StringBuilder();
            using (DialogAnswers answers = new DialogAnswers("OK"))
            {
                Assert.False(ValiData.checkZBWJ(0, ref message, null));
                Assert.Empty(answers.Messages);
            }
            Assert.Equal("_BasicInfo", p.Dic_ErrorDatas["项目基本信息填写错误！"]);
        }

        [Fact]
        public void 控制价规费行取费基数为空_照常导入()
        {
            Project p = ZbFixture.NewProject();
            //清单和控制价都带一条取费基数为空的规费行（XSD 允许空值）
            Func<string, string> 加规费行 = file =>
            {
                var x = new XmlDocument();
                x.Load(file);
                x.SelectSingleNode("//Dwgcxx").AppendChild(x.CreateElement("Gfsj")).InnerXml = "<GfsjMx Xh=\"1\" Fyxlb=\"1\" Mc=\"规费\" Jsjc=\"\" Qfjs=\"\" Fl=\"\" Je=\"0\" />";
                x.Save(file);
                return file;
            };
            new PDFOp().LoadQDFile(加规费行(ZbFixture.QdFile(false)));

            new PDFOp().LoadKZJFile(加规费行(ZbFixture.QdFile(true)));
            Assert.Empty(p.dtError);
            Assert.Equal("1250.00", p._ZhaoBiaoKongZhiJia.Zbkzj);
        }

        [Fact]
        public void 招标正文和保证金委托书_按选项生成PDF()
        {
            Project p = ZbFixture.NewProject();
            string qd = Temp("清单.enzf");
            File.Copy(ZbFixture.QdFile(false), qd);
            p._GongChengLiangQD.Xml_FilePath = "清单.enzf";
            ZbFixture.Val("inp01019", "INPUT", "365日历天");
            ZbFixture.Val("inp01051", "INPUT", "1");
            ZbFixture.Val("PBBFmethod1", "INPUT", "0");
            ZbFixture.Val("PBMethodSelect2", "INPUT", "1");
            ZbFixture.Val("inp010007", "SELECT", "1");
            ZbFixture.Val("bank1", "DIV", "南京银行城北支行");
            ZbFixture.Val("inp1_10_7", "TBODY", "[{\"trID\":\"10.1\",\"TKMC\":\"踏勘现场\",\"BLNR\":\"不组织\"}]");

            new CreateZWFile().Create_ZB_PDF();

            string text = TestUtil.PdfText(Temp(p._QianZhangFile.ZB_ZWFileFullPath));
            Assert.Contains("第七章 投标文件格式", text);
            Assert.Contains("365日历天", text);
            Assert.Contains("踏勘现场", text);
            Assert.Contains("资格后审合格的投标人", text);
            Assert.DoesNotContain("已通过资格预审", text);
            Assert.DoesNotContain("随机抽取时适用", text);
            Assert.Contains("招标工程量清单", TestUtil.PdfText(Temp(p._QianZhangFile.ZB_QDFileFullPath)));
            string wts = TestUtil.PdfText(Temp(p._QianZhangFile.B_BZJWeiTSFileFullPath));
            Assert.Contains(ZbFixture.工程名称, wts);
            Assert.Contains("南京银行城北支行：", wts);
            Assert.True(p.IsBuildZBTemplatePDF);
        }

        [Fact]
        public void 答疑_对比出修改项_生成修改汇总PDF()
        {
            Project p = ZbFixture.NewProject();
            p._GongChengLiangQD.Xml_FilePath = "清单.enzf";
            p._BasicInfo.BZR_Name = "张三";
            ZbFixture.Val("inp0400001", "TEXTAREA", "暂列金额100万元");
            ZbFixture.Val("inp0400082", "SELECT", "1");
            ZbFixture.Val("inp0400083", "SELECT", "1");
            ZbFixture.Val("inp00002", "INPUT", ZbFixture.标段编号);
            new FileOp().ZB2DY();
            p._BasicInfo.BZR_Name = "李四";
            ZbFixture.Val("inp0400001", "TEXTAREA", "暂列金额120万元");
            ZbFixture.Val("inp0400082", "SELECT", "2");
            ZbFixture.Val("inp00002", "INPUT", "NJ-ZB-002");

            new DY_OP().GetCompareInfoResult(null);
            Assert.Equal(new[] { "招标文件编制人姓名", "项目编号", "2.4 暂列金额的数量及拟用子目的说明", "1.5 本工程质量创建目标及按质论价费用计取标准-工程类别" },
                p.CompareInfoTable.Select(o => o.BiaoTi).ToArray());

            p._DaYiSMWJ.PDFFilePath = "答疑说明.pdf";
            ZbFixture.OnePagePdf(Temp("答疑说明.pdf"), "答疑说明：第一次答疑");
            string text = TestUtil.PdfText(Temp(new CreateZWFile().Create_DYPdf()));
            Assert.Contains("第一次答疑", text);
            Assert.Contains("招标文件修改汇总", text);
            Assert.Contains("暂列金额120万元", text);
        }

        [Fact]
        public void 正式文件_签名后投标端能读出()
        {
            Environment.SetEnvironmentVariable("PRILERIA_CA_DEVICE_DIR", Path.Combine(TestUtil.NewTempDir(), "ca"));
            Project p = ZbFixture.NewProject();
            string kzj = Temp("控制价.enbf");
            File.Copy(ZbFixture.QdFile(true), kzj);
            p._ZhaoBiaoKongZhiJia.XmlKZJFilePath = "控制价.enbf";
            p._ZhaoBiaoKongZhiJia.PDFKZJFilePath = "控制价.pdf";
            ZbFixture.OnePagePdf(Temp("控制价.pdf"), "招标控制价");
            string pbzb = "<XiangMuInfo BiaoDuanBM=\"" + ZbFixture.标段编号 + "\" BiaoDuanMC=\"" + ZbFixture.工程名称 + "\" Version=\"4.0\">"
                + new XmlDocument { InnerXml = File.ReadAllText(ZbFixture.QdFile(false)) }.DocumentElement.OuterXml + "<BiaoShu Jhgq=\"365\" /></XiangMuInfo>";

            string dir = ZbFixture.CreateFiles(pbzb);
            string nzf = Directory.GetFiles(dir, "*.NZF").Single();
            Assert.True(Signed(nzf, "ZB"));
            Assert.True(Signed(Directory.GetFiles(dir, "*.NBF").Single(), "BD"));

            Model.TB.Global_TB._Project = new Model.EntityTB.Project();
            Assert.True(Model.TB.ZBFile.NZB_FileAnalysis.Analysis_ZB(nzf));
            Assert.Equal(ZbFixture.标段编号, Model.TB.Global_TB._Project._ZBFile.BiaoDuanNo);
            Assert.Equal("4.2", Model.TB.Global_TB._Project._ZBFile.Str招标文件版本号);
            Assert.True(File.Exists(CommonUtils.FilePathCombine(Model.TB.Global_TB._Project.TempFileName, "招标文件\\pbzb.xml")));

            p._IsDY = true;
            Assert.True(Signed(Directory.GetFiles(ZbFixture.CreateFiles(pbzb), "*.NCF").Single(), "DY"));
        }

        /// <summary>文件内容（tag + FileContent）的签名能用文件中的公钥验证</summary>
        private static bool Signed(string file, string tag)
        {
            var x = new XmlDocument();
            x.Load(file);
            byte[] content = Convert.FromBase64String(x.DocumentElement[tag + "FileContent"].InnerText);
            return CryptoKitLib.CryptoAgent.VerifyData(content, x.DocumentElement["ZBRPublicKey"].InnerText, x.DocumentElement[tag + "FileDigitalSignal"].InnerText);
        }
    }
}
