using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using AxiWebPDF;
using iTextSharp.text.pdf;
using PrileRia.Model;
using PrileRia.Model.EntityTB;
using PrileRia.Model.TB;
using PrileRia.Model.TB.XMLParse;
using PrileRia.Tool.TB.TouBiao;
using PrileRia.Tool.TB.UserControls;
using Xunit;

namespace PrileRia.Tests
{
    /// <summary>002：文件检查（Validata_T）、签章文件（Create_TBPDF → Create_QianZhang → Create_PDF2），签章后生成标书；投标正文页导入PDF、错误列表</summary>
    [Collection("Global")]
    public class BidCheckTests : IClassFixture<WebDataFixture>
    {
        /// <summary>
        /// Joins each message as page ID, control ID and detail, one per line, so a failed assert
        /// shows every entry.
        /// </summary>
        private static string 列出(System.Collections.Generic.List<CheckMessage> lst)
        {
            return string.Join("\n", lst.Select(m => m.Str页面ID + " " + m.Str控件ID + " " + m.ErrorDetail));
        }

        /// <summary>
        /// Runs the check, which must fail, and requires exactly one error. The whole list goes
        /// into the assert message, so an unexpected extra error shows which page raised it.
        /// </summary>
        private static CheckMessage 唯一错误()
        {
            Project p = BidCheckFixture.P;
            Assert.False(BidCheckFixture.检查());
            Assert.True(p._CheckMessage_Error.Count == 1, 列出(p._CheckMessage_Error));
            return p._CheckMessage_Error[0];
        }

        [Fact]
        public void 完整的投标工程通过检查并生成签章文件()
        {
            Project p = BidCheckFixture.完整工程();
            // 投标正文页上添加的：施组第一章的附件、其他内容、技术标横向打分附件（不采用横向打分）、资格审查其他扫描件
            using (UControl_TBFileMake control = new UControl_TBFileMake())
            {
                Assert.True(control.AddAttach(BidCheckFixture.评审因素[0], BidCheckFixture.写PDF("平面布置图", "施组附件正文")));
                Assert.True(control.ImportFile("其他内容", BidCheckFixture.写PDF("其他", "其他内容正文")));
                Assert.True(control.AddAttach("6.2", BidCheckFixture.写PDF("横向打分附件", "技术标附件正文")));
                Assert.True(control.AddAttach("ZGSCZL_5", BidCheckFixture.写PDF("扫描件", "其他扫描件正文")));
            }
            // Both lists are printed on failure because warnings alone also make the check fail
            // (see the warning-only test below).
            Assert.True(BidCheckFixture.检查(), 列出(p._CheckMessage_Error) + 列出(p._CheckMessage_Warring));

            // A return of 0 is success; the no-key test gets 1. IsImport must read 0 afterwards
            // either way.
            Assert.Equal(0, BidCheckFixture.生成签章文件());
            Assert.Equal(0, p._QianZhangFiles.IsImport);
            Assert.True(p.IsBuildTemplatePDF);
            QianZhangFiles q = p._QianZhangFiles;
            string[] files = { q.投标文件封面_FileFullPath, q.投标函_FileFullPath, p.施工组织设计正文_FileFullPath, q.法定代表人身份证明和授权委托书_FileFullPath,
                q.联合体协议书_FileFullPath, q.项目管理机构_FileFullPath, q.拟分包项目情况表_FileFullPath, q.资格审查资料_FileFullPath, q.业绩资料_FileFullPath };
            foreach (string f in files)
            {
                Assert.Contains(BidCheckFixture.投标人, TestUtil.PdfText(BidCheckFixture.路径(f)));
            }
            string 投标函 = TestUtil.PdfText(BidCheckFixture.路径(q.投标函_FileFullPath));
            // The same bid total must appear both in figures and in capital Chinese characters.
            Assert.Contains("77,662.68", 投标函);
            Assert.Contains("柒万柒仟陆佰陆拾贰元陆角捌分", 投标函);
            string 施组 = TestUtil.PdfText(BidCheckFixture.路径(p.施工组织设计正文_FileFullPath));
            Assert.Contains("编制说明正文", 施组);
            // Text markers in the expected order: chapter, its attachment, next chapter, then
            // other content. A missing marker gives -1.
            int[] 位置 = new[] { "施工方案与技术措施正文", "施组附件正文", "质量管理体系与措施正文", "其他内容正文" }.Select(o => 施组.IndexOf(o)).ToArray();
            // The first index must be above 0 and each index must be below the next. For example,
            // 10, 40, 70, 90 passes, and any -1 after the first breaks the chain.
            Assert.True(位置[0] > 0 && 位置.Zip(位置.Skip(1), (a, b) => a < b).All(o => o), 施组);   // 章节，其附件紧随其后，最后是其他内容
            Assert.EndsWith("其他扫描件正文", TestUtil.PdfText(BidCheckFixture.路径(q.资格审查资料_FileFullPath)).TrimEnd());
            Assert.Contains(BidCheckFixture.项目负责人, TestUtil.PdfText(BidCheckFixture.路径(q.项目管理机构_FileFullPath)));
            Assert.Contains(BidCheckFixture.业绩工程, TestUtil.PdfText(BidCheckFixture.路径(q.业绩资料_FileFullPath)));
            var reader = new PdfReader(BidCheckFixture.路径(q.项目管理机构_FileFullPath));
            // 2 + 3 + 5 × 2 = 15 pages: two forms, three documents for the project lead, and two
            // certificate images for each of five staff.
            Assert.Equal(2 + 3 + 5 * 2, reader.NumberOfPages);   // 组成表、简历表，项目负责人的 3 份资料和五大员（页面上选的同一人）各 2 份证书的图片
            reader.Close();

            // 文件签章，生成标书：三份应急文件（选了业绩）随签章文件生成
            using (AxPDFReader pdf = new AxPDFReader())
                SignFixture.签章(pdf, q.投标文件封面_FileFullPath, q.投标函_FileFullPath, q.法定代表人身份证明和授权委托书_FileFullPath,
                    q.联合体协议书_FileFullPath, q.项目管理机构_FileFullPath, q.资格审查资料_FileFullPath, q.业绩资料_FileFullPath);
            Hashtable ht = new Hashtable();
            string folder = "";
            // 关闭提示框 returns how many prompts it closed. Here 0 means the bid file was built
            // without any prompt, and CreateTBFile must return "1". ht receives the output paths.
            Assert.Equal(0, BidCheckFixture.关闭提示框(() => Assert.Equal("1", new Create_TB().CreateTBFile(ref ht, ref folder, 0))));
            XmlDocument pbtb = new XmlDocument();
            pbtb.Load((string)ht["PBTB_FileFullPath"]);
            // Only the three emergency files are expected, in this order.
            Assert.Equal(new[] { "XMManager", "ZiGeShenCha", "YeJiZiLiao" }, pbtb.SelectNodes("//YingJiFileList/@YingJiFileName").Cast<XmlNode>().Select(n => n.Value));
            Assert.Equal("横向打分附件.pdf", pbtb.SelectSingleNode("//JiShuBiao/TechFileTender/@TechFileTenderFileName").Value);
        }

        [Fact]
        public void 只有警告_检查不通过_错误列表列出警告()
        {
            Project p = BidCheckFixture.完整工程();
            // An empty web address raises only a warning, yet the check still fails with no
            // errors.
            File_TBTemp.LstVal_Set("input383Web", "");
            Assert.False(BidCheckFixture.检查());
            Assert.Empty(p._CheckMessage_Error);

            using (ErrorList list = new ErrorList(null, null))
            {
                // The ErrorList holds exactly one row, and the message is in sub-item 1.
                ListViewItem item = Assert.Single(list.Controls.OfType<ListView>().Single().Items.Cast<ListViewItem>());
                Assert.Equal("【警告】网址没有填写！", item.SubItems[1].Text);
            }
        }

        [Fact]
        public void 签章文件已生成_投标正文页不能导入PDF()
        {
            Project p = BidCheckFixture.完整工程();
            // Sets the flag directly instead of generating signature files; it alone must lock the
            // page.
            p.IsBuildTemplatePDF = true;
            string 保证金 = p._QianZhangFiles.投标保证金_PDFFileFullPath;
            bool ok = true, ok附件 = true;
            using (UControl_TBFileMake control = new UControl_TBFileMake())
                Assert.Equal(2, BidCheckFixture.关闭提示框(() =>   // “签章文件已生成，请先解除锁定！”
                {
                    ok = control.ImportFile("TBBZJ", BidCheckFixture.路径(p.编制说明_FileFullPath));
                    ok附件 = control.AddAttach(BidCheckFixture.评审因素[0], BidCheckFixture.路径(p.编制说明_FileFullPath));
                }));
            Assert.False(ok || ok附件);
            // Neither the deposit file nor the chapter attachments may change.
            Assert.Equal(保证金, p._QianZhangFiles.投标保证金_PDFFileFullPath);
            Assert.Empty(p.Lst_SGFiles[0].Lst_Attach);
        }

        [Fact]
        public void 添加附件_目录树列在施组章节_技术标横向打分附件和资格审查其他扫描件下_没有的章节不添加()
        {
            Project p = BidCheckFixture.完整工程();
            string pdf = BidCheckFixture.写PDF("平面布置图", "附件");
            using (UControl_TBFileMake control = new UControl_TBFileMake())
            {
                // An unknown chapter name is refused.
                Assert.False(control.AddAttach("没有的章节", pdf));
                foreach (string 节点 in new[] { "6.1.2.2", "6.2", "ZGSCZL_5" })
                {
                    // The construction chapter is passed by its review-factor name, but its tree
                    // node is looked up by ID.
                    Assert.True(control.AddAttach(节点 == "6.1.2.2" ? BidCheckFixture.评审因素[1] : 节点, pdf));
                    TreeNode 章节 = Common_Tree.GetTreeNodeByName(节点, control.treeView_TouiaoFileZhiZuo.Nodes);
                    Assert.Equal(new[] { "平面布置图" }, 章节.Nodes.Cast<TreeNode>().Select(n => n.Text));
                }
            }
            // Each of the three lists gets exactly one attachment, stored byte-for-byte as the
            // source PDF.
            foreach (SGZZSJ_Attach a in new[] { Assert.Single(p.Lst_SGFiles.SelectMany(o => o.Lst_Attach)), Assert.Single(p.Lst_SGAttachFiles), Assert.Single(p.Lst_ZGSCZLAttachFiles) })
                Assert.Equal(File.ReadAllBytes(pdf), File.ReadAllBytes(BidCheckFixture.路径(a.Input_FileFullPath)));
        }

        [Theory]
        [InlineData("input01003TouBiaoRen", "01", "input01003TouBiaoRen")]
        [InlineData("GongQi", "0", "GongQi")]
        [InlineData("input381FaRen", "1", "input381FaRen")]
        [InlineData("input396ID", "2", "input396ID")]
        [InlineData("ZYDJ", "9", "ZJSDJ1")]
        public void 缺少必填的表单值_错误记在所在页面(string id, string page, string control)
        {
            BidCheckFixture.完整工程();
            // A single space counts as missing, so the check ignores whitespace-only values.
            File_TBTemp.LstVal_Set(id, " ");
            // For ZYDJ the error names control ZJSDJ1, not the value's ID.
            CheckMessage m = 唯一错误();
            Assert.Equal(page, m.Str页面ID);
            Assert.Equal(control, m.Str控件ID);
        }

        [Theory]
        [InlineData(false, "1")]
        [InlineData(true, "5")]
        public void 投标总价与导入的清单不一致_投标函或清单页报错(bool 改清单, string page)
        {
            Project p = BidCheckFixture.完整工程();
            if (改清单)
            {
                var qd = new XmlDocument();
                qd.Load(BidCheckFixture.路径(p._ComBidGclQdFile.Xml_FileFullPath));
                ((XmlElement)qd.SelectSingleNode("/JingJiBiao/TouBiaoXx")).SetAttribute("Tbzj", "80000.00");
                qd.Save(BidCheckFixture.路径(p._ComBidGclQdFile.Xml_FileFullPath));
            }
            else
            {
                // Here the form value changes instead, so the error lands on the bid letter page
                // (1).
                File_TBTemp.LstVal_Set("input373BaoJia", "80,000.00");
            }
            CheckMessage m = 唯一错误();
            Assert.Equal(page, m.Str页面ID);
            Assert.Contains("投标总价", m.ErrorDetail);
        }

        [Fact]
        public void 缺少施工组织设计章节_施组页报错()
        {
            Project p = BidCheckFixture.完整工程();
            // Removing the second chapter reports page 6.1, with that chapter's factor name as the
            // control.
            p.Lst_SGFiles.RemoveAt(1);
            CheckMessage m = 唯一错误();
            Assert.Equal("6.1", m.Str页面ID);
            Assert.Equal(BidCheckFixture.评审因素[1], m.Str控件ID);
        }

        [Fact]
        public void 没有CA锁_不生成签章文件且IsImport复位()
        {
            Project p = BidCheckFixture.完整工程();
            // With no key, generation returns 1 after the "insert key" prompt and leaves both
            // flags unset.
            BidCheckFixture.插入CA锁(null);
            Assert.Equal(1, BidCheckFixture.生成签章文件());   // “请先插入Key！”
            Assert.Equal(0, p._QianZhangFiles.IsImport);
            Assert.False(p.IsBuildTemplatePDF);
            // No PDFs beyond the inputs may be left in the project folder.
            Assert.Empty(Directory.GetFiles(BidCheckFixture.路径(""), "*.pdf").Select(Path.GetFileName)
                .Except(p.Lst_SGFiles.Select(f => f.Input_FileFullPath)).Except(new[] { p._QianZhangFiles.投标保证金_PDFFileFullPath, p.编制说明_FileFullPath, p._ComBidGclQdFile.PDF_FileFullPath }));
        }
    }
}
