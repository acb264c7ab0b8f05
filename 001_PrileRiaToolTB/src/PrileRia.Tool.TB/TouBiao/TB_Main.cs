/*
 * Runs the main bid-preparation window: a six-page tab control whose Click handler saves, checks,
 * signs, builds and uploads the project held in the shared Global_TB._Project. Clicking a page
 * records the previous page name and then runs that page's step. The check step saves the project
 * and, when every page passes, renders the signing PDFs, which sets IsBuildTemplatePDF and locks
 * the editor page. The build step needs that flag, exactly one CA key device and a saved project
 * file before it writes output to a temporary folder and copies it to a folder the user picks.
 * Menu handlers save, open or reset the project, and UnLock deletes the generated PDFs and clears
 * the flag so editing can resume.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

using PrileRia.Tool.TB.TouBiao;
using PrileRia.Tool.TB.UserControls;

using PrileRia.Model;
using PrileRia.Model.Controls;
using PrileRia.Model.EntityTB;
using PrileRia.Model.EntityTB.NanQu;
using PrileRia.Model.TB;
using PrileRia.Model.TB.DYFile;
using PrileRia.Model.TB.XMLParse;
using PrileRia.Model.Splash;
using PrileRia.Model.NJCA;


using System.Xml.Schema;
using PrileRia.Model.TB.Async;
using System.Configuration;


namespace PrileRia.Tool.TB.TouBiao
{
    public partial class TB_Main : CCWin.CCSkinMain
    {
        /// <summary>
        /// Name of the page selected at the last tab click. The constructor seeds it with a name
        /// that no page in the Designer carries, so the first click always copies that seed into
        /// SelectedTabName_Old.
        /// </summary>
        public string SelectedTabName = "";
        /// <summary>
        /// Page name held before the last change of page. FileCreat reads it to save and close the
        /// signing PDF when the user arrives from the signing page.
        /// </summary>
        public string SelectedTabName_Old = "";

        /// <summary>
        /// Error list window opened by a failed check. It is closed before every new check and
        /// before New or Open replace the project, so only one list is shown at a time.
        /// </summary>
        ErrorList errorList = null;

        public TB_Main()
        {
            // Must run first, because every following line touches controls that
            // InitializeComponent creates.
            InitializeComponent();
            //设置窗体的标题
            this.Text = "南京建设工程网上投标工具 " + System.Configuration.ConfigurationManager.AppSettings["CurrentVersion"];
            // After each navigation of the check page's browser, the handler pushes the latest
            // check messages into the loaded HTML. FileCheck triggers that navigation.
            ucontrol_filecheck.webBrowser_FileCheck.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser_FileCheck_DocumentCompleted);
            //程序启动时，首先启动基本信息的tabPage
            SelectedTabName = "TabPage基本信息";

            // Dialog filters for the three file pickers. The tender-file and KZJ pickers are
            // hidden or disabled on the info page, so files_DY is the one the user works with.
            files_ZB.FileType = "南京网上招标文件(*.NZF)|*.NZF";
            files_DY.FileType = "南京网上答疑文件(*.NCF)|*.NCF";
            files_KZJ.FileType = "南京网上招标文件(*.NBF)|*.NBF";

            // Each picker calls back after a file is chosen. Of the three callbacks, only
            // Load_DYFile has a body that does work.
            files_ZB.UserControlAfterSelFile += Load_ZBFile;
            files_DY.UserControlAfterSelFile += Load_DYFile;
            files_KZJ.UserControlAfterSelFile += Load_KZJFile;

            // Support contact values come from the app settings, so changing them needs no
            // rebuild.
            string linktel = ConfigurationManager.AppSettings["LinkTel"];
            lbl_B_info.Text = "示例软件服务商 电话：" + linktel;

            btnQQ1.Text = "QQ" + ConfigurationManager.AppSettings["QQ1"];
            button1.Text = "QQ" + ConfigurationManager.AppSettings["QQ2"];
        }

        /// <summary>
        /// Fills the result page after FileCheck navigates to FileCheck.html. That page must
        /// contain elements with ids ErrorInfo and WarringInfo and a ShowResult script function.
        /// </summary>
        public void webBrowser_FileCheck_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            //设置网页加载完成后插入的代码
            if (((WebBrowser)sender).ReadyState == WebBrowserReadyState.Complete)
            {
                // The two DataTables in the shared project are serialised to JSON strings. The
                // check step fills them with error and warning rows.
                string strError_json = CommonUtils.DataTable2Json(Global_TB._Project._CheckMessage_Error);
                string strWarring_json = CommonUtils.DataTable2Json(Global_TB._Project._CheckMessage_Warring);

                // The JSON goes into the value attribute of hidden elements, so that ShowResult
                // can read both lists from the page itself.
                ucontrol_filecheck.webBrowser_FileCheck.Document.GetElementById("ErrorInfo").SetAttribute("value", strError_json);
                ucontrol_filecheck.webBrowser_FileCheck.Document.GetElementById("WarringInfo").SetAttribute("value", strWarring_json);
                ucontrol_filecheck.webBrowser_FileCheck.Document.InvokeScript("ShowResult");
            }
        }

        //切换TAb时记录上一个选中的Tab
        public void skinTabControl_Main_Click(object sender, EventArgs e)
        {
            // The old name changes only when the page really changes. Clicking the page that is
            // already selected keeps the earlier old name, so FileCreat can still see that the
            // user came from the signing page.
            if (SelectedTabName != skinTabControl_Main.SelectedTab.Name.ToString() )
                SelectedTabName_Old = SelectedTabName;

            SelectedTabName = skinTabControl_Main.SelectedTab.Name.ToString();

            // Leaving the text editor for the info page saves the editor's browser content into
            // the project first.
            if (SelectedTabName == "TabPage招标信息")
            {
                uControl_TBFileMake1.SaveWebBrowser();
            }
            else if (SelectedTabName == "TabPage投标正文")
            {
            }
            else if (SelectedTabName == "TabPage文件检查")
            {
                // Opening the check page runs the whole check at once. If the signing PDFs already
                // exist, the check skips its work and moves to the signing page instead.
                FileCheck();
            }
            else if (SelectedTabName == "TabPage文件签章")
            {
                // Signing needs a saved project. If the project file exists but the PDFs are not
                // built, the user is offered a check, which builds them. Without a file on disk,
                // the user is sent back to the first page.
                ConfirmSave();

                if (System.IO.File.Exists(Global_TB._Project.FileFullPath))
                {
                    if (!Global_TB._Project.IsBuildTemplatePDF)
                    {
                        if (CommonMessageBox.ShowBooleanConfirm("当前签章文件还未生成，是否生成签章文件？"))
                        {
                            FileCheck(); 
                            // Index 3 is the signing page (文件签章) in the tab order that
                            // InitializeComponent sets up.
                            skinTabControl_Main.SelectedIndex = 3;  //生成标书
                        }
                    }
                    else
                    {
                        //文件签章
                        FileQianZhang();
                    }
                }
                else
                {
                    // Index 0 is the info page. The user lands there when the project file is
                    // still missing after ConfirmSave.
                    skinTabControl_Main.SelectedIndex = 0;
                }
            }
            else if (SelectedTabName.Contains("生成标书"))
            {
                // Building the output needs a project path, so an unsaved project is saved first.
                ConfirmSave();

                FileCreat();
            }
            else if (SelectedTabName == "TabPage文件上传")
            {
                // The upload page reloads its HTML on every visit.
                uControl_FileLoad1.LoadHtml();
            }
        }

        /// <summary>
        /// 操作第二个菜单时，要判断当前工程文件是否已经保存（存盘）。如果没有保存，进行提示让用户先保存工程，然后保存当前文件
        /// </summary>
        public void ConfirmSave()
        {
            // Acts only when the project has no path yet. SaveCFile then takes its save-as branch,
            // because the path is empty. If the path is null, SaveCFile instead sees
            // File.Exists(null) as false, shows the deleted-file notice, and still saves as a new
            // file.
            if (string.IsNullOrEmpty(Global_TB._Project.FileFullPath))
            {
                CommonMessageBox.ShowInformation("当前工程未保存，请先保存工程！");

                uControl_TBFileMake1.SaveWebBrowser();
                SaveCFile();
                Set_B_RightInfo();
            }
        }

        /// <summary>
        /// Builds the final bid output. Several checks must pass in order: PDFs built, one CA key,
        /// saved project file, valid signatures. Any failure leaves the user on the build page
        /// (index 4). Success or a cancelled folder choice moves the user to the upload page (index
        /// 5).
        /// </summary>
        public void FileCreat()
        {


            // Without built signing PDFs there is nothing to package, so the else branch offers to
            // run the check first.
            if (Global_TB._Project.IsBuildTemplatePDF)
            {

                // Sends the current lock state to the editor page again, so the editor stays
                // read-only while the build runs.
                SetIsLock();

                // Coming straight from the signing page, the open PDF is saved and closed, so
                // signatures just applied are on disk before validation.
                if (SelectedTabName_Old.Contains("文件签章"))
                {
                    uControl_TBFileQianZhang1.SavePDF();
                    uControl_TBFileQianZhang1.ClosePDF();
                }

                // An empty device id means no CA key was detected.
                string deviceId = HDGetIDCommon.GetDeviceID();
                if (deviceId == "")
                {
                    CommonMessageBox.ShowWarning("没有检测到CA加密锁，无法生成招标文件！");
                    skinTabControl_Main.SelectedIndex = 4;
                    return;
                }
                else if (NanJingCACommon.GetHDDevCount() > 1)
                {
                    // A count above 1 blocks the build, because more than one key device is
                    // plugged in.
                    CommonMessageBox.ShowWarning("发现1把以上的加密锁！请确认后重新操作！");
                    skinTabControl_Main.SelectedIndex = 4;
                    return;
                }

                // Closes the signing PDF even when the user did not come from the signing page, so
                // no file stays open while the output is built.
                CloseAllPdf();

                // The project file must exist on disk. It is then written again, so the build
                // reads the current state.
                if (!System.IO.File.Exists(Global_TB._Project.FileFullPath))
                {
                    CommonMessageBox.ShowWarning("请先保存工程文件！");
                    skinTabControl_Main.SelectedIndex = 4;
                    return;
                }
                else
                {
                    new FileOp().SaveFile(Global_TB._Project.FileFullPath);
                }

                // Validate_PDFSign appends any problem found through the build page's PDF reader.
                // Any non-empty text stops the build and is shown to the user.
                StringBuilder strFullError = new StringBuilder();
                Create_TB.Validate_PDFSign(ref strFullError, uControl_FileCreate1.axPDFReader);
                if (strFullError.ToString() != "")
                {
                    CommonMessageBox.ShowWarning(strFullError.ToString());

                    skinTabControl_Main.SelectedIndex = 4;

                    return;
                }

                //执行制作文件
                Hashtable ht = new Hashtable();
                // CreateTBFile fills tbSaveTempPath with the folder it wrote to and returns "1" on
                // success. Any other value stops here.
                string tbSaveTempPath = "";
                string result = new Create_TB().CreateTBFile(ref ht, ref tbSaveTempPath, this.Handle.ToInt64());
                // Runs before the result is tested, so the download records are updated even when
                // the build fails.
                UpdateWebRecord();

                if (result != "1")
                {
                    skinTabControl_Main.SelectedIndex = 4;
                    return;
                }

                // Closes the splash screen so the folder dialog is not hidden behind it.
                SplashScreen.EndDisplay();

                //复制到本地磁盘
                FolderBrowserDialog dlg = new FolderBrowserDialog();
                dlg.Description = "请选择投标电子标书文件存放的路径";
                dlg.ShowNewFolderButton = true;

                // On cancel, the temporary output is deleted and nothing is copied.
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    CommonUtils.TryDeleteFolder(tbSaveTempPath);
                    skinTabControl_Main.SelectedIndex = 5;
                    return;
                }
                
                //南京投标文件夹
                string tbSavePath = CommonUtils.FilePathCombineFolderFullPath(dlg.SelectedPath, CommonUtils.GetCorrectFileName(Global_TB._Project._ZBFile.BiaoDuanName.Length > 50 ? Global_TB._Project._ZBFile.BiaoDuanNo.Trim() : Global_TB._Project._ZBFile.BiaoDuanName.Trim()) + "-电子标书" + System.DateTime.Now.ToString("yyyyMMddHHmmss"));
                // The target folder is named from the section name, trimmed, or from the section
                // number when the name is longer than 50 characters, then "-电子标书" and a
                // yyyyMMddHHmmss stamp. For example, a 60-character name gives the number plus the
                // stamp. The stamp gives every build its own folder.
                if (!Directory.Exists(tbSavePath))
                    Directory.CreateDirectory(tbSavePath);

                // Whether or not the copy succeeds, the temporary folder is deleted afterwards.
                // After a failed copy, the user has to build again.
                if (!CommonUtils.CopyFolder(tbSaveTempPath, tbSavePath))
                {
                    CommonMessageBox.ShowMessage("投标文件复制失败，请重新生成！");
                }
                else
                {
                    CommonMessageBox.ShowMessage("投标文件已成功生成！");
                    // Opens the finished folder for the user through the shell.
                    Common_File.ShellExecute(this.Handle, "open", tbSavePath, "", tbSavePath, 3);
                }

                //复制完毕，删除临时文件夹
                CommonUtils.TryDeleteFolder(tbSaveTempPath);

                skinTabControl_Main.SelectedIndex = 5;
            }
            else
            {
                // No PDFs yet. With a saved file, the user may go to signing after a check.
                // Otherwise the user returns to the info page.
                if (System.IO.File.Exists(Global_TB._Project.FileFullPath))
                {
                    if (CommonMessageBox.ShowBooleanConfirm("当前签章文件还未生成，是否生成签章文件？"))
                    {
                        FileCheck();
                        skinTabControl_Main.SelectedIndex = 3;  //生成标书

                    }
                    else
                        skinTabControl_Main.SelectedIndex = 0;
                }
                else
                    skinTabControl_Main.SelectedIndex = 0;
            }

        }


        /// <summary>
        /// Posts download records for the qualification and business-licence data stored as JSON in
        /// the project temp folder. The qualification file posts its first record only. The licence
        /// file posts one request per record. Any exception from reading a file or posting ends the
        /// method without a message, so a build is never stopped here.
        /// </summary>
        public void UpdateWebRecord()
        {

            //更新资质网上下载记录
            try
            {
                // The path is the temp folder combined with the relative path stored in the basic
                // info. The file is read with the system's default encoding.
                QualientInfo qInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<QualientInfo>(File.ReadAllText(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._BasicInfo.Str企业资质路径), Encoding.Default));
                // Needs at least one record. Only data[0] is used for the qualification update.
                if (qInfo != null && qInfo.data.Count > 0)
                {
                    Dictionary<string, string> param = new Dictionary<string, string>();
                    param.Add("bid_section_code", Global_TB._Project._ZBFile.BiaoDuanNo);
                    // Stored ROWGUID text from the bid temp data. isflag is "1" when that text
                    // contains the record's ROWGUID, else "0". For example, stored "A1,B2" and
                    // record "B2" give "1".
                    string strVal = File_TBTemp.LstVal_Get("TBSYZZ_ROWGUID");
                    if (!string.IsNullOrEmpty(strVal) && strVal.Contains(qInfo.data[0].ROWGUID))
                    {
                        param.Add("isflag", "1");
                    }
                    else
                    {
                        param.Add("isflag", "0");
                    }

                    string url = "";
                    // IsDebug "1" picks the debug host and the v1 path. Any other value picks the
                    // release host and the v2 path.
                    if (System.Configuration.ConfigurationManager.AppSettings["IsDebug"] == "1")
                        url = string.Format(System.Configuration.ConfigurationManager.AppSettings["RecordServiceDebugHost"] + "/projectregservice/receive_record/v1/update?info_guid={0}&apikey=DEBUG_API_KEY", qInfo.data[0].ROWGUID);
                    else
                        url = string.Format(System.Configuration.ConfigurationManager.AppSettings["RecordServiceHost"] + "/projectregservice/receive_record/v2/update?info_guid={0}&apikey=API_KEY", qInfo.data[0].ROWGUID);

                    // Sends the section code and the flag as the POST parameters. The record's
                    // ROWGUID goes in the query string.
                    string post_reVal = WebServiceHelper.Post(url, param);
                }

                //更新营业执照网上下载记录
                BusinessInfo bInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<BusinessInfo>(File.ReadAllText(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._BasicInfo.Str营业执照路径), Encoding.Default));
                // Each licence record gets its own request, with the same containment test against
                // the stored YYZZ_ROWGUID text.
                if (bInfo != null && bInfo.data.Count > 0)
                {
                    for (int j = 0; j < bInfo.data.Count; j++)
                    {
                        Dictionary<string, string> param = new Dictionary<string, string>();
                        param.Add("bid_section_code", Global_TB._Project._ZBFile.BiaoDuanNo);
                        // The stored value is read again on each pass. The test does not depend on
                        // the loop index.
                        string businessLicenceVal = File_TBTemp.LstVal_Get("YYZZ_ROWGUID");
                        if (!string.IsNullOrEmpty(businessLicenceVal) && businessLicenceVal.Contains(bInfo.data[j].ROWGUID))
                        {
                            param.Add("isflag", "1");
                        }
                        else
                        {
                            param.Add("isflag", "0");
                        }


                        string url = "";
                        // Same host choice as for the qualification record, driven by the IsDebug
                        // setting.
                        if (System.Configuration.ConfigurationManager.AppSettings["IsDebug"] == "1")
                            url = string.Format(System.Configuration.ConfigurationManager.AppSettings["RecordServiceDebugHost"] + "/projectregservice/receive_record/v1/update?info_guid={0}&apikey=DEBUG_API_KEY", bInfo.data[j].ROWGUID);
                        else
                            url = string.Format(System.Configuration.ConfigurationManager.AppSettings["RecordServiceHost"] + "/projectregservice/receive_record/v2/update?info_guid={0}&apikey=API_KEY", bInfo.data[j].ROWGUID);

                        string post_reVal = WebServiceHelper.Post(url, param);
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Handles arrival on the signing page. With built PDFs, it only refreshes the editor lock.
        /// Otherwise it sends the user to signing or to the info page, depending on the user's
        /// answer and on whether the project file exists.
        /// </summary>
        public void FileQianZhang()
        {
            // Built PDFs mean the signing page already has its files, so only the editor's
            // read-only state needs setting.
            if (Global_TB._Project.IsBuildTemplatePDF)
            {
                //文件签章只是显示响应的文件
                SetIsLock();

            }
            else
            {
                // Without PDFs, the user is asked whether to go to signing. Declining, or having
                // no file on disk, leads back to index 0.
                if (System.IO.File.Exists(Global_TB._Project.FileFullPath))
                {
                    if (CommonMessageBox.ShowBooleanConfirm("当前签章文件还未生成，是否生成签章文件？"))
                    {
                        // Index 3 is the signing page in the Designer's tab order.
                        skinTabControl_Main.SelectedIndex = 3;  //生成标书

                    }
                    else
                        skinTabControl_Main.SelectedIndex = 0;
                }
                else
                    skinTabControl_Main.SelectedIndex = 0;
            }
        }

        //文件检查状态下会自动保存工程 FileCheck()
        public void FileCheck()
        {
            //检查前，是否关闭错误提示列表
            if (errorList != null)
            {
                // Closes the previous error list so stale errors are not shown next to the new
                // results.
                errorList.Close();
            }


            // After the PDFs are built, checking is skipped. The project stays locked until UnLock
            // runs.
            if (Global_TB._Project.IsBuildTemplatePDF)
            {
                CommonMessageBox.ShowInformation("当前项目签章文件已生成！");
                skinTabControl_Main.SelectedIndex = 3;  //生成标书

            }
            else
            {
                // A splash screen covers the save that comes before the check.
                SplashScreen.SetTitleString("正在保存文件");
                SplashScreen.SetCommentaryString("5%");
                SplashScreen.BeginDisplay();

                // With no path, SaveCFile asks where to save and updates the status bar path. With
                // a path, the project is saved without a success message and then written once
                // more.
                if (string.IsNullOrEmpty(Global_TB._Project.FileFullPath))
                {
                    uControl_TBFileMake1.SaveWebBrowser();
                    //保存工程文件
                    SaveCFile();
                    Set_B_RightInfo();
                }
                else
                {
                    //保存当前的内容
                    uControl_TBFileMake1.SaveWebBrowser();
                    // SaveCFileNoShowOK deletes and rewrites the file itself. The extra SaveFile
                    // after it writes the same path again.
                    SaveCFileNoShowOK();

                    //保存工程文件
                    new FileOp().SaveFile(Global_TB._Project.FileFullPath);
                }

                // Outside debug mode, the check needs a working service connection. A failed
                // connection check ends FileCheck.
                if (System.Configuration.ConfigurationManager.AppSettings["IsDebug"] != "1")
                {
                    if (!TBR_Info.ConnectToWebService_Check(this.Handle.ToInt64(), true))
                    {
                        return;
                    }
                }
                

                // Result of the page check. It decides between showing the error list and building
                // the signing PDFs.
                bool rValue;

                //网上资料是否已经下载且有效
                if (!Global_TB._Project._BasicInfo.网上资料_IsDown)
                {
                    // Without downloaded online data, the check does not start.
                    CommonMessageBox.ShowWarning("投标人网上资料未下载，请先下载网上资料！");
                    return ;
                }
                else
                {
                    // Clears old results in the result page before the new run. An exception, for
                    // example when no document is loaded yet, is ignored.
                    if (ucontrol_filecheck.webBrowser_FileCheck != null)
                    {
                        try
                        {
                            //先清空已有的记录
                            ucontrol_filecheck.webBrowser_FileCheck.Document.InvokeScript("ClearResult");
                        }
                        catch
                        { }
                    }

                    // The page validation fills the shared error and warning tables. The
                    // DocumentCompleted handler later shows them.
                    SplashScreen.SetTitleString("正在进行文件检查");
                    SplashScreen.SetCommentaryString("10%");
                    SplashScreen.BeginDisplay();

                    //检测施工所有页面
                    rValue = Validata_T.检测施工所有页面();
                    if (!rValue)
                    {
                        //增加窗口，进行显示成功或者失败原因
                        ucontrol_filecheck.webBrowser_FileCheck.Navigate(CommonUtils.FilePathCombine_Src("TB", "FileCheck.html"));
                        // On failure, the result page is loaded, the splash closes, and a separate
                        // error list opens for the editor control. The user stays on the check
                        // page.
                        SplashScreen.EndDisplay();
                        CommonMessageBox.ShowInformation("文件检查中发现错误事项，请先处理！");
                        // ErrorList gets this form and the editor control, so it can work with
                        // both.
                        errorList = new ErrorList(this, uControl_TBFileMake1);
                        errorList.Show();

                        return;
                    }
                    else
                    {
                            //增加窗口，进行显示成功或者失败原因
                            ucontrol_filecheck.webBrowser_FileCheck.Navigate(CommonUtils.FilePathCombine_Src("TB", "FileCheck.html"));

                            // On success, the result page still loads, and the signing PDFs are
                            // generated next.
                            SplashScreen.SetTitleString("正在生成签章文件");
                            SplashScreen.SetCommentaryString("5%");
                            SplashScreen.BeginDisplay();
                            //此时只生成附件前的投标文件
                            Global_TB._Project._QianZhangFiles.IsImport = 1;
                            // The builder's constructor gets an empty string, and Run gets 100.
                            Create_TBPDF build = new Create_TBPDF("");
                            build.Run(100);
                            // IsImport was set to 1 just before Run. The loop keeps the UI message
                            // queue running until the builder sets IsImport to another value,
                            // which marks the end of generation.
                            while (Global_TB._Project._QianZhangFiles.IsImport == 1)
                            {
                                System.Windows.Forms.Application.DoEvents();
                            }
                            SplashScreen.EndDisplay();

                            // The lock button shows only when the builder set IsBuildTemplatePDF.
                            // If generation did not set it, the user simply stays on the check
                            // page.
                            if (Global_TB._Project.IsBuildTemplatePDF)
                            {
                                //投标书制作完成
                                panel_Top.Visible = true;
                                // panel_Top holds btn_UnL, so both must be visible for the unlock
                                // button to appear.
                                btn_UnL.Visible = true;

                                // WarnInfo is shown as a modal dialog, so the move to signing
                                // waits until the user closes it.
                                WarnInfo frm = new WarnInfo();
                                frm.ShowDialog();

                                // With the flag now set, FileQianZhang only locks the editor. Then
                                // the signing page (index 3) is selected.
                                FileQianZhang();
                                skinTabControl_Main.SelectedIndex = 3;  //生成标书

                            }
                    }


                }
            }
        }


        /// <summary>
        /// Saves the project and reports success. The existing file is deleted before it is
        /// rewritten. A path of exactly "" goes to save-as. A path whose file is gone triggers a
        /// notice and then save-as.
        /// </summary>
        public void SaveCFile()
        {
            //执行存盘操作
            SplashScreen.SetTitleString("正在保存工程");
            SplashScreen.SetCommentaryString("10%");
            SplashScreen.BeginDisplay();

            // Called before the file is written. Its body is empty, so any per-page collection
            // would go here.
            SaveAllTab();

            SplashScreen.EndDisplay();


            // Compares with "" only. A null path falls into the else branch, where
            // File.Exists(null) is false, so it still ends in save-as.
            if (Global_TB._Project.FileFullPath == "")
            {
                SplashScreen.EndDisplay();
                new FileOp().SaveAsCurrentFile();
            }
            else
            {
                if (File.Exists(Global_TB._Project.FileFullPath))
                {
                    // The old file is removed first, so SaveFile writes a new file instead of
                    // updating the existing one.
                    Common_File.FileDelete(Global_TB._Project.FileFullPath, true);

                    SplashScreen.SetTitleString("正在保存工程");
                    SplashScreen.SetCommentaryString("40%");
                    SplashScreen.BeginDisplay();

                    new FileOp().SaveFile(Global_TB._Project.FileFullPath);

                    // Shown only on the overwrite path. Save-as reports through FileOp itself, if
                    // at all.
                    CommonMessageBox.ShowInformation("保存成功！");
                }
                else
                {
                    // The file was deleted outside the program, so the user must pick a new
                    // location.
                    SplashScreen.EndDisplay();
                    CommonMessageBox.ShowInformation("当前文件已删除，请另存为文件！");
                    new FileOp().SaveAsCurrentFile();
                }
            }
        }

        /// <summary>
        /// Same steps as SaveCFile without the success message. FileCheck uses it so a check does
        /// not stop on a confirmation box.
        /// </summary>
        public void SaveCFileNoShowOK()
        {
            //执行存盘操作
            SplashScreen.SetTitleString("正在保存工程");
            SplashScreen.SetCommentaryString("10%");
            SplashScreen.BeginDisplay();

            SaveAllTab();

            SplashScreen.EndDisplay();


            if (Global_TB._Project.FileFullPath == "")
            {
                SplashScreen.EndDisplay();
                new FileOp().SaveAsCurrentFile();
            }
            else
            {
                if (File.Exists(Global_TB._Project.FileFullPath))
                {
                    // Delete then rewrite, exactly as in SaveCFile.
                    Common_File.FileDelete(Global_TB._Project.FileFullPath, true);

                    SplashScreen.SetTitleString("正在保存工程");
                    SplashScreen.SetCommentaryString("40%");
                    SplashScreen.BeginDisplay();

                    new FileOp().SaveFile(Global_TB._Project.FileFullPath);
                }
                else
                {
                    SplashScreen.EndDisplay();
                    CommonMessageBox.ShowInformation("当前文件已删除，请另存为文件！");
                    new FileOp().SaveAsCurrentFile();
                }
            }
        }


        /// <summary>
        /// Runs once when the form is shown. It maximises the window, may show a notice, then loads
        /// project state into the controls and the status labels.
        /// </summary>
        private void TB_Main_Load(object sender, EventArgs e)
        {
            // Maximised so the tab pages get the full screen width.
            this.WindowState = FormWindowState.Maximized;

            // The tender file is fixed once the project exists, so its picker stays disabled.
            files_ZB.Enabled = false;

            //监测网上资料有效性制
            if (Global_TB._Project._XiangMuInfo._BiaoShu.Str是否零提供)
            {
                // When the 零提供 flag is set, the BurnInfo dialog is shown modally before the form
                // finishes loading.
                BurnInfo frm = new BurnInfo();
                frm.ShowDialog();
            }

            // Must come before Set_Wszl. It may download online data, and that changes the
            // download flag and date that Set_Wszl shows.
            FormLoad_Info();
            Set_Wszl();
        }

        public void FormLoad_Info()
        {
            // The pickers show the source paths recorded in the project for the tender, Q&A and
            // KZJ files.
            files_ZB.FilePath = Global_TB._Project._ZBFile.NZF_FileFullPath_Src;
            files_DY.FilePath = Global_TB._Project._DYFile.NCF_FileFullPath_Src;
            files_KZJ.FilePath = Global_TB._Project._KZJFile.NBF_FileFullPath_Src;

            // The unlock button and its panel are visible exactly when the signing PDFs exist.
            this.btn_UnL.Visible = Global_TB._Project.IsBuildTemplatePDF;
            panel_Top.Visible = this.btn_UnL.Visible;

            // Puts the editor into the locked or unlocked state that matches the flag.
            SetIsLock();


            //跳转到第一个Tab页
            skinTabControl_Main.SelectedIndex = 0;

            // Shows the project file path, or nothing for an unsaved project.
            Set_B_RightInfo();


            //从E文件导出招标文件 提示
            string fullPath = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._XiangMuInfo.ENZF_FileName);
            // When the project's temp folder holds the ENZF list file, the user is offered a
            // one-step export of the tender documents.
            if (File.Exists(fullPath))
            {
                if (CommonMessageBox.ShowBooleanConfirm("是否要现在导出招标文件？"))
                {
                    //导出招标文件
                    Export_ZBFiles();
                }
            }

            // Online data is offered only when it is not yet downloaded and the machine reports a
            // network connection.
            if (!Global_TB._Project._BasicInfo.网上资料_IsDown)
            {
                uint i = 0u;
                bool haveconnected = CommonUtils.InternetGetConnectedState(out i, 0);
                if (haveconnected)
                {
                    // The user must agree, and the service connection check must pass, before the
                    // download starts.
                    if (CommonMessageBox.ShowBooleanConfirm("是否下载网上资料？下载前，请先插入Key！"))
                    {
                        //先判断网络是否连通 
                        if (TBR_Info.ConnectToWebService_Check(this.Handle.ToInt64(), true))
                        {
                            SplashScreen.SetTitleString("正在获取网上资料");
                            SplashScreen.SetCommentaryString("50%");
                            SplashScreen.BeginDisplay();

                            //自动获取网上资料
                            if (TBR_Info.ConnectToWebService(true))
                            {
                                // For 零提供 projects, an extra fetch runs. If it fails, the
                                // fetched-state flag is cleared and the user is told how to upload
                                // the documents by hand.
                                if (Global_TB._Project._XiangMuInfo._BiaoShu.Str是否零提供)
                                {
                                    string NetData = "";
                                    if (!TBR_Info.GetNamQuInfo(ref NetData, true))
                                    {
                                        Global_TB._Project._XiangMuInfo._BiaoShu.Str零提供获取状态 = false;
                                        CommonMessageBox.ShowInformation("全国库本次调用不成功，请在“全国库选择营业执照信息”和“全国库选择资质信息”中选择“数据有误自行上传”，并按招标文件要求将相应证照上传至指定位置");
                                    }
                                }

                                // Reported even when the extra fetch above failed, because the
                                // main download itself succeeded.
                                CommonMessageBox.ShowInformation("网上资料获取成功！");
                            }
                            else
                                CommonMessageBox.ShowWarning("网上资料获取失败！");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the current project path in the right-hand label of the bottom bar. Callers run it
        /// after any save or open that may change the path.
        /// </summary>
        public void Set_B_RightInfo()
        {
            string curPath = Global_TB._Project.FileFullPath;
            lbl_b_Right.Text = curPath;
        }

        /// <summary>
        /// Shows the download time of the online data in the top label. The panel is hidden when
        /// nothing has been downloaded.
        /// </summary>
        public void Set_Wszl()
        {
            string strInfo = "";
            if (Global_TB._Project._BasicInfo.网上资料_IsDown)
                strInfo += "网上资料更新时间：" + Global_TB._Project._BasicInfo.网上资料_DownDate;

            // An empty strInfo, meaning no download, hides the whole panel instead of showing an
            // empty label.
            if (!string.IsNullOrEmpty(strInfo))
            {
                lblWszl.Text = strInfo;
                panel_Wszl.Visible = true;
            }
            else
            {
                panel_Wszl.Visible = false;
            }
        }

        /// <summary>
        /// Saves a copy of the ENZF list from the temp folder under a name picked by the user. The
        /// default name is "SectionName[SectionNo].ENZF". For a name longer than 80 characters,
        /// only the name is used, for example 90 characters gives "Name.ENZF".
        /// </summary>
        public void Export_ZBQD()
        {
            string eCurPath = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._XiangMuInfo.ENZF_FileName);

            string curPath = Global_TB._Project._ZBFile.BiaoDuanName + "[" + Global_TB._Project._ZBFile.BiaoDuanNo + "]";
            //长度大于80时，只使用标段名称
            if (!string.IsNullOrEmpty(Global_TB._Project._ZBFile.BiaoDuanName) && Global_TB._Project._ZBFile.BiaoDuanName.Length > 80)
            {
                curPath = Global_TB._Project._ZBFile.BiaoDuanName ;
            }

            //弹出框默认名称
            PrileRia.Model.Common_File.GetFileFilterName(ref curPath);
            // The extension test ignores case, so a name already ending in ".enzf" does not get a
            // second extension.
            if (!curPath.EndsWith(".ENZF", StringComparison.CurrentCultureIgnoreCase))
            {
                curPath += ".ENZF";
            }

            //保存路径
            string savePath = PrileRia.Model.Common_File.SaveFileDlg("另存为", null, "ENZF", "工程量清单(*.ENZF)|*.ENZF", curPath, true);
            // An empty path means the dialog was cancelled, and nothing is copied.
            if (!string.IsNullOrEmpty(savePath))
            {
                PrileRia.Model.Common_File.FileCopy(eCurPath, savePath, true);

                PrileRia.Model.CommonMessageBox.ShowInformation("导出招标工程量清单成功！");
            }
        }


        //退出
        private void TB_Main_FormClosed(object sender, FormClosedEventArgs e)
        {
            // After the main form closes, the whole application exits.
            this.Dispose();
            System.Windows.Forms.Application.Exit();
        }
        /// <summary>
        /// Asks whether to save on close. With an existing file, the choice is Yes or No, and Yes
        /// deletes and rewrites the file. Without one, Cancel keeps the window open and Yes saves
        /// as a new file.
        /// </summary>
        private void TB_Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes any splash screen first, so the message box is not hidden behind it.
            SplashScreen.EndDisplay();
            if (Global_TB._Project.FileFullPath != "" && File.Exists(Global_TB._Project.FileFullPath))
            {
                DialogResult r = MessageBox.Show(this, "是否保存当前项目？", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (r == DialogResult.Yes)
                {
                    // Open PDFs are saved and closed before the project file is written.
                    CloseAllPdf();

                    Common_File.FileDelete(Global_TB._Project.FileFullPath, true);

                    new FileOp().SaveFile(Global_TB._Project.FileFullPath);

                    CommonMessageBox.ShowMessage("保存成功！");
                }
            }
            else
            {
                DialogResult r = MessageBox.Show(this, "是否保存当前项目？", "请确认", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (r == DialogResult.Cancel)
                {
                    // Cancelling here keeps the form open, so no data is lost.
                    e.Cancel = true;
                }
                else if (r == DialogResult.Yes)
                {
                    CloseAllPdf();

                    new FileOp().SaveAsCurrentFile();

                    CommonMessageBox.ShowMessage("保存成功！");
                }
            }
        }

        public void SaveAllTab()
        {
        }

        /// <summary>
        /// Passes 1 or 0 to the editor page's lockSet script, according to IsBuildTemplatePDF. The
        /// call is skipped while the browser or its document is null, for example before the page
        /// has loaded.
        /// </summary>
        public void SetIsLock()
        {
            bool isLock = Global_TB._Project.IsBuildTemplatePDF;   //是否已经生成

            if (uControl_TBFileMake1.webBrowser_TouiaoFileZhiZuo!=null && uControl_TBFileMake1.webBrowser_TouiaoFileZhiZuo.Document != null)
            {
                uControl_TBFileMake1.webBrowser_TouiaoFileZhiZuo.Document.InvokeScript("lockSet", new object[] { isLock ? 1 : 0  });
            }
        }

        /// <summary>
        /// Saves, then closes, the PDF on the signing page. Saving comes first so signatures
        /// already placed are kept.
        /// </summary>
        public void CloseAllPdf()
        {
            uControl_TBFileQianZhang1.SavePDF();
            uControl_TBFileQianZhang1.ClosePDF();
        }

        //删除已生成的签章文件，解除锁定
        public void UnLock()
        {
            //法定代表人身份证明和授权委托书
            string key_Path = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.法定代表人身份证明和授权委托书_FileFullPath);
            // Each generated signing file is stored as a path relative to the project temp folder.
            // Only files that exist are deleted, so an already missing file does not stop the run.
            if (File.Exists(key_Path))
                PrileRia.Model.Common_File.FileDelete(key_Path, true);

            //联合体投标协议书
            key_Path = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.联合体协议书_FileFullPath);
            if (File.Exists(key_Path))
                PrileRia.Model.Common_File.FileDelete(key_Path, true);

            //扫描件  
            key_Path = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.扫描件_FileFullPath);
            if (File.Exists(key_Path))
                PrileRia.Model.Common_File.FileDelete(key_Path, true);

            //投标函
            key_Path = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.投标函_FileFullPath);
            if (File.Exists(key_Path))
                PrileRia.Model.Common_File.FileDelete(key_Path, true);


            //投标文件封面
            key_Path = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.投标文件封面_FileFullPath);
            if (File.Exists(key_Path))
                PrileRia.Model.Common_File.FileDelete(key_Path, true);

            //项目管理机构
            key_Path = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.项目管理机构_FileFullPath);
            if (File.Exists(key_Path))
                PrileRia.Model.Common_File.FileDelete(key_Path, true);

            // Files with fixed names are removed alongside the configured paths.
            key_Path = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, "项目管理机构应急文件.pdf");
            if (File.Exists(key_Path))
                PrileRia.Model.Common_File.FileDelete(key_Path, true);

            //业绩资料
            key_Path = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.业绩资料_FileFullPath);
            if (File.Exists(key_Path))
                PrileRia.Model.Common_File.FileDelete(key_Path, true);

            key_Path = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, "业绩资料应急文件.pdf");
            if (File.Exists(key_Path))
                PrileRia.Model.Common_File.FileDelete(key_Path, true);


            //资格审查资料
            key_Path = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.资格审查资料_FileFullPath);
            if (File.Exists(key_Path))
                PrileRia.Model.Common_File.FileDelete(key_Path, true);

            //资格审查资料不包含其他附件
            key_Path = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.资格审查资料不包含其他附件_FileFullPath);
            if (File.Exists(key_Path))
                PrileRia.Model.Common_File.FileDelete(key_Path, true);

            key_Path = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, "资格审查应急文件.pdf");
            if (File.Exists(key_Path))
                PrileRia.Model.Common_File.FileDelete(key_Path, true);
            //投标函(大气防治)
            key_Path = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.投标函_大气防治_FileFullPath);
            if (File.Exists(key_Path))
                PrileRia.Model.Common_File.FileDelete(key_Path, true);
            // The bid letter and its appendix are generated as both documents and PDFs, so both
            // forms are removed.
            key_Path = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.投标函正文_DocFileFullPath);
            if (File.Exists(key_Path))
                PrileRia.Model.Common_File.FileDelete(key_Path, true);
            key_Path = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.投标函正文_PDFFileFullPath);
            if (File.Exists(key_Path))
                PrileRia.Model.Common_File.FileDelete(key_Path, true);
            key_Path = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.投标函大气_DocFileFullPath);
            if (File.Exists(key_Path))
                PrileRia.Model.Common_File.FileDelete(key_Path, true);
            key_Path = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.投标函附录_DocFileFullPath);
            if (File.Exists(key_Path))
                PrileRia.Model.Common_File.FileDelete(key_Path, true);
            key_Path = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._QianZhangFiles.投标函合并大气防治_PDFFileFullPath);
            if (File.Exists(key_Path))
                PrileRia.Model.Common_File.FileDelete(key_Path, true);


            // Clearing the flag comes after the deletions. SetIsLock then unlocks the editor, and
            // later checks rebuild the PDFs.
            Global_TB._Project.IsBuildTemplatePDF = false;
            SetIsLock();

            // Hides the unlock button and its panel, since there is nothing left to unlock.
            this.btn_UnL.Visible = false;
            panel_Top.Visible = this.btn_UnL.Visible;
        }
        #region 菜单事件  菜单工具_TB.cs
        //新建工程
        private void New_Click(object sender, EventArgs e)
        {
            // Yes saves and continues, No continues without saving, and Cancel aborts the new
            // project.
            DialogResult dr = CommonMessageBox.ShowConfirm("投标工程文件还未保存，是否要保存？");
            if (dr == DialogResult.Cancel)
            {
                return;
            }
            else if (dr == DialogResult.No)
            {
            }
            else
            {
                SaveCFile();
            }


            //新建窗口之前，关闭错误提示窗口
            if (errorList != null)
            {
                // The error list belongs to the old project, so it is closed before the project is
                // replaced.
                errorList.Close();
            }

            // A fresh Project replaces the shared state that every page reads. IsNeedCheck is set
            // to false for it.
            Global_TB._Project = new Project();
            Global_TB.IsNeedCheck = false;

            // This window is disposed and TB_Home is shown in its place.
            this.Dispose();
            new TB_Home().Show();

            Set_B_RightInfo();
        }
        //从工程打开
        private void Open_Click(object sender, EventArgs e)
        {
            // Any splash left open is closed, so the confirm box can be seen.
            SplashScreen.EndDisplay();

            // Save before opening: Yes saves, No skips saving, Cancel aborts.
            DialogResult dr = CommonMessageBox.ShowConfirm("投标文件还未保存，是否要保存投标文件？");
            if (dr == DialogResult.Cancel)
            {
                return;
            }
            else if (dr == DialogResult.No)
            {
            }
            else
            {
                //执行存盘操作
                SplashScreen.SetTitleString("正在保存工程");
                SplashScreen.SetCommentaryString("10%");
                SplashScreen.BeginDisplay();

                // The splash opened here stays visible while SaveCFile runs. SaveCFile may still
                // ask for a location if the project has no path.
                SaveAllTab();
                SaveCFile();         //执行保存当前工程

                SplashScreen.EndDisplay();
            }

            //打开窗口之前，关闭错误提示窗口
            if (errorList != null)
            {
                errorList.Close();
            }

            //打开文件，设置文件类型
            string nrFileType = "HPTB";             //南京投标文件类型

            OpenFileDialog dialog = new OpenFileDialog();
            // Only .HPTB project files are offered in the dialog.
            dialog.Filter = "投标工程文件(*." + nrFileType + ")|*." + nrFileType;
            if (dialog.ShowDialog() == DialogResult.OK)
            {

                SplashScreen.SetTitleString("正在打开工程");
                SplashScreen.SetCommentaryString("20%");
                SplashScreen.BeginDisplay();

                // A new Project is created before FileOp.OpenFile loads the chosen file, so
                // nothing from the old project carries over.
                Global_TB._Project = new Project();
                new FileOp().OpenFile(dialog.FileName);
                SplashScreen.EndDisplay();

                //重新加载各页面控件
                uControl_TBFileMake1.Dispose();
                // The info, editor and signing controls are disposed and rebuilt, so each one
                // loads its content from the newly opened project.
                uControl_TBZhaoBiaoFileInfo1.Dispose();
                uControl_TBFileQianZhang1.Dispose();
                uControl_TBFileMake1        = new UControl_TBFileMake();
                uControl_TBZhaoBiaoFileInfo1= new UControl_TBZhaoBiaoFileInfo();
                uControl_TBFileQianZhang1   = new UControl_TBFileQianZhang();

                // New controls get the same Fill docking as the Designer versions. They are added
                // by page name and panel name.
                uControl_TBFileMake1.Dock = DockStyle.Fill;
                uControl_TBZhaoBiaoFileInfo1.Dock = DockStyle.Fill;
                uControl_TBFileQianZhang1.Dock = DockStyle.Fill;
                ((Panel)skinTabControl_Main.TabPages["TabPage招标信息"].Controls["pannel_1_Center"]).Controls.Add(uControl_TBZhaoBiaoFileInfo1);
                ((TabPage)skinTabControl_Main.TabPages["TabPage投标正文"]).Controls.Add(uControl_TBFileMake1);
                ((TabPage)skinTabControl_Main.TabPages["TabPage文件签章"]).Controls.Add(uControl_TBFileQianZhang1);


                // Back to the info page, and IsNeedCheck is set to true.
                skinTabControl_Main.SelectedIndex = 0;
                Global_TB.IsNeedCheck = true;


                // Visibility of the unlock controls follows the opened project's flag.
                panel_Top.Visible = btn_UnL.Visible = Global_TB._Project.IsBuildTemplatePDF;
            }


            Set_B_RightInfo();
        }

        //工程保存
        private void Save_Click(object sender, EventArgs e)
        {
            //保存当前的内容
            uControl_TBFileMake1.SaveWebBrowser();

            //保存工程文件
            SaveCFile();
            // Refreshes the path label, because SaveCFile may have saved to a new location.
            Set_B_RightInfo();

            uControl_TBFileMake1.SetIMKey_XorO();
        }

        //解除锁定
        private void btn_UnL_Click(object sender, EventArgs e)
        {
            // Removes generated signing files so the project can be edited again.
            UnLock();
        }

        private void Export_Pdf_Click(object sender, EventArgs e)
        {
            CommonMessageBox.ShowWarning("未完成！");
        }

        private void Export_ZBFile_Click(object sender, EventArgs e)
        {
            // Same export as the one offered at load time, started from the menu.
            Export_ZBFiles();
        }

        /// <summary>
        /// 导出招标正文及工程量清单到选择的文件夹
        /// </summary>
        private void Export_ZBFiles()
        {
            // Needs a project with a temp folder. That folder is filled by importing a tender or
            // Q&A file.
            if (Global_TB._Project == null || string.IsNullOrEmpty(Global_TB._Project.TempFileName))
            {
                CommonMessageBox.ShowMessage("还没有导入招标或答疑文件！");
                return;
            }

            // Any splash screen is closed before the folder dialog opens.
            SplashScreen.EndDisplay();

            // The folder dialog starts at the user's desktop. An empty answer means the user
            // cancelled.
            string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            string exportPath = Common_Dialog.OpenFolderBrowserDlg("将招标文件的招标正文及工程量清单导出，请选择需要存储的文件夹：", desktopPath);
            if (string.IsNullOrEmpty(exportPath))
                return;

            //不能导出到工程临时文件夹中
            string tempFolder = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, "");
            // Rejects any export path that starts with the temp folder path, compared without
            // case, so exported files cannot land inside the project's working folder.
            if (exportPath.ToLower().StartsWith(tempFolder.ToLower()))
            {
                CommonMessageBox.ShowWarning("不能导出到此文件夹，请选择其他文件夹！");
                return;
            }

            // Same naming rule as the bid output folder: the section number replaces a name longer
            // than 50 characters, and "-招标文件" plus a timestamp keeps each export separate.
            string folderName = Global_TB._Project._ZBFile.BiaoDuanName.Length > 50 ? Global_TB._Project._ZBFile.BiaoDuanNo.Trim() : Global_TB._Project._ZBFile.BiaoDuanName.Trim();
            exportPath = CommonUtils.FilePathCombineFolderFullPath(exportPath, CommonUtils.GetCorrectFileName(folderName) + "-招标文件" + DateTime.Now.ToString("yyyyMMddHHmmss"));
            if (!Directory.Exists(exportPath))
                Directory.CreateDirectory(exportPath);

            //工程量清单
            string enzfPath = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._XiangMuInfo.ENZF_FileName);
            // Same default name rule as Export_ZBQD, including the 80-character cutoff and the
            // case-insensitive .ENZF extension.
            string enzfName = Global_TB._Project._ZBFile.BiaoDuanName + "[" + Global_TB._Project._ZBFile.BiaoDuanNo + "]";
            if (!string.IsNullOrEmpty(Global_TB._Project._ZBFile.BiaoDuanName) && Global_TB._Project._ZBFile.BiaoDuanName.Length > 80)
                enzfName = Global_TB._Project._ZBFile.BiaoDuanName;
            Common_File.GetFileFilterName(ref enzfName);
            if (!enzfName.EndsWith(".ENZF", StringComparison.CurrentCultureIgnoreCase))
                enzfName += ".ENZF";
            Common_File.FileCopy(enzfPath, exportPath + "\\" + enzfName, true);

            //招标正文及附件
            Dictionary<string, object> tabFiles = UControl_TBZhaoBiaoFileInfo.tabNames_fileNames;
            // Entries in tabNames_fileNames are paths relative to the temp folder. Files that do
            // not exist are skipped without a message.
            string sourceFolder = tempFolder + "\\";
            // The "图纸文件" entry holds lists of drawing files keyed by group. Every other entry maps
            // a tab name to a single file.
            foreach (string tabName in tabFiles.Keys)
            {
                if (tabName == "图纸文件")
                {
                    Dictionary<string, List<string>> drawings = (Dictionary<string, List<string>>)tabFiles["图纸文件"];
                    foreach (List<string> drawingFiles in drawings.Values)
                    {
                        foreach (string drawingFile in drawingFiles)
                        {
                            string srcFile = sourceFolder + drawingFile;
                            if (File.Exists(srcFile))
                            {
                                // Drawings keep their stored relative name in the export folder.
                                File.Copy(srcFile, exportPath + "\\" + drawingFile, true);
                            }
                        }
                    }
                }
                else
                {
                    string srcFile = sourceFolder + tabFiles[tabName].ToString();
                    if (File.Exists(srcFile))
                    {
                        // Other files are renamed after their tab and keep their own extension.
                        // For example, tab "招标正文" with source "a.pdf" becomes "招标正文.pdf".
                        File.Copy(srcFile, exportPath + "\\" + tabName + Path.GetExtension(srcFile), true);
                    }
                }
            }

            // Opens the export folder so the user can see the result.
            Common_File.ShellExecute(this.Handle, "open", exportPath, "", exportPath, 3);
        }


        /// <summary>
        /// Passes the QQ1 setting to the info page's wakeQQ script. Nothing happens until that page
        /// has a document.
        /// </summary>
        private void btnQQ1_Click(object sender, EventArgs e)
        {
            string qqNumber = ConfigurationManager.AppSettings["QQ1"];
            if (uControl_TBZhaoBiaoFileInfo1.webBrowser_ProjectInfo.Document != null)
            uControl_TBZhaoBiaoFileInfo1.webBrowser_ProjectInfo.Document.InvokeScript("wakeQQ", new object[] { qqNumber });
        }

        /// <summary>
        /// Same as btnQQ1_Click, using the QQ2 setting.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string qqNumber = ConfigurationManager.AppSettings["QQ2"];
            if (uControl_TBZhaoBiaoFileInfo1.webBrowser_ProjectInfo.Document != null)
            uControl_TBZhaoBiaoFileInfo1.webBrowser_ProjectInfo.Document.InvokeScript("wakeQQ", new object[] { qqNumber });
        }
        #endregion

        #region 项目基本信息选择文件后所执行的方法
        public void Load_ZBFile()
        {
            if (!string.IsNullOrEmpty(files_ZB.FilePath) && File.Exists(files_ZB.FilePath))
            {
            }
        }


        /// <summary>
        /// Imports a chosen Q&amp;A file, then rebuilds the info control so it shows the new
        /// content. An empty or missing path does nothing.
        /// </summary>
        public void Load_DYFile()
        {
            if (!string.IsNullOrEmpty(files_DY.FilePath) && File.Exists(files_DY.FilePath))
            {
                // The info control's PDF is closed before import, so the files it has open can be
                // replaced.
                uControl_TBZhaoBiaoFileInfo1.ClosePdf(); 

                // ImportDY updates the project's Q&A data. The picker then shows the stored source
                // path.
                new File_DY().ImportDY(files_DY.FilePath);

                //刷新答疑文件路径
                files_DY.FilePath = Global_TB._Project._DYFile.NCF_FileFullPath_Src;


                // A new info control replaces the disposed one. The static fileType is set to the
                // Q&A mode before the control is added to the panel.
                uControl_TBZhaoBiaoFileInfo1.Dispose();
                uControl_TBZhaoBiaoFileInfo1 = new UControl_TBZhaoBiaoFileInfo();
                UControl_TBZhaoBiaoFileInfo.fileType = "答疑文件";

                // It is added to pannel_1_Center, where the Designer placed the original, with the
                // same layout values.
                pannel_1_Center.Controls.Add(uControl_TBZhaoBiaoFileInfo1);

                uControl_TBZhaoBiaoFileInfo1.Dock = DockStyle.Fill;
                uControl_TBZhaoBiaoFileInfo1.Location = new System.Drawing.Point(0, 0);


                uControl_TBZhaoBiaoFileInfo1.Margin = new Padding(4);
                uControl_TBZhaoBiaoFileInfo1.Name = "uControl_TBZhaoBiaoFileInfo1";
                uControl_TBZhaoBiaoFileInfo1.Padding = new Padding(13, 14, 13, 14);
                uControl_TBZhaoBiaoFileInfo1.Size = new System.Drawing.Size(1052, 444);
                uControl_TBZhaoBiaoFileInfo1.TabIndex = 0;
            }
        }

        public void Load_KZJFile()
        {
            if (!string.IsNullOrEmpty(files_KZJ.FilePath) && File.Exists(files_KZJ.FilePath))
            {
            }
        }
        #endregion  

        /// <summary>
        /// 导出工程量清单
        /// </summary>
        private void Export_ENZF_Click(object sender, EventArgs e)
        {
            // The export runs only when the ENZF list exists in the project's temp folder.
            // Otherwise a warning is shown.
            string fullPath = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._XiangMuInfo.ENZF_FileName);
            if (System.IO.File.Exists(fullPath))
            {
                Export_ZBQD();
            }
            else
            {
                CommonMessageBox.ShowWarning("当前未找到招标工程量清单！");
            }
        }

        /// <summary>
        /// Refreshes the online-data label on each tick of timer1, whose interval is 30000 ms.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            Set_Wszl();
        }
    }
}
