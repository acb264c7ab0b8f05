using System;

namespace PrileRia.Model.EntityZB.FuJian
{
    /// <summary>
    /// 需签章的招标文件（路径相对于工程临时目录）
    /// </summary>
    [Serializable]
    public class QianZhangFile
    {
        public int IsImport = 0;
        /// <summary>
        /// 招标文件正文PDF
        /// </summary>
        public string ZB_ZWFileFullPath = "";
        /// <summary>
        /// 招标文件正文Doc
        /// </summary>
        public string ZB_ZWDocFullPath = "";
        /// <summary>
        /// 工程量清单PDF
        /// </summary>
        public string ZB_QDFileFullPath = "";
        /// <summary>
        /// 投标保证金委托书PDF
        /// </summary>
        public string B_BZJWeiTSFileFullPath = "";
        /// <summary>
        /// 答疑文件PDF
        /// </summary>
        public string DY_PdfFilePath = "";
    }
}
