using System;

namespace PrileRia.Model.EntityTB.NanQu
{
    /// <summary>
    /// 企业资质的一条记录
    /// </summary>
    [Serializable]
    public class QualientData
    {
        public string ROWGUID;
    }
}
