using System;

namespace PrileRia.Model.EntityZB.FuJian
{
    /// <summary>
    /// 招标工程量清单（路径相对于工程临时目录）
    /// </summary>
    [Serializable]
    public class GongChengLiangQD
    {
        public int IsImport = 0;
        /// <summary>
        /// 清单文件(.enzf)
        /// </summary>
        public string Xml_FilePath = "";
        /// <summary>
        /// 清单PDF
        /// </summary>
        public string PDF_FilePath = "";
        /// <summary>
        /// 导入时的原文件路径
        /// </summary>
        public string Xml_FilePath_Src = "";
    }
}
