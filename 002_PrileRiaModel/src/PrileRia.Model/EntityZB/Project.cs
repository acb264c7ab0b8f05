/*
 * Project gathers everything read for one bid project into a single mutable object: basic info,
 * dynamic body text, guarantee letters, bill of quantities, control price, seals, review
 * standards, the F1 to F5 low-price settings, drawings and errors. Many sections come in pairs, a
 * current copy and an _Old copy, and the _Old copies serve the text comparison noted on their
 * fields. Every list, dictionary and section object is created when the Project is constructed, so
 * callers can add to them at once. The DataTable, the XmlDocument and several strings start null
 * until a caller sets them.
 */
using System;
using System.Data;
using System.Collections.Generic;
using PrileRia.Model.EntityZB.FuJian;
using PrileRia.Model.EntityCommon;

namespace PrileRia.Model.EntityZB
{
    /// <summary>
    /// 项目实体
    /// </summary>
    public class Project
    {
        public bool _IsDY = false;
        public bool IsBuildZBTemplatePDF { get { return _IsBuildZBTemplatePDF; } set { _IsBuildZBTemplatePDF = value; } }

        /// <summary>
        /// Read as a lazily created temporary name that stays stable once made.
        /// </summary>
        public string TempFileName
        {
            // Only the empty string triggers generation: the first read stores a value from
            // CommonUtils.NewGuid and later reads return it. Assigning "" makes the next read
            // create a fresh name, while assigning null is returned as null.
            get { if (_TempFileName == "")_TempFileName = CommonUtils.NewGuid(); return _TempFileName; }
            set { _TempFileName = value; }
        }

        private bool _IsBuildZBTemplatePDF = false;   //生成模板PDF决标表
        private string _TempFileName = "";
        private string _FileFullPath = "";
        /// <summary>
        /// Starts empty rather than null, so appending to it needs no null check.
        /// </summary>
        public string CheckMessage = "";

        public List<HtmlEVal> List_HtmlEVal = new List<HtmlEVal>();     //投标文件信息html
        public List<HtmlEVal> List_HtmlEVal_Old = new List<HtmlEVal>(); //投标文件信息html_Old

        public Dictionary<string, string> Dic_ErrorDatas = new Dictionary<string, string>();

        public string FileFullPath { get { return _FileFullPath; } set { _FileFullPath = value; } }   //文件full Path

        public BasicInfo _BasicInfo = new BasicInfo();      //基本信息
        public BasicInfo_Old _BasicInfo_Old = new BasicInfo_Old();      //基本信息

        public ZhengWen _ZhengWen = new ZhengWen();     //动态正文
        public ZhengWen _ZhengWen_Old = new ZhengWen(); //文本比较用 动态正文

        public BaoZhengJinWeiTuoShu _BaoZhengJinWeiTuoShu = new BaoZhengJinWeiTuoShu();
        public BaoZhengJinWeiTuoShu _BaoZhengJinWeiTuoShu_Old = new BaoZhengJinWeiTuoShu();


        public ChengNuoShu _ChengNuoShu = new ChengNuoShu();

        public GongChengLiangQD _GongChengLiangQD = new GongChengLiangQD();

        public GongChengLiangQD _GongChengLiangQD_Old = new GongChengLiangQD();

        public DaYiSMWJ _DaYiSMWJ = new DaYiSMWJ();
        public ZhaoBiaoKongZhiJia _ZhaoBiaoKongZhiJia = new ZhaoBiaoKongZhiJia();
        public ZhaoBiaoKongZhiJia _ZhaoBiaoKongZhiJia_Old = new ZhaoBiaoKongZhiJia();
        public ZhiYeYingZhang _ZhiYeYingZhang = new ZhiYeYingZhang();
        public ZhiYeYingZhang _ZhiYeYingZhang_Old = new ZhiYeYingZhang();
        public ZongShuoMingBianZhi _ZongShuoMingBianZhi = new ZongShuoMingBianZhi();
        public ZongShuoMingBianZhi _ZongShuoMingBianZhi_Old = new ZongShuoMingBianZhi();
        public QianZhangFile _QianZhangFile = new QianZhangFile();

        /// <summary>
        /// 来自施工条款 评审标准设置
        /// </summary>
        public List<SG_PingShenBiaoZhun> _Lst_SG_PingShenBiaoZhun = new List<SG_PingShenBiaoZhun>();
        /// <summary>
        /// The _Old list mirrors the current review-standard list for comparison, and both start
        /// empty.
        /// </summary>
        public List<SG_PingShenBiaoZhun> _Lst_SG_PingShenBiaoZhun_Old = new List<SG_PingShenBiaoZhun>();

        public HLX_F1 _HLX_F1 = new HLX_F1();
        public HLX_F2 _HLX_F2 = new HLX_F2();
        public HLX_F3 _HLX_F3 = new HLX_F3();
        public HLX_F4 _HLX_F4 = new HLX_F4();
        public HLX_F5 _HLX_F5 = new HLX_F5();

        /// <summary>
        /// 当前施工图
        /// </summary>
        public Dictionary<string, List<Drawings>> dic_Drawings = new Dictionary<string, List<Drawings>>();
        /// <summary>
        /// Left null here, so it must be assigned before any rows are read.
        /// </summary>
        public System.Data.DataTable DT经济标评分办法;
        public string JJB_PingFenBanFa_FangFaLst;
        /// <summary>
        /// A decimal field, so it reads 0 until it is set.
        /// </summary>
        public decimal JJB_PingFenBanFa_FangFa2_K2;
        /// <summary>
        /// 评标基准价修正方式，在处理文件的时候获取，保存在xml中，因为和投标文件的合理 低价选项也有相关性，所以在这里保存一份
        /// </summary>
        public string Int评标基准价修正方式 = "";
        //经审查检查出来的错误数据
        public List<XmlError> dtError = new List<XmlError>();

        //当前施工图
        public Dictionary<string, List<Drawings>> dic_Drawings_Old = new Dictionary<string, List<Drawings>>();

        /// <summary>
        /// XmlDocument对象，里面保存了招标文件提取的数据信息
        /// </summary>
        public System.Xml.XmlDocument xmld_Html2Word { get; set; }
        //动态模板 文本比较
        public List<DYCompare> CompareInfoTable = new List<DYCompare>();
        /// <summary>
        /// Both times hold DateTime.MinValue until assigned, so a duration taken earlier is
        /// meaningless.
        /// </summary>
        public DateTime StartTime;
        public DateTime EndTime;

        /// <summary>
        /// Starts as an empty list of the extra material rows defined in GCLQD_Qtsm.
        /// </summary>
        public List<GCLQD_Qtsm> List_GCLQD_Qtsm = new List<GCLQD_Qtsm>();
    }
}
