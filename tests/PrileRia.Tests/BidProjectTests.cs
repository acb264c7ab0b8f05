using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using PrileRia.Model;
using PrileRia.Model.EntityTB;
using PrileRia.Model.EntityTB.PBZB;
using PrileRia.Model.TB;
using PrileRia.Model.TB.DYFile;
using PrileRia.Model.TB.UControl;
using PrileRia.Model.TB.ZBFile;
using Xunit;

namespace PrileRia.Tests
{
    /// <summary>投标工程：导入招标文件、保存/打开 .HPTB、导入答疑文件、投标正文目录</summary>
    [Collection("Global")]
    public class BidProjectTests : IClassFixture<BidProjectFixture>
    {
        private readonly BidProjectFixture f;

        public BidProjectTests(BidProjectFixture fixture)
        {
            f = fixture;
            // The environment variable is shared across the collection and other tests change it,
            // so each test points it at this fixture's key.
            f.UseKey();
        }

        /// <summary>
        /// Reads the global project, which FileOp and the fixture replace.
        /// </summary>
        private static Project P { get { return Global_TB._Project; } }

        private static string TempFile(string name)
        {
            return CommonUtils.FilePathCombine(P.TempFileName, name);
        }

        [Fact]
        public void 新建投标_导入招标文件()
        {
            f.NewBid();

            Assert.Equal(BidProjectFixture.BdNo, P._ZBFile.BiaoDuanNo);
            Assert.Equal("示例小区1号楼施工", P._ZBFile.BiaoDuanName);
            BiaoShu bs = P._XiangMuInfo._BiaoShu;
            Assert.Equal("示例置业有限公司", bs.Str建设单位);
            Assert.Equal("1", bs.Str评标办法);
            Assert.Equal("1", bs.Str资格审查方式);
            Assert.Equal("12345678.9", bs.Str本标段最高限价);
            Assert.Equal("2024-06-10T09:30:00", bs.Str开标时间);
            Assert.Equal("不接受", bs.Str是否允许联合体投标);
            Assert.True(bs.Is是否2013清单);
            Assert.Equal(new[] { "施工方案与技术措施", "质量管理体系与措施" }, P.Lst_SGFiles.Select(o => o.TitleName));

            //招标文件解压在工程临时目录下；招标清单(.ENZF)、承诺书已生成
            Assert.True(File.Exists(TempFile("招标文件\\招标文件正文.pdf")));
            XmlDocument enzf = new XmlDocument();
            enzf.Load(TempFile(P._XiangMuInfo.ENZF_FileName));
            Assert.NotNull(enzf.SelectSingleNode("/JingJiBiao/Dxgcxx/Dwgcxx"));
            Assert.True(File.Exists(P._ZBFile.CNS_FileFullPath));
            Assert.NotNull(P.xmld_Temp.SelectSingleNode("/XiangMuInfo/BiaoShu/NetBaseZiLiao"));
        }

        [Fact]
        public void 保存后重新打开_工程还原()
        {
            f.NewBid();
            File_TBTemp.LstVal_Set("TBZJ", "11800000");
            string oldTemp = P.TempFileName;
            string hptb = Path.Combine(TestUtil.NewTempDir(), "示例.HPTB");

            new FileOp().SaveFile(hptb);
            // Cleared so that everything asserted below comes from the saved file.
            Global_TB._Project = null;
            new FileOp().OpenFile(hptb);

            // Reopening unpacks into a new temp folder.
            Assert.NotEqual(oldTemp, P.TempFileName);
            Assert.Equal(hptb, P.FileFullPath);
            Assert.Equal(BidProjectFixture.BdNo, P._ZBFile.BiaoDuanNo);
            Assert.Equal("12345678.9", P._XiangMuInfo._BiaoShu.Str本标段最高限价);
            Assert.Equal("11800000", File_TBTemp.LstVal_Get("TBZJ"));
            Assert.Equal(2, P.Lst_SGFiles.Count);
            Assert.NotNull(P.xmld_Temp.SelectSingleNode("/XiangMuInfo/BiaoShu/NetBaseZiLiao"));
            Assert.True(File.Exists(TempFile("招标文件\\" + P._ZBFile.PBZB_FileFullPath)));
            // The project's FILE.EXT must end with this trailer after reopening.
            Assert.EndsWith("♀1", File.ReadAllText(TempFile("FILE.EXT")));
        }

        [Fact]
        public void 导入答疑文件_更新招标信息()
        {
            f.NewBid();
            string oldEnzf = P._XiangMuInfo.ENZF_FileName;

            // The NCF raises the limit to 12000000 and adds a third factor, which the asserts
            // below check.
            Assert.True(new File_DY().ImportDY(f.Ncf));

            Assert.Equal(f.Ncf, P._DYFile.NCF_FileFullPath_Src);
            Assert.True(File.Exists(TempFile(P._DYFile.NCF_FileFullPath)));
            Assert.Equal("12000000", P._XiangMuInfo._BiaoShu.Str本标段最高限价);
            Assert.Equal(3, P.Lst_SGFiles.Count);
            // The Q&A import writes a new bill-of-quantities file instead of reusing the old name.
            Assert.NotEqual(oldEnzf, P._XiangMuInfo.ENZF_FileName);
            Assert.True(File.Exists(TempFile(P._XiangMuInfo.ENZF_FileName)));

            //基本信息页的文件取自 答疑文件\
            Dictionary<string, object> files = new XMLOP().GetZBFilesList(TempFile("答疑文件\\" + P._ZBFile.PBZB_FileFullPath));
            Assert.Equal("答疑纪要.pdf", files["答疑纪要"]);
            Assert.True(File.Exists(TempFile("答疑纪要.pdf")));
        }

        [Fact]
        public void 投标正文目录树()
        {
            f.NewBid();
            TreeView tv = new TreeView();

            new TBFileMake().Load(new Label(), tv);

            //不接受联合体：无联合体协议书；不评定分离：无定标材料；招标文件版本 4.2：无业绩资料
            Assert.Equal(new[] { "投标文件封面", "投标函及投标函附录", "法定代表人身份证明和授权委托书", "投标保证金", "已标价工程量清单",
                "施工组织设计", "技术标横向打分附件", "项目管理机构", "拟分包项目情况表", "资格审查资料" },
                tv.Nodes.Cast<TreeNode>().Select(n => n.Text));
            TreeNode sg = Common_Tree.GetTreeNodeByName("6.1.2", tv.Nodes);
            Assert.Equal(new[] { "施工方案与技术措施", "质量管理体系与措施" }, sg.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("6.1.2.1", ((TBMenuTreeObject)sg.Nodes[0].Tag).StrID);
            Assert.Equal(3, Common_Tree.GetTreeNodeByName("TouBiaoHan", tv.Nodes).Nodes.Count);
        }

        [Fact]
        public void 招标文件损坏或类型不对_不能导入()
        {
            byte[] nzf = File.ReadAllBytes(f.Nzf);
            string damaged = Path.Combine(TestUtil.NewTempDir(), "损坏.NZF");
            // Keeps the first half of the bytes, so the file is truncated.
            File.WriteAllBytes(damaged, nzf.Take(nzf.Length / 2).ToArray());
            f.NewProject();
            Assert.False(NZB_FileAnalysis.Analysis_ZB(damaged));

            f.NewProject();
            // A valid NCF is still the wrong type for tender import.
            Assert.False(NZB_FileAnalysis.Analysis_ZB(f.Ncf));
        }

        [Fact]
        public void 不是本标段的答疑文件_不导入()
        {
            f.NewBid();

            // Answers OK to both prompts and records their texts in order.
            using (DialogAnswers answers = new DialogAnswers("OK", "OK"))
            {
                Assert.False(new File_DY().ImportDY(f.Nzf));
                Assert.False(new File_DY().ImportDY(f.NcfOther));
                Assert.Equal(new[] { "所选文件不是有效的答疑文件或文件已损坏，不能导入！",
                    "所选答疑文件的标段编号为NJ2024-002，不是本标段（标段编号：" + BidProjectFixture.BdNo + "）的答疑文件，不能导入！" }, answers.Messages);
            }

            // A rejected import leaves no trace: no NCF path, old limit, no Q&A folder.
            Assert.Equal("", P._DYFile.NCF_FileFullPath);
            Assert.Equal("12345678.9", P._XiangMuInfo._BiaoShu.Str本标段最高限价);
            Assert.False(Directory.Exists(TempFile("答疑文件")));
        }
    }
}
