/*
 * Serializable settings for the F2 reasonable-low-price option, with deviation rate and value,
 * deduction, score bounds, base score, mode and price, and the selected bill list, all as strings.
 */
using System;

namespace PrileRia.Model.EntityZB
{
    /// <summary>
    /// 合理低价类-F2
    /// </summary>
    [Serializable]
    public class HLX_F2
    {
        public string PianChaLv;
        public string PianChaZhi;
        //扣分
        public string KouFen;
        public string XiaFuLv;
        public string MinDF;
        public string MaxDF;
        public string HuiZongType;

        public string PingShenFanWei;
        public string baseScore;
        public string baseMode;

        public string basePrice;
        /// <summary>
        /// 单位工程量清单的值
        /// </summary>
        public string SelectQDLst;
    }
}
