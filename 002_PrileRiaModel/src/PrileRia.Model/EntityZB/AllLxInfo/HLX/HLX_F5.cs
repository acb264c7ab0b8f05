/*
 * Serializable settings for the F5 reasonable-low-price option, holding the total-price deviation
 * range, effective bid count, highest and lowest, score bounds and deduction as strings.
 */
using System;

namespace PrileRia.Model.EntityZB
{
    /// <summary>
    /// 合理低价类-F5
    /// </summary>
    [Serializable]
    public class HLX_F5
    {
        public string Str合价偏差金额幅度;

        public string HuiZongType;

        public string baseScore;

        public string EffectTouBiaoNum;
        public string ZuiGao;
        public string ZuiDi;

        public string MinDF;
        public string MaxDF;

        public string PianCha;
        //扣分
        public string KouFen;
    }
}
