using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PrileRia.Model;
using PrileRia.Model.EntityTB;
using PrileRia.Model.TB;
using PrileRia.Tool.TB.TouBiao;
using Xunit;

namespace PrileRia.Tests
{
    /// <summary>程序：开始窗口的新建、打开；主窗口的菜单 新建、打开、保存、导出工程量清单</summary>
    [Collection("Global")]
    public class ProgramTests : IClassFixture<ProgramFixture>
    {
        private readonly ProgramFixture f;

        public ProgramTests(ProgramFixture fixture)
        {
            f = fixture;
        }

        private static Project P { get { return Global_TB._Project; } }

        private static ToolStripItem Menu(TB_Main main, string name)
        {
            MenuStrip menu = (MenuStrip)main.Controls.Find("menu_top", true)[0];
            return menu.Items[name] ?? ((ToolStripMenuItem)menu.Items["Export"]).DropDownItems[name];
        }

        private string SaveAs(string name)
        {
            string hptb = Path.Combine(f.Dir, name);
            new FileOp().SaveFile(hptb);
            P.FileFullPath = hptb;
            return hptb;
        }

        [Fact]
        public void 开始窗口_新建投标文件()
        {
            f.NewBid();

            Assert.Equal("NJ2024-001", P._ZBFile.BiaoDuanNo);
            Assert.Equal("12345678.9", P._XiangMuInfo._BiaoShu.Str本标段最高限价);
            Assert.NotNull(P.xmld_Temp.SelectSingleNode("/XiangMuInfo/BiaoShu"));
            Assert.Equal("", P.FileFullPath);

            //基本信息页列出招标书的基本信息
            using (TB_Main main = new TB_Main())
            {
                Func<Control, IEnumerable<Control>> all = null;
                all = c => c.Controls.Cast<Control>().SelectMany(o => new[] { o }.Concat(all(o)));
                ListViewItem item = all(main).OfType<ListView>().SelectMany(l => l.Items.Cast<ListViewItem>()).Single(i => i.Text == "评 标 办 法：");
                Assert.Equal("综合评估法", item.SubItems[1].Text);
            }
        }

        [Fact]
        public void 开始窗口_招标文件损坏或不是招标文件_提示且不进入主窗口()
        {
            byte[] nzf = File.ReadAllBytes(f.Nzf);
            string damaged = Path.Combine(f.Dir, "损坏.NZF");
            File.WriteAllBytes(damaged, nzf.Take(nzf.Length / 2).ToArray());

            using (TB_Home home = new TB_Home())
            {
                Assert.Equal("所选文件不是有效的招标文件！", home.新建投标文件(damaged));
                Assert.Equal("所选文件不是有效的招标文件！", home.新建投标文件(TestUtil.DataFile("bid/示例答疑文件.NCF")));
            }
            Assert.Empty(Application.OpenForms.OfType<TB_Main>());
        }

        [Fact]
        public void 开始窗口_打开投标文件()
        {
            f.NewBid();
            File_TBTemp.LstVal_Set("TBZJ", "11800000");
            string hptb = SaveAs("打开.HPTB");
            Global_TB._Project = new Project();

            using (TB_Home home = new TB_Home())
            {
                Assert.Equal("", home.打开投标文件(hptb));
                Assert.Equal(hptb, P.FileFullPath);
                Assert.Equal("11800000", File_TBTemp.LstVal_Get("TBZJ"));

                string bad = Path.Combine(f.Dir, "损坏.HPTB");
                File.WriteAllText(bad, "不是投标文件");
                Assert.StartsWith("投标文件打开失败：", home.打开投标文件(bad));
            }
        }

        [Fact]
        public void 主窗口_保存()
        {
            f.NewBid();
            string hptb = SaveAs("保存.HPTB");

            using (TB_Main main = new TB_Main())
            using (DialogAnswers answers = new DialogAnswers("OK"))
            {
                File_TBTemp.LstVal_Set("TBZJ", "11800000");
                Menu(main, "Save").PerformClick();
                Assert.Equal(new[] { "保存成功！" }, answers.Messages);
            }

            new FileOp().OpenFile(hptb);
            Assert.Equal("11800000", File_TBTemp.LstVal_Get("TBZJ"));
        }

        [Fact]
        public void 主窗口_新建_回到开始窗口()
        {
            f.NewBid();
            TB_Main main = new TB_Main();

            using (new DialogAnswers("No"))
                Menu(main, "New").PerformClick();

            Assert.True(main.IsDisposed);
            Assert.Equal("", P._ZBFile.BiaoDuanNo);
            TB_Home home = Application.OpenForms.OfType<TB_Home>().Single();
            Assert.True(home.Visible);
            home.Dispose();
        }

        [Fact]
        public void 主窗口_打开()
        {
            f.NewBid();
            File_TBTemp.LstVal_Set("TBZJ", "11800000");
            string hptb = SaveAs("主窗口打开.HPTB");
            f.NewBid();

            using (TB_Main main = new TB_Main())
            {
                using (new DialogAnswers("No", hptb))
                    Menu(main, "Open").PerformClick();

                Assert.Equal(hptb, P.FileFullPath);
                Assert.Equal("11800000", File_TBTemp.LstVal_Get("TBZJ"));
                Assert.NotEmpty(main.uControl_TBFileMake1.treeView_TouiaoFileZhiZuo.Nodes);
            }
        }

        [Fact]
        public void 主窗口_导出工程量清单()
        {
            f.NewBid();
            string enzf = Path.Combine(f.Dir, "导出.ENZF");

            using (TB_Main main = new TB_Main())
            using (DialogAnswers answers = new DialogAnswers(enzf, "OK"))
            {
                Menu(main, "Export_ENZF").PerformClick();
                Assert.Equal("导出招标工程量清单成功！", answers.Messages.Last());
            }

            string src = CommonUtils.FilePathCombine(P.TempFileName, P._XiangMuInfo.ENZF_FileName);
            Assert.Equal(File.ReadAllText(src), File.ReadAllText(enzf));
        }

        [Fact]
        public void 主窗口_解除锁定_删除签章文件()
        {
            f.NewBid();
            P.IsBuildTemplatePDF = true;
            P._QianZhangFiles.投标函_FileFullPath = "投标函.pdf";
            string pdf = CommonUtils.FilePathCombine(P.TempFileName, "投标函.pdf");
            File.WriteAllText(pdf, "%PDF");

            using (TB_Main main = new TB_Main())
                main.UnLock();

            Assert.False(P.IsBuildTemplatePDF);
            Assert.False(File.Exists(pdf));
        }
    }
}
