/*
 * Serializable settings for the F1 reasonable-low-price scoring option, covering deviation, base
 * score, deduction, min and max score, review range and selected bill list, all held as strings.
 */
using System;

namespace PrileRia.Model.EntityZB
{
    /// <summary>
    /// 合理低价类-F1
    /// </summary>
    [Serializable]
    public class HLX_F1
    {
        public string PianCha;

        public string BaseScore;
        //扣分
        public string KouFen;
        public string XiaFuLv;
        public string MinDF;
        public string MaxDF;
        public string HuiZongType;

        public string PingShenFanWei;
        /// <summary>
        /// 单位工程量清单的值
        /// </summary>
        public string SelectQDLst;
    }
}
