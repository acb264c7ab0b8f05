using System;

namespace PrileRia.Model.EntityTB.NetBaseZiLiao
{
    /// <summary>
    /// 企业/项目负责人获奖（页面表格行，json）
    /// </summary>
    [Serializable]
    public class QYHuoJiangList_Table
    {
        public string FileGuid;
    }
}
