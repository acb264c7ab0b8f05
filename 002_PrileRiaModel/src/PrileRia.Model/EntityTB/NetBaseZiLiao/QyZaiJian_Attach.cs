using System;

namespace PrileRia.Model.EntityTB.NetBaseZiLiao
{
    /// <summary>
    /// 网上资料：在建项目的附件
    /// </summary>
    [Serializable]
    public class QyZaiJian_Attach
    {
        public string Tree_ShowName;
        public string Tree_ShowID;         //XMGuid|Row_ID
        public string URL;
    }
}
