using CryptoKitLib;

namespace PrileRia.Model.NJCA
{
    /// <summary>
    /// 读取加密锁的锁号
    /// </summary>
    public class HDGetIDCommon
    {
        /// <summary>
        /// 第一把已插入加密锁的锁号；没有锁时为空串
        /// </summary>
        public static string GetDeviceID()
        {
            string[] ids = CryptoAgent.GetDeviceList();
            return ids.Length == 0 ? "" : ids[0];
        }
    }
}
