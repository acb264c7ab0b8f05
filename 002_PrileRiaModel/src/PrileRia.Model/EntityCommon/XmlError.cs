using System;

namespace PrileRia.Model.EntityCommon
{
    /// <summary>
    /// 清单/控制价符合性检查的错误信息
    /// </summary>
    [Serializable]
    public class XmlError
    {
        /// <summary>
        /// 工程名称
        /// </summary>
        public string DWName { get; set; }
        /// <summary>
        /// 分类
        /// </summary>
        public string Catalog { get; set; }
        /// <summary>
        /// 原因
        /// </summary>
        public string Cause { get; set; }
        /// <summary>
        /// 项目
        /// </summary>
        public string Item { get; set; }
        /// <summary>
        /// 错误提示
        /// </summary>
        public string Prompt { get; set; }
    }
}
