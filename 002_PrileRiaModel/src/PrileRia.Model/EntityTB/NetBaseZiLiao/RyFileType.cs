using System;

namespace PrileRia.Model.EntityTB.NetBaseZiLiao
{
    /// <summary>
    /// 网上资料：人员附件的材料类型
    /// </summary>
    [Serializable]
    public class RyFileType
    {
        public string JSGC_FileType;
        public string JSGC_FileTypeName;
    }
}
