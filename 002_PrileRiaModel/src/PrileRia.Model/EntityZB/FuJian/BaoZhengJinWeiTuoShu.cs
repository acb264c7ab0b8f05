using System;

namespace PrileRia.Model.EntityZB.FuJian
{
    /// <summary>
    /// 投标保证金委托书
    /// </summary>
    [Serializable]
    public class BaoZhengJinWeiTuoShu
    {
        /// <summary>
        /// 是否需要委托书
        /// </summary>
        public bool IsNeedWTS = false;
    }
}
