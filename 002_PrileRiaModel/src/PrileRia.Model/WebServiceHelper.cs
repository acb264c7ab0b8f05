using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace PrileRia.Model
{
    /// <summary>
    /// Web 服务调用（地址由调用方从 App.config 读取）
    /// </summary>
    public static class WebServiceHelper
    {
        /// <summary>
        /// 以表单（application/x-www-form-urlencoded，UTF-8）POST 到 url，返回应答文本
        /// </summary>
        public static string Post(string url, Dictionary<string, string> parameters)
        {
            NameValueCollection form = new NameValueCollection();
            if (parameters != null)
            {
                foreach (KeyValuePair<string, string> kv in parameters) form.Add(kv.Key, kv.Value);
            }
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                return Encoding.UTF8.GetString(client.UploadValues(url, "POST", form));
            }
        }

        /// <summary>
        /// 调用 .asmx 服务的方法（HTTP POST 协议：url/方法名，表单字段 arg0、arg1…按参数顺序）。
        /// 应答 &lt;boolean&gt; 返回 bool，&lt;int&gt; 返回 int，其余返回文本；调用失败返回 null
        /// </summary>
        public static object InvokeWebService(string url, string methodName, object[] args)
        {
            try
            {
                NameValueCollection form = new NameValueCollection();
                for (int i = 0; args != null && i < args.Length; i++) form.Add("arg" + i, Convert.ToString(args[i]));
                byte[] reply;
                using (WebClient client = new WebClient())
                {
                    reply = client.UploadValues(url.TrimEnd('/') + "/" + methodName, "POST", form);
                }
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(new MemoryStream(reply));
                XmlElement root = doc.DocumentElement;
                switch (root.LocalName)
                {
                    case "boolean": return XmlConvert.ToBoolean(root.InnerText.Trim());
                    case "int": return XmlConvert.ToInt32(root.InnerText.Trim());
                    default: return root.InnerText;
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
