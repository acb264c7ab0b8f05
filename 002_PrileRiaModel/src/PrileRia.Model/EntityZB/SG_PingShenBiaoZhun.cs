/*
 * One review-standard row taken from construction terms: factor name, five decimal interval
 * values, full score, standard text and page number.
 */
using System;

namespace PrileRia.Model.EntityZB
{
    [Serializable]
    public class SG_PingShenBiaoZhun
    {
        /// <summary>
        /// 来自施工条款 评审标准设置
        /// </summary>
        public string PinShenYinShu; //评审因素
        /// <summary>
        /// All five QuJian values start at 0, so an unfilled one reads as zero rather than as
        /// absent.
        /// </summary>
        public decimal QuJian_1 = 0;
        public decimal QuJian_2 = 0;
        public decimal QuJian_3 = 0;
        public decimal QuJian_4 = 0;
        public decimal QuJian_5 = 0;
        public decimal Score; //满分
        public string PinShenBiaoZhun = ""; //评审标准
        /// <summary>
        /// The page number defaults to 0 until it is set.
        /// </summary>
        public int PageNum; //页码
    }
}
