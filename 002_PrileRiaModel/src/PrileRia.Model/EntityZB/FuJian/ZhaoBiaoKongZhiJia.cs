using System;

namespace PrileRia.Model.EntityZB.FuJian
{
    /// <summary>
    /// 招标控制价（路径相对于工程临时目录）
    /// </summary>
    [Serializable]
    public class ZhaoBiaoKongZhiJia
    {
        public int IsImport = 0;
        /// <summary>
        /// 控制价文件(.enbf)
        /// </summary>
        public string XmlKZJFilePath = "";
        /// <summary>
        /// 控制价PDF
        /// </summary>
        public string PDFKZJFilePath = "";
        /// <summary>
        /// 导入时的原文件路径
        /// </summary>
        public string XmlKZJFilePath_Src = "";
        /// <summary>
        /// 招标控制价（ZhaoBiaoKzXx/@Zbkzj）
        /// </summary>
        public string Zbkzj = "";
    }
}
