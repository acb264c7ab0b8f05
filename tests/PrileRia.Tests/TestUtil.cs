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
            // Data files resolve against the test assembly's base directory, so tests do not
            // depend on the working directory.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);
        }

        public static string NewTempDir()
        {
            // Each call makes a new GUID-named folder, so tests never share temp files. Nothing
            // here deletes it.
            string dir = Path.Combine(Path.GetTempPath(), "prileria-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static bool m_Installed;

        /// <summary>
        /// 程序目录：代码按 Application.StartupPath 找 Rar.exe、XsdFile、TB、ZB 和 Temp。
        /// 测试宿主的 StartupPath 是 testhost 的目录，所以像安装程序一样把这些文件放过去。
        /// </summary>
        public static string InstallProgramFiles()
        {
            string src = AppDomain.CurrentDomain.BaseDirectory;
            string dst = System.Windows.Forms.Application.StartupPath;
            // Copies only once per process, and not at all when the test host runs from the test
            // output folder.
            if (m_Installed || string.Equals(Path.GetFullPath(src).TrimEnd('/'), Path.GetFullPath(dst).TrimEnd('/'))) return dst;
            foreach (string dir in Directory.GetDirectories(src))
            {
                // Data stays with the tests. Only the program's folders (TB, ZB, XsdFile, …) go to
                // the startup path.
                if (Path.GetFileName(dir) == "Data") continue;
                foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
                {
                    // Keeps the path relative to src, so src must be a prefix of every enumerated
                    // file.
                    string target = Path.Combine(dst, file.Substring(src.Length).TrimStart('/'));
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.Copy(file, target, true);
                }
            }
            // These sit at the root of src, not in a subfolder, so the folder loop above misses
            // them. Overwriting lets reruns succeed.
            foreach (string name in new[] { "Rar.exe", "Rar.exe.config", "ICSharpCode.SharpZipLib.dll" })
            {
                File.Copy(Path.Combine(src, name), Path.Combine(dst, name), true);
            }
            m_Installed = true;
            return dst;
        }

        /// <summary>用 poppler 的 pdftotext 读出 PDF 的文字</summary>
        public static string PdfText(string pdf)
        {
            // "-" sends the text to stdout, and -layout keeps column positions. pdftotext has to
            // be on PATH.
            var psi = new ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            psi.StandardOutputEncoding = System.Text.Encoding.UTF8;
            using (var p = Process.Start(psi))
            {
                // Read all of stdout before WaitForExit. Waiting first can deadlock once the pipe
                // buffer fills.
                string text = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return text;
            }
        }
    }
}
