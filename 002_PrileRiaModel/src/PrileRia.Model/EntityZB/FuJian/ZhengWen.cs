using System;

namespace PrileRia.Model.EntityZB.FuJian
{
    /// <summary>
    /// 动态正文附件（路径相对于工程临时目录）
    /// </summary>
    [Serializable]
    public class ZhengWen
    {
        /// <summary>
        /// 自拟合同
        /// </summary>
        public string HeTong_ZiNi_Word_FileFullPath = "";
        public string HeTong_ZiNi_Pdf_FileFullPath = "";
        /// <summary>
        /// 技术标准和要求
        /// </summary>
        public string JiShuBiaoZhunHeYaoQiu_Word_FileFullPath = "";
        public string JiShuBiaoZhunHeYaoQiu_PDF_FileFullPath = "";
    }
}
