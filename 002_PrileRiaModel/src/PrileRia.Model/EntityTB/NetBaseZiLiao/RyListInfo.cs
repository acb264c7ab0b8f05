using System;
using System.Collections.Generic;

namespace PrileRia.Model.EntityTB.NetBaseZiLiao
{
    /// <summary>
    /// 网上资料：人员（树节点）
    /// </summary>
    [Serializable]
    public class RyListInfo
    {
        public string Tree_ShowName;       //人员姓名
        public string Tree_ShowID;         //PeopleGuid
        public string Remark;
        public string LinkURL;
        public List<RyAttach> Lst_Attach = new List<RyAttach>();
        public List<RyFileType> Lst_FileType = new List<RyFileType>();
    }
}
