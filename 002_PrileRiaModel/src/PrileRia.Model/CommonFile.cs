/*
 * File-system and dialog helpers: opening files with the shell, copying folders, cleaning file
 * names, a validated save dialog, and thin delete, copy and attribute wrappers. CopyDirectory,
 * DirectoryDelete, FileSetAttributes and FileDelete swallow every exception, so callers learn of
 * failure only by checking the file system; FileCopy and Copy_Folder let exceptions through.
 * SaveFileDlg relies on GetFileFilterName, which first runs GetXmlValue, so an entity-escaped or
 * unsafe name is cleaned before it is accepted.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PrileRia.Model
{
    public class Common_File
    {
        /// <summary>
        /// The native ShellExecute is imported under a private name so the public wrapper can fall
        /// back when shell32 is absent.
        /// </summary>
        [DllImport("Shell32.dll", EntryPoint = "ShellExecute")]
        private static extern int ShellExecute_Shell32(IntPtr Hwnd, string strOperation, string strFile, string strParametres, string strDirectory, int ShowCmd);

        /// <summary>用系统关联的程序打开文件或文件夹；没有 shell32 时（Linux/Mono）用 Process.Start，打不开时返回 0</summary>
        public static int ShellExecute(IntPtr Hwnd, string strOperation, string strFile, string strParametres, string strDirectory, int ShowCmd)
        {
            // Only DllNotFoundException triggers the fallback; any other exception from the native
            // call reaches the caller.
            try { return ShellExecute_Shell32(Hwnd, strOperation, strFile, strParametres, strDirectory, ShowCmd); }
            catch (DllNotFoundException) { }
            // The fallback ignores Hwnd, strOperation, strDirectory and ShowCmd, and returns 33 on
            // success because ShellExecute reports success with values greater than 32.
            try { System.Diagnostics.Process.Start(strFile, strParametres); return 33; }
            catch (Exception) { return 0; }
        }

        /// <summary>文件夹拷贝
        /// 
        /// </summary>
        /// <param name="srcDir">要拷贝的文件夹</param>
        /// <param name="destDir">目标文件夹</param>
        /// <param name="bRecursive">是否有子文件夹</param>
        /// <param name="filter">需要过滤的文件格式</param>
        public static void CopyDirectory(string srcDir, string destDir, bool bRecursive, string filter = null)
        {
            // Any exception ends the copy silently, leaving whatever was already copied in place.
            try
            {
                // The destination is created before the source is checked, so a missing source
                // still leaves an empty destDir.
                if (!System.IO.Directory.Exists(destDir))
                {
                    System.IO.Directory.CreateDirectory(destDir);
                }
                DirectoryInfo dir = new DirectoryInfo(srcDir);
                //   源目录不存在
                if (!dir.Exists)
                {
                    return;
                }
                //获取源目录中的所有文件并拷贝到目录中
                FileInfo[] files = dir.GetFiles();
                foreach (FileInfo file in files)
                {
                    if (String.IsNullOrEmpty(filter))
                    {
                        string temppath = Path.Combine(destDir, file.Name);
                        // Files already in the destination are overwritten.
                        file.CopyTo(temppath, true);
                    }
                    else
                    {
                        // filter holds lowercase extensions each ending in ';', e.g. ".tmp;.log;":
                        // a.LOG is tested as ".log;", found, and skipped, while a.txt is copied; a
                        // file without extension is tested as ";" and so is skipped whenever
                        // filter contains any ';'.
                        string ext = file.Extension;
                        if (!string.IsNullOrEmpty(ext))
                        {
                            ext = ext.ToLower();
                        }
                        if (!filter.Contains(ext + ";"))
                        {
                            string temppath = Path.Combine(destDir, file.Name);
                            file.CopyTo(temppath, true);
                            ext = ext.ToLower();
                        }
                    }
                }

                //拷贝子目录
                if (bRecursive)
                {
                    DirectoryInfo[] dirs = dir.GetDirectories();
                    foreach (DirectoryInfo subdir in dirs)
                    {
                        string destSubDir = Path.Combine(destDir, subdir.Name);
                        // Each subfolder recurses with the same filter into a folder of the same
                        // name under destDir.
                        CopyDirectory(subdir.FullName, destSubDir, bRecursive, filter);
                    }
                }
            }
            catch (Exception ex)
            {

            }
            finally
            {

            }
        }

        /// <summary>
        /// Null or empty input is left as it is; otherwise the value is trimmed, tab, CR and LF are
        /// removed when bCollapse is set, and the five XML entities are turned back into
        /// characters.
        /// </summary>
        public static void GetXmlValue(ref string strValue, bool bCollapse = false)
        {
            if (!string.IsNullOrEmpty(strValue))
            {
                strValue = strValue.Trim();
                if (bCollapse)
                {
                    strValue = strValue.Replace("\t", "");
                    strValue = strValue.Replace("\r", "");
                    strValue = strValue.Replace("\n", "");
                }
                strValue = strValue.Replace("&quot;", "\"");
                strValue = strValue.Replace("&apos;", "'");
                strValue = strValue.Replace("&amp;", "&");
                strValue = strValue.Replace("&lt;", "<");
                strValue = strValue.Replace("&gt;", ">");
            }

        }
        /// <summary>获得文件保存过滤文件名
        /// 
        /// </summary>
        /// <param name="strGetFileName"></param>
        public static void GetFileFilterName(ref string strGetFileName)
        {
            // For "a b&amp;c?.pdf": the entity becomes '&', '?' is removed as invalid in file
            // names, then the filter loop removes the space and '&', giving "abc.pdf".
            GetXmlValue(ref strGetFileName);
            char[] invalids = Path.GetInvalidFileNameChars();
            string strFileName = strGetFileName;
            foreach (char invalid in invalids)
            {
                string strInvalid = invalid.ToString();
                if (strFileName.Contains(strInvalid))
                {
                    strFileName = strFileName.Replace(strInvalid, string.Empty);
                }
            }
            strGetFileName = strFileName;
            // These characters are removed even where the file system would allow them.
            string[] filter = { "+", " ", "/", "?", "%", "#", "&", "=", "\r", "\n", "\r\n" };
            foreach (var item in filter)
            {
                strGetFileName = strGetFileName.Replace(item, "");
            }
        }

        /// <summary>保存文件对话框
        /// 
        /// </summary>
        /// <param name="strTitle">标题</param>
        /// <param name="strInitDir">默认路径</param>
        /// <param name="strDefaultExt">默认扩展名</param>
        /// <param name="strFilter">过滤格式</param>
        /// <param name="strFileName">文件名字</param>
        /// <returns></returns>
        public static string SaveFileDlg(string strTitle, string strInitDir, string strDefaultExt, string strFilter, string strFileName, bool bExtension = false)
        {
            PrileRia.Model.Splash.SplashScreen.EndDisplay();

            string strRet = null;
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            if (strInitDir != null)
            {
                saveFileDialog.InitialDirectory = strInitDir;
            }
            saveFileDialog.AddExtension = bExtension;
            saveFileDialog.DefaultExt = strDefaultExt;
            saveFileDialog.Filter = strFilter;
            saveFileDialog.Title = strTitle;
            saveFileDialog.FileName = strFileName;
            saveFileDialog.OverwritePrompt = true;
            DialogResult dr = saveFileDialog.ShowDialog();
            if (System.Windows.Forms.DialogResult.OK == dr)
            {
                // Only the name part is cleaned; the chosen folder is kept as the dialog returned
                // it.
                string fileName = Path.GetFileName(saveFileDialog.FileName);
                Common_File.GetFileFilterName(ref fileName);
                if (string.IsNullOrEmpty(fileName))
                {
                    CommonMessageBox.ShowMessage("文件名不能为空，请重新输入文件名称！");
                    // An empty or over-80-character name shows a message and reopens the dialog
                    // with the original arguments; each retry adds one recursion level until the
                    // user enters a valid name or cancels.
                    return Common_File.SaveFileDlg(strTitle, strInitDir, strDefaultExt, strFilter, strFileName, bExtension);
                }
                if (fileName.Length > 80)
                {
                    CommonMessageBox.ShowMessage("保存的文件名称过长，请重新输入文件名称，最长不可以超过80！");
                    return Common_File.SaveFileDlg(strTitle, strInitDir, strDefaultExt, strFilter, strFileName, bExtension);
                }
                // TrimEnd keeps a root folder from giving a double separator: C:\ becomes C:, then
                // \ and the name are added.
                strRet = Path.GetDirectoryName(saveFileDialog.FileName).TrimEnd('\\') + "\\" + fileName;
            }
            return strRet;
        }

        public static string ReplaceKey(string Key)
        {
            // Removes backslash, slash, colon, asterisk, question mark, double quote, less-than,
            // greater-than and pipe; every other character is kept.
            return Key.Replace("\\", "").Replace("/", "").Replace(":", "")
                .Replace("*", "").Replace("?", "").Replace("\"", "")
                .Replace("<", "").Replace(">", "").Replace("|", "");
        }

        /// <summary>
        /// Errors such as a missing or locked folder are swallowed.
        /// </summary>
        public static void DirectoryDelete(string FolderName, bool rescurive = true)
        {
            try
            {
                Directory.Delete(FolderName, rescurive);
            }
            catch
            {
            }

        }

        /// <summary>设置文件权限
        /// 
        /// </summary>
        /// <param name="FullPath"></param>
        /// <param name="fat"></param>
        public static void FileSetAttributes(string FullPath, FileAttributes fat = FileAttributes.Normal)
        {
            try
            {
                File.SetAttributes(FullPath, fat);
            }
            catch
            {
            }
        }

        public static void FileDelete(string FullPath, bool rescurive = true)
        {
            try
            {
                File.Delete(FullPath);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Unlike the neighbouring wrappers, exceptions are not caught here.
        /// </summary>
        public static void FileCopy(string FullPath_Src, string FullPath_Target, bool isOverWrite = true)
        {
            File.Copy(FullPath_Src, FullPath_Target, isOverWrite);
        }

        public static void WriteLog(string strLog)
        {
            try
            {
            }
            catch
            {
            }
        }

        /// <summary>复制文件夹文件
        /// 
        /// </summary>
        /// <param name="sourceFolderName"></param>
        /// <param name="destFolderName"></param>
        /// <param name="overwrite"></param>
        public static void Copy_Folder(string sourceFolderName, string destFolderName, bool overwrite)
        {
            // The source folder's own name is recreated under destFolderName: for C:\s holding
            // a.txt and subfolder d with b.txt, a.txt goes to dest\s\a.txt, and the recursion for
            // d receives dest\s, so b.txt goes to dest\s\d\b.txt.
            string[] filenames = Directory.GetFileSystemEntries(sourceFolderName);

            foreach (string file in filenames)// 遍历所有的文件和目录 
            {
                string file_Dir = Path.GetDirectoryName(file);
                // The parent path is split on backslash only, and its last segment names the
                // target subfolder.
                string[] file_Dir_After = file_Dir.Split(new char[] { '\\' });
                string file_Dir_After_delete = file_Dir_After[file_Dir_After.Length - 1];
                string destFile = Path.Combine(destFolderName, file_Dir_After_delete);
                if (File.Exists(file))
                {
                    string fileName = Path.GetFileName(file);

                    // A target folder is created only when a file is copied into it, so empty
                    // source folders are not recreated.
                    if (!Directory.Exists(destFile))
                    {
                        Directory.CreateDirectory(destFile);
                    }

                    FileCopy(file, Path.Combine(destFile, fileName), overwrite);

                }
                else
                {
                    Copy_Folder(file, destFile, overwrite);
                }
            }
        }
    }
}
