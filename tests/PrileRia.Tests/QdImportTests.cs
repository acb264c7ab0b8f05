using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using PrileRia.Model;
using PrileRia.Model.EntityCommon;
using PrileRia.Model.JudgeFile;
using PrileRia.Model.TB;
using PrileRia.Tool.TB.UserControls;
using Xunit;

namespace PrileRia.Tests
{
    /// <summary>已标价工程量清单（.entf）导入：XSD 检查、与招标清单和最高限价比对、复制到工程、投标总价、投标报表 PDF</summary>
    [Collection("Global")]
    public class QdImportTests
    {
        [Fact]
        public void 导入相符的清单_复制到工程_记下投标总价_生成投标报表()
        {
            string entf = QdFixture.NewProject("8");
            Assert.Empty(QdFixture.Import(entf));

            var qd = Global_TB._Project._ComBidGclQdFile;
            Assert.Empty(Global_TB._Project.dtError);
            Assert.Equal("77662.68", Global_TB._Project._BasicInfo.str_TbZj);
            Assert.Equal(entf, qd.Xml_FileFullPathSrc);
            Assert.EndsWith("_QD.entf", qd.Xml_FileFullPath);
            Assert.Equal(File.ReadAllText(entf), File.ReadAllText(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, qd.Xml_FileFullPath)));
            string pdf = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, qd.PDF_FileFullPath);
            Assert.Equal(new[] { pdf }, QdFixture.Pdfs());
            string text = TestUtil.PdfText(pdf);
            Assert.Contains("建设项目投标报价汇总表", text);
            Assert.Contains("综合单价分析表", text);
            Assert.Contains("77,662.68", text);
            Assert.Contains("标段：NJ-2024-001", text);
        }

        [Fact]
        public void 投标总价超过最高限价_报错_不生成PDF()
        {
            string entf = QdFixture.NewProject("7");
            Assert.Equal(new[] { "警告信息：已标价的工程量清单文件符合性检查出现错误！" }, QdFixture.Import(entf));

            XmlError e = Assert.Single(Global_TB._Project.dtError);
            Assert.Equal("投标总价", e.Item);
            Assert.Equal("投标总价：7.77应该小于招标文件最高限价：7.00", e.Prompt);
            Assert.Empty(QdFixture.Pdfs());
            Assert.Equal("", Global_TB._Project._ComBidGclQdFile.Xml_FileFullPath);
            Assert.Null(Global_TB._Project._BasicInfo.str_TbZj);
        }

        [Fact]
        public void 投标正文页导入不符的清单_提示不符的原因()
        {
            string entf = QdFixture.NewProject("7");
            using (UControl_TBFileMake control = new UControl_TBFileMake())
            using (DialogAnswers answers = new DialogAnswers(entf, "OK", "OK"))
            {
                Button 导入 = control.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).OfType<Button>().Single(b => b.Text == "导入已标价工程量清单");
                导入.PerformClick();
                Assert.Equal(new[] { "已标价的工程量清单文件符合性检查出现错误！",
                    "已标价工程量清单与招标文件不符，未导入：\n工程： 原因：符合性错误 事项：投标总价 错误：投标总价：7.77应该小于招标文件最高限价：7.00" }, answers.Messages.Skip(1));
            }
        }

        [Fact]
        public void 清单项与招标清单不同_报错_不生成PDF()
        {
            string entf = QdFixture.NewProject("8", b => QdFixture.Set(b, "//Qdmx[@Qdbm='010101001001']", "Sl", "501"));
            Assert.Equal(new[] { "警告信息：已标价的工程量清单文件符合性检查出现错误！" }, QdFixture.Import(entf));

            XmlError e = Assert.Single(Global_TB._Project.dtError);
            Assert.Equal("分部分项清单", e.Catalog);
            Assert.Equal("清单编码：010101001001 | 序号：1", e.Item);
            Assert.Equal("数量错误(501->500) ", e.Prompt);
            Assert.Empty(QdFixture.Pdfs());
        }

        [Fact]
        public void 清单项数量为空_照常检查明细合价()
        {
            const string 清单项 = "//Qdmx[@Qdbm='010101001001']";
            string entf = QdFixture.NewProject("8", b => QdFixture.Set(b, 清单项, "Sl", ""));
            string pbzb = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, "招标文件\\PBZB.xml");
            var zb = new XmlDocument();
            zb.Load(pbzb);
            QdFixture.Set(zb, 清单项, "Sl", "");
            zb.Save(pbzb);

            QdFixture.Import(entf);
            XmlError e = Assert.Single(Global_TB._Project.dtError, o => o.Catalog == "分部分项清单明细合价");
            Assert.Equal("序号：1 | 清单编码：010101001001", e.Item);
        }

        [Fact]
        public void 不符合XSD的清单_提示原因_不做比对_不生成PDF()
        {
            string entf = QdFixture.NewProject("8", b => b.DocumentElement["TouBiaoXx"].RemoveAttribute("Tbzj"));
            var 上次的错误 = new XmlError { Item = "上次导入" };
            Global_TB._Project.dtError.Add(上次的错误);
            string shown = Assert.Single(QdFixture.Import(entf));

            Assert.StartsWith("消息：选择文件不符合“南京市建设工程网上招投标数据交换标准”", shown);
            Assert.Contains("'Tbzj'", shown);
            Assert.Same(上次的错误, Assert.Single(Global_TB._Project.dtError));
            Assert.Empty(QdFixture.Pdfs());
            Assert.Equal("", Global_TB._Project._ComBidGclQdFile.Xml_FileFullPath);
        }

        /// <summary>三种清单文件按扩展名用各自的 xsd：报表和检查不判空就读的属性缺了就不通过</summary>
        [Theory]
        [InlineData(".entf", "", "", "Pass")]
        [InlineData(".entf", "/JingJiBiao", "Qdgf", "'Qdgf'")]
        [InlineData(".entf", "//Dwgcxx", "SoftName", "'SoftName'")]
        [InlineData(".enzf", "", "", "Pass")]
        [InlineData(".enzf", "/JingJiBiao", "Jsfs", "'Jsfs'")]
        [InlineData(".enbf", "", "", "Pass")]
        [InlineData(".enbf", "//ZhaoBiaoKzXx", "Zbkzj", "'Zbkzj'")]
        public void 清单文件的XSD(string ext, string xpath, string attr, string expected)
        {
            TestUtil.InstallProgramFiles();
            XmlDocument doc = QdFixture.Bid();
            if (ext != ".entf")
            {
                // 招标清单不带价格，招标控制价带价格；两者都是招标人的信息
                XmlElement info = doc.CreateElement(ext == ".enzf" ? "ZhaoBiaoXx" : "ZhaoBiaoKzXx");
                foreach (string a in new[] { "Zbr", "ZbrDb", "Zxr", "ZxrDb", "Bzr", "BzTime", "Fhr", "FhTime", "Zbkzj", "Zgj", "Aqwmf", "Gf", "Zbdlf" })
                    info.SetAttribute(a, "0");
                doc.DocumentElement.ReplaceChild(info, doc.DocumentElement["TouBiaoXx"]);
                if (ext == ".enzf") QdFixture.Remove(doc, QdFixture.价格);
            }
            if (xpath != "") QdFixture.Remove(doc, xpath + "/@" + attr);
            string path = Path.Combine(TestUtil.NewTempDir(), "清单" + ext);
            doc.Save(path);

            string result = new JudgeFileXml().JudgeFileXsd(path);
            if (expected == "Pass") Assert.Equal("Pass", result);
            else Assert.Contains("The required attribute " + expected + " is missing", result);
        }
    }
}
