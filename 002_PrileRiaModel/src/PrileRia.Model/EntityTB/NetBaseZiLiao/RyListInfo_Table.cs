using System;

namespace PrileRia.Model.EntityTB.NetBaseZiLiao
{
    /// <summary>
    /// 项目管理机构人员（页面表格行，json）
    /// </summary>
    [Serializable]
    public class RyListInfo_Table
    {
        public string RowID;
        public string PeopleGuid;
        public string PeopleName;
        public string ZW;                  //职务
        public string ZC;                  //职称
        public string ZSMC;                //证书名称
        public string JB;                  //级别
        public string ZH;                  //证号
        public string ZY;                  //专业
        public string YLBX;                //养老保险
        public string BZ;                  //备注
        public string URL;
        public string RYLX;                //人员类型
        public string RYLXMC;              //人员类型名称
    }
}
