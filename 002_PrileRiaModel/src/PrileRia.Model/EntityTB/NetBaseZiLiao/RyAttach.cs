using System;

namespace PrileRia.Model.EntityTB.NetBaseZiLiao
{
    /// <summary>
    /// 网上资料：人员的附件
    /// </summary>
    [Serializable]
    public class RyAttach
    {
        public string Tree_ShowName;
        public string Tree_ShowID;         //PeopleGuid|Row_ID
        public string Row_ID;
    }
}
