/*
 * Converts text to a compact transport string and back, and builds and verifies RAR archives.
 * Handle2File gzips the UTF-8 text, Base64-encodes it and appends an MD5 of the original between
 * fixed markers; Handle2Str reverses this. The RAR methods run Rar.exe hidden, wait for it, and
 * then test the archive with 检测压缩文件是否正常, which uses the 7z library through SevenZipSharp. Variants
 * given b混淆 overwrite the first byte with 'S'; the checker handles that by testing a temp copy
 * restored to 'R'. Overloads differ in how they report failure: message box, exception, false, or
 * a returned message.
 */
using SevenZip;
using System;
using System.IO;
using System.Windows.Forms;

namespace PrileRia.Model
{
    public class Common_Compress
    {
        /// <summary>
        /// Output shape is Base64(gzip(UTF-8 text)) + '§' + the 32-character lowercase MD5 of the
        /// original text + '♀1'; Base64 never contains '§', so Handle2Str can split on it without
        /// ambiguity.
        /// </summary>
        public static string Handle2File(string strJsonContent)
        {
            string strContent = strJsonContent;
            string md5 = GetMD5(strContent);
            strContent = CompressString(strContent);
            strContent = strContent + "§" + md5 + "♀1";
            return strContent;
        }

        public static string Handle2Str(string strJsonContent)
        {
            string strContent = strJsonContent;
            // Input lacking either marker is returned unchanged; otherwise everything from the
            // first '♀1' on is cut off and the part before the first '§' is decompressed.
            if (strContent.Contains("♀1") && strContent.Contains("§"))
            {
                strContent = strContent.Substring(0, strContent.IndexOf("♀1"));
                string[] arry = strContent.Split('§');
                strContent = DecompressString(arry[0]);
                string md5 = GetMD5(strContent);
            }
            return strContent;
        }

        /// <summary>字符串压缩
        /// 
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string CompressString(string str)
        {
            string compressString = "";
            // UTF-8 is used here and in DecompressString, so the pair round-trips any string.
            Byte[] compressBeforeByte = System.Text.Encoding.GetEncoding("utf-8").GetBytes(str);
            Byte[] compressAfterByte = Compress(compressBeforeByte);
            compressString = Convert.ToBase64String(compressAfterByte);
            return compressString;
        }

        public static string DecompressString(string str)
        {
            string compressString = "";
            // Text that is not valid Base64 raises a FormatException here, before any
            // decompression is tried.
            Byte[] compressBeforeByte = Convert.FromBase64String(str);
            Byte[] compressAfterByte = Decompress(compressBeforeByte);
            compressString = System.Text.Encoding.GetEncoding("utf-8").GetString(compressAfterByte);
            return compressString;
        }

        /// <summary>Zip压缩
        /// 
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static Byte[] Compress(Byte[] data)
        {
            try
            {
                MemoryStream ms = new MemoryStream();
                // leaveOpen is true so that closing the gzip stream, which writes its final block
                // and trailer, leaves ms readable; reading ms before that Close would give an
                // incomplete gzip stream.
                System.IO.Compression.GZipStream compressedzipStream = new System.IO.Compression.GZipStream(ms, System.IO.Compression.CompressionMode.Compress, true);
                compressedzipStream.Write(data, 0, data.Length);
                compressedzipStream.Close();
                Byte[] buffer = new Byte[ms.Length];
                ms.Position = 0;
                ms.Read(buffer, 0, buffer.Length);
                ms.Close();
                return buffer;
            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception that carries only the original message.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>Zip解压
        /// 
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static Byte[] Decompress(Byte[] data)
        {
            try
            {
                MemoryStream ms = new MemoryStream(data);
                System.IO.Compression.GZipStream compressedzipStream = new System.IO.Compression.GZipStream(ms, System.IO.Compression.CompressionMode.Decompress, true);
                MemoryStream outBuffer = new MemoryStream();
                // The decompressed size is not known in advance, so data is read in 4096-byte
                // blocks until Read returns 0 and gathered in outBuffer.
                Byte[] block = new byte[4096];
                while (true)
                {
                    int bytesRead = compressedzipStream.Read(block, 0, block.Length);
                    if (bytesRead <= 0)
                        break;
                    else
                        outBuffer.Write(block, 0, bytesRead);
                }
                compressedzipStream.Close();
                ms.Close();
                outBuffer.Position = 0;
                block = outBuffer.ToArray();
                outBuffer.Close();
                return block;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>Md5加密
        /// 
        /// </summary>
        /// <param name="sDataIn"></param>
        /// <returns></returns>
        public static string GetMD5(string sDataIn)
        {
            System.Security.Cryptography.MD5CryptoServiceProvider hashmd5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
            byte[] bytValue, bytHash;
            bytValue = System.Text.Encoding.UTF8.GetBytes(sDataIn);
            bytHash = hashmd5.ComputeHash(bytValue);
            hashmd5.Clear();
            string sTemp = "";
            for (int i = 0; i < bytHash.Length; i++)
            {
                // Each hash byte becomes uppercase hex padded to two digits (0x0A gives "A", then
                // "0A"), and the final ToLower yields the 32-character lowercase form, e.g.
                // 900150983cd24fb0d6963f7d28e17f72 for "abc".
                sTemp += bytHash[i].ToString("X").PadLeft(2, '0');
            }
            return sTemp.ToLower();
        }
        /// <summary>压缩制定文件
        /// 
        /// </summary>
        /// <param name="rarRunPath"></param>
        /// <param name="fromRarPath"></param>
        /// <param name="toRarPath"></param>
        /// <param name="rarName"></param>
        public static void CompressRAR_ZB(string rarRunPath, string fromRarPath, string toRarPath, string rarName)
        {
            try
            {
                // Only an empty string, not null, selects the default Rar.exe next to the
                // application.
                if (rarRunPath == "")
                    rarRunPath = Application.StartupPath + Path.DirectorySeparatorChar + "Rar.exe";
                string strFile = CommonUtils.FilePathCombineFolderFullPath(toRarPath, rarName + ".rar");
                // The source folder is created if missing, so Rar.exe always gets an existing path
                // to add.
                if (!Directory.Exists(fromRarPath))
                {
                    Directory.CreateDirectory(fromRarPath);
                }
                // An existing archive is deleted first so the add command builds a fresh archive
                // instead of updating the old one.
                if (File.Exists(strFile))
                {
                    Common_File.FileDelete(strFile);
                }
                // Both arguments are quoted so paths with spaces survive; the archive name is
                // relative and is created in toRarPath because that is set as the working
                // directory.
                rarName = "\"" + rarName + ".rar" + "\"";
                fromRarPath = "\"" + fromRarPath.Replace('\\', Path.DirectorySeparatorChar) + "\"";
                // Switches: -y answers yes to prompts, -ep stores names without paths, -r
                // recurses, -s- turns off solid mode, -k locks the archive and -rr adds a recovery
                // record.
                string arguments = "a " + rarName + " " + fromRarPath + " -y -ep -r -s- -k -rr ";
                System.Diagnostics.ProcessStartInfo processStartInfo = new System.Diagnostics.ProcessStartInfo();
                processStartInfo.FileName = rarRunPath;
                processStartInfo.Arguments = arguments;
                processStartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                processStartInfo.WorkingDirectory = toRarPath;
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                process.StartInfo = processStartInfo;
                process.Start();
                // WaitForExit blocks until Rar.exe ends; its exit code is not read, so success is
                // judged only by the check that follows.
                process.WaitForExit();
                process.Close();
                if (!检测压缩文件是否正常(strFile))
                {
                    // Failures are shown to the user in a message box and never thrown, so the
                    // caller gets no signal whether the archive was made.
                    CommonMessageBox.ShowMessage("压缩失败！");
                }
            }
            catch (Exception ex)
            {
                CommonMessageBox.ShowMessage("压缩失败！" + Environment.NewLine + ex.Message);
            }
        }
        /// <summary>压缩单文件
        /// 
        /// </summary>
        /// <param name="compressFile"></param>
        /// <param name="rarFileName"></param>
        public static void CompressFileRAR(string rarRunPath, string compressFile, string rarFileName)
        {
            if (rarRunPath == "")
                rarRunPath = Application.StartupPath + Path.DirectorySeparatorChar + "Rar.exe";

            try
            {
                FileInfo fiRarFileName = new FileInfo(rarFileName);
                // Unlike the folder variants, this passes the full archive path, uses -ep1, and
                // does not delete an archive already at that path.
                string strArgments = "a \"" + rarFileName + "\" \"" + compressFile + "\" -y -ep1 -s- -rr ";

                System.Diagnostics.ProcessStartInfo processStartInfo = new System.Diagnostics.ProcessStartInfo();
                processStartInfo.FileName = rarRunPath;
                processStartInfo.Arguments = strArgments;
                processStartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                // The working directory is the archive path with its file name removed, e.g.
                // C:\out\a.rar gives C:\out\.
                processStartInfo.WorkingDirectory = fiRarFileName.FullName.Replace(fiRarFileName.Name, "");
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                process.StartInfo = processStartInfo;
                process.Start();
                process.WaitForExit();
                process.Close();
                process.Dispose();

                if (!检测压缩文件是否正常(rarFileName))
                {
                    throw new Exception("压缩失败");
                }
            }
            catch (Exception ex)
            {
                // Failures, including a failed check, propagate to the caller.
                throw ex;
            }
        }
        /// <summary>检测压缩文件是否正常
        /// 
        /// </summary>
        /// <param name="str待检测压缩文件">待检测压缩文件</param>
        /// <returns></returns>
        public static bool 检测压缩文件是否正常(string str待检测压缩文件)
        {
            bool isTemp = false;
            // Only the first byte is read, to see whether the file still starts with 82, the byte
            // value of 'R' that begins a RAR signature.
            FileStream fsbinFileStream = new FileStream(str待检测压缩文件, FileMode.Open, FileAccess.Read);
            int SFlag = fsbinFileStream.ReadByte();
            fsbinFileStream.Close();
            fsbinFileStream.Dispose();
            // A file whose first byte was replaced (the b混淆 variants write 'S') is copied to a
            // temp .rar, made writable, and has its first byte set back to 'R' so the library can
            // recognise it; the caller's file is left untouched.
            if (SFlag != 82)//不是rar文件
            {
                isTemp = true;
                string strTempRarPath = string.Format("{0}{1}{2}", Path.GetTempPath(), Guid.NewGuid().ToString(), ".rar");
                Common_File.FileCopy(str待检测压缩文件, strTempRarPath, true);
                Common_File.FileSetAttributes(strTempRarPath, FileAttributes.Normal);
                FileStream fsbinTempRarPath = new FileStream(strTempRarPath, FileMode.Open);
                fsbinTempRarPath.WriteByte((byte)'R');
                fsbinTempRarPath.Close();
                fsbinTempRarPath.Dispose();

                str待检测压缩文件 = strTempRarPath;
            }
            // 7z.dll is looked for under ApplicationBase\bin first and then next to the startup
            // executable; if neither exists SetLibraryPath is not called.
            string str7zPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "bin" + Path.DirectorySeparatorChar + "7z.dll";
            if (File.Exists(str7zPath) == false)
            {
                str7zPath = Application.StartupPath + Path.DirectorySeparatorChar + "7z.dll";
                if (File.Exists(str7zPath))
                {
                    SevenZipBase.SetLibraryPath(str7zPath);
                }
            }
            else
            {
                SevenZipBase.SetLibraryPath(str7zPath);
            }
            // Check tests the archive contents, and its bool is what this method returns.
            SevenZipExtractor sevenZipExtractor = new SevenZipExtractor(str待检测压缩文件, "<ARCHIVE_PASSWORD>");
            bool result检测结果 = sevenZipExtractor.Check();
            sevenZipExtractor.Dispose();

            // Only the temporary copy is deleted; the file named by the caller is never removed
            // here.
            if (isTemp)
            {
                Common_File.FileSetAttributes(str待检测压缩文件, FileAttributes.Normal);
                Common_File.FileDelete(str待检测压缩文件);
            }
            return result检测结果;
        }

        /// <summary>压缩当前选中文件夹
        /// 
        /// </summary>
        /// <param name="rarRunPath">Rar Dll Path</param>
        /// <param name="fromRarPath">需要压缩的文件名称</param>
        /// <param name="toRarFileName">压缩后的文件名称(全路径)</param>
        /// <returns></returns>
        public static bool CompressRAR(string rarRunPath, string fromRarPath, string toRarFileName)
        {
            if (rarRunPath == "")
                rarRunPath = Application.StartupPath + Path.DirectorySeparatorChar + "Rar.exe";
            try
            {
                if (!Directory.Exists(fromRarPath))
                {
                    Directory.CreateDirectory(fromRarPath);
                }
                if (File.Exists(toRarFileName))
                {
                    Common_File.FileDelete(toRarFileName);
                }
                // Only the file name is passed; Rar.exe creates it in the folder of toRarFileName,
                // which is set as the working directory below.
                string rarName = "\"" + Path.GetFileName(toRarFileName) + "\"";
                fromRarPath = "\"" + fromRarPath.Replace('\\', Path.DirectorySeparatorChar) + "\"";
                // -ep1 drops the base folder from stored names and -m0 stores files without
                // compressing them.
                string arguments = "a " + rarName + " " + fromRarPath + " -y -ep1 -r -s- -rr -m0";

                System.Diagnostics.ProcessStartInfo processStartInfo = new System.Diagnostics.ProcessStartInfo();

                processStartInfo.FileName = rarRunPath;
                processStartInfo.Arguments = arguments;
                processStartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                processStartInfo.WorkingDirectory = Path.GetDirectoryName(toRarFileName);
                try
                {
                    System.Diagnostics.Process process = new System.Diagnostics.Process();
                    process.StartInfo = processStartInfo;
                    process.Start();
                    process.WaitForExit();
                    int exitCode = process.ExitCode;
                    process.Close();
                    process.Dispose();
                    // Success needs both a zero exit code from Rar.exe and a passing integrity
                    // check; the check is skipped when the exit code is already non-zero, and any
                    // exception yields false.
                    if (exitCode != 0 || !检测压缩文件是否正常(toRarFileName))
                    {
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Same as the five-argument overload with b混淆 false.
        /// </summary>
        public static string CompressRAR(string rarRunPath, string fromRarPath, string toRarPath, string rarName)
        {
            return CompressRAR(rarRunPath, fromRarPath, toRarPath, rarName, false);
        }

        /// <summary>
        /// Returns String.Empty on success and a failure message when the check fails; exceptions
        /// from starting Rar.exe or from the checker are not caught and reach the caller.
        /// </summary>
        public static string CompressRAR(string rarRunPath, string fromRarPath, string toRarPath, string rarName,bool b混淆)
        {
            if (rarRunPath == "")
                rarRunPath = Application.StartupPath + Path.DirectorySeparatorChar + "Rar.exe";
            if (!Directory.Exists(fromRarPath))
            {
                Directory.CreateDirectory(fromRarPath);
            }
            string strFile = CommonUtils.FilePathCombineFolderFullPath(toRarPath, rarName + ".rar");
            if(File.Exists(strFile))
            {
                Common_File.FileDelete(strFile);
            }
            rarName = "\"" + rarName + ".rar" + "\"";
            fromRarPath = "\"" + fromRarPath.Replace('\\', Path.DirectorySeparatorChar) + "\"";
            string arguments = "a " + rarName + " " + fromRarPath + " -y  -ep1 -r -s- -rr ";

            System.Diagnostics.ProcessStartInfo processStartInfo = new System.Diagnostics.ProcessStartInfo();

            processStartInfo.FileName = rarRunPath;
            processStartInfo.Arguments = arguments;
            processStartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
            processStartInfo.WorkingDirectory = toRarPath;
            System.Diagnostics.Process process = new System.Diagnostics.Process();
            process.StartInfo = processStartInfo;
            process.Start();
            process.WaitForExit();
            process.Close();
            process.Dispose();
            if (!检测压缩文件是否正常(strFile))
            {
                return "压缩失败！";
            }
            else
            {
                // The first byte is overwritten only after the check has passed; the checker's
                // temp-copy path lets such a file be checked again later.
                if(b混淆)
                {
                    FileStream fsbinFileStream = new FileStream(strFile, FileMode.Open);
                    fsbinFileStream.WriteByte((byte)'S');
                    fsbinFileStream.Close();
                }
            }
            return String.Empty;
        }

        /// <summary>压缩指定文件夹下的所有文件
        /// </summary>
        public static void CompressRAR(string rarRunPath, string fromRarPath, string toRarPath, string rarName, string argument)
        {
            // Delegates with b混淆 false.
            CompressRAR(rarRunPath,fromRarPath,toRarPath,rarName,argument,false);
        }

        /// <summary>压缩指定文件夹下的所有文件
        /// </summary>
        public static void CompressRAR(string rarRunPath, string fromRarPath, string toRarPath, string rarName, string argument, bool b混淆)
        {
            if (rarRunPath == "")
                rarRunPath = Application.StartupPath + Path.DirectorySeparatorChar + "Rar.exe";
            try
            {
                if (!Directory.Exists(fromRarPath))
                {
                    Directory.CreateDirectory(fromRarPath);
                }
                string strFile = CommonUtils.FilePathCombine(toRarPath, rarName + ".rar");
                if (File.Exists(strFile))
                {
                    Common_File.FileDelete(strFile);
                }

                rarName = "\"" + rarName + ".rar" + "\"";
                fromRarPath = "\"" + fromRarPath.Replace('\\', Path.DirectorySeparatorChar) + "\"";
                // argument is appended after the fixed switches, so a caller can add extra
                // switches per call.
                string arguments = "a " + rarName + " " + fromRarPath + " -y  -ep1 -r -s- -rr " + argument + " ";

                System.Diagnostics.ProcessStartInfo processStartInfo = new System.Diagnostics.ProcessStartInfo();
                processStartInfo.FileName = rarRunPath;
                processStartInfo.Arguments = arguments;
                processStartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                processStartInfo.WorkingDirectory = toRarPath;
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                process.StartInfo = processStartInfo;
                process.Start();
                process.WaitForExit();
                process.Close();
                process.Dispose();
                if (!检测压缩文件是否正常(strFile))
                {
                    throw new Exception("压缩失败！");
                }
                if (b混淆)
                {
                    FileStream fsbinFileStream = new FileStream(strFile, FileMode.Open);
                    fsbinFileStream.WriteByte((byte)'S');
                    fsbinFileStream.Close();
                }
            }
            catch
            {
                // Every failure, including a failed check or a missing Rar.exe, becomes the same
                // exception message; the original exception is discarded.
                throw new Exception("压缩失败！");
            }
        }
    }
}
