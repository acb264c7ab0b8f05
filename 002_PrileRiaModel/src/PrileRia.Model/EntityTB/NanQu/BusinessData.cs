using System;

namespace PrileRia.Model.EntityTB.NanQu
{
    /// <summary>
    /// 营业执照的一条记录
    /// </summary>
    [Serializable]
    public class BusinessData
    {
        public string ROWGUID;
    }
}
