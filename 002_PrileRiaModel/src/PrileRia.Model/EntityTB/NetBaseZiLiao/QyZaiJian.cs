using System;
using System.Collections.Generic;

namespace PrileRia.Model.EntityTB.NetBaseZiLiao
{
    /// <summary>
    /// 网上资料：正在施工和新承接的项目
    /// </summary>
    [Serializable]
    public class QyZaiJian
    {
        public string Tree_ShowName;       //项目名称
        public string Tree_ShowID;         //XMGuid
        public string LinkURL;
        public List<QyZaiJian_Attach> Lst_Attach = new List<QyZaiJian_Attach>();
    }
}
