using System.IO;
using System.Linq;
using CryptoKitLib;

namespace PrileRia.Model.NJCA
{
    /// <summary>
    /// 加密锁证书在 IE 证书库中的注册（证书库即设备目录下的 iecerts.txt，每行一张证书）
    /// </summary>
    public class HD_CertIECtrlCommon
    {
        /// <summary>
        /// A text file in the device directory with one certificate string per line.
        /// </summary>
        private static string StoreFile
        {
            get { return Path.Combine(CryptoAgent.DeviceDir, "iecerts.txt"); }
        }

        /// <summary>
        /// 已插入加密锁的证书（签名、加密）
        /// </summary>
        private static string[] KeyCerts()
        {
            // Two certificates per device, signing and encryption, from every device that is
            // listed.
            return CryptoAgent.GetDeviceList()
                .SelectMany(id => new[] { CryptoAgent.Open(id, (int)Enum证书用途.签名).GetCert(), CryptoAgent.Open(id, (int)Enum证书用途.加密).GetCert() }).ToArray();
        }

        /// <summary>
        /// IE 证书库中已有已插入加密锁的证书时返回 true
        /// </summary>
        public static bool CheckKeyCertFrIE()
        {
            if (!File.Exists(StoreFile)) return false;
            string[] lines = File.ReadAllLines(StoreFile);
            // True if any single certificate is already listed. False when the file does not
            // exist.
            return KeyCerts().Any(c => lines.Contains(c));
        }

        /// <summary>
        /// 清空 IE 证书库中的加密锁证书
        /// </summary>
        public static void DeleteAllCertFrIE()
        {
            if (File.Exists(StoreFile)) File.Delete(StoreFile);
        }

        /// <summary>
        /// 把已插入加密锁的全部证书注册到 IE 证书库
        /// </summary>
        public static void RegisterAllCertToIE()
        {
            string[] lines = File.Exists(StoreFile) ? File.ReadAllLines(StoreFile) : new string[0];
            // Union keeps the existing lines, appends new certificates and drops duplicates. For
            // example, lines [A,B,A] with certificates [B,C] give [A,B,C].
            File.WriteAllLines(StoreFile, lines.Union(KeyCerts()).ToArray());
        }
    }
}
