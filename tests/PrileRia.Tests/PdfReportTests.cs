using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using iTextSharp.text.pdf;
using PrileRia.Pdf;
using PrileRia.Pdf.TextSharp;
using Xunit;

namespace PrileRia.Tests
{
    /// <summary>003：清单 XML 生成报表 PDF（投标、招标、标底）</summary>
    [Collection("Global")]
    public class PdfReportTests
    {
        /// <summary>
        /// Loads a fresh copy of sample-bid.xml on every call, so one test's change never reaches
        /// another; change gets the root element.
        /// </summary>
        private static XmlDocument Sample(Action<XmlElement> change = null)
        {
            var doc = new XmlDocument();
            doc.Load(TestUtil.DataFile("sample-bid.xml"));
            change?.Invoke(doc.DocumentElement);
            return doc;
        }

        /// <summary>
        /// attrs holds name/value pairs, so an odd count makes attrs[i + 1] throw. The new element
        /// becomes the first child of the root.
        /// </summary>
        private static void AddInfo(XmlElement root, string name, params string[] attrs)
        {
            XmlElement e = root.OwnerDocument.CreateElement(name);
            for (int i = 0; i < attrs.Length; i += 2) e.SetAttribute(attrs[i], attrs[i + 1]);
            root.InsertBefore(e, root.FirstChild);
        }

        /// <summary>
        /// Name/value pairs for AddInfo; the count must stay even.
        /// </summary>
        private static readonly string[] 招标信息 = { "Zbr", "南京市某某学校", "ZbrDb", "王五", "Zxr", "某某咨询公司", "ZxrDb", "赵六", "Bzr", "李四", "BzTime", "2024-05-01", "Fhr", "钱七", "FhTime", "2024-05-02" };

        /// <summary>
        /// Save returns "" on success and a reason otherwise. Bookmarks are read only when the PDF
        /// was written, so titles stays empty on failure.
        /// </summary>
        private static string Make(BidKind kind, XmlDocument doc, out string result, out List<string> titles)
        {
            string pdf = Path.Combine(TestUtil.NewTempDir(), kind + ".pdf");
            var creater = new PDFCreater(pdf, new HeaderEvent(), new PageMaker_NJ(kind) { XmlDoc清单 = doc, Str标段编号 = "NJ-2024-001" });
            creater.CreatePages();
            result = creater.Save();
            titles = new List<string>();
            if (result == "")
            {
                var reader = new PdfReader(pdf);
                foreach (var b in SimpleBookmark.GetBookmark(reader)) titles.Add((string)b["Title"]);
                reader.Close();
            }
            return pdf;
        }

        [Fact]
        public void 投标报表_每张表都有书签和页眉页脚()
        {
            string pdf = Make(BidKind.投标, Sample(), out string result, out List<string> titles);
            Assert.Equal("", result);
            Assert.Equal(new[] { "投标总价封面", "投标总价扉页", "建设项目投标报价汇总表" }, titles.Take(3).ToArray());
            string text = TestUtil.PdfText(pdf);
            Assert.Contains("表-08", text);
            Assert.Contains("77,662.68", text);
            Assert.Contains("标段：NJ-2024-001", text);
            Assert.Contains("第1页", text);
        }

        [Fact]
        public void 投标报表_暂估价为空的单位工程_进度款合计行的总价在总价列()
        {
            XmlDocument doc = Sample(r =>
            {
                ((XmlElement)r.SelectSingleNode("//FywjMx[@Fyxlb='6']")).SetAttribute("Zgj", "");
                // CloneNode(false) copies the first detail row's attributes without its children.
                // Xh and Zjje are then overwritten so the appended row becomes the total row.
                XmlElement 合计 = (XmlElement)r.SelectSingleNode("//ZjxmjdkzffjMx").CloneNode(false);
                合计.SetAttribute("Xh", "合计");
                合计.SetAttribute("Zjje", "1523.65");
                r.SelectSingleNode("//Zjxmjdkzffj").AppendChild(合计);
            });
            string pdf = Make(BidKind.投标, doc, out string result, out _);
            Assert.Equal("", result);
            Assert.Contains("1523.65", TestUtil.PdfText(pdf));
        }

        [Fact]
        public void 招标报表_从招标信息生成()
        {
            string pdf = Make(BidKind.招标, Sample(r => AddInfo(r, "ZhaoBiaoXx", 招标信息)), out string result, out List<string> titles);
            Assert.Equal("", result);
            Assert.Equal(new[] { "招标工程量清单封面", "招标工程量清单扉页" }, titles.Take(2).ToArray());
            string text = TestUtil.PdfText(pdf);
            Assert.Contains("招标工程量清单", text);
            Assert.Contains("表-08", text);
        }

        [Fact]
        public void 标底报表_汇总表是招标控制价()
        {
            // Adds the control-price pairs after the tender pairs; the array still holds whole
            // pairs.
            var info = 招标信息.Concat(new[] { "Zbkzj", "80000.00", "Zgj", "11000.00", "Aqwmf", "1564.50", "Gf", "2628.22" }).ToArray();
            string pdf = Make(BidKind.标底, Sample(r => AddInfo(r, "ZhaoBiaoKzXx", info)), out string result, out List<string> titles);
            Assert.Equal("", result);
            Assert.Contains("建设项目招标控制价汇总表", titles);
            string text = TestUtil.PdfText(pdf);
            Assert.Contains("建设项目招标控制价汇总表", text);
            Assert.DoesNotContain("建设项目投标报价汇总表", text);
        }

        [Fact]
        public void 非13清单_没有页面_Save返回原因()
        {
            // Without Qdgf the list is not a 2013 list, so Save must return a non-empty reason
            // instead of "".
            Make(BidKind.投标, Sample(r => r.RemoveAttribute("Qdgf")), out string result, out _);
            Assert.NotEqual("", result);
        }

        [Fact]
        public void 清单文件不存在_抛出异常()
        {
            // Assert.Throws needs exactly System.Exception; a subclass would fail the test even
            // with the same message.
            var ex = Assert.Throws<Exception>(() => XmlEntityHelper.Instance.Init(Path.Combine(TestUtil.NewTempDir(), "none.xml")));
            Assert.Equal("XML文件无效！", ex.Message);
        }
    }
}
