using System;
using System.Diagnostics;
using System.IO;

namespace PrileRia.Tests
{
    /// <summary>测试公共方法：测试数据、临时目录、PDF 文本</summary>
    internal static class TestUtil
    {
        public static string DataFile(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);
        }

        public static string NewTempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "prileria-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>用 poppler 的 pdftotext 读出 PDF 的文字</summary>
        public static string PdfText(string pdf)
        {
            var psi = new ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            psi.StandardOutputEncoding = System.Text.Encoding.UTF8;
            using (var p = Process.Start(psi))
            {
                string text = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return text;
            }
        }
    }
}
