using System;

namespace PrileRia.Model.EntityTB.NetBaseZiLiao
{
    /// <summary>
    /// 网上资料：企业业绩的附件
    /// </summary>
    [Serializable]
    public class QyYejiList_Attach
    {
        public string Tree_ShowName;
        public string Tree_ShowID;         //Row_ID
        public string JSGC_FileType;
        public string JSGC_FileTypeName;
        public string URL;
    }
}
