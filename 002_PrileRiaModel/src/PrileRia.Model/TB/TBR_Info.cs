using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using PrileRia.Model.NJCA;

namespace PrileRia.Model.TB
{
    /// <summary>
    /// 投标人网上资料（企业资料库）的下载：按加密锁上证书的单位名称，从网上资料服务（配置项 WebDataServiceUrl）下载
    /// </summary>
    public static class TBR_Info
    {
        /// <summary>
        /// 下载的网上资料、全国库资料在工程临时文件夹下的文件名
        /// </summary>
        private const string Str网上资料文件名 = "NetBaseZiLiao.xml";
        private const string Str企业资质文件名 = "QualientInfo.json";
        private const string Str营业执照文件名 = "BusinessInfo.json";

        /// <summary>
        /// 最近一次失败的提示信息
        /// </summary>
        public static string Str提示信息 = "";

        #region 连接检查

        /// <summary>
        /// 检查是否只插入了一把加密锁，网上资料服务能否连通
        /// </summary>
        /// <param name="hwnd">窗口句柄</param>
        /// <param name="b提示">失败时是否弹出提示</param>
        public static bool ConnectToWebService_Check(long hwnd, bool b提示)
        {
            if (DigitalSignCommon.GetSignSC(hwnd) == null)
                return 提示("未发现加密锁或发现1把以上的加密锁，请只插入本单位的一把加密锁！", b提示);

            return 调用服务("CheckConnect", null, b提示) != null;
        }

        #endregion

        #region 下载

        /// <summary>
        /// 下载加密锁单位的网上资料到工程临时文件夹，记录路径、已下载和更新时间
        /// </summary>
        public static bool ConnectToWebService(bool b提示)
        {
            string str单位名称;
            if (!取单位名称(out str单位名称, b提示)) return false;

            string strXml = 调用服务("GetNetZiLiao", new object[] { str单位名称 }, b提示);
            if (strXml == null) return false;
            if (!strXml.StartsWith("<")) return 提示(strXml, b提示);

            File.WriteAllText(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Str网上资料文件名), strXml, Encoding.UTF8);
            Global_TB._Project._BasicInfo.Str网上资料的路径 = Str网上资料文件名;
            Global_TB._Project._BasicInfo.网上资料_IsDown = true;
            Global_TB._Project._BasicInfo.网上资料_DownDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            return true;
        }

        /// <summary>
        /// 下载全国库中加密锁单位的企业资质、营业执照（json）到工程临时文件夹（零提供项目用）
        /// </summary>
        /// <param name="strInfo">失败时的提示信息</param>
        /// <param name="b提示">失败时是否弹出提示</param>
        public static bool GetNamQuInfo(ref string strInfo, bool b提示)
        {
            string str单位名称;
            strInfo = "";
            if (!取单位名称(out str单位名称, b提示) || !下载全国库资料(str单位名称, Str企业资质文件名, b提示) || !下载全国库资料(str单位名称, Str营业执照文件名, b提示))
            {
                strInfo = Str提示信息;
                return false;
            }
            Global_TB._Project._BasicInfo.Str企业资质路径 = Str企业资质文件名;
            Global_TB._Project._BasicInfo.Str营业执照路径 = Str营业执照文件名;
            return true;
        }

        /// <summary>
        /// 下载全国库的一种资料（文件名去掉扩展名即资料种类）
        /// </summary>
        private static bool 下载全国库资料(string str单位名称, string strFileName, bool b提示)
        {
            string strJson = 调用服务("GetQuanGuoKuInfo", new object[] { str单位名称, Path.GetFileNameWithoutExtension(strFileName) }, b提示);
            if (strJson == null) return false;
            if (!strJson.StartsWith("{")) return 提示(strJson, b提示);

            File.WriteAllText(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, strFileName), strJson, Encoding.Default);
            return true;
        }

        /// <summary>
        /// 下载一条资料的图片到工程临时文件夹 ImageDir\[类别前两位]\[Row_ID].jpg；下载失败只记日志
        /// </summary>
        /// <param name="strRowID">资料的 Row_ID</param>
        /// <param name="strFileType">材料类别（JSGC_FileType）</param>
        public static void DownLoadNetPicture(string strRowID, string strFileType)
        {
            if (string.IsNullOrEmpty(strRowID) || strFileType == null || strFileType.Length < 2) return;

            string strType = strFileType.Substring(0, 2);
            string strUrl = ConfigurationManager.AppSettings["ZiLiaoServiceUrl"] + "?" + strType + "=" + Uri.EscapeDataString(strRowID);
            try
            {
                byte[] picture;
                using (WebClient client = new WebClient())
                {
                    picture = client.DownloadData(strUrl);
                }
                File.WriteAllBytes(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, "ImageDir\\" + strType + "\\" + strRowID + ".jpg"), picture);
            }
            catch (WebException ex)
            {
                LogUtil.WriterExceptionLog("网上资料图片下载失败：" + strUrl, ex);
            }
        }

        #endregion

        #region 公共

        /// <summary>
        /// 加密锁上签名证书的单位名称
        /// </summary>
        private static bool 取单位名称(out string str单位名称, bool b提示)
        {
            str单位名称 = "";
            if (string.IsNullOrEmpty(HDGetIDCommon.GetDeviceID()))
                return 提示("未检测到加密锁，请插入本单位的加密锁！", b提示);
            try
            {
                DigitalSignCommon.SelectCert(Enum证书用途.签名);
                str单位名称 = DigitalSignCommon.GetCertUnitName();
            }
            catch (Exception ex)
            {
                return 提示(ex.Message, b提示);
            }
            return true;
        }

        /// <summary>
        /// 调用网上资料服务的方法，返回应答文本；连不上时提示并返回 null
        /// </summary>
        private static string 调用服务(string strMethod, object[] args, bool b提示)
        {
            object reply = WebServiceHelper.InvokeWebService(ConfigurationManager.AppSettings["WebDataServiceUrl"], strMethod, args);
            if (reply == null) 提示("无法连接网上资料服务器，请检查网络！", b提示);
            return reply == null ? null : reply.ToString();
        }

        /// <summary>
        /// 记下提示信息（并写日志，b提示 时弹出），返回 false
        /// </summary>
        private static bool 提示(string strMsg, bool b提示)
        {
            Str提示信息 = strMsg;
            OutputLog.WriteInfoMessage("TBR_Info", "", strMsg);
            if (b提示) CommonMessageBox.ShowWarning(strMsg);
            return false;
        }

        #endregion
    }
}
