using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using PrileRia.Model.TB;

namespace PrileRia.Model.Controls
{
    /// <summary>
    /// 文件上传：显示上传页面 TB\FileLoad.html，页面通过 window.external 调用 SelectFile、UploadFile，
    /// 把投标文件上传到配置项 FileUploadUrl 的地址
    /// </summary>
    [ComVisible(true)]
    public class UControl_FileLoad : UserControl
    {
        private WebBrowser webBrowser_FileLoad;

        public UControl_FileLoad()
        {
            webBrowser_FileLoad = new WebBrowser();
            webBrowser_FileLoad.Dock = DockStyle.Fill;
            webBrowser_FileLoad.ObjectForScripting = this;
            Controls.Add(webBrowser_FileLoad);
        }

        /// <summary>
        /// 打开上传页面
        /// </summary>
        public void LoadHtml()
        {
            string strPage = CommonUtils.FilePathCombine_Src("TB", "FileLoad.html");
            if (File.Exists(strPage))
                webBrowser_FileLoad.Navigate(new Uri(strPage));
        }

        #region 页面调用

        /// <summary>
        /// 选择要上传的文件，返回其路径（未选择时为空串）
        /// </summary>
        public string SelectFile()
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = "请选择要上传的投标文件";
                return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : "";
            }
        }

        /// <summary>
        /// 把文件上传到当前标段，返回给页面显示的结果
        /// </summary>
        public string UploadFile(string strFilePath)
        {
            if (!File.Exists(strFilePath)) return "文件不存在：" + strFilePath;

            string strName = Path.GetFileName(strFilePath);
            string strUrl = ConfigurationManager.AppSettings["FileUploadUrl"] + "?bid_section_code=" + Uri.EscapeDataString(Global_TB._Project._ZBFile.BiaoDuanNo ?? "")
                + "&file_name=" + Uri.EscapeDataString(strName);
            string strReply;
            try
            {
                using (WebClient client = new WebClient())
                {
                    strReply = Encoding.UTF8.GetString(client.UploadData(strUrl, "POST", File.ReadAllBytes(strFilePath)));
                }
            }
            catch (WebException ex)
            {
                LogUtil.WriterExceptionLog("文件上传失败：" + strUrl, ex);
                return "无法连接文件上传服务器，请检查网络！";
            }

            JObject reply = JObject.Parse(strReply);
            if ((int)reply["code"] != 200) return "文件上传失败：" + (string)reply["msg"];
            if (!string.Equals((string)reply["md5"], CommonUtils.ComputeMD5(strFilePath), StringComparison.OrdinalIgnoreCase))
                return "文件【" + strName + "】上传不完整，请重新上传！";
            return "文件【" + strName + "】已上传到标段 " + (string)reply["bid_section_code"] + "！";
        }

        #endregion
    }
}
