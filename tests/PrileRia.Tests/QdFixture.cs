using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using PrileRia.Model;
using PrileRia.Model.EntityTB;
using PrileRia.Model.TB;

namespace PrileRia.Tests
{
    /// <summary>已标价工程量清单导入的测试数据：由 sample-bid.xml 得到的投标清单、带招标文件（PBZB.xml）的投标工程</summary>
    internal static class QdFixture
    {
        /// <summary>sample-bid.xml 补齐符合性检查要读的内容：招标代理费、暂估材料的人材机ID（及按单价算出的含量合价）；不带甲供、承包人材料</summary>
        public static XmlDocument Bid()
        {
            var doc = new XmlDocument();
            doc.Load(TestUtil.DataFile("sample-bid.xml"));
            // Set changes every match. An XPath that matches nothing changes nothing, without
            // error.
            Set(doc, "//TouBiaoXx", "Zbdlf", "0");
            Set(doc, "//ClzgMx[@Clbh='01010100']", "RcjId", "R1");
            Set(doc, "//ClzgMx[@Clbh='80210105']", "RcjId", "R2");
            Set(doc, "//QdxrcjhlMx[@RcjId='R1']", "Rcjhj", "66.80");
            Set(doc, "//QdxrcjhlMx[@RcjId='R2']", "Rcjhj", "33.35");
            // One union XPath removes both supplied-material sections.
            Remove(doc, "//Fbrgycl | //Cbrgycl");
            return doc;
        }

        public static void Set(XmlDocument doc, string xpath, string name, string value)
        {
            foreach (XmlElement e in doc.SelectNodes(xpath)) e.SetAttribute(name, value);
        }

        /// <summary>删去节点或属性</summary>
        public static void Remove(XmlDocument doc, string xpath)
        {
            foreach (XmlNode n in doc.SelectNodes(xpath))
            {
                // In System.Xml an attribute's ParentNode is null, so attributes are removed
                // through their OwnerElement.
                if (n is XmlAttribute a) a.OwnerElement.RemoveAttributeNode(a);
                else n.ParentNode.RemoveChild(n);
            }
        }

        /// <summary>招标清单里没有的价格</summary>
        public const string 价格 = "//Qdmx/@Zhdj | //Qdmx/@Zhhj | //DjCsMx/@Zhdj | //DjCsMx/@Zhhj | //Dxgcxx/@Je | //ZjCsMx/@Je";

        /// <summary>
        /// 新的投标工程（Global_TB._Project），招标文件\PBZB.xml 里是最高限价（万元）和投标清单去掉价格后的招标清单；
        /// 投标清单按 changeBid 改过后写成 .entf，返回其路径
        /// </summary>
        public static string NewProject(string 最高限价, Action<XmlDocument> changeBid = null)
        {
            TestUtil.InstallProgramFiles();
            var p = new Project { TempFileName = TestUtil.NewTempDir() };
            p._ZBFile.PBZB_FileFullPath = "PBZB.xml";
            p._ZBFile.BiaoDuanNo = "NJ-2024-001";
            p._XiangMuInfo.ENZF_FileName = "招标清单文件.ENZF";
            p._XiangMuInfo._BiaoShu.Is是否2013清单 = true;
            Global_TB._Project = p;

            XmlDocument bid = Bid();
            var pbzb = new XmlDocument();
            XmlElement root = pbzb.CreateElement("XiangMuInfo");
            pbzb.AppendChild(root);
            // XianJia is in 万元. The bid total of 77,662.68 yuan is 7.77 万元, so "8" passes the
            // ceiling check and "7" fails it.
            root.AppendChild(pbzb.CreateElement("BiaoShu")).Attributes.Append(pbzb.CreateAttribute("XianJia")).Value = 最高限价;
            // The deep copy is taken before changeBid runs, so the tender list keeps the original
            // values.
            root.AppendChild(pbzb.ImportNode(bid.DocumentElement, true));
            Remove(pbzb, "//TouBiaoXx | //Fywj | " + 价格);
            pbzb.Save(CommonUtils.FilePathCombine(p.TempFileName, "招标文件\\PBZB.xml"));

            // Only the bid is changed, after the tender file is saved, so each change creates a
            // mismatch with it.
            changeBid?.Invoke(bid);
            string entf = Path.Combine(TestUtil.NewTempDir(), "已标价工程量清单.entf");
            bid.Save(entf);
            return entf;
        }

        /// <summary>
        /// 导入清单。出错时 CommonMessageBox 弹出模态消息框（Mono 的 MessageBoxForm，在本线程的消息循环里运行，xvfb 下会一直等着）：
        /// 本线程的计时器记下它的标题和文字并关掉它。返回弹出过的消息（"标题：文字"）
        /// </summary>
        public static List<string> Import(string entf)
        {
            var shown = new List<string>();
            // This timer ticks on the calling thread's loop, which the modal box runs, so it fires
            // while LoadTBQDFile is blocked.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate
                {
                    // ToList comes before Close because closing a form changes OpenForms.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        // Forms without msgbox_text are recorded as the title followed by "：" with
                        // nothing after it.
                        shown.Add(f.Text + "：" + text?.GetValue(f));
                        f.Close();
                    }
                };
                timer.Start();
                new PDFOp().LoadTBQDFile(entf);
            }
            return shown;
        }

        /// <summary>工程临时文件夹里的 PDF</summary>
        public static string[] Pdfs()
        {
            return Directory.GetFiles(Global_TB._Project.TempFileName, "*.pdf", SearchOption.AllDirectories);
        }
    }
}
