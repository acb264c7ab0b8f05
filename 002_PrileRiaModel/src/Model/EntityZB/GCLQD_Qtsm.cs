/*
 * One row of materials that need explaining outside the bill items, with each field defaulting to
 * an empty string.
 */
using System;

namespace PrileRia.Model.EntityZB
{
    /// <summary>
    /// 其它未在清单项目中包含的需要说明的材料
    /// </summary>
    [Serializable]
    public class GCLQD_Qtsm
    {
        public string Xh = "";
        public string CLSBMingCheng = "";
        public string JiShuBiaoZhun = "";
        public string PinPai = "";
        public string BeiZhu = "";
    }
}
