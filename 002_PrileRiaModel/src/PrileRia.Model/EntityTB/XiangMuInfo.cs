using System;
using PrileRia.Model.EntityTB.PBZB;

namespace PrileRia.Model.EntityTB
{
    /// <summary>
    /// 招标项目信息
    /// </summary>
    [Serializable]
    public class XiangMuInfo
    {
        /// <summary>
        /// 招标文件中提取的标书信息（PBZB.xml）
        /// </summary>
        public BiaoShu _BiaoShu = new BiaoShu();

        /// <summary>
        /// 招标清单文件（临时目录下的 .ENZF 文件名）
        /// </summary>
        public string ENZF_FileName = "";
    }
}
