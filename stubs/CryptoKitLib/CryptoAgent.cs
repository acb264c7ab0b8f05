// Stand-in for the Nanjing CA USB key's COM library (CryptoKitLib): not the vendor's code; a software key store
// written from the callers in PrileRia.Model.NJCA. The "device" is a folder (env PRILERIA_CA_DEVICE_DIR, default
// %TEMP%\prileria-ca); each sub-folder is one inserted key: sign.key/encrypt.key (RSA key pairs as XML) and
// sign.cer/encrypt.cer (certificate records: key serial, unit name, operator number, usage, public key).
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace CryptoKitLib
{
    /// <summary>
    /// 加密代理：绑定到一把加密锁上的一张证书（1 签名，2 加密）
    /// </summary>
    public class CryptoAgent
    {
        private readonly string _keyDir;
        private readonly string _usageName;

        private CryptoAgent(string keyDir, int usage)
        {
            _keyDir = keyDir;
            _usageName = usage == 2 ? "encrypt" : "sign";
        }

        #region 设备

        /// <summary>
        /// 设备目录；第一次使用且目录不存在时建立，并插入一把锁
        /// </summary>
        public static string DeviceDir
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("PRILERIA_CA_DEVICE_DIR");
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Path.GetTempPath(), "prileria-ca");
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                    string unit = Environment.GetEnvironmentVariable("PRILERIA_CA_UNIT");
                    CreateKey(string.IsNullOrEmpty(unit) ? "示例建设有限公司" : unit);
                }
                return dir;
            }
        }

        /// <summary>
        /// 已插入的加密锁的锁号（设备ID），按锁号排序
        /// </summary>
        public static string[] GetDeviceList()
        {
            return Directory.GetDirectories(DeviceDir)
                .Where(d => File.Exists(Path.Combine(d, "sign.cer")))
                .Select(Path.GetFileName).OrderBy(s => s, StringComparer.Ordinal).ToArray();
        }

        /// <summary>
        /// 制作一把锁（签名、加密两对密钥及其证书），返回锁号
        /// </summary>
        public static string CreateKey(string unitName)
        {
            Random rnd = new Random(Guid.NewGuid().GetHashCode());
            string sn = "NJCA" + Guid.NewGuid().ToString("N").Substring(0, 12).ToUpper();
            string operNo = rnd.Next(100000, 999999).ToString();
            string dir = Path.Combine(DeviceDir, sn);
            Directory.CreateDirectory(dir);
            foreach (string usage in new[] { "sign", "encrypt" })
            {
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(1024))
                {
                    File.WriteAllText(Path.Combine(dir, usage + ".key"), rsa.ToXmlString(true));
                    XmlDocument cert = new XmlDocument();
                    XmlElement root = cert.CreateElement("Cert");
                    root.SetAttribute("SN", sn);
                    root.SetAttribute("OU", unitName);
                    root.SetAttribute("OperNo", operNo);
                    root.SetAttribute("Usage", usage);
                    root.InnerXml = rsa.ToXmlString(false);
                    cert.AppendChild(root);
                    File.WriteAllText(Path.Combine(dir, usage + ".cer"), Convert.ToBase64String(Encoding.UTF8.GetBytes(cert.OuterXml)));
                }
            }
            return sn;
        }

        /// <summary>
        /// 打开锁号为 deviceId 的锁上用途为 usage（1 签名，2 加密）的证书；锁不存在时返回 null
        /// </summary>
        public static CryptoAgent Open(string deviceId, int usage)
        {
            string dir = Path.Combine(DeviceDir, deviceId);
            return File.Exists(Path.Combine(dir, "sign.cer")) ? new CryptoAgent(dir, usage) : null;
        }

        #endregion 设备

        #region 证书、签名、验证

        /// <summary>
        /// 锁号
        /// </summary>
        public string DeviceID
        {
            get { return Path.GetFileName(_keyDir); }
        }

        /// <summary>
        /// 本证书（Base64）
        /// </summary>
        public string GetCert()
        {
            return File.ReadAllText(Path.Combine(_keyDir, _usageName + ".cer"));
        }

        /// <summary>
        /// 证书中的一项：SN 锁号，OU 单位名称，OperNo 经办人编号，Usage 用途；证书不可读时返回空串
        /// </summary>
        public static string GetCertItem(string cert, string item)
        {
            try
            {
                return ReadCert(cert).GetAttribute(item);
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 用本证书的私钥对数据做 RSA-SHA1 签名，返回 Base64
        /// </summary>
        public string SignData(byte[] data)
        {
            using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
            {
                rsa.FromXmlString(File.ReadAllText(Path.Combine(_keyDir, _usageName + ".key")));
                return Convert.ToBase64String(rsa.SignData(data, "SHA1"));
            }
        }

        /// <summary>
        /// 用证书 cert 的公钥验证数据的 RSA-SHA1 签名
        /// </summary>
        public static bool VerifyData(byte[] data, string cert, string signature)
        {
            try
            {
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(ReadCert(cert).InnerXml);
                    return rsa.VerifyData(data, "SHA1", Convert.FromBase64String(signature));
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static XmlElement ReadCert(string cert)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(Encoding.UTF8.GetString(Convert.FromBase64String(cert)));
            return doc.DocumentElement;
        }

        #endregion 证书、签名、验证
    }
}
