using System;

namespace PrileRia.Model.EntityTB.NetBaseZiLiao
{
    /// <summary>
    /// 近年财务状况（页面表格行，json）
    /// </summary>
    [Serializable]
    public class QyCaiWuYear_Table
    {
        public string YearGuid;
    }
}
