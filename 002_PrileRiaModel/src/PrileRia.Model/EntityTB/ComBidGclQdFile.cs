using System;

namespace PrileRia.Model.EntityTB
{
    /// <summary>
    /// 已标价工程量清单（.entf）
    /// </summary>
    [Serializable]
    public class ComBidGclQdFile
    {
        /// <summary>
        /// 1：正在导入
        /// </summary>
        public int IsImport = 0;
        public string Xml_FileFullPath = "";        //临时目录下的 _QD.entf
        public string PDF_FileFullPath = "";        //临时目录下的 _QD.pdf
        public string Xml_FileFullPathSrc = "";     //导入的清单文件原路径
    }
}
