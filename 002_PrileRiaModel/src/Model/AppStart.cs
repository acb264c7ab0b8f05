/*
 * Runs the startup checks for the application. StartCheck clears leftovers in the Temp folder
 * beside the executable and compares the configured version with a comma-separated key=value list
 * downloaded from the server. It then checks that Word and Excel can export PDF and checks the CA
 * driver and certificates, updating SplashScreen progress between stages. A false result tells the
 * caller not to continue, and some failures end the process directly through Environment.Exit.
 * CheckExcel2Pdf runs the Excel probe under a four-second Timeout and leaves its outcome in the
 * shared Common_Word.ExcelCan2Pdf flag, while OpenDoc opens a Word document into references the
 * caller holds.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Configuration;
using System.Net;
using System.IO;
using System.Diagnostics;
using System.Management;
using System.Reflection;
using System.Threading;
using PrileRia.Model.Splash;
using Microsoft.Win32;

namespace PrileRia.Model
{
    /// <summary>
    /// 应用程序启动前检查、检测
    /// </summary>
    public class AppStart
    {
        public AppStart()
        { }

        /// <summary>
        /// 启动前检查、判断应用程序是否能正常启动运行
        /// </summary>
        public static bool StartCheck(string type)
        {

            #region 清理上次系统可能遗留的临时文件

            // Receives any error text from GetLocalWordVersion in the Office check below.
            string errmsg = string.Empty;

            #region 判断临时文件夹(Temp)是否存在

            // Temp must exist before the cleanup enumerates it, and the Word and Excel probes
            // later copy their sample files into it.
            if (!Directory.Exists(Application.StartupPath + @"\Temp")) Directory.CreateDirectory(Application.StartupPath + @"\Temp");

            #endregion

            //清理文件夹下所有文件夹、文件
            try
            {
                // Subfolders are removed recursively, but among files only those matching .doc,
                // .xls, .tmp and .pdf are deleted. A three-character extension pattern also
                // matches longer extensions, so .docx and .xlsx go too. A failure on any item is
                // swallowed and skips all remaining deletions, and startup continues regardless.
                foreach (string dir in Directory.GetDirectories(Application.StartupPath + @"\Temp")) Directory.Delete(dir,true);
                foreach (string file in Directory.GetFiles(Application.StartupPath + @"\Temp", "*.doc")) Common_File.FileDelete(file,true);
                foreach (string file in Directory.GetFiles(Application.StartupPath + @"\Temp", "*.xls")) Common_File.FileDelete(file,true);
                foreach (string file in Directory.GetFiles(Application.StartupPath + @"\Temp", "*.tmp")) Common_File.FileDelete(file,true);
                foreach (string file in Directory.GetFiles(Application.StartupPath + @"\Temp", "*.pdf")) Common_File.FileDelete(file,true);
            }
            catch
            {
            }

            #endregion

            #region 开始版本检查
            try
            {
                // The percentages are fixed labels per stage (10, 50, 70), not measured progress.
                SplashScreen.SetTitleString("正在检查更新");
                SplashScreen.SetCommentaryString("10%");
                SplashScreen.BeginDisplay();

                string ver = System.Configuration.ConfigurationManager.AppSettings["CurrentVersion"];
                string url = System.Configuration.ConfigurationManager.AppSettings["ServerUrl"];
                string NewVer = string.Empty;
                string NewDesc = string.Empty;
                string DownloadTbUrl = string.Empty;
                string DownloadZbUrl = string.Empty;

                Dictionary<string, string> dic = new Dictionary<string, string>();
                WebClient webClient = new WebClient();
                // The server file must hold comma-separated key=value entries, decoded as GB2312
                // with CRLFs stripped from each entry. For example,
                // "tbVersion=2.1,tbFileName=tbsetup" yields tbVersion→2.1 and tbFileName→tbsetup,
                // so a TB client whose CurrentVersion differs is sent to ServerUrl +
                // "/tbsetup.zip".
                byte[] array = webClient.DownloadData(url + "/version.txt");
                String str = Encoding.GetEncoding("GB2312").GetString(array);
                string[] arr = str.Split(new char[] { ',' });
                for (int i = 0; i < arr.Length; i++)
                {
                    string List = arr[i].Replace("\r\n", "");
                    // The key is the text before the first '=' and the value is everything after
                    // it, so a value may itself contain '='. An entry without '=' (including an
                    // empty one after a trailing comma) makes Substring throw, and a repeated key
                    // makes Add throw. Either case lands in the catch below, which reports it and
                    // lets startup go on to the Office check.
                    string key = List.Substring(0, List.IndexOf("="));
                    string value = List.Substring(List.IndexOf("=") + 1);
                    dic.Add(key, value);
                }

                // For ZB the zbFileName value is kept in NewDesc, which later serves as the
                // download file name; for TB it goes to DownloadTbUrl. Any other type leaves
                // NewVer empty and skips both prompts.
                if (dic.ContainsKey("zbVersion") && type == "ZB")
                {
                    NewVer = dic["zbVersion"];
                    NewDesc = dic["zbFileName"];
                }

                if (dic.ContainsKey("tbVersion") && type == "TB")
                {
                    NewVer = dic["tbVersion"];
                    DownloadTbUrl = dic["tbFileName"];
                }

                // Any difference from CurrentVersion counts as an update, not just a higher
                // number. The dialog offers only OK. On OK the zip address is handed to
                // Process.Start and StartCheck returns false so the caller stops starting up.
                if (type == "TB" && NewVer != ver)
                {
                    DialogResult result = MessageBox.Show("检查到新版本" + NewVer + ",当前版本不用，请点击确认开始下载，安装使用新版本", "版本更新", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                    if (result == DialogResult.OK)
                    {
                        Process.Start(url + "/" + DownloadTbUrl + ".zip");
                        return false;
                    }
                }
                else if (type == "ZB" && NewVer != ver)
                {
                    DialogResult result = MessageBox.Show("检查到新版本" + NewVer + ",当前版本不用，请点击确认开始下载，安装使用新版本", "版本更新", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
                    if (result == DialogResult.OK)
                    {
                        Process.Start(url + "/" + NewDesc + ".zip");
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Network, parsing or configuration errors only produce this message; the
                // remaining checks still run.
                MessageBox.Show("检查更新发生异常！请联系软件开发商解决该问题！" + ex.Message);
            }
            #endregion

            #region 开始环境检查
            SplashScreen.SetTitleString("正在检查本地Office环境");
            SplashScreen.SetCommentaryString("50%");
            SplashScreen.BeginDisplay();
            //开始本地Word环境检测 检测WORD版本
            if (!Common_Word.GetLocalWordVersion(out errmsg).Equals("2007"))
            {
                if (!string.IsNullOrEmpty(errmsg))
                {
                    CommonMessageBox.ShowMessage(errmsg);
                }
                else
                {
                    CommonMessageBox.ShowMessage("您现在使用的Office版本低于2007，您必须安装完整版本的Office2007或以上的版本才能使用本系统！");
                }
                System.Environment.Exit(0);

            }
            else
            {
                //检测WORD2PDF功能
                //首先确认是否存在检测用模板
                if (File.Exists(Application.StartupPath + "\\" + @"empty.doc"))
                {
                    // 处理 WORD
                    string DesFileName = Application.StartupPath + "\\" + @"Temp\" + CommonUtils.NewGuid() + ".doc";
                    // The Word probe runs only when empty.doc sits beside the executable; without
                    // it the probe is skipped silently. GUID names give each run fresh temp files,
                    // and success is judged solely by the PDF file appearing.
                    Common_File.FileCopy(Application.StartupPath + "\\" + @"empty.doc", DesFileName, true);
                    string pdfFileName = Application.StartupPath + "\\" + @"Temp\" + CommonUtils.NewGuid() + ".pdf";
                    try
                    {
                        Common_Word.word2Pdf(DesFileName, pdfFileName);

                        // A conversion that returns without producing the file and one that throws
                        // both end the process. In those cases the temp files are left for the
                        // next startup's cleanup, which deletes .doc and .pdf files.
                        if (!System.IO.File.Exists(pdfFileName))
                        {
                            CommonMessageBox.ShowWarning("检查本地Word出现问题，您必须安装完整版本的Office2007或以上的版本，并确认已激活，并确认Word可以另存为Pdf文件！");
                            System.Environment.Exit(0);
                        }
                    }
                    catch (Exception ex)
                    {
                        CommonMessageBox.ShowWarning("检查本地Word出现问题，您必须安装完整版本的Office2007或以上的版本，并确认已激活，并确认Word可以另存为Pdf文件！详细信息：" + ex.Message);
                        System.Environment.Exit(0);
                    }
                    Common_File.FileDelete(DesFileName, true);
                    Common_File.FileDelete(pdfFileName, true);
                }

                // 处理 EXCEL
                CheckExcel2Pdf();

            }

            try
            {
                SplashScreen.SetTitleString("正在检查CA驱动");
                SplashScreen.SetCommentaryString("70%");
                SplashScreen.BeginDisplay();

                // When GetNJEptFileVersion returns false, the helper is looked up by its uninstall
                // key in the 32-bit registry view. If the key is found, startup continues; if it
                // is missing, an install prompt is shown, the download page opens in iexplore.exe
                // and StartCheck returns false.
                if (!NJCA.PrivoNiaCACommon.GetNJEptFileVersion())
                {
                    RegistryKey LM = Registry.LocalMachine;
                    RegistryKey jhKey = LM.OpenSubKey("SOFTWARE\\WOW6432Node\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\{82602F27-0699-4B20-959E-AD4599B4CF30}", false);

                    if (jhKey != null)
                    {
                        // GetValue returns null when DisplayVersion is absent, so ToString throws;
                        // the catch below reports it and startup still returns true.
                        string jhVersion = jhKey.GetValue("DisplayVersion").ToString();
                        LM.Close();
                        jhKey.Close();
                    }
                    else
                    {
                        CommonMessageBox.ShowMessage("请先安装\"CA互联互通助手\"！");
                        Process.Start("iexplore.exe", "http://ca-helper.example/downloadcenter.html");
                        return false;
                    }
                }
                else
                {
                    //检查是否需要安装CA证书
                    if (NJCA.HD_CertIECtrlCommon.CheckKeyCertFrIE())
                    {
                        // All certificates are removed from IE first and then registered again,
                        // only when CheckKeyCertFrIE reports true.
                        NJCA.HD_CertIECtrlCommon.DeleteAllCertFrIE();
                        NJCA.HD_CertIECtrlCommon.RegisterAllCertToIE(); 
                    }
                }
            }
            catch (Exception ex)
            {
               // Exceptions in the CA stage are only reported; they do not block startup.
               MessageBox.Show("出现未知异常！请联系软件开发商解决该问题！" + ex.Message);
            }
            #endregion

            // Reached when no stage asked to stop, since the process-ending failures never return
            // here.
            return true;
        }

        /// <summary>
        /// Init_WordApplication works on the caller's Application reference. A document is opened
        /// from DocFilePath only while _wordDocument is still null, so an already open document is
        /// kept and the path is then ignored. Every optional Open argument is Type.Missing, leaving
        /// Word's defaults.
        /// </summary>
        public static void OpenDoc(object DocFilePath, ref Microsoft.Office.Interop.Word.Application _wordApplication, ref Microsoft.Office.Interop.Word.Document _wordDocument)
        {
            object missing = System.Type.Missing;
            object ReadOnly = "!@#"; //文档只读
            //创建Word Application对象
            Common_Word.Init_WordApplication(ref _wordApplication);
            //检查是否已经打开空白文档，如果没有，则打开
            if (_wordDocument == null)
                _wordDocument = _wordApplication.Documents.Open(ref DocFilePath,
                                   ref missing, ref missing, ref missing, ref missing,
                                   ref missing, ref missing, ref missing, ref missing,
                                   ref missing, ref missing, ref missing, ref missing,
                                   ref missing, ref missing, ref missing);
        }

        /// <summary>
        /// Callers learn the Excel result from Common_Word.ExcelCan2Pdf, which
        /// CheckExcel2Pdf_Thread sets while running under DoWithTimeout with a four-second span.
        /// </summary>
        public static void CheckExcel2Pdf() {
            // 处理 EXCEL
            System.Threading.Timer timer;
            //以秒的级别计时
            Stopwatch stopWatch = new Stopwatch();
            Timeout time = new Timeout();
            //4秒后终止执行
            time.Do = new AppStart().CheckExcel2Pdf_Thread;
            stopWatch.Start();
            //创建计时器
            timer = new System.Threading.Timer(timerCallBack, null, 0, 500);
            bool TimeCompleted = time.DoWithTimeout(new TimeSpan(0, 0, 0, 4));
            //结束计时
            timerCallBack(null);
            stopWatch.Stop();
            timer.Dispose();
        }

        private static void timerCallBack(Object obj)
        {
        }
        /// <summary>
        /// 检查是否需要版本更新
        /// </summary>
        public static void CheckUpdateVersion(ref string Downloadurl, ref string UploadInfo, ref bool NeedUpdate)
        {
            #region  自动更新
            // Fixed values: NeedUpdate always comes back false, so this method never signals an
            // update.
            Downloadurl = "www.sohu.com";
            UploadInfo = "版本升级啦！";
            NeedUpdate = false;
            #endregion
        }

        /// <summary>
        /// Sets the shared Common_Word.ExcelCan2Pdf flag. It is true only when converting a
        /// GUID-named copy of empty.xls produces a PDF file, and false when no file appears or any
        /// step throws, including the copy and the deletions. When empty.xls is missing, the flag
        /// keeps whatever value it had.
        /// </summary>
        public void CheckExcel2Pdf_Thread()
        {
            if (File.Exists(Application.StartupPath + "\\" + @"empty.xls"))
            {
                try
                {
                    string DesFileName = Application.StartupPath + "\\" + @"Temp\" + CommonUtils.NewGuid() + ".xls";
                    Common_File.FileCopy(Application.StartupPath + "\\" + @"empty.xls", DesFileName, true);
                    string pdfFileName = Application.StartupPath + "\\" + @"Temp\" + CommonUtils.NewGuid() + ".pdf";
                    try
                    {
                        Common_Word.excel2Pdf(DesFileName, pdfFileName);
                        if (!System.IO.File.Exists(pdfFileName))
                        {
                            Common_Word.ExcelCan2Pdf = false;
                        }
                        else
                            Common_Word.ExcelCan2Pdf = true;
                    }
                    catch (Exception)
                    {
                        Common_Word.ExcelCan2Pdf = false;
                    }
                    Common_File.FileDelete(DesFileName, true);
                    Common_File.FileDelete(pdfFileName, true);
                }
                catch
                {
                    Common_Word.ExcelCan2Pdf = false;
                }
            }
        }
    }
}
