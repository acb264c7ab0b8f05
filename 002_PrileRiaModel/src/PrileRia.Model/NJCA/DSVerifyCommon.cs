using System.IO;
using CryptoKitLib;

namespace PrileRia.Model.NJCA
{
    /// <summary>
    /// 南京CA签名验证
    /// </summary>
    public class DSVerifyCommon
    {
        /// <summary>
        /// 用证书 strCert 的公钥验证文件的数字签名
        /// </summary>
        public static bool FileVerify2(string strFile, CryptoAgent sc, string strCert, string strSignature)
        {
            if (!File.Exists(strFile)) return false;
            return CryptoAgent.VerifyData(File.ReadAllBytes(strFile), strCert, strSignature);
        }
    }
}
