using System;

namespace PrileRia.Model.EntityZB.FuJian
{
    /// <summary>
    /// 总说明编制
    /// </summary>
    [Serializable]
    public class ZongShuoMingBianZhi
    {
        public string PDFFilePath = "";
    }
}
