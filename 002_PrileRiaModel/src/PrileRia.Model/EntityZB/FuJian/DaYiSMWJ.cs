using System;

namespace PrileRia.Model.EntityZB.FuJian
{
    /// <summary>
    /// 答疑说明文件
    /// </summary>
    [Serializable]
    public class DaYiSMWJ
    {
        public string PDFFilePath = "";
    }
}
