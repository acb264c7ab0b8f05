using CryptoKitLib;

namespace PrileRia.Model.NJCA
{
    /// <summary>
    /// 南京CA加密锁设备
    /// </summary>
    public class NanJingCACommon
    {
        /// <summary>
        /// 已插入的加密锁数量
        /// </summary>
        public static int GetHDDevCount()
        {
            return CryptoAgent.GetDeviceList().Length;
        }
    }
}
