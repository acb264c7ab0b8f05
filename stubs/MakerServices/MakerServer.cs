// Stand-in for the maker's and the trading centre's web services: not their code; one loopback HTTP server that answers
// the calls PrileRia makes, from the files in its data folder:
//   GET  /version.txt                                    update check (AppStart): data/version.txt as it is (GB2312)
//   POST /ZiLiaoService/NetZiLiao.asmx/<method>          enterprise web data (TBR_Info), form fields arg0..argN, answers <boolean>/<string>:
//        CheckConnect; GetNetZiLiao(unit) = data/units/<unit>/NetZiLiao.xml;
//        GetQuanGuoKuInfo(unit, QualientInfo|BusinessInfo) = data/units/<unit>/<kind>.json
//   GET  /ZiLiaoService/ShowZiLiao.aspx?<type>=<id>[,<id>][&<type>=...] (also /ZiLiaoWebService/): one id = the picture
//        data/pictures/<id>.jpg, several = an HTML page showing them
//   POST /DogService/GetDogNum.asmx/GetDogNum_Exist      arg0 lock type, arg1 lock number, arg2 MD5(lock number + DogSalt):
//        <boolean> true when "type number" is a line of data/dognum.txt and the MD5 is right
//   POST /projectregservice/receive_record/v2/update?info_guid=&apikey= (v1: the debug key), form bid_section_code, isflag:
//        JSON; info_guid must be a ROWGUID in some unit's QualientInfo.json/BusinessInfo.json
//   POST /FileUpload/Upload.ashx?bid_section_code=&file_name= body = the file: kept in <data>/uploads/<section>/, JSON
// data/settings.txt (key=value lines): DogSalt, RecordApiKey_v1, RecordApiKey_v2.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace MakerServices
{
    /// <summary>
    /// 软件商、交易中心服务的本机替身
    /// </summary>
    public static class MakerServer
    {
        private static HttpListener m_Listener;
        private static string m_DataDir;

        #region 启动、停止

        /// <summary>
        /// 在 prefix（如 http://127.0.0.1:18080/）上开始服务，数据取自 dataDir
        /// </summary>
        public static void Start(string prefix, string dataDir)
        {
            Stop();
            m_DataDir = dataDir;
            m_Listener = new HttpListener();
            m_Listener.Prefixes.Add(prefix);
            m_Listener.Start();
            m_Listener.BeginGetContext(OnContext, m_Listener);
        }

        public static void Stop()
        {
            if (m_Listener == null) return;
            m_Listener.Close();
            m_Listener = null;
        }

        private static void OnContext(IAsyncResult ar)
        {
            HttpListener listener = (HttpListener)ar.AsyncState;
            HttpListenerContext ctx;
            try
            {
                ctx = listener.EndGetContext(ar);
                listener.BeginGetContext(OnContext, listener);
            }
            catch (Exception)
            {
                return;   //已停止
            }
            try
            {
                Handle(ctx);
            }
            catch (Exception ex)
            {
                Reply(ctx, 500, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(ex.Message));
            }
        }

        #endregion

        #region 请求分派

        private static void Handle(HttpListenerContext ctx)
        {
            string path = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath);
            Dictionary<string, string> query = ParseForm(ctx.Request.Url.Query.TrimStart('?'));
            Match record = Regex.Match(path, "^/projectregservice/receive_record/(v1|v2)/update$", RegexOptions.IgnoreCase);
            if (path.Equals("/version.txt", StringComparison.OrdinalIgnoreCase))
                Reply(ctx, 200, "text/plain; charset=gb2312", File.ReadAllBytes(DataFile("version.txt")));
            else if (path.EndsWith("/ShowZiLiao.aspx", StringComparison.OrdinalIgnoreCase))
                ShowZiLiao(ctx, query);
            else if (path.StartsWith("/ZiLiaoService/NetZiLiao.asmx/", StringComparison.OrdinalIgnoreCase))
                NetZiLiao(ctx, path.Substring(path.LastIndexOf('/') + 1), ReadForm(ctx));
            else if (path.Equals("/DogService/GetDogNum.asmx/GetDogNum_Exist", StringComparison.OrdinalIgnoreCase))
                DogNumExist(ctx, ReadForm(ctx));
            else if (record.Success)
                UpdateRecord(ctx, record.Groups[1].Value.ToLower(), query, ReadForm(ctx));
            else if (path.Equals("/FileUpload/Upload.ashx", StringComparison.OrdinalIgnoreCase))
                Upload(ctx, query);
            else
                Reply(ctx, 404, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("not found: " + path));
        }

        #endregion

        #region 网上资料

        private static void NetZiLiao(HttpListenerContext ctx, string method, Dictionary<string, string> form)
        {
            string unit = Get(form, "arg0");
            string unitDir = Path.Combine(DataFile("units"), unit);
            switch (method)
            {
                case "CheckConnect":
                    ReplyXml(ctx, "boolean", "true");
                    break;
                case "GetNetZiLiao":
                case "GetQuanGuoKuInfo":
                    string file = method == "GetNetZiLiao" ? "NetZiLiao.xml" : Get(form, "arg1") + ".json";
                    if (unit == "" || !Directory.Exists(unitDir))
                        ReplyXml(ctx, "string", "企业资料库中没有单位“" + unit + "”的资料，请与交易中心联系！");
                    else if (!File.Exists(Path.Combine(unitDir, Path.GetFileName(file))))
                        ReplyXml(ctx, "string", "单位“" + unit + "”没有" + file + "资料！");
                    else
                        ReplyXml(ctx, "string", File.ReadAllText(Path.Combine(unitDir, Path.GetFileName(file)), Encoding.UTF8));
                    break;
                default:
                    Reply(ctx, 404, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("no method " + method));
                    break;
            }
        }

        private static void ShowZiLiao(HttpListenerContext ctx, Dictionary<string, string> query)
        {
            List<string> ids = query.Values.SelectMany(v => v.Split(',')).Where(s => s.Trim() != "").Select(s => Path.GetFileName(s.Trim())).ToList();
            if (ids.Count == 1)
            {
                string picture = Path.Combine(DataFile("pictures"), ids[0] + ".jpg");
                if (File.Exists(picture))
                    Reply(ctx, 200, "image/jpeg", File.ReadAllBytes(picture));
                else
                    Reply(ctx, 404, "text/html; charset=utf-8", Encoding.UTF8.GetBytes("<html><body>资料 " + ids[0] + " 不存在</body></html>"));
                return;
            }
            StringBuilder html = new StringBuilder("<html><head><meta charset=\"utf-8\"><title>资料查看</title></head><body>");
            foreach (string id in ids) html.Append("<p><img src=\"ShowZiLiao.aspx?ID=" + id + "\" alt=\"" + id + "\"/></p>");
            Reply(ctx, 200, "text/html; charset=utf-8", Encoding.UTF8.GetBytes(html.Append("</body></html>").ToString()));
        }

        #endregion

        #region 造价锁号

        private static void DogNumExist(HttpListenerContext ctx, Dictionary<string, string> form)
        {
            string type = Get(form, "arg0"), lockNo = Get(form, "arg1");
            string md5 = Hex(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(lockNo + Setting("DogSalt"))));
            bool known = File.ReadAllLines(DataFile("dognum.txt")).Any(l => l.Trim() == type + " " + lockNo);
            ReplyXml(ctx, "boolean", known && md5.Equals(Get(form, "arg2"), StringComparison.OrdinalIgnoreCase) ? "true" : "false");
        }

        #endregion

        #region 下载记录

        private static void UpdateRecord(HttpListenerContext ctx, string version, Dictionary<string, string> query, Dictionary<string, string> form)
        {
            string guid = Get(query, "info_guid");
            if (Get(query, "apikey") != Setting("RecordApiKey_" + version))
            {
                ReplyJson(ctx, "{\"code\":401,\"msg\":\"apikey 无效\"}");
                return;
            }
            bool known = Directory.GetFiles(DataFile("units"), "*.json", SearchOption.AllDirectories)
                .Any(f => Regex.IsMatch(File.ReadAllText(f, Encoding.UTF8), "\"ROWGUID\"\\s*:\\s*\"" + Regex.Escape(guid) + "\""));
            if (guid == "" || !known)
            {
                ReplyJson(ctx, "{\"code\":404,\"msg\":\"下载记录 " + Json(guid) + " 不存在\"}");
                return;
            }
            ReplyJson(ctx, "{\"code\":200,\"msg\":\"更新成功\",\"data\":{\"info_guid\":\"" + Json(guid) + "\",\"bid_section_code\":\""
                + Json(Get(form, "bid_section_code")) + "\",\"isflag\":\"" + Json(Get(form, "isflag")) + "\"}}");
        }

        #endregion

        #region 文件上传

        private static void Upload(HttpListenerContext ctx, Dictionary<string, string> query)
        {
            string section = Path.GetFileName(Get(query, "bid_section_code")), name = Path.GetFileName(Get(query, "file_name"));
            if (section == "" || name == "")
            {
                ReplyJson(ctx, "{\"code\":400,\"msg\":\"缺少标段编号或文件名\"}");
                return;
            }
            MemoryStream body = new MemoryStream();
            ctx.Request.InputStream.CopyTo(body);
            string dir = Path.Combine(m_DataDir, "uploads", section);
            Directory.CreateDirectory(dir);
            File.WriteAllBytes(Path.Combine(dir, name), body.ToArray());
            ReplyJson(ctx, "{\"code\":200,\"msg\":\"上传成功\",\"bid_section_code\":\"" + Json(section) + "\",\"file_name\":\"" + Json(name)
                + "\",\"size\":" + body.Length + ",\"md5\":\"" + Hex(MD5.Create().ComputeHash(body.ToArray())) + "\"}");
        }

        #endregion

        #region 公共

        private static string DataFile(string name)
        {
            return Path.Combine(m_DataDir, name);
        }

        private static string Setting(string key)
        {
            string line = File.ReadAllLines(DataFile("settings.txt")).FirstOrDefault(l => l.StartsWith(key + "="));
            return line == null ? null : line.Substring(key.Length + 1).Trim();
        }

        private static string Get(Dictionary<string, string> values, string key)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : "";
        }

        /// <summary>
        /// 解析 a=b&amp;c=d（UTF-8 的 URL 编码）
        /// </summary>
        private static Dictionary<string, string> ParseForm(string text)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string pair in text.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int i = pair.IndexOf('=');
                string key = Uri.UnescapeDataString((i < 0 ? pair : pair.Substring(0, i)).Replace('+', ' '));
                values[key] = i < 0 ? "" : Uri.UnescapeDataString(pair.Substring(i + 1).Replace('+', ' '));
            }
            return values;
        }

        private static Dictionary<string, string> ReadForm(HttpListenerContext ctx)
        {
            using (StreamReader reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
            {
                return ParseForm(reader.ReadToEnd());
            }
        }

        private static string Hex(byte[] hash)
        {
            return string.Concat(hash.Select(b => b.ToString("X2")));
        }

        private static string Json(string value)
        {
            return value.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        private static void ReplyXml(HttpListenerContext ctx, string type, string text)
        {
            Reply(ctx, 200, "text/xml; charset=utf-8", Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<" + type
                + " xmlns=\"http://tempuri.org/\">" + SecurityElement.Escape(text) + "</" + type + ">"));
        }

        private static void ReplyJson(HttpListenerContext ctx, string json)
        {
            Reply(ctx, 200, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(json));
        }

        private static void Reply(HttpListenerContext ctx, int status, string contentType, byte[] body)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = contentType;
            ctx.Response.ContentLength64 = body.Length;
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        }

        #endregion
    }
}
