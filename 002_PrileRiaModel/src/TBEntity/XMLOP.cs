/*
 * Reads a tender project XML whose root is XiangMuInfo and turns it into display data.
 * SetProjectInfo copies project attributes into the global Global_TB._Project objects, and
 * GetProjectInfo turns those stored values into a JSON string of readable Chinese labels.
 * GetPSDatas and GetBusinessDatas build evaluation tables and JSON from the XML, and
 * GetZBFilesList lists the tender files and copies them into the project temp folder. Several
 * methods read BiaoShu.PBFF and Str招标方式 from the global object rather than from the XML they are
 * given, so SetProjectInfo must have run first for the same project. Every loader sets XmlResolver
 * to null before Load, so external resources referenced by the XML are not resolved.
 */
using PrileRia.Model.EntityTB.PBZB;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Text;
using System.Collections.Generic ;
using System.Xml;
using System.IO;

namespace PrileRia.Model.TB
{
    /// <summary>
    /// Holds no fields; all shared state lives in Global_TB._Project, which SetProjectInfo writes
    /// and the other methods read.
    /// </summary>
    public class XMLOP
    {
        /// <summary>
        /// Each lookup below assumes its node exists. SelectSingleNode returns null for a missing
        /// path, the cast keeps the null, and the next GetAttribute throws NullReferenceException.
        /// A missing attribute instead comes back as an empty string, so it flows into BiaoShu as
        /// "" rather than failing here.
        /// </summary>
        public void SetProjectInfo(string XMLPath)
        {
            // A fresh BiaoShu is filled and then replaces the global one as a whole, so fields not
            // read here keep their defaults.
            BiaoShu bs = new BiaoShu() ;
            //通过xml解析项目信息
            System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(XMLPath);
            System.Xml.XmlNode xmlnode = xmldoc.SelectSingleNode("XiangMuInfo");
            System.Xml.XmlElement xe = (System.Xml.XmlElement)xmlnode;
            // Section number and name go on _ZBFile, not on BiaoShu, and GetProjectInfo reads them
            // back from there.
            Global_TB._Project._ZBFile.BiaoDuanNo = xe.GetAttribute("BiaoDuanBM");
            Global_TB._Project._ZBFile.BiaoDuanName = xe.GetAttribute("BiaoDuanMC");

            bs.Str招标代理 = xe.GetAttribute("ZhaoBiaoDL");
            bs.Str建设单位 = xe.GetAttribute("JianSheDW");
            xmlnode = xmldoc.SelectSingleNode("XiangMuInfo/BiaoShu/PFMethod/PBBFSet");
            xe = (System.Xml.XmlElement)xmlnode;
            bs.Str评标办法 = xe.GetAttribute("PBBF");
            // Str评标办法 keeps the raw PBBF code, while PBFF holds the derived category (1, 2 or 3)
            // that GetPSDataTables and GetBusinessDatas branch on.
            bs.PBFF = GetMathPBFF(bs.Str评标办法);
            bs.Str资格审查方式 = xe.GetAttribute("IsAllowZGYS");

            xmlnode = xmldoc.SelectSingleNode("XiangMuInfo/BiaoShu");
            xe = (System.Xml.XmlElement)xmlnode;
            bs.Str招标方式 = xe.GetAttribute("ZhaoBiaoType");
            bs.Str保证金允许缴纳的方式 = xe.GetAttribute("BZJAllowJiaoNa");
            bs.Str计划工期 = xe.GetAttribute("Jhgq");
            bs.Str质量要求 = xe.GetAttribute("Zlyq");
            // Stored as the words 接受/不接受, so any value other than "1", including a missing
            // attribute, means 不接受. GetProjectInfo converts this back to 是/否.
            bs.Str是否允许联合体投标 = xe.GetAttribute("IsAllowLHT")== "1"?"接受":"不接受";
            string tmpXianJia = xe.GetAttribute("XianJia");
            bs.Str本标段最高限价 = tmpXianJia;
            bs.Str招标文件发售时间 = xe.GetAttribute("ZBFileDate");
            bs.Str保证金是否委托中心收取 = xe.GetAttribute("IsWeiTuo");
            string tmpBZJMoney = xe.GetAttribute("BZJMoney");
            bs.Str需要缴纳的保证金 = tmpBZJMoney;
            bs.Str开标时间 = xe.GetAttribute("KaiBiaoDate");
            bs.Str答疑时间 = xe.GetAttribute("DaYiDate");
            bs.Str采用的合同范本格式 = xe.GetAttribute("HeTongWenBen");
            string tmpZBFile_fee = xe.GetAttribute("ZBFile_fee");
            bs.Str招标文件费用 = tmpZBFile_fee;
            string strendMin = xe.GetAttribute("JieMiEnd_Minute");
            bs.Str投标人解密的截止时间 = strendMin;
            bs.Str是否本市各级政府投资工程建设项目 = xe.GetAttribute("IsZhengFuTouZi");
            bs.Str是否市和区财政全额投资项目 = xe.GetAttribute("IsAllZhengFuTouzi");
            bs.Str是否采用远程评标 = xe.GetAttribute("IsUseYCPingBiao");
            string tmpTouBiaoYouXiaoDay = xe.GetAttribute("TouBiaoYouXiao");
            bs.Str投标有效期 = tmpTouBiaoYouXiaoDay;
            //存储项目信息到全局对象中
            Global_TB._Project._XiangMuInfo._BiaoShu = bs;
        }
        /// <summary>
        /// Builds the JSON from the BiaoShu last stored by SetProjectInfo. Here raw codes become
        /// labels: "1" flags become 是 or 否, and any unrecognised value falls to the second label of
        /// each pair.
        /// </summary>
        public string GetProjectInfo()
        {
            BiaoShu bs = Global_TB._Project._XiangMuInfo._BiaoShu;
            string bdh = Global_TB._Project._ZBFile.BiaoDuanNo;
            string bdnm = Global_TB._Project._ZBFile.BiaoDuanName;
            string zbdl = bs.Str招标代理;
            string zbr = bs.Str建设单位;
            //取得评标办法
            string str_PBBF = bs.Str评标办法;
            // Writes PBFF back onto the shared BiaoShu as a side effect, then replaces the local
            // code with its Chinese name. Both come from the same code, so they stay consistent.
            bs.PBFF = GetMathPBFF(str_PBBF);
            str_PBBF = GetCNPBFF(str_PBBF);
            //资格审查方式
            string str_ZiShenMode = bs.Str资格审查方式 == "1" ? "资格后审" : "资格预审";
            //招标方式
            string zbfs = bs.Str招标方式 == "G" ? "公开招标" : "邀请招标";
            //保证金允许缴纳的方式
            string bzjjhfs = bs.Str保证金允许缴纳的方式;
            // Decodes the stored number, used as a bit mask, into a comma-separated list of
            // allowed deposit payment methods.
            bzjjhfs = GetBZJJiaoNa(bzjjhfs);

            string jhgq = bs.Str计划工期;
            string zlyq = bs.Str质量要求;
            //是否允许联合体投标
            string str_lht = bs.Str是否允许联合体投标 == "接受" ? "是" : "否";

            // An empty ceiling price stays empty instead of being passed to the money formatter.
            string bdzgxj = string.IsNullOrEmpty(bs.Str本标段最高限价) ? string.Empty : CommonUtils.formateMoney(bs.Str本标段最高限价);

            string zbwj_fs_time = bs.Str招标文件发售时间;
            // Each date-time attribute is parsed twice, once for its time part (HH:mm:ss) and once
            // for its date part (yyyy-MM-dd), which gives separate date and hour fields in the
            // JSON. Convert.ToDateTime throws FormatException on an empty or unparsable string, so
            // a missing ZBFileDate, KaiBiaoDate or DaYiDate attribute makes the whole method fail.
            string zbwj_fs_time_Hour = Convert.ToDateTime(zbwj_fs_time).ToString("HH:mm:ss");
            zbwj_fs_time = Convert.ToDateTime(zbwj_fs_time).ToString("yyyy-MM-dd");

            //保证金是否委托中心收取
            string bzj_wt = bs.Str保证金是否委托中心收取 == "1" ? "是" : "否";
            string bzj_money = bs.Str需要缴纳的保证金;

            string kbsj = bs.Str开标时间;
            string kbsj_hour = Convert.ToDateTime(kbsj).ToString("HH:mm:ss");
            kbsj = Convert.ToDateTime(kbsj).ToString("yyyy-MM-dd");

            string dysj = bs.Str答疑时间;
            string dysj_Hour = Convert.ToDateTime(dysj).ToString("HH:mm:ss");
            dysj = Convert.ToDateTime(dysj).ToString("yyyy-MM-dd");

            // "1" selects 示范文本; any other value reports 自拟文本.
            string htftgs = bs.Str采用的合同范本格式 == "1" ? "示范文本" : "自拟文本";
            //招标文件费用
            string str_zbflf = bs.Str招标文件费用;
            // Passed through as stored; no conversion is applied here.
            string str_endminute = bs.Str投标人解密的截止时间;
            string str_ZhengFu = bs.Str是否本市各级政府投资工程建设项目 == "1" ? "是" : "否";
            //是否为市和区财政全额投资项目
            string str_AllZhengFu = bs.Str是否市和区财政全额投资项目 == "1" ? "是" : "否";
            //是否采用远程评标
            string str_YuanCheng = bs.Str是否采用远程评标 == "1" ? "是" : "否";
            //投标有效期
            string str_youxiaoqi = bs.Str投标有效期;

            // The anonymous type's property names become the JSON keys, so renaming one changes
            // the keys that any reader of this string sees.
            var jsonObj = new
            {
                BiaoDuanNo = bdh,
                BiaoDuanName = bdnm,
                ZhaoTouBiaoDaiLiJiGou = zbdl,
                ZhaoBiaoRenDanWei = zbr,
                BZJSFJNFS = bzjjhfs,
                ZhaoBiaoFangShi = zbfs,
                PBBF = str_PBBF,
                ZGSCFS = str_ZiShenMode,
                JiHuaGongQi = jhgq,
                ZhiLiangYaoQiu = zlyq,
                SFYXLHT = str_lht,
                BDZGXJ = bdzgxj,
                ZBWJFSSJ = zbwj_fs_time,
                ZBWJFSSJHour = zbwj_fs_time_Hour,
                BZJSFWTZBZXSQ = bzj_wt,
                YaoQiuFBZBJ = bzj_money,
                KaiBiaoShiJian = kbsj,
                KaiBiaoShiJianHour = kbsj_hour,
                DaYiShiJian = dysj,
                DaYiShiJianHour = dysj_Hour,
                HeTongFanBenGeShi = htftgs,
                ZBWJFY = str_zbflf,
                RJJMSJ = str_endminute,
                SFBSZFJJ = str_ZhengFu,
                SFWSHQZCQETZ = str_AllZhengFu,
                SFJYCHIN_WYP = str_YuanCheng,
                TBBYXQ = str_youxiaoqi,
            };
            string projectInfo = JsonConvert.SerializeObject(jsonObj);
            return projectInfo;
            
        }

        /// <summary>
        /// Empty or null input returns an empty string. Otherwise the integer is written in base 2
        /// and left-padded to seven digits, so "5" gives "101" and then "0000101". That string goes
        /// through CommonUtils.GetBinaryNumber, and each of the first seven characters of the
        /// result then switches on one payment method. The order is fixed: 现金, 银行本票, 银行汇票, 转帐支票,
        /// 电汇, 保函, 其他.
        /// </summary>
        public string GetBZJJiaoNa( string text )
        {
            if (!string.IsNullOrEmpty(text))
            {
                string val = Convert.ToString(CommonUtils.ConvertToInt( text ),2).PadLeft( 7 , '0');

                val = CommonUtils.GetBinaryNumber( val );

                StringBuilder tmpString = new StringBuilder();
                if (val.Substring(0, 1) == "1") tmpString.Append("现金,");
                if (val.Substring(1, 1) == "1") tmpString.Append("银行本票,");
                if (val.Substring(2, 1) == "1") tmpString.Append("银行汇票,");
                if (val.Substring(3, 1) == "1") tmpString.Append("转帐支票,");
                if (val.Substring(4, 1) == "1") tmpString.Append("电汇,");
                if (val.Substring(5, 1) == "1") tmpString.Append("保函,");
                if (val.Substring(6, 1) == "1") tmpString.Append("其他,");

                // Every label ends in a comma, so any non-empty result is at least three
                // characters long and loses exactly its trailing comma. With no bit set the
                // builder stays empty and the method returns "".
                if (tmpString.Length > 2) tmpString.Remove(tmpString.Length - 1, 1);
                text = tmpString.ToString();
            }
            else
            {
                text = string.Empty;
            }
            return text;
        }

        /// <summary>
        /// Maps the raw evaluation-method code to its Chinese name. "2" and "5" give 合理低价法, "4",
        /// "7" and "1" give 综合评估法, and every other value, including empty, gives 经评审的最低投标价法. The
        /// grouping must stay identical to GetMathPBFF.
        /// </summary>
        public string GetCNPBFF( string Num )
        {
            string str_PBBF = "";
            if (Num == "2" || Num == "5")
            {
                str_PBBF = "合理低价法";
            }
            else if (Num == "4" || Num == "7" || Num == "1")
            {
                str_PBBF = "综合评估法";
            }
            else
            {
                str_PBBF = "经评审的最低投标价法";
            }
            return str_PBBF;
        }

        /// <summary>
        /// Uses the same grouping as GetCNPBFF, expressed as a category number: 1 for the 合理低价法
        /// codes, 2 for the 综合评估法 codes, 3 for everything else. Other methods compare PBFF with 1
        /// and 2, so changing these numbers changes which XML sections are read and how their rows
        /// are worded.
        /// </summary>
        public int GetMathPBFF( string Num )
        {
            int str_PBBF = 0;
            if (Num == "2" || Num == "5")
            {
                str_PBBF = 1;
            }
            else if (Num == "4" || Num == "7" || Num == "1")
            {
                str_PBBF = 2;
            }
            else
            {
                str_PBBF = 3;
            }
            return str_PBBF;
        }

        /// <summary>
        /// Loads the XML and reads the summary labels from PBBFSet and BiaoShu. It then hands the
        /// same loaded document to GetPSDataTables, so the file is parsed only once. Both nodes
        /// must exist or the GetAttribute calls throw.
        /// </summary>
        public void GetPSDatas(string XMLPath , out DataTable dt_ZG , out DataTable dt_XingShiPSBZ , out DataTable dt_XiangYingPSBZ , out DataTable dt_SG , out DataTable dt_other , out string PBBF , out string ZiShenMode , out string IsNeed,out string tecType)
        {
            System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(XMLPath);
            System.Xml.XmlElement xe;

            System.Xml.XmlNode xmlnode = xmldoc.SelectSingleNode("XiangMuInfo/BiaoShu/PFMethod/PBBFSet");
            xe = (System.Xml.XmlElement)xmlnode;
            PBBF = xe.GetAttribute("PBBF");
            PBBF = GetCNPBFF( PBBF );
            // Uses the same 1-means-资格后审 rule as GetProjectInfo. tecType below only tells TechPFLX
            // "3" apart from every other value.
            ZiShenMode = xe.GetAttribute("IsAllowZGYS") == "1" ? "资格后审" : "资格预审";
            //技术类型
            tecType = xe.GetAttribute("TechPFLX") == "3" ? "标书符合性评审" : "无";

            xmlnode = xmldoc.SelectSingleNode("XiangMuInfo/BiaoShu");
            xe = (System.Xml.XmlElement)xmlnode;
            // Backup3 is read as a flag: "1" means 要求提供 and any other value means 不要求.
            IsNeed = xe.GetAttribute("Backup3") == "1" ? "要求提供" : "不要求";

            GetPSDataTables(xmldoc, out dt_ZG, out dt_XingShiPSBZ, out dt_XiangYingPSBZ, out dt_SG, out dt_other);
        }

        /// <summary>
        /// Builds five tables with the same three columns: index, PSYS and PSBZ. The index is a
        /// 1-based row number restarted for each table. Clone copies only the column schema of the
        /// first table, so each later table starts empty. The qualification rows read upper-case
        /// PSYS/PSBZ attributes, while all other sections read Psys/Psbz. Which sections are read,
        /// and what is appended to PSBZ, depends on PBFF from the global BiaoShu, not on the
        /// document argument.
        /// </summary>
        public void GetPSDataTables( XmlDocument document, out DataTable dt_ZG, out DataTable dt_XingShiPSBZ, out DataTable dt_XiangYingPSBZ, out DataTable dt_SG, out DataTable dt_other )
        {
            //资格评审标准
            XmlElement xe;
            string str_PSYS, str_PSBZ;
            int count = 1;

            DataTable dtzg = new DataTable();
            dtzg.Columns.Add("index");
            dtzg.Columns.Add("PSYS");
            dtzg.Columns.Add("PSBZ");

            // Qualification criteria sit under ZGHSPS, outside PFMethod. If no nodes match, the
            // table keeps its columns and has no rows.
            XmlNodeList xmln = document.SelectNodes("XiangMuInfo/BiaoShu/ZGHSPS/ZGPSBZ");
            foreach (XmlElement element in xmln)
            {
                xe = element;
                str_PSYS = xe.GetAttribute("PSYS");
                str_PSBZ = xe.GetAttribute("PSBZ");
                DataRow dr = dtzg.NewRow();
                dr["index"] = count;
                dr["PSYS"] = str_PSYS;
                dr["PSBZ"] = str_PSBZ;
                dtzg.Rows.Add(dr);
                count++;
            }
            dt_ZG = dtzg;
            //形式评审表格

            DataTable dtxingshi = dtzg.Clone();
            xmln = document.SelectNodes("XiangMuInfo/BiaoShu/PFMethod/PBBFSet/XingShiPS");
            count = 1;

            foreach (XmlElement element in xmln)
            {
                xe = element;
                str_PSYS = xe.GetAttribute("Psys");
                str_PSBZ = xe.GetAttribute("Psbz");
                DataRow dr = dtxingshi.NewRow();
                dr["index"] = count;
                dr["PSYS"] = str_PSYS;
                dr["PSBZ"] = str_PSBZ;
                dtxingshi.Rows.Add(dr);
                count++;
            }
            dt_XingShiPSBZ = dtxingshi;

            //响应性评审表格
            DataTable dtxiangying = dtzg.Clone();
            xmln = document.SelectNodes("XiangMuInfo/BiaoShu/PFMethod/PBBFSet/XyxPS");
            count = 1;
            foreach (XmlElement element in xmln)
            {
                xe = element;
                str_PSYS = xe.GetAttribute("Psys");
                str_PSBZ = xe.GetAttribute("Psbz");
                DataRow dr = dtxiangying.NewRow();
                dr["index"] = count;
                dr["PSYS"] = str_PSYS;
                dr["PSBZ"] = str_PSBZ;
                dtxiangying.Rows.Add(dr);
                count++;

            }
            dt_XiangYingPSBZ = dtxiangying;
            //施工组织设计表格
            DataTable dtsg = dtzg.Clone();
            // Category 2 reads its items from Sgzzsjps; categories 1 and 3 read them from Techps.
            if (Global_TB._Project._XiangMuInfo._BiaoShu.PBFF == 2)
            {
                xmln = document.SelectNodes("XiangMuInfo/BiaoShu/PFMethod/PBBFSet/Sgzzsjps"); //施工组织设计
            }
            else
            {
                xmln = document.SelectNodes("XiangMuInfo/BiaoShu/PFMethod/PBBFSet/Techps");
            }
            count = 1;
            foreach (XmlNode node in xmln)
            {
                xe = (XmlElement)node;
                str_PSYS = xe.GetAttribute("Psys");
                str_PSBZ = xe.GetAttribute("Psbz");
                //打分方式
                if (Global_TB._Project._XiangMuInfo._BiaoShu.PBFF == 2)
                {
                    // TechPFLX is re-read from PBBFSet for every row, and a missing PBBFSet throws
                    // here.
                    XmlNode pbbf = document.SelectSingleNode("XiangMuInfo/BiaoShu/PFMethod/PBBFSet");
                    XmlElement xepbbf = (XmlElement)pbbf;
                    string TechFZ = xepbbf.GetAttribute("TechPFLX"); ;

                    // TechPFLX "2" appends the item's score range, so Psbz "X" with MinDF 2 and
                    // MaxDF 5 becomes "X(区间分：2~5分)". "6" appends the grade list built from the
                    // child nodes. Any other value leaves the criterion unchanged.
                    if (TechFZ == "2")
                    {
                        //区间法
                        string MinDF = xe.GetAttribute("MinDF");
                        string MaxDF = xe.GetAttribute("MaxDF");
                        str_PSBZ = str_PSBZ + "(区间分：" + MinDF + "~" + MaxDF + "分)";
                    }
                    else if (TechFZ == "6")
                    {
                        //等级分
                        string jsdj = "等级分：";
                        // Each child must carry DJ and FZ attributes; if one is missing,
                        // Attributes[...] is null and .Value throws. Two children A/10 and B/8
                        // build "等级分：A：10；B：8；". The trailing separator is then trimmed, and the
                        // criterion becomes "X(等级分：A：10；B：8)".
                        foreach (XmlNode item in node.ChildNodes)
                        {
                            string dj = item.Attributes["DJ"].Value;
                            string fz = item.Attributes["FZ"].Value;
                            jsdj += dj + "：" + fz + "；";
                        }
                        jsdj = jsdj.TrimEnd( '；' );
                        str_PSBZ = str_PSBZ + "(" + jsdj + ")";
                    }
                }


                DataRow dr = dtsg.NewRow();
                dr["index"] = count;
                dr["PSYS"] = str_PSYS;
                dr["PSBZ"] = str_PSBZ;
                dtsg.Rows.Add(dr);
                count++;
            }
            dt_SG = dtsg;
            //其他评审表格
            DataTable dtother = dtzg.Clone();
            xmln = document.SelectNodes("XiangMuInfo/BiaoShu/PFMethod/PBBFSet/Qtps");
            count = 1;
            foreach (XmlNode node in xmln)
            {
                xe = (XmlElement)node;
                str_PSYS = xe.GetAttribute("Psys");
                str_PSBZ = xe.GetAttribute("Psbz");
                //是否给经济部分增加区间分法
                if (Global_TB._Project._XiangMuInfo._BiaoShu.PBFF != 1)
                {
                    // Every category except 1 appends the MinDF~MaxDF range to these rows;
                    // category 1 keeps the criterion as written. Missing attributes give an empty
                    // range such as "(区间分：~分)".
                    string MinDF = xe.GetAttribute("MinDF");
                    string MaxDF = xe.GetAttribute("MaxDF");
                    str_PSBZ = str_PSBZ + "(区间分：" + MinDF + "~" + MaxDF + "分)";
                }
                DataRow dr = dtother.NewRow();
                dr["index"] = count;
                dr["PSYS"] = str_PSYS;
                dr["PSBZ"] = str_PSBZ;
                dtother.Rows.Add(dr);
                count++;
            }
            dt_other = dtother;

        }

        /// <summary>
        /// This overload reports scoring settings instead of tecType and IsNeed. It parses the
        /// file, fills the out strings from PBBFSet, and delegates the tables to GetPSDataTables
        /// like the other overload.
        /// </summary>
        public void GetPSDatas(string XMLPath , out DataTable dt_ZG , out DataTable dt_XingShiPSBZ , out DataTable dt_XiangYingPSBZ , out DataTable dt_SG , out DataTable dt_other , out string PBBF , out string ZiShenMode,
            out String PSBF , out String PFFS , out String TechTotal , out String TechAB , out String OtherTotal )
        {
            System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(XMLPath);
            System.Xml.XmlElement xe;

            System.Xml.XmlNode xmlnode = xmldoc.SelectSingleNode("XiangMuInfo/BiaoShu/PFMethod/PBBFSet");
            xe = (System.Xml.XmlElement)xmlnode;
            PBBF = xe.GetAttribute("PBBF");
            PBBF = GetCNPBFF( PBBF );
            ZiShenMode = xe.GetAttribute("IsAllowZGYS") == "1" ? "资格后审" : "资格预审";

            string techPFLX = xe.GetAttribute("TechPFLX");
            PFFS = "";
            // TechPFLX "3" means 合格制 and leaves PFFS empty. Any other value means 评分制: "2" gives
            // 区间分, and every remaining value, including an empty attribute, gives 等级分.
            if (techPFLX == "3")
            {
                //技术分合格制
                PSBF = "合格制";
            }
            else
            {
                PSBF = "评分制";
                if (techPFLX == "2")
                {
                    PFFS = "区间分";
                }
                else {
                    PFFS = "等级分";
                }
            }
            // TechTotal and OtherTotal are passed through as raw attribute text; only TechAB is
            // turned into 是/否.
            TechTotal = xe.GetAttribute("TechTotal");
            TechAB = xe.GetAttribute("TechAB") == "1" ? "是" : "否";
            OtherTotal = xe.GetAttribute("OtherTotal");

            GetPSDataTables(xmldoc, out dt_ZG, out dt_XingShiPSBZ, out dt_XiangYingPSBZ, out dt_SG, out dt_other);
        }

        /// <summary>
        /// Returns JSON describing the price part of the evaluation, and through dt_HeLi a table of
        /// the OtherEconomic items. MinDF starts as PriceTotal and is adjusted by the branches
        /// below. Xfkf and Sfkf come either from EconomicPBBF or from the last EconomicCS element.
        /// </summary>
        public string GetBusinessDatas( string XMLPath,out DataTable dt_HeLi ) {
            System.Xml.XmlDocument xmldoc = new System.Xml.XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(XMLPath);
            System.Xml.XmlElement xe;
            System.Xml.XmlNode xmlnode = xmldoc.SelectSingleNode("XiangMuInfo/BiaoShu/PFMethod/PBBFSet");
            xe = (System.Xml.XmlElement)xmlnode;
            string str_BFZF = xe.GetAttribute("PriceTotal");
            // The tender mode comes from the global BiaoShu, so SetProjectInfo must have loaded
            // the same project for the branch below to match this XML.
            string str_ZhaoTou = Global_TB._Project._XiangMuInfo._BiaoShu.Str招标方式;

            string str_PSYS = "";
            string str_PSBZ = "";
            string str_EcoColumn = "";
            string MinDF = str_BFZF;
            string str_Firstvalue = "";
            string str_Lastvalue = "";

            DataTable dt = new DataTable();
            dt.Columns.Add("content");

            xmlnode = xmldoc.SelectSingleNode("XiangMuInfo/BiaoShu/PFMethod/PBBFSet/OtherEconomic");
            
            // Only presence matters: when any OtherEconomic node exists, MinDF becomes one less
            // than the price total, so "60" gives "59". In that case Convert.ToDecimal throws if
            // PriceTotal is empty or not a number.
            if (xmlnode != null)
            {
                MinDF = (Convert.ToDecimal(str_BFZF) - 1).ToString();
            }
            // Mode "Q" uses the single EconomicPBBF node: its Zf replaces MinDF, and one fixed
            // content row is added. Without that node, MinDF, Xfkf and Sfkf keep their earlier
            // values and the content table stays empty.
            if (str_ZhaoTou == "Q")
            {
                xmlnode = xmldoc.SelectSingleNode("XiangMuInfo/BiaoShu/PFMethod/PBBFSet/EconomicPBBF");
                if (xmlnode != null)
                {
                    xe = (System.Xml.XmlElement)xmlnode;
                    MinDF = xe.GetAttribute("Zf");
                    str_Firstvalue = xe.GetAttribute("Xfkf");
                    str_Lastvalue = xe.GetAttribute("Sfkf");
                    //评标基准价计算方法
                    str_EcoColumn = "评标基准价计算方法：以最低价作为基准值";
                    DataRow dr = dt.NewRow();
                    dr["content"] = str_EcoColumn;
                    dt.Rows.Add(dr);
                }
            }
            else
            {
                // Other modes add one content row per EconomicCS node, labelled with GetCNMethod
                // of its EconomicCSType. An unknown type gives an empty label, so that row starts
                // with "：".
                XmlNodeList xmln = xmldoc.SelectNodes("XiangMuInfo/BiaoShu/PFMethod/PBBFSet/EconomicCS");
                for (int i = 0; i < xmln.Count; i++)
                {
                    xe = (XmlElement)xmln[i];
                    str_PSYS = xe.GetAttribute("Psbz");
                    str_EcoColumn = xe.GetAttribute("EconomicCSType");
                    // Only the last EconomicCS node supplies the parameters: GSParams "0.5,2"
                    // gives Xfkf "0.5" and Sfkf "2". Text after a second comma is ignored, and a
                    // value without a comma clears both.
                    if (i == xmln.Count - 1)
                    {
                        string str_EcoDelta = xe.GetAttribute("GSParams");
                        if (!String.IsNullOrEmpty(str_EcoDelta) && str_EcoDelta.Contains(","))
                        {
                            str_Firstvalue = (str_EcoDelta.Split(','))[0];
                            str_Lastvalue = (str_EcoDelta.Split(','))[1];
                        }
                        else
                        {
                            str_Firstvalue = "";
                            str_Lastvalue = "";
                        }
                    }
                    str_EcoColumn = GetCNMethod(str_EcoColumn) + "：" + str_PSYS;

                    DataRow dr = dt.NewRow();
                    dr["content"] = str_EcoColumn;
                    dt.Rows.Add(dr);
                }
            }

            // Category 2 shows the signed deviation formula; categories 1 and 3 show it with
            // absolute-value bars.
            if (Global_TB._Project._XiangMuInfo._BiaoShu.PBFF == 2)
            {
                str_PSBZ = "偏差率=100% X (投标人报价-评标基准价)/评标基准价";
            }
            else
            {
                str_PSBZ = "偏差率=100% X |投标人报价-评标基准价|/评标基准价";
            }

            // Content holds the DataTable itself, and Json.NET serializes a DataTable as an array
            // of row objects, here each with a single content property.
            var bussiness = new
            {
                BFZF = str_BFZF,
                MinDF = MinDF,
                PCL = str_PSBZ,
                Sfkf = str_Lastvalue,
                Xfkf = str_Firstvalue,
                Content = dt
            };
            //其他经济部分表格
            DataTable dthel = new DataTable();
            dthel.Columns.Add("index");
            dthel.Columns.Add("PSYS");
            dthel.Columns.Add("PSBZ");
            // Each OtherEconomic node becomes a row numbered from 1, with its MinDF~MaxDF range
            // appended. These are the same nodes whose presence lowered MinDF above.
            XmlNodeList xmlhel = xmldoc.SelectNodes("XiangMuInfo/BiaoShu/PFMethod/PBBFSet/OtherEconomic");
            int count = 1;
            foreach (XmlElement element in xmlhel)
            {
                xe = element;
                str_PSYS = xe.GetAttribute("Psys");
                str_PSBZ = xe.GetAttribute("Psbz");
                string str_KZF = xe.GetAttribute("MinDF");
                string str_KZFDesc = xe.GetAttribute("MaxDF");
                str_PSBZ = str_PSBZ + "(区间分：" + str_KZF + "~" + str_KZFDesc + "分)";
                DataRow dr = dthel.NewRow();
                dr["index"] = count;
                dr["PSYS"] = str_PSYS;
                dr["PSBZ"] = str_PSBZ;
                dthel.Rows.Add(dr);
                count++;

            }
            dt_HeLi = dthel;
            return JsonConvert.SerializeObject(bussiness);
        }

        /// <summary>
        /// Method7 and Method1 share 方法一, Method8 and Method2 share 方法二, and Method3 to Method5 map
        /// to their own names. Anything else returns an empty string. The second if chain is
        /// separate from the first, but no value matches both, so at most one assignment runs.
        /// </summary>
        public string GetCNMethod( string EconomicCSType )
        {
            string str_EcoColumn = "";

            if (EconomicCSType == "Method7" || EconomicCSType=="Method1")
            {
                str_EcoColumn = "方法一";
            }
            else if (EconomicCSType == "Method8" || EconomicCSType == "Method2")
            {
                str_EcoColumn = "方法二";
            }

            if (EconomicCSType == "Method3")
            {
                str_EcoColumn = "方法三";
            }
            else if (EconomicCSType == "Method4")
            {
                str_EcoColumn = "方法四";
            }
            else if (EconomicCSType == "Method5")
            {
                str_EcoColumn = "方法五";
            }
            return str_EcoColumn;
        }

        /// <summary>
        /// Returns a map from tab name to content. Tender files are keyed by
        /// GetTabPageNameByTenderLx with their file name as value. The pledge is keyed 承诺书部分. When
        /// any CAD directories exist, 图纸文件 maps to a Dictionary of directory name to file-name
        /// list. Along the way, each listed file is copied from the source folder into the temp
        /// folder root. Dictionary.Add throws on a repeated key, so two files of the same
        /// non-type-4 kind, or two CAD directories with the same name, make the call fail.
        /// </summary>
        public Dictionary<string , object> GetZBFilesList( string XMLPath )
        {
            string tmpPath = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, "");
            // When a 答疑文件 subfolder exists, every listed file, including the main tender files, is
            // taken from it; otherwise all files are taken from 招标文件.
            string tmpYiBaoPath = tmpPath + "\\答疑文件";
            if (Directory.Exists(tmpYiBaoPath))
            {
                tmpYiBaoPath = tmpPath + "\\答疑文件\\";
            }
            else
            {
                tmpYiBaoPath = tmpPath + "\\招标文件\\";
            }

            XmlDocument xmldoc = new XmlDocument();
            xmldoc.XmlResolver = null;
            xmldoc.Load(XMLPath);
            XmlNodeList xmlNodeList;

            Dictionary<string , object> tmpDict = new Dictionary<string , object>();
            //取得标书列表
            xmlNodeList = xmldoc.SelectNodes("XiangMuInfo/BiaoShu/ZBFileTender/ZBFile");
            foreach (XmlNode xmlNode in xmlNodeList)
            {
                XmlElement xe = (XmlElement)xmlNode;
                string tmpZBFileLx = xe.GetAttribute("TenderLx");
                string tmpFileName = xe.GetAttribute("TenderName");
                string tmpFileSourcePath = tmpYiBaoPath + tmpFileName;

                string tabname = GetTabPageNameByTenderLx( tmpZBFileLx );
                if (!string.IsNullOrEmpty( tabname ))
                {
                    // Type 4 files are keyed by their own name up to the first ".pdf", so several
                    // can coexist; "补充.pdf" gives "补充". A name that starts with ".pdf", or lacks
                    // it, is used whole.
                    if (tmpZBFileLx == "4")//答疑文件
                    {
                        int index = tmpFileName.IndexOf( ".pdf" );
                        if (tmpFileName.IndexOf( ".pdf" )>0)
                            tabname = tmpFileName.Substring( 0 , index );
                        else
                            tabname = tmpFileName;
                    }

                    tmpDict.Add( tabname , tmpFileName );
                }

                //拷贝文件到Temp目录下
                string tmpFileTargetPath = tmpPath + "\\" + tmpFileName;
                // Copying does not depend on the tab name, so files of unlisted types are copied
                // too. A file is copied only if it exists and both the source and target paths
                // resolve inside their folders, so a TenderName like "..\x" that climbs out of
                // either folder is skipped.
                if (System.IO.File.Exists(tmpFileSourcePath) && IsInFolder(tmpYiBaoPath, tmpFileSourcePath) && IsInFolder(tmpPath, tmpFileTargetPath))
                {
                    Common_File.FileCopy(tmpFileSourcePath, tmpFileTargetPath, true);
                }
            }
            //承诺书
            XmlNode cnsNode = xmldoc.SelectSingleNode("XiangMuInfo/BiaoShu/CNS");
            if (cnsNode != null)
            {
                // Only the node's presence is checked; the file name comes from the CNS path on
                // the global _ZBFile, not from the XML.
                tmpDict.Add("承诺书部分", System.IO.Path.GetFileName(Global_TB._Project._ZBFile.CNS_FileFullPath));
            }

            //A类取得图纸文件
            Dictionary<string , List<string>> nodes = new Dictionary<string , List<string>>();
            xmlNodeList = xmldoc.SelectNodes("XiangMuInfo/BiaoShu/ZBFileCAD/CADMuLu");
            foreach (XmlElement element in xmlNodeList)
            {
                //拿到每个目录名
                string tmpMuLuName = element.Attributes["MuLuName"].Value;
                List<string> tmpCADTenderNameLst = new List<string>();
                //根据该目录名找到下面的图纸文件名
                XmlNodeList tmpCADTenderNameNodes = element.ChildNodes;
                foreach (XmlElement childElement in tmpCADTenderNameNodes)
                {
                    string tmpCADTenderName = childElement.Attributes["CADTenderName"].Value;
                    tmpCADTenderNameLst.Add(tmpCADTenderName);
                    string tmpFileSourcePath = tmpYiBaoPath + tmpCADTenderName;
                    //CAD文件FileCoping
                    string tmpFileTargetPath = tmpPath + "\\" + tmpCADTenderName;
                    // Uses the same existence and folder-containment check as for the tender files
                    // above.
                    if (System.IO.File.Exists(tmpFileSourcePath) && IsInFolder(tmpYiBaoPath, tmpFileSourcePath) && IsInFolder(tmpPath, tmpFileTargetPath))
                    {
                        Common_File.FileCopy(tmpFileSourcePath, tmpFileTargetPath, true);
                    }
                }
                nodes.Add(tmpMuLuName , tmpCADTenderNameLst);
            }
            if (nodes.Count > 0)
            {
                tmpDict.Add( "图纸文件" , nodes );
            }
            return tmpDict;
        }

        /// <summary>
        /// Resolves both paths to full paths, makes the folder end in exactly one separator, and
        /// tests whether the path starts with that prefix, ignoring case. The added separator stops
        /// a sibling such as "temp2\a" from matching folder "temp". Any exception during path
        /// resolution, for example from invalid characters, yields false.
        /// </summary>
        private static bool IsInFolder( string folder , string path )
        {
            try
            {
                string root = Path.GetFullPath( folder ).TrimEnd( Path.DirectorySeparatorChar , Path.AltDirectorySeparatorChar ) + Path.DirectorySeparatorChar;
                return Path.GetFullPath( path ).StartsWith( root , StringComparison.OrdinalIgnoreCase );
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Types "1", "2", "4" and "9" have tab names. Any other type returns "", and
        /// GetZBFilesList leaves it out of the map.
        /// </summary>
        public string GetTabPageNameByTenderLx( string TenderLx )
        {
            string str = "";
            if (TenderLx == "1")
            {
                str = "招标文件";
            }
            else if (TenderLx == "2")
            {
                str = "清单文件";
            }
            else if (TenderLx == "4")
            {
                str = "答疑文件";
            }
            else if (TenderLx == "9")
            {
                str = "保证金委托书";
            }
            return str;
        }
        
    }
}
