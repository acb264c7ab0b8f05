using System;

namespace PrileRia.Model.EntityTB.NetBaseZiLiao
{
    /// <summary>
    /// 正在施工和新承接的项目（页面表格行，json）
    /// </summary>
    [Serializable]
    public class QyZaiJian_Table
    {
        public string XMGuid;
        public string XMName;
        public string JSGM;                //建设规模
        public string KJGRQ;               //开竣工日期
        public string XMMS;                //项目描述
        public string BiaoDuanMoney;       //施工标段金额
        public string QTSM;                //其他说明
    }
}
