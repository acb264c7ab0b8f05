using System;

namespace PrileRia.Model.EntityTB.NetBaseZiLiao
{
    /// <summary>
    /// 企业/项目负责人业绩（页面表格行，json）
    /// </summary>
    [Serializable]
    public class QyYejiList_Table
    {
        public string RowGuid;
        public string BiaoDuanName;
        public string JSGM;                //建设规模
        public string KJGRQ;               //开竣工日期
        public string XMMS;                //项目描述
        public string PName;               //项目负责人
        public string BiaoDuanMoney;
        public string QTSM;                //其他说明
    }
}
