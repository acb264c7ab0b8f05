/*
 * Detects the installed Word version from the registry and drives Office through COM interop to
 * convert Word files to PDF or filtered HTML, and Excel workbooks to PDF. Each conversion starts
 * its own Office instance, does one open-and-save, and closes and quits that instance in a finally
 * block. Teardown goes through CloseWord for Word and releaseObject for both, which release the
 * runtime callable wrappers and force garbage collection so the Office process can exit. An
 * exception during either PDF conversion also ends the splash screen before the 504 code is
 * returned.
 */
using System;
using System.Reflection;
using Microsoft.Win32;
using PrileRia.Model.Splash;

namespace PrileRia.Model
{
    public class Common_Word
    {
        public static bool ExcelCan2Pdf = false;

        #region 获本机Offce版本 -static string GetLocalWordVersion(out string message)
        /// <summary>
        /// 获本机Offce版本
        /// </summary>
        /// <param name="message">提示消息</param>
        /// <returns>本机Offce版本</returns>
        public static string GetLocalWordVersion(out string message)
        {
            // Every failure path returns the empty string and fills message, while success returns
            // "2003" or "2007" and leaves message empty, so callers should test the result rather
            // than message. "2007" is returned for every accepted version from 12 upward.
            string strWordVersion = string.Empty;
            message = string.Empty;

            //WPSOffice2013为简化版，为了快速打开，不能检查：完整版检查看
            string strKey = @"SOFTWARE\Microsoft\Shared Tools\AddIn Designer\Visual Basic for Applications IDE";
            // This key matters only for version 11: if it is present, the Word 2003 install is
            // accepted as the full edition; if it is absent, the install is rejected as the
            // reduced one.
            RegistryKey key = Registry.LocalMachine.OpenSubKey(strKey);

            //查找Office版本
            RegistryKey keyClasses = Registry.ClassesRoot.OpenSubKey("Word.Application\\CurVer");
            // CurVer's default value names the registered ProgID, such as Word.Application.16;
            // with no Word registered the key is absent and the method fails at once.
            if (keyClasses == null)
            {
                message = "请安装完整版本Office 2007或以上完整版本！";
                return strWordVersion;
            }
            else
            {
                Object objVersion = keyClasses.GetValue("");
                switch (objVersion.ToString())
                {
                    case "Word.Application.11":
                        if (key == null)
                        {
                            message = "您的Word版本为2003简化版，需要能升级到完整版才能完成操作！";
                            return strWordVersion;
                        }
                        else
                        {
                            strWordVersion = "2003";  //成功，为2003移动办公版
                        }
                        break;
                    case "Word.Application.12":
                    case "Word.Application.14":
                        strWordVersion = "2007";      //2007成功
                        break;
                    default:
                        int jj;
                        // Any ProgID not matched above has its numeric suffix parsed:
                        // "Word.Application.16" yields 16, which passes the check below and maps
                        // to "2007"; a non-numeric suffix or one below 12 fails with an upgrade
                        // message.
                        if (!int.TryParse(objVersion.ToString().Replace("Word.Application.", ""), out jj))
                        {
                            message = "您本地的Word版本不支持，需要升级到2007以上版本才能完成操作！";
                            return strWordVersion;
                        }
                        if (jj < 12)
                        {
                            message = "您本地的Word版本不支持，需要升级到2007以上版本才能完成操作！";
                            return strWordVersion;
                        }
                        strWordVersion = "2007";
                        break;
                }
            }

            return strWordVersion;
        }
        #endregion 获本机Offce版本 -static string GetLocalWordVersion(out string message)

        #region 初始化Word应用程序_wordApp -static void Init_WordApplication(Microsoft.Office.Interop.Word.Application _WordApplication)
        /// <summary>
        /// 初始化Word应用程序_wordApp
        /// </summary>
        /// <param name="_WordApplication"></param>
        public static void Init_WordApplication(ref Microsoft.Office.Interop.Word.Application _WordApplication)
        {
            // An instance is created only when the caller's variable is null, so repeated calls
            // reuse the same Word process; the ref parameter is what hands a new instance back.
            if (_WordApplication == null)
            {
                _WordApplication = new Microsoft.Office.Interop.Word.ApplicationClass();//启动
                _WordApplication.Caption = "";                                          //主窗口字符
                _WordApplication.Options.CheckSpellingAsYouType = false;                //关闭自动拼写检查
                _WordApplication.Options.CheckGrammarAsYouType = false;                 //关闭自动语法检查            
                _WordApplication.Visible = false;                                       //Word界面不见
                _WordApplication.ScreenUpdating = false;                                // 初始设置屏幕更新为 false 
                // Marking the Normal template as saved keeps Word from prompting to save it when
                // this unattended instance later quits.
                _WordApplication.NormalTemplate.Saved = true;                           //禁止在采用新的文档格式时出现保存提示    
            }
        }
        #endregion 初始化Word应用程序_wordApp -static void Init_WordApplication(Microsoft.Office.Interop.Word.Application _WordApplication)

        public void MergeWord()
        {
        }

        #region Word转换成Pdf
        /// <summary>
        /// Word转换成Pdf
        /// </summary>
        /// <param name="originalDocPath">Word文件地址</param>
        /// <param name="pdfPath">PDF文件地址</param>
        /// <returns>0，成功；504，失败</returns>
        public static int word2Pdf(object originalDocPath, object pdfPath)
        {
            // Every path that finishes sets either 0 or 504, so -1 is never returned; an exception
            // thrown by the cleanup in finally propagates instead of a code.
            short returnCode = -1;      //0成功，-1不成功
            Microsoft.Office.Interop.Word.Application _wordApplication = null;
            Microsoft.Office.Interop.Word.Document _wordDocment = null;
            object oMissing = Missing.Value;
            try
            {
                _wordApplication = new Microsoft.Office.Interop.Word.ApplicationClass();
                _wordApplication.Visible = false; //不可见
                _wordApplication.ScreenUpdating = false;    // 初始设置屏幕更新为 false 

                // Only the file name is passed; the other fifteen optional Open arguments are
                // Missing, so Word applies its defaults.
                _wordDocment = _wordApplication.Documents.Open(ref originalDocPath, ref oMissing
                    , ref oMissing, ref oMissing, ref oMissing, ref oMissing
                    , ref oMissing, ref oMissing, ref oMissing, ref oMissing
                    , ref oMissing, ref oMissing, ref oMissing, ref oMissing
                    , ref oMissing, ref oMissing);

                if (_wordDocment != null)
                {
                    _wordDocment.Activate();

                    object missing = System.Reflection.Missing.Value;
                    object o_format = Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatPDF;
                    // Saving with wdFormatPDF writes the PDF through Word's own export; the
                    // remaining SaveAs arguments stay at their defaults.
                    _wordDocment.SaveAs(ref pdfPath
                        , ref o_format, ref missing, ref missing, ref missing
                        , ref missing, ref missing, ref missing, ref missing
                        , ref missing, ref missing, ref missing, ref missing
                        , ref missing, ref missing, ref missing);

                    returnCode = 0;
                }
                else
                {
                    System.Console.WriteLine("Error occured for conversion of office Word to PDF");
                    returnCode = 504;
                }
            }
            catch (Exception ex)
            {
                // Closes the splash screen so that a failure is not hidden behind it while the
                // caller handles the 504 code.
                SplashScreen.EndDisplay();
                System.Console.WriteLine("Error occured for conversion of office Word to PDF, Exception: ", ex);
                returnCode = 504;
            }
            finally
            {
                // Runs on success and failure alike, so the Word process is closed and quit even
                // when Open or SaveAs throws.
                CloseWord(ref _wordApplication, ref _wordDocment, false);
            }

            return returnCode;
        }
        #endregion   Word转换成Pdf

        #region Excel转换成Pdf
        /// <summary>
        /// Excel转换成Pdf
        /// </summary>
        /// <param name="originalXlsPath">Excel文件地址</param>
        /// <param name="pdfPath">PDF文件地址</param>
        /// <returns>0，成功；504，失败</returns>
        public static int excel2Pdf(string originalXlsPath, string pdfPath)
        {
            int returnCode = -1;  //0成功，-1不成功
            Microsoft.Office.Interop.Excel.Application _excelApplication = null;
            Microsoft.Office.Interop.Excel.Workbook _excelWookbook = null;
            Object oMissing = System.Type.Missing;

            try
            {
                _excelApplication = new Microsoft.Office.Interop.Excel.ApplicationClass();
                _excelApplication.ScreenUpdating = false;
                // Suppressing alerts keeps Excel from showing modal dialogs that would block this
                // unattended instance.
                _excelApplication.DisplayAlerts = false;

                if (_excelApplication != null)
                {
                    _excelWookbook = _excelApplication.Workbooks.Open(originalXlsPath, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing);
                }

                if (_excelWookbook != null)
                {
                    // Exports the whole workbook as PDF; the optional quality, properties and
                    // page-range arguments are left as Missing.
                    _excelWookbook.ExportAsFixedFormat(Microsoft.Office.Interop.Excel.XlFixedFormatType.xlTypePDF,
                       pdfPath,
                       oMissing, oMissing, oMissing, oMissing, oMissing, oMissing, oMissing
                    );
                    returnCode = 0;
                }
                else
                {
                    returnCode = 504;
                }
            }
            catch (Exception ex)
            {
                SplashScreen.EndDisplay();
                returnCode = 504;
            }
            finally
            {
                // The workbook is closed before Quit, and both wrappers are then released so the
                // Excel process can end. releaseObject tolerates a null argument because its catch
                // absorbs the resulting exception.
                if (_excelWookbook != null)
                {
                    _excelWookbook.Close(oMissing, oMissing, oMissing);
                }

                if (_excelApplication != null)
                {
                    _excelApplication.Quit();
                }

                releaseObject(_excelWookbook);
                releaseObject(_excelApplication);
            }

            return returnCode;
        }
        #endregion   Excel转换成Pdf

        /// <summary>
        /// 释放COM对象
        /// </summary>
        /// <param name="obj">COM对象</param>
        public static void releaseObject(object obj)
        {
            // ReleaseComObject decrements the wrapper's reference count; a null or non-COM
            // argument throws, and the catch swallows it.
            try
            {
                System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception ex)
            {
                obj = null;
            }
            finally
            {
                // Two collect-and-wait rounds let the finalizers of any remaining COM wrappers
                // run, so those wrappers do not keep the Office process alive; each call blocks
                // for both full collections.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }


        #region closeWord
        /// <summary>
        /// 关闭Word
        /// </summary>
        /// <param name="application">Word应用程序</param>
        /// <param name="document">Word文档</param>
        /// <param name="isSaveChanges">是否保存更改</param>
        public static void CloseWord(ref Microsoft.Office.Interop.Word.Application application
            , ref Microsoft.Office.Interop.Word.Document document, object isSaveChanges)
        {
            Object missing = System.Reflection.Missing.Value;
            // The document is always closed with wdDoNotSaveChanges, so edits made in Word are
            // discarded. It has to be closed before the application quits.
            if (document != null)
            {
                Object doNotSave = Microsoft.Office.Interop.Word.WdSaveOptions.wdDoNotSaveChanges;
                document.Close(ref doNotSave, ref missing, ref missing);
                releaseObject(document);
            }

            if (application != null)
            {
                application.Quit(ref missing, ref missing, ref missing);
                releaseObject(application);
            }
            // Clears the caller's application variable through ref, so a following
            // Init_WordApplication starts a new Word instance.
            application = null;
        }
        #endregion closeWord



        #region Word转换成Html,支持自定义宏插入
        /// <summary>
        /// Word转换成Html,支持自定义宏插入
        /// </summary>
        /// <param name="wordPath">Word文件路径</param>
        /// <param name="htmlPath">输出Html文件路径</param>
        /// <returns>Html文件路径</returns>
        public static string Word2Html(string wordPath, string htmlPath)
        {
            Microsoft.Office.Interop.Word.Application wordApplication = null;
            Microsoft.Office.Interop.Word.Document wordDocument = null;
            try
            {
                // There is no catch here: any failure in Open or SaveAs propagates to the caller
                // after the finally block has shut Word down.
                wordApplication = new Microsoft.Office.Interop.Word.ApplicationClass();
                var wordDocuments = wordApplication.Documents;
                Type wdDocsType = wordDocuments.GetType();
                //打开Word文档,参数作用请查询MSDN文档
                object[] docParas = { wordPath, true, true };

                // Late-bound Open receives the positional values FileName, ConfirmConversions =
                // true and ReadOnly = true; the remaining optional parameters keep their defaults.
                wordDocument = (Microsoft.Office.Interop.Word.Document)wdDocsType.InvokeMember(
                    "Open", BindingFlags.InvokeMethod, null, wordDocuments, docParas);

                Type wdDocType = wordDocument.GetType();

                // wdFormatFilteredHTML writes HTML without Word-specific markup; htmlPath is
                // returned unchanged once the save succeeds.
                var saveParas = new object[] { htmlPath, Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatFilteredHTML };
                wdDocType.InvokeMember("SaveAs", BindingFlags.InvokeMethod, null, wordDocument, saveParas);
            }
            finally
            {
                CloseWord(ref wordApplication, ref wordDocument, false);
            }
            return htmlPath;
        }
        #endregion Word转换成Html,支持自定义宏插入
    }
}
