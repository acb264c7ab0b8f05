using System;
using System.Collections.Generic;
using System.Xml;
using Newtonsoft.Json;
using PrileRia.Model.EntityCommon;

namespace PrileRia.Model.EntityTB
{
    /// <summary>
    /// 投标项目实体（投标工程文件 .HPTB 中保存的全部内容）
    /// </summary>
    public class Project
    {
        #region 工程文件
        public string TempFileName
        {
            get { if (_TempFileName == "") _TempFileName = CommonUtils.NewGuid(); return _TempFileName; }
            set { _TempFileName = value; }
        }

        private bool _IsBuildTemplatePDF = false;   //已生成签章用的模板PDF（生成后锁定编辑）
        private string _TempFileName = "";
        private string _FileFullPath = "";

        public string FileFullPath { get { return _FileFullPath; } set { _FileFullPath = value; } }   //文件full Path
        public bool IsBuildTemplatePDF { get { return _IsBuildTemplatePDF; } set { _IsBuildTemplatePDF = value; } }

        /// <summary>
        /// 开始制作投标文件的时间
        /// </summary>
        public DateTime StartTime;
        #endregion

        #region 子对象
        public TB_BasicInfo _BasicInfo = new TB_BasicInfo();                //基本信息
        public ZBFile _ZBFile = new ZBFile();                               //招标文件
        public DYFile _DYFile = new DYFile();                               //答疑文件
        public KZJFile _KZJFile = new KZJFile();                            //控制价文件
        public XiangMuInfo _XiangMuInfo = new XiangMuInfo();                //招标项目信息
        public QianZhangFiles _QianZhangFiles = new QianZhangFiles();       //签章文件
        public ComBidGclQdFile _ComBidGclQdFile = new ComBidGclQdFile();    //已标价工程量清单
        public TB_Files _TB_Files = new TB_Files();                         //生成的投标文件
        #endregion

        #region 检查结果
        public List<CheckMessage> _CheckMessage_Error = new List<CheckMessage>();    //文件检查错误
        public List<CheckMessage> _CheckMessage_Warring = new List<CheckMessage>();  //文件检查警告

        /// <summary>
        /// 已标价工程量清单符合性检查出来的错误
        /// </summary>
        public List<XmlError> dtError = new List<XmlError>();
        #endregion

        /// <summary>
        /// 投标文件信息html
        /// </summary>
        public List<EntityZB.HtmlEVal> List_HtmlEVal = new List<EntityZB.HtmlEVal>();

        #region XmlDocument
        /// <summary>
        /// 投标临时文件（SourceTB.TBWJTemp.xml），保存网上资料等页面数据
        /// </summary>
        [JsonConverter(typeof(XmlDocumentConverter))]
        public XmlDocument xmld_Temp { get; set; }

        /// <summary>
        /// 投标正文目录（SourceTB.TBZWMenuWJ.xml）
        /// </summary>
        [JsonConverter(typeof(XmlDocumentConverter))]
        public XmlDocument xmld_ZWMenu { get; set; }
        #endregion

        #region 施工组织设计及附件
        public List<SGZZSJ_ZW> Lst_SGFiles = new List<SGZZSJ_ZW>();                 //施工组织设计正文（按评审因素）
        public List<SGZZSJ_Attach> Lst_SGAttachFiles = new List<SGZZSJ_Attach>();       //技术标横向打分附件
        public List<SGZZSJ_Attach> Lst_ZGSCZLAttachFiles = new List<SGZZSJ_Attach>();   //资格审查其他扫描件

        public string 编制说明_FileFullPath = "";
        public string 其他内容_FileFullPath = "";
        public string 施工组织设计正文_FileFullPath = "";
        #endregion

        public Project()
        {
            xmld_Temp = new XmlDocument();
            xmld_ZWMenu = new XmlDocument();
        }
    }
}
