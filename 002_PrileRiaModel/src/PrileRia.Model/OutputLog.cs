using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace PrileRia.Model
{
    /// <summary>
    /// 运行日志：追加写入 [程序目录]\Log\yyyyMMdd.log，写日志出错不影响程序
    /// </summary>
    public static class OutputLog
    {
        private static readonly object m_Lock = new object();

        /// <summary>
        /// 写一行日志（前面加时间）
        /// </summary>
        public static void WriteLog(string message)
        {
            try
            {
                lock (m_Lock)
                {
                    string folder = Path.Combine(Application.StartupPath, "Log");
                    Directory.CreateDirectory(folder);
                    File.AppendAllText(Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd") + ".log"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "  " + message + Environment.NewLine, Encoding.UTF8);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 写一条信息日志：[类名.方法名] 信息（类名、方法名可为空）
        /// </summary>
        public static void WriteInfoMessage(string className, string methodName, string message)
        {
            string source = (className ?? "") + (string.IsNullOrEmpty(methodName) ? "" : "." + methodName);
            WriteLog((source.Trim('.') == "" ? "" : "[" + source.Trim('.') + "] ") + message);
        }
    }
}
