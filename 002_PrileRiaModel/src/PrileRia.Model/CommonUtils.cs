using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Management;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using PrileRia.Model.EntityZB;
using PrileRia.Model.JudgeFile;
using PrileRia.Model.ZB;

namespace PrileRia.Model
{
    /// <summary>
    /// 公共方法：临时文件路径、资源、压缩、比较、转换等
    /// </summary>
    public static class CommonUtils
    {
        #region 路径、Guid

        /// <summary>
        /// 临时文件根目录：程序目录下的 Temp（AppStart.StartCheck 启动时清理）
        /// </summary>
        private static string TempRoot
        {
            get { return Path.Combine(Application.StartupPath, "Temp"); }
        }

        /// <summary>
        /// 工程临时文件夹 Temp\[guid] 下的文件全路径（并创建所在文件夹）；fileName 为空时返回该文件夹
        /// </summary>
        /// <param name="tempFolderGuid">临时文件夹名称（guid），也可以是绝对路径</param>
        /// <param name="fileName">文件名，可带子文件夹，如 "招标文件\PBZB.xml"</param>
        public static string FilePathCombine(string tempFolderGuid, string fileName)
        {
            string folder = Path.IsPathRooted(tempFolderGuid ?? "") ? tempFolderGuid : Path.Combine(TempRoot, tempFolderGuid ?? "");
            string name = (fileName ?? "").Replace('\\', Path.DirectorySeparatorChar).TrimStart(Path.DirectorySeparatorChar);
            string fullPath = name == "" ? folder : Path.Combine(folder, name);
            Directory.CreateDirectory(name == "" ? folder : Path.GetDirectoryName(fullPath));
            return fullPath;
        }

        /// <summary>
        /// 绝对路径的文件夹下的文件（或子文件夹）全路径
        /// </summary>
        public static string FilePathCombineFolderFullPath(string folderFullPath, string name)
        {
            return Path.Combine(folderFullPath, name);
        }

        /// <summary>
        /// 随程序发布的文件：[程序目录]\[子文件夹]\[文件名]，如 ("TB","PBTB2016.xsd")
        /// </summary>
        public static string FilePathCombine_Src(string subDir, string fileName)
        {
            return Path.Combine(Application.StartupPath, subDir, fileName);
        }

        /// <summary>
        /// 新的 Guid 字符串（带 -）
        /// </summary>
        public static string NewGuid()
        {
            return Guid.NewGuid().ToString();
        }

        /// <summary>
        /// 新的短 Guid 字符串（32 位，不带 -）
        /// </summary>
        public static string NewGuid_Short()
        {
            return Guid.NewGuid().ToString("N");
        }

        #endregion

        #region 文件

        /// <summary>
        /// 把本程序集的嵌入资源复制成文件。资源名 = ns 为空时即 resName（如 "SourceTB.TBWJTemp.xml"），否则 ns + "." + resName
        /// </summary>
        public static void CopyFileFromResources(string ns, string resName, string destFullPath, bool overwrite)
        {
            string name = string.IsNullOrEmpty(ns) ? resName : ns + "." + resName;
            if (File.Exists(destFullPath) && !overwrite) return;
            using (Stream stream = typeof(CommonUtils).Assembly.GetManifestResourceStream(name))
            {
                if (stream == null) throw new FileNotFoundException("找不到嵌入资源：" + name);
                Directory.CreateDirectory(Path.GetDirectoryName(destFullPath));
                using (FileStream fs = new FileStream(destFullPath, FileMode.Create, FileAccess.Write))
                {
                    stream.CopyTo(fs);
                }
            }
        }

        /// <summary>
        /// 解压压缩文件（zip 格式，可带密码）到指定文件夹
        /// </summary>
        public static void UnCompress7zZip(string archiveFullPath, string destFolder, string password)
        {
            Directory.CreateDirectory(destFolder);
            FastZip fastZip = new FastZip();
            fastZip.Password = string.IsNullOrEmpty(password) ? null : password;
            fastZip.ExtractZip(archiveFullPath, destFolder, null);
        }

        /// <summary>
        /// 读取文件内容（UTF-8）
        /// </summary>
        public static string ReadFile_FromAbsolutePath(string filePath)
        {
            return XmlValidate.ReadFile_FromAbsolutePath(filePath);
        }

        /// <summary>
        /// 写文件（UTF-8，覆盖）
        /// </summary>
        public static void WriteFile(string content, string filePath)
        {
            File.WriteAllText(filePath, content, Encoding.UTF8);
        }

        /// <summary>
        /// 读取文件的全部字节
        /// </summary>
        public static byte[] File2Bytes(string filePath)
        {
            return File.ReadAllBytes(filePath);
        }

        /// <summary>
        /// 复制文件夹的内容（含子文件夹）到目标文件夹，源文件都已复制时返回 true
        /// </summary>
        public static bool CopyFolder(string srcFolder, string destFolder)
        {
            if (!Directory.Exists(srcFolder)) return false;
            Common_File.CopyDirectory(srcFolder, destFolder, true);
            foreach (string file in Directory.GetFiles(srcFolder, "*", SearchOption.AllDirectories))
            {
                if (!File.Exists(Path.Combine(destFolder, file.Substring(srcFolder.TrimEnd(Path.DirectorySeparatorChar).Length + 1)))) return false;
            }
            return true;
        }

        /// <summary>
        /// 删除文件夹（出错不抛出），删除后不存在时返回 true
        /// </summary>
        public static bool TryDeleteFolder(string folder)
        {
            if (!string.IsNullOrEmpty(folder) && Directory.Exists(folder)) Common_File.DirectoryDelete(folder);
            return string.IsNullOrEmpty(folder) || !Directory.Exists(folder);
        }

        /// <summary>
        /// 去掉文件名中不允许的字符（\ / : * ? " &lt; &gt; | 和控制字符）
        /// </summary>
        public static string GetCorrectFileName(string fileName)
        {
            return ClearInCorrentChar(Common_File.ReplaceKey(fileName ?? ""));
        }

        #endregion

        #region Json、Hash、本机信息

        /// <summary>
        /// 对象（DataTable、实体、列表）序列化为 Json
        /// </summary>
        public static string DataTable2Json(object obj)
        {
            return JsonConvert.SerializeObject(obj);
        }

        /// <summary>
        /// 文件的 MD5（32 位小写十六进制，与 Common_Compress.GetMD5 的格式相同）
        /// </summary>
        public static string ComputeMD5(string filePath)
        {
            return ComputeHash(MD5.Create(), filePath);
        }

        /// <summary>
        /// 文件的 SHA1（40 位小写十六进制）
        /// </summary>
        public static string ComputeSHA1(string filePath)
        {
            return ComputeHash(SHA1.Create(), filePath);
        }

        private static string ComputeHash(HashAlgorithm algorithm, string filePath)
        {
            using (algorithm)
            using (FileStream fs = File.OpenRead(filePath))
            {
                return BitConverter.ToString(algorithm.ComputeHash(fs)).Replace("-", "").ToLower();
            }
        }

        /// <summary>
        /// 本机网卡 MAC 地址（第一块在用的非回环网卡，如 00:1A:2B:3C:4D:5E）
        /// </summary>
        public static string GetMacAddress()
        {
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (ni.NetworkInterfaceType == NetworkInterfaceType.Loopback) continue;
                byte[] mac = ni.GetPhysicalAddress().GetAddressBytes();
                if (mac.Length == 6 && ni.OperationalStatus == OperationalStatus.Up)
                    return BitConverter.ToString(mac).Replace("-", ":");
            }
            return string.Empty;
        }

        /// <summary>
        /// CPU 序列号（WMI Win32_Processor.ProcessorId；没有 WMI 时取本机标识 /etc/machine-id）
        /// </summary>
        public static string 获取CPU的序列号()
        {
            try
            {
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("select ProcessorId from Win32_Processor"))
                {
                    foreach (ManagementBaseObject mo in searcher.Get())
                        return Convert.ToString(mo["ProcessorId"]);
                }
            }
            catch
            {
            }
            try
            {
                return File.ReadAllText("/etc/machine-id").Trim();
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 是否连接网络（取代 wininet 的同名函数）。state：2 = 局域网连接，0 = 无连接
        /// </summary>
        public static bool InternetGetConnectedState(out uint state, int reserved)
        {
            bool connected = NetworkInterface.GetIsNetworkAvailable();
            state = connected ? 2u : 0u;
            return connected;
        }

        #endregion

        #region 比较、转换

        /// <summary>
        /// 按数值比较两个字符串（空或非数字按 0），返回 &lt;0、0、&gt;0
        /// </summary>
        public static int CompareDecimalValue(string value1, string value2)
        {
            return ToDecimal(value1).CompareTo(ToDecimal(value2));
        }

        /// <summary>
        /// 两者都是数字时按数值比较，否则按字符串（去首尾空格）比较；相等返回 0
        /// </summary>
        public static int CampareDecimalAndStringValue(string value1, string value2)
        {
            decimal d1, d2;
            if (decimal.TryParse(value1, NumberStyles.Float, CultureInfo.InvariantCulture, out d1)
                && decimal.TryParse(value2, NumberStyles.Float, CultureInfo.InvariantCulture, out d2))
                return d1.CompareTo(d2);
            return string.CompareOrdinal((value1 ?? "").Trim(), (value2 ?? "").Trim());
        }

        /// <summary>
        /// 字符串是否相同（null 按空串，去首尾空格）
        /// </summary>
        public static bool CompareStringValue(string value1, string value2)
        {
            return (value1 ?? "").Trim() == (value2 ?? "").Trim();
        }

        /// <summary>
        /// 去掉不正确的字符：控制字符（回车、换行、制表符）和首尾空格（含全角空格）
        /// </summary>
        public static string ClearInCorrentChar(string value)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in value ?? "")
            {
                if (!char.IsControl(c)) sb.Append(c);
            }
            return sb.ToString().Trim();
        }

        /// <summary>
        /// 去掉字符串中的特殊字符（控制字符、首尾空格），用于写入 XML 属性
        /// </summary>
        public static string 去掉字符串中特殊字符(string value)
        {
            return ClearInCorrentChar(value);
        }

        /// <summary>
        /// 金额格式化：千分位、两位小数
        /// </summary>
        public static string formateMoney(string money)
        {
            return PrileRia.Pdf.TableHeader.formateMoney(money);
        }

        /// <summary>
        /// 转为整数（空或非数字为 0，小数取整）
        /// </summary>
        public static int ConvertToInt(string value)
        {
            return (int)ToDecimal(value);
        }

        /// <summary>
        /// 转为浮点数（空或非数字为 0）
        /// </summary>
        public static double ConvertToDouble(string value)
        {
            return (double)ToDecimal(value);
        }

        private static decimal ToDecimal(string value)
        {
            decimal d;
            return decimal.TryParse((value ?? "").Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? d : 0m;
        }

        /// <summary>
        /// 去掉小数末尾的 0（1200.50 → "1200.5"，1200.00 → "1200"）
        /// </summary>
        public static string HandleDec0(object value)
        {
            if (value == null || value == DBNull.Value) return string.Empty;
            return Convert.ToDecimal(value, CultureInfo.InvariantCulture).ToString("0.############", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 二进制位串倒序：Convert.ToString(n, 2) 得到的高位在前的串变为低位在前，第 i 位对应 2^i
        /// </summary>
        public static string GetBinaryNumber(string bits)
        {
            char[] arr = (bits ?? "").ToCharArray();
            Array.Reverse(arr);
            return new string(arr);
        }

        /// <summary>
        /// 全角字符转半角
        /// </summary>
        public static string 全角转半角(string value)
        {
            char[] arr = (value ?? "").ToCharArray();
            for (int i = 0; i < arr.Length; i++)
            {
                if (arr[i] == '\u3000') arr[i] = ' ';
                else if (arr[i] >= '\uFF01' && arr[i] <= '\uFF5E') arr[i] = (char)(arr[i] - 0xFEE0);
            }
            return new string(arr);
        }

        /// <summary>
        /// XML 特殊字符（&amp; &lt; &gt; " '）转为实体
        /// </summary>
        public static string 转换XML特殊字符为实体(string value)
        {
            return System.Security.SecurityElement.Escape(value ?? "");
        }

        /// <summary>
        /// 逗号分隔的字符串转为 ArrayList（去掉空项）
        /// </summary>
        public static ArrayList StringToArrayList(string value)
        {
            ArrayList list = new ArrayList();
            foreach (string s in (value ?? "").Split(','))
            {
                if (s.Trim() != "") list.Add(s.Trim());
            }
            return list;
        }

        #endregion

        #region 代码→名称

        /// <summary>
        /// 保证金委托单位（银行）代码 → 名称：取网页上 "bank" + 代码 的值（见 WordOp、WebBrow_Handle），找不到时返回代码
        /// </summary>
        public static string GetBankValue(string code)
        {
            if (string.IsNullOrEmpty(code)) return string.Empty;
            if (Global_ZB._Project != null)
            {
                HtmlEVal bank = Global_ZB._Project.List_HtmlEVal.Find(o => o.Html_Id == "bank" + code)
                    ?? Global_ZB._Project.List_HtmlEVal_Old.Find(o => o.Html_Id == "bank" + code);
                if (bank != null && !string.IsNullOrEmpty(bank.Html_Value)) return bank.Html_Value;
            }
            return code;
        }

        /// <summary>
        /// 开标地点代码 → 名称（与 WordOp 中 inp010059 的取值相同）
        /// </summary>
        public static string GetKaiBiaoAddrValue(string code)
        {
            return 查表(code, "11", "南京市公共资源交易中心（江东中路265号一楼）",
                "2", "南京市建设工程交易中心浦口分中心",
                "3", "南京市公共资源交易中心江宁分中心（江宁区东山街道杨家圩路2号B区4楼）",
                "4", "南京市公共资源交易中心六合分中心",
                "5", "南京市公共资源交易中心高淳分中心（南京市高淳区淳溪镇康乐路195号高淳区政务服务中心）",
                "6", "南京市公共资源交易中心溧水分中心");
        }

        /// <summary>
        /// 编制人职称代码 → 名称（0 为无，其余同项目管理机构人员职称）
        /// </summary>
        public static string GetRyZhiCheng(string code)
        {
            if (string.IsNullOrEmpty(code) || code == "0") return "无";
            return new TB.NetInfo.Net_XMGLJG().Get_XMGL_ZC(code);
        }

        /// <summary>
        /// 编制人注册资格代码（两位）→ 名称
        /// </summary>
        public static string selectBZRZhuCeZiGe(string code)
        {
            return 查表((code ?? "").TrimStart('0'), "", "无", "1", "注册造价工程师", "2", "一级注册建造师",
                "3", "二级注册建造师", "4", "注册监理工程师", "5", "注册咨询工程师");
        }

        /// <summary>
        /// 工程类别代码 → 名称
        /// </summary>
        public static string GetProjectTypeValue(string code)
        {
            return 查表(code, "1", "一类工程", "2", "二类工程", "3", "三类工程", "4", "四类工程");
        }

        /// <summary>
        /// 创建目标代码 → 名称
        /// </summary>
        public static string GetCJMBValue(string code)
        {
            return 查表(code, "0", "无", "1", "市级优质工程", "2", "省级优质工程", "3", "国家级优质工程");
        }

        /// <summary>
        /// 按 代码,名称,代码,名称… 查表，找不到时返回代码本身
        /// </summary>
        private static string 查表(string code, params string[] pairs)
        {
            for (int i = 0; i + 1 < pairs.Length; i += 2)
            {
                if (pairs[i] == (code ?? "")) return pairs[i + 1];
            }
            return code ?? string.Empty;
        }

        #endregion
    }
}
