using System;
using System.Reflection;

namespace PrileRia.Model.NJCA
{
    /// <summary>
    /// CA驱动检查
    /// </summary>
    public class PrivoNiaCACommon
    {
        /// <summary>
        /// CA驱动（CryptoKitLib）已安装且可加载时返回 true
        /// </summary>
        public static bool GetNJEptFileVersion()
        {
            try
            {
                return Assembly.Load("CryptoKitLib").GetType("CryptoKitLib.CryptoAgent") != null;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
