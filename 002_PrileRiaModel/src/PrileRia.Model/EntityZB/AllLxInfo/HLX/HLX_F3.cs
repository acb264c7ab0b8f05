/*
 * Serializable settings for the F3 reasonable-low-price option, holding total value, highest,
 * lowest, deviation, deduction, score bounds and base score as strings.
 */
using System;

namespace PrileRia.Model.EntityZB
{
    /// <summary>
    /// 合理低价类-F3
    /// </summary>
    [Serializable]
    public class HLX_F3
    {
        public string HeJiaZhi;
        public string ZuiGao;
        public string ZuiDi;
        public string PianCha;
        //扣分
        public string KouFen;
        public string MinDF;
        public string MaxDF;

        public string HuiZongType;

        public string baseScore;
    }
}
