// Stand-in for SevenZipSharp (namespace SevenZip): not the vendor's code; written from its callers (Common_Compress,
// CommonUtils.UnCompress7zZip). Reads the ZIP containers written by the Rar.exe stand-in (SharpZipLib; ZipCrypto or AES
// with a password). A first byte changed by the callers ('R' check patch, 'S' obfuscation) is put back to 'P' on reading.
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace SevenZip
{
    /// <summary>
    /// 压缩包的检查与解压
    /// </summary>
    public class SevenZipExtractor : SevenZipBase, IDisposable
    {
        private readonly string _archive;
        private readonly string _password;

        /// <summary>
        /// 指定压缩包；password 为空表示无密码
        /// </summary>
        public SevenZipExtractor(string archiveFullName, string password)
        {
            _archive = archiveFullName;
            _password = password;
        }

        /// <summary>
        /// 打开压缩包（首字节被改成 'R'/'S' 的 ZIP 先还原成 'P'）
        /// </summary>
        private ZipFile Open()
        {
            byte[] data = File.ReadAllBytes(_archive);
            if (data.Length > 3 && data[1] == 'K' && data[2] == 3 && data[3] == 4) data[0] = (byte)'P';
            // Only ZIP containers are read here, through SharpZipLib, unlike SevenZipSharp, which
            // reads 7z and other formats through 7z.dll.
            ZipFile zip = new ZipFile(new MemoryStream(data));
            if (!string.IsNullOrEmpty(_password)) zip.Password = _password;
            return zip;
        }

        /// <summary>
        /// 检查压缩包：能打开且每个文件都能解出、CRC 正确时返回 true
        /// </summary>
        public bool Check()
        {
            try
            {
                using (ZipFile zip = Open())
                    return zip.TestArchive(true);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 解压全部文件到目录 directory
        /// </summary>
        public void ExtractArchive(string directory)
        {
            using (ZipFile zip = Open())
            {
                foreach (ZipEntry entry in zip)
                {
                    string path = Path.Combine(directory, entry.Name.Replace('/', Path.DirectorySeparatorChar));
                    if (entry.IsDirectory)
                    {
                        Directory.CreateDirectory(path);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    using (Stream input = zip.GetInputStream(entry))
                    using (FileStream output = File.Create(path))
                        input.CopyTo(output);
                }
            }
        }

        /// <summary>
        /// 释放（压缩包只在 Check、ExtractArchive 期间打开）
        /// </summary>
        public void Dispose()
        {
        }
    }
}
