// Stand-in for WinRAR's command line Rar.exe: not the vendor's code; the subset that Common_Compress runs:
//   Rar a <archive> <file|folder[\]>... [-ep|-ep1] [-r] [-m0] [-p<pwd>|-hp<pwd>] (other switches ignored).
// The archive is a ZIP container (SharpZipLib; AES-256 when a password is given), read back by the SevenZipSharp stand-in.
// A relative archive name is taken in the working directory; ".rar" is added when it has no extension.
// -ep stores bare file names; -ep1 (default) stores names below the folder given ("folder\" = its contents, "folder" = folder\...).
using System;
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace Rar
{
    /// <summary>
    /// Rar 命令行（只支持 a 命令）
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            List<string> names = new List<string>();
            bool ep = false, store = false;
            string password = null;
            foreach (string arg in args)
            {
                if (arg == "-ep") ep = true;
                else if (arg == "-m0") store = true;
                else if (arg.StartsWith("-hp") || arg.StartsWith("-p")) password = arg.Substring(arg.StartsWith("-hp") ? 3 : 2);
                else if (!arg.StartsWith("-")) names.Add(arg.Replace('\\', Path.DirectorySeparatorChar));
            }
            if (names.Count < 3 || names[0].ToLower() != "a")
            {
                Console.Error.WriteLine("用法: Rar a <压缩文件> <文件或文件夹>... [-ep|-ep1] [-r] [-m0] [-p<密码>|-hp<密码>]");
                return 7;
            }
            string archive = Path.GetFullPath(names[1]);
            if (Path.GetExtension(archive) == "") archive += ".rar";
            try
            {
                using (ZipOutputStream zip = new ZipOutputStream(File.Create(archive)))
                {
                    zip.SetLevel(store ? 0 : 6);
                    if (!string.IsNullOrEmpty(password)) zip.Password = password;
                    for (int i = 2; i < names.Count; i++)
                    {
                        string src = names[i];
                        string path = Path.GetFullPath(src.TrimEnd(Path.DirectorySeparatorChar));
                        if (File.Exists(path))
                        {
                            Add(zip, path, Path.GetFileName(path), password);
                            continue;
                        }
                        if (!Directory.Exists(path))
                        {
                            Console.Error.WriteLine("找不到 " + src);
                            return 10;
                        }
                        string baseDir = src.EndsWith(Path.DirectorySeparatorChar.ToString()) ? path : Path.GetDirectoryName(path);
                        foreach (string file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
                            if (file != archive) Add(zip, file, ep ? Path.GetFileName(file) : file.Substring(baseDir.TrimEnd(Path.DirectorySeparatorChar).Length + 1), password);
                    }
                }
                Console.WriteLine("完成 " + archive);
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 2;
            }
        }

        /// <summary>
        /// 把文件 file 以名称 name 加入压缩包
        /// </summary>
        private static void Add(ZipOutputStream zip, string file, string name, string password)
        {
            ZipEntry entry = new ZipEntry(ZipEntry.CleanName(name));
            entry.IsUnicodeText = true;
            entry.DateTime = File.GetLastWriteTime(file);
            if (!string.IsNullOrEmpty(password)) entry.AESKeySize = 256;
            zip.PutNextEntry(entry);
            using (FileStream fs = File.OpenRead(file)) fs.CopyTo(zip);
            zip.CloseEntry();
        }
    }
}
