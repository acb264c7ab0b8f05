using System;

namespace PrileRia.Model.EntityZB
{
    /// <summary>
    /// 招标项目基本信息（随工程一起以JSON保存）
    /// </summary>
    [Serializable]
    public class BasicInfo
    {
        #region 项目概况
        /// <summary>
        /// 标段编号
        /// </summary>
        public string BiaoDuanBianHao = "";
        /// <summary>
        /// 标段（工程）名称
        /// </summary>
        public string ProjectName = "";
        /// <summary>
        /// 建设地点
        /// </summary>
        public string JianSheDiDian = "";
        /// <summary>
        /// 招标方式 1:公开招标 2:邀请招标
        /// </summary>
        public int ZBFS;
        /// <summary>
        /// 资格审查方式 1:资格预审 2:资格后审
        /// </summary>
        public int ZiGeShenChaFS;
        /// <summary>
        /// 评标办法 1:合理低价法 2:综合评估法 3:经评审的最低投标价法
        /// </summary>
        public int PBFF;
        /// <summary>
        /// 是否暗标 0:否
        /// </summary>
        public int IsAnBiao;
        /// <summary>
        /// 合同文本 1:示范合同 2:自拟合同
        /// </summary>
        public int txtHeTong;
        /// <summary>
        /// 清单计税方法 1:简易计税 2:一般计税
        /// </summary>
        public int QD_JiShuiFangFa;
        #endregion

        #region 招标人、招标代理
        /// <summary>
        /// 招标人（建设单位）名称
        /// </summary>
        public string ZB_DanWeiName = "";
        public string ZB_DanWeiDiZhi = "";
        public string ZB_LianXiRen = "";
        public string ZB_LianXiMobile = "";
        /// <summary>
        /// 招标代理单位名称
        /// </summary>
        public string DL_DanWeiName = "";
        public string DL_DanWeiDiZhi = "";
        public string DL_LianXiRen = "";
        public string DL_LianXiMobile = "";
        #endregion

        #region 编制人
        public string BZR_Name = "";
        /// <summary>
        /// 编制人职称 0:无
        /// </summary>
        public int BZR_ZhiCheng;
        /// <summary>
        /// 编制人注册资格（写入时补足两位）
        /// </summary>
        public int BZR_ZhuCeZiGe;
        public string BZR_ShangGangZhengShu = "";
        #endregion

        #region 时间与费用
        /// <summary>
        /// 招标文件发售日期
        /// </summary>
        public DateTime ZBWJ_FaShouRiQi;
        /// <summary>
        /// 招标文件发售时间（HH:mm）
        /// </summary>
        public string ZBWJ_FaShouZBFileTime = "";
        /// <summary>
        /// 答疑截止日期
        /// </summary>
        public DateTime DaYi_EndRiQi;
        /// <summary>
        /// 答疑截止时间（HH:mm）
        /// </summary>
        public string DaYi_EndOverTime = "";
        /// <summary>
        /// 招标文件费用，未填或填写错误时为null
        /// </summary>
        public decimal? ZhaoBiaoFileFeiYong;
        #endregion

        #region 评标信息 1:是 0:否
        public int SFXuYaoXMFuZeRenDaBian;
        public int SFBenSiJiZhengFuTouZiXiangMu;
        public int SFShiQuCaiZhengQuanETouZi;
        public int SFCaiyongYuanChengPB;
        #endregion

        #region 施工评审
        /// <summary>
        /// 评分标准方式 2/6
        /// </summary>
        public int SG_PingFenBiaoZhunFangShi;
        public int SG_SheJiPingShenBF;
        public int SG_CaiYong2JieDuanKaiPB;
        public int SG_ShiFouDiErJieDuan;
        public int SG_ShiFouCaiYongJinJiBiao;
        #endregion
    }
}
