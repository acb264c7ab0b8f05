using System;
using System.IO;
using CryptoKitLib;

namespace PrileRia.Model.NJCA
{
    /// <summary>
    /// 南京CA数字签名：取锁上的证书、读证书信息、对文件签名
    /// </summary>
    public class DigitalSignCommon
    {
        /// <summary>
        /// SelectCert 选中的证书（Base64）
        /// </summary>
        private static string _SelCert = "";

        #region 取证书

        /// <summary>
        /// 取唯一插入的加密锁上的签名证书；没有锁或多于一把锁时返回 null
        /// </summary>
        public static CryptoAgent GetSignSC(long hwnd)
        {
            return GetSC(Enum证书用途.签名);
        }

        /// <summary>
        /// 取唯一插入的加密锁上的加密证书；没有锁或多于一把锁时返回 null
        /// </summary>
        public static CryptoAgent GetEnCryptSC(long hwnd)
        {
            return GetSC(Enum证书用途.加密);
        }

        private static CryptoAgent GetSC(Enum证书用途 用途)
        {
            string[] ids = CryptoAgent.GetDeviceList();
            return ids.Length == 1 ? CryptoAgent.Open(ids[0], (int)用途) : null;
        }

        /// <summary>
        /// 选择唯一插入的加密锁上指定用途的证书，供 GetCertUnitName、GetSelCertOperNo 读取
        /// </summary>
        public static void SelectCert(Enum证书用途 用途)
        {
            _SelCert = "";
            CryptoAgent sc = GetSC(用途);
            if (sc == null)
                throw new Exception("未发现加密锁或发现1把以上的加密锁！");
            _SelCert = sc.GetCert();
        }

        #endregion 取证书

        #region 证书信息

        /// <summary>
        /// 选中证书的单位名称（OU）
        /// </summary>
        public static string GetCertUnitName()
        {
            return CryptoAgent.GetCertItem(_SelCert, "OU");
        }

        /// <summary>
        /// 选中证书的经办人编号
        /// </summary>
        public static string GetSelCertOperNo()
        {
            return CryptoAgent.GetCertItem(_SelCert, "OperNo");
        }

        /// <summary>
        /// 证书内容（Base64）
        /// </summary>
        public static void GetCertConext2(CryptoAgent sc, out string strCert)
        {
            strCert = sc == null ? "" : sc.GetCert();
        }

        /// <summary>
        /// sc 所在加密锁上的加密证书内容（Base64）
        /// </summary>
        public static void GetSelCertEncrypt2(CryptoAgent sc, out string strCert)
        {
            strCert = sc == null ? "" : CryptoAgent.Open(sc.DeviceID, (int)Enum证书用途.加密).GetCert();
        }

        /// <summary>
        /// 证书的单位名称（OU）
        /// </summary>
        public static void GetSelCertUnitName2(CryptoAgent sc, out string strUnitName)
        {
            strUnitName = sc == null ? "" : CryptoAgent.GetCertItem(sc.GetCert(), "OU");
        }

        #endregion 证书信息

        #region 签名

        /// <summary>
        /// 对文件内容做数字签名（Base64）；失败时为空串
        /// </summary>
        public static void SignFile2(string strFile, CryptoAgent sc, out string strSignature)
        {
            try
            {
                strSignature = sc == null ? "" : sc.SignData(File.ReadAllBytes(strFile));
            }
            catch (Exception)
            {
                strSignature = "";
            }
        }

        #endregion 签名
    }
}
