using System;
using System.Collections.Generic;

namespace PrileRia.Model.EntityTB.NetBaseZiLiao
{
    /// <summary>
    /// 网上资料：企业业绩
    /// </summary>
    [Serializable]
    public class QyYejiList
    {
        public string Tree_ShowName;       //标段名称
        public string Tree_ShowID;         //RowGuid
        public string PMName;              //项目经理
        public string JSDW;                //建设单位
        public string BiaoDuanMoney;
        public string ZhongBiaoDate;
        public string LinkURL;
        public List<QyYejiList_Attach> Lst_Attach = new List<QyYejiList_Attach>();
    }
}
