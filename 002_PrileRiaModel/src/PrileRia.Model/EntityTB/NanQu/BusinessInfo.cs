using System;
using System.Collections.Generic;

namespace PrileRia.Model.EntityTB.NanQu
{
    /// <summary>
    /// 全国库下载的营业执照（json：{"data":[{"ROWGUID":...}]}）
    /// </summary>
    [Serializable]
    public class BusinessInfo
    {
        public List<BusinessData> data = new List<BusinessData>();
    }
}
