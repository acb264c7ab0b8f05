using System;

namespace PrileRia.Model.EntityTB
{
    /// <summary>
    /// 投标正文目录树节点的Tag
    /// </summary>
    [Serializable]
    public class TBMenuTreeObject
    {
        public string StrID;
        public string StrTitle;
        public string pdffilename;
    }
}
