using System;
using System.Collections.Generic;

namespace PrileRia.Model.EntityTB.NanQu
{
    /// <summary>
    /// 全国库下载的企业资质（json：{"data":[{"ROWGUID":...}]}）
    /// </summary>
    [Serializable]
    public class QualientInfo
    {
        public List<QualientData> data = new List<QualientData>();
    }
}
