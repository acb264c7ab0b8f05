using System;

namespace PrileRia.Model.EntityTB.NetBaseZiLiao
{
    /// <summary>
    /// 网上资料：企业信誉（诉讼及仲裁）附件
    /// </summary>
    [Serializable]
    public class QyXinYu
    {
        public string Tree_ShowName;
        public string Tree_ShowID;         //Row_ID
        public string URL;
    }
}
