using System;

namespace PrileRia.Model.EntityZB.FuJian
{
    /// <summary>
    /// 承诺书
    /// </summary>
    [Serializable]
    public class ChengNuoShu
    {
        public string PDFFilePath = "";
    }
}
