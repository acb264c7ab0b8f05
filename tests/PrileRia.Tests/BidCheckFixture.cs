using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using CryptoKitLib;
using PrileRia.Model;
using PrileRia.Model.EntityTB;
using PrileRia.Model.TB;
using PrileRia.Model.TB.Async;
using PrileRia.Tool.TB.UserControls;
using Xunit;

namespace PrileRia.Tests
{
    /// <summary>
    /// 文件检查和签章文件的测试工程：在代码里搭一个完整的投标工程（资格后审、公开招标、2013清单）——
    /// 表单值（网上资料的选择见 Data/bid/网上资料页面值.txt）、招标文件 PBZB.xml、导入的已标价清单（sample-bid.xml）、下载的网上资料、
    /// 投标正文页上导入的施组章节和保证金，以及一把单位名称为投标人的CA锁。投标人是本地替代服务器上有网上资料的单位
    /// </summary>
    internal static class BidCheckFixture
    {
        /// <summary>
        /// The same name goes into the form values and becomes the unit name (OU) on the inserted
        /// CA lock.
        /// </summary>
        public const string 投标人 = "示例建设有限公司";
        public const string 项目负责人 = "王建造";
        public const string 业绩工程 = "示例小学教学楼工程";
        public static readonly string[] 评审因素 = { "施工方案与技术措施", "质量管理体系与措施" };

        /// <summary>
        /// Key and value pairs: even index is the control ID, the next is its value. The length
        /// must stay even or 表单[i + 1] throws. The bid total appears as "77662.68" in TBZJ and as
        /// "77,662.68" in input373BaoJia.
        /// </summary>
        private static readonly string[] 表单 =
        {
            "input01001ProjectName", "南京市某某学校教学楼工程", "input01002ProjectNo", "NJ-2024-001", "input01003TouBiaoRen", 投标人,
            "input01004FaDingRen", "张三", "input01005TouBiaoDate", "2024-06-01",
            "TBZJ", "77662.68", "GongQi", "180", "TBBZJ", "20000", "DBLX", "1", "ZLCN", "合格", "Zbdlf", "0", "XMJL", 项目负责人,
            "FaDingDBR", "张三", "ShouQuWeiTuoRen", "李四", "JiShuFuZeRen", "赵六",
            "input373BaoJia", "77,662.68", "input378XMFZR", 项目负责人, "input380TBR", 投标人, "input381FaRen", "张三",
            "input382Address", "南京市某某路1号", "input383Web", "www.example.com", "input384Tel", "025-84000000", "input385Fax", "025-84000001",
            "input386YB", "210000", "input387Date", "2024-06-01", "input201113Date", "2024-06-01",
            "input390TBRName", 投标人, "input397FaRen", 投标人, "input399UnitName", 投标人, "input391Address", "南京市某某路1号",
            "input392Name", "张三", "input393Sex", "男", "input394Age", "52", "input395Post", "董事长", "input396ID", "320102197201010011",
            "input398SelfName", "张三", "input400WTRName", "李四", "input401ID", "320102198001010022", "input404QiXian", "投标有效期内", "input406Date", "2024-06-01",
            "NL", "45", "SFZHM", "320102197901010033", "ZC", "高级工程师", "ZW", "项目经理", "YLBX", "已缴纳", "ZYDJ", "建筑工程一级",
            "XL", "本科", "ZY", "土木工程", "GZNX", "22", "XMJLNX", "12",
            "input901TBRName", 投标人, "input902Address", "南京市某某路1号", "input903YB", "210000", "input904LXR", "李四", "input905Tel", "025-84000000",
            "input906Fax", "025-84000001", "input907Web", "www.example.com", "input908Unit", "有限责任公司", "input909FaRen", "张三", "input910Post", "高级工程师",
            "input911Tel", "025-84000002", "input912JiShuRen", "赵六", "input913Post", "高级工程师", "input914Tel", "025-84000003", "input915CLDate", "1998-03-01",
            "input991TotalNum", "320", "input916FZR", "25", "input917GZ", "30", "input918ZZ", "60", "input920CZ", "80", "input922JG", "150",
            "input921Account", "3201 0000 0000 0001", "textarea901Arrange", "房屋建筑工程施工总承包"
        };

        /// <summary>
        /// Read from Global_TB._Project on every use, so it follows the project that 完整工程 creates.
        /// </summary>
        public static Project P { get { return Global_TB._Project; } }

        /// <summary>临时目录下文件的全路径</summary>
        public static string 路径(string strFileName)
        {
            // Only valid once a project exists, because it is relative to that project's
            // TempFileName.
            return CommonUtils.FilePathCombine(P.TempFileName, strFileName);
        }

        /// <summary>插入一把单位名称为 strUnit 的锁；strUnit 为空时没有锁</summary>
        public static void 插入CA锁(string strUnit)
        {
            // The variable is process-wide, so tests that insert locks must not run in parallel. A
            // fresh folder per call keeps locks from earlier tests out.
            Environment.SetEnvironmentVariable("PRILERIA_CA_DEVICE_DIR", TestUtil.NewTempDir());
            if (!string.IsNullOrEmpty(strUnit)) CryptoAgent.CreateKey(strUnit);
        }

        /// <summary>搭一个能通过文件检查的投标工程，设为 Global_TB._Project</summary>
        public static Project 完整工程()
        {
            TestUtil.InstallProgramFiles();
            插入CA锁(投标人);
            // Cleared before NewFile so the project from an earlier test does not carry over.
            Global_TB._Project = null;
            new FileOp().NewFile();
            for (int i = 0; i < 表单.Length; i += 2) File_TBTemp.LstVal_Set(表单[i], 表单[i + 1]);

            var bs = P._XiangMuInfo._BiaoShu;
            bs.Is是否2013清单 = true;
            bs.Str资格审查方式 = "1";
            bs.Str招标方式 = "G";
            bs.Str建设单位 = "南京市某某学校";
            bs.Str是否允许联合体投标 = "接受";
            bs.List评审因素列表 = 评审因素.ToList();
            PrileRia.Model.TB.ZBFile.PBZB.Init_SGZZJ();
            P._ZBFile.BiaoDuanNo = "NJ-2024-001";
            P._ZBFile.BiaoDuanName = "教学楼工程";

            // 已标价清单和招标文件的清单
            var qd = new XmlDocument();
            qd.Load(TestUtil.DataFile("sample-bid.xml"));
            // sample-bid.xml 是报表样例，补齐清单检查（CheckQdImpl）要的内容
            ((XmlElement)qd.SelectSingleNode("/JingJiBiao/TouBiaoXx")).SetAttribute("Zbdlf", "0");
            foreach (XmlNode n in qd.SelectNodes("//Fbrgycl|//Cbrgycl")) n.ParentNode.RemoveChild(n);
            // Pairs of RcjId and Rcjhl. i = 0 gives the first ClzgMx RcjId R1 and sets Rcjhl
            // 0.016667 on the QdxrcjhlMx with RcjId R1. i = 2 does the same for the second with
            // R2. The sample needs at least two ClzgMx and matching QdxrcjhlMx, else SetAttribute
            // is called on null.
            string[] 暂估 = { "R1", "0.016667", "R2", "0.06666" };
            for (int i = 0; i < 暂估.Length; i += 2)
            {
                ((XmlElement)qd.SelectNodes("//ClzgMx")[i / 2]).SetAttribute("RcjId", 暂估[i]);
                ((XmlElement)qd.SelectSingleNode("//QdxrcjhlMx[@RcjId='" + 暂估[i] + "']")).SetAttribute("Rcjhl", 暂估[i + 1]);
            }
            var zb = new XmlDocument();
            // The tender list is a copy of the bid list, so comparing the two on import finds them
            // equal.
            zb.LoadXml("<XiangMuInfo><BiaoShu XianJia=\"100\" /></XiangMuInfo>");
            zb.DocumentElement.AppendChild(zb.ImportNode(qd.DocumentElement, true));
            P._ZBFile.PBZB_FileFullPath = "PBZB.xml";
            zb.Save(路径("招标文件\\PBZB.xml"));
            // 像投标正文页那样导入已标价清单：与招标清单比对、复制到工程、记下投标总价、生成清单PDF
            P._XiangMuInfo.ENZF_FileName = "招标清单文件.ENZF";
            // Kept in its own temp folder so the source path differs from the project's copy,
            // which the assertion below checks.
            string entf = Path.Combine(TestUtil.NewTempDir(), "已标价工程量清单.entf");
            qd.Save(entf);
            new PDFOp().LoadTBQDFile(entf);
            Assert.Equal(entf, P._ComBidGclQdFile.Xml_FileFullPathSrc);

            选网上资料();

            // 投标正文页上导入的文件：保证金、施组编制说明和各章节
            导入PDF("TBBZJ", "投标保证金缴纳凭证");
            导入PDF("编制说明", "编制说明正文");
            foreach (string v in 评审因素) 导入PDF(v, v + "正文");
            return P;
        }

        /// <summary>
        /// 网上资料：像新建工程时那样从软件商服务（stubs/MakerServices）下载投标人的资料；表单页上所选的资料
        /// （Data/bid/网上资料页面值.txt，页面的隐藏 JSON 控件）由投标正文的保存（SaveWebBrowser）存入标书
        /// </summary>
        public static void 选网上资料()
        {
            // Needs the local maker server to be running; otherwise this assertion fails.
            Assert.True(TBR_Info.ConnectToWebService(false));
            // Lines starting with # are skipped. Every other line must hold key, tab, value, or
            // the [1] index throws.
            foreach (string line in File.ReadAllLines(TestUtil.DataFile("bid\\网上资料页面值.txt")).Where(o => !o.StartsWith("#")))
                File_TBTemp.LstVal_Set(line.Split('\t')[0], line.Split('\t')[1]);
            using (UControl_TBFileMake control = new UControl_TBFileMake())
                control.SaveWebBrowser();
        }

        /// <summary>文件检查；检查中不应弹出提示框</summary>
        public static bool 检查()
        {
            bool ok = false;
            // Any box shown during the check counts as a failure.
            Assert.Equal(0, 关闭提示框(() => ok = Validata_T.检测施工所有页面()));
            return ok;
        }

        /// <summary>
        /// 像主界面一样生成签章文件：置 IsImport = 1，Run，再等它不为 1（最多 2 分钟）；返回其间弹出的提示框个数
        /// </summary>
        public static int 生成签章文件()
        {
            return 关闭提示框(() =>
            {
                P._QianZhangFiles.IsImport = 1;
                new Create_TBPDF("").Run(100);
                DateTime end = DateTime.Now.AddMinutes(2);
                while (P._QianZhangFiles.IsImport == 1 && DateTime.Now < end) Thread.Sleep(100);
            });
        }

        /// <summary>运行 action，其间弹出的提示框（模态，会挡住测试）随即关闭；返回关闭的个数</summary>
        public static int 关闭提示框(Action action)
        {
            // Each box is closed only once even when the timer fires again before it has closed.
            // The lock is needed because timer callbacks run on pool threads and can overlap.
            var boxes = new HashSet<Form>();
            TimerCallback 关闭 = delegate
            {
                lock (boxes)
                {
                    try
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                            if (f.GetType().Name == "MessageBoxForm" && boxes.Add(f)) f.BeginInvoke(new Action(f.Close));
                    }
                    catch (InvalidOperationException) { }   // 窗体集合正在变化，下次再看
                }
            };
            // Starts after 200 ms and repeats every 200 ms. Disposing the timer does not wait for
            // a running callback, so the count is read under the lock.
            using (new System.Threading.Timer(关闭, null, 200, 200)) action();
            lock (boxes) return boxes.Count;
        }

        /// <summary>像投标正文页的导入按钮那样（UControl_TBFileMake.ImportFile）导入用户的一页PDF，内容为 text</summary>
        public static void 导入PDF(string str控件ID, string text)
        {
            using (UControl_TBFileMake control = new UControl_TBFileMake())
                Assert.True(control.ImportFile(str控件ID, 写PDF("导入", text)), str控件ID);
        }

        /// <summary>用户的一页PDF（新目录下的 name.pdf），内容为 text；返回其路径</summary>
        public static string 写PDF(string name, string text)
        {
            // A new folder per call keeps PDFs with the same name from overwriting each other.
            string pdf = Path.Combine(TestUtil.NewTempDir(), name + ".pdf");
            SignFixture.WritePdf(pdf, text);
            return pdf;
        }
    }
}
