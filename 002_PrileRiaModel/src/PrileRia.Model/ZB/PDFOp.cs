/*
 * Imports two tender documents, a bill-of-quantities XML and a control-price XML, into the project
 * held in Global_ZB._Project. If the project has a name, each loader first checks the file with
 * JudgeFileXsd and compares its Jsfs attribute with the project's tax method. The control-price
 * loader also cross-checks its file against the stored bill copy. An accepted file is copied into
 * the project's temp folder under a fresh GUID-based name, and CreateFullPdf is called with a new
 * PDF path beside it; the new names then replace the stored ones and the earlier copies are
 * deleted. An empty or missing path instead removes the stored files and blanks the paths, and the
 * bill must be loaded before the control price for the cross-check to run.
 */
using System.IO;
using System.Windows.Forms;
using System;
using System.Xml;
using PrileRia.Model.EntityCommon;
using System.Collections.Generic;
using PrileRia.Model.ZB;

namespace PrileRia.Model.ZB
{
    /// <summary>
    /// Holds no state of its own; both methods read and write only the shared Global_ZB._Project.
    /// </summary>
    public class PDFOp
    {
        /// <summary>
        /// 获取清单内容
        /// </summary>
        /// <param name="FilePath">清单文件路径</param>
        public void LoadQDFile(string FilePath)
        {
            // A null, empty or non-existent path goes to the else branch, which clears the current
            // import rather than reporting an error.
            if (!string.IsNullOrEmpty(FilePath) && System.IO.File.Exists(FilePath))
            {
                /*---获取清单计税方式---*/
                if (Global_ZB._Project._BasicInfo.ProjectName != null && Global_ZB._Project._BasicInfo.ProjectName != "")
                {
                    // The schema and tax checks run only for a named project, so an unnamed
                    // project accepts any file; any JudgeFileXsd result other than "Pass" is shown
                    // as the warning text.
                    System.String IsPass = new PrileRia.Model.JudgeFile.JudgeFileXml().JudgeFileXsd(FilePath);
                    if (IsPass != "Pass")
                    {
                        // The splash screen is closed before the warning appears, and IsImport is
                        // reset to 0 on this early exit just as on the normal path.
                        PrileRia.Model.Splash.SplashScreen.EndDisplay();
                        CommonMessageBox.ShowWarning(IsPass);
                        FilePath = "";
                        Global_ZB._Project._GongChengLiangQD.IsImport = 0;
                        return;
                    }
                }
                XmlDocument Docu = new System.Xml.XmlDocument();
                Docu.Load(FilePath);
                XmlNode Node = Docu.SelectSingleNode("JingJiBiao");
                string _JsfsValue = "";
                // When the root element is not JingJiBiao, _JsfsValue stays empty, and that empty
                // string is what gets compared with the project's tax method.
                if (Node != null) _JsfsValue = Node.Attributes["Jsfs"].Value;
                if (Global_ZB._Project._BasicInfo.ProjectName != null && Global_ZB._Project._BasicInfo.ProjectName != "")
                {
                    if (_JsfsValue != Global_ZB._Project._BasicInfo.QD_JiShuiFangFa.ToString())
                    {
                        CommonMessageBox.ShowWarning("当前上传的招标清单文件的计税方式与工程所选择的计税方式不同，请检查！");
                        FilePath = "";
                        Global_ZB._Project._GongChengLiangQD.IsImport = 0;
                        return;
                    }
                }
                if (Global_ZB._Project == null) return;
                // Importing the same source path again returns here and keeps the existing copy
                // and PDF; this exit also skips the IsImport reset at the end.
                if (FilePath == Global_ZB._Project._GongChengLiangQD.Xml_FilePath_Src) return;
                // Fresh GUID-based names let the new copy and PDF be created while the old files
                // still exist, so the stored names can be swapped before anything old is removed.
                string xml_max = CommonUtils.NewGuid_Short() + "_QD.enzf";
                string pdf = CommonUtils.NewGuid_Short() + "_QD.pdf";
                string xml_src = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, xml_max);
                Common_File.FileCopy(FilePath, xml_src, true);
                // Removes any file already sitting at the new PDF path before CreateFullPdf is
                // called.
                if (System.IO.File.Exists(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, pdf)))
                {
                    Common_File.FileDelete(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, pdf), true);
                }
                // CreateFullPdf is given the temp copy, not the user's original file.
                new PrileRia.Model.TB.UpLoadTBQD().CreateFullPdf(xml_src, CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, pdf),"","");
                // The old names are captured before they are overwritten, because they are needed
                // afterwards to delete the superseded files.
                string _xml = Global_ZB._Project._GongChengLiangQD.Xml_FilePath;
                string _pdf = Global_ZB._Project._GongChengLiangQD.PDF_FilePath;
                Global_ZB._Project._GongChengLiangQD.Xml_FilePath = xml_max;
                Global_ZB._Project._GongChengLiangQD.PDF_FilePath = pdf;
                // Xml_FilePath_Src keeps the user's original path, and the early-return check
                // above compares against it.
                Global_ZB._Project._GongChengLiangQD.Xml_FilePath_Src = FilePath;
                // Each old file is deleted only if a name was stored and that file still exists
                // under the temp folder.
                if (_pdf != null && _pdf != "" && System.IO.File.Exists(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, _pdf))) Common_File.FileDelete(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, _pdf), true);
                if (_xml != null && _xml != "" && System.IO.File.Exists(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, _xml))) Common_File.FileDelete(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, _xml), true);
            }
            else
            {
                // On the removal path the stored copies are deleted and all three path fields are
                // blanked, so a later call with a valid path behaves like a first import.
                if (Global_ZB._Project._GongChengLiangQD.Xml_FilePath!="") Common_File.FileDelete(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, Global_ZB._Project._GongChengLiangQD.Xml_FilePath), true);
                if (Global_ZB._Project._GongChengLiangQD.PDF_FilePath != "") Common_File.FileDelete(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, Global_ZB._Project._GongChengLiangQD.PDF_FilePath), true);
                Global_ZB._Project._GongChengLiangQD.Xml_FilePath = "";
                Global_ZB._Project._GongChengLiangQD.PDF_FilePath = "";
                Global_ZB._Project._GongChengLiangQD.Xml_FilePath_Src = "";
            }
            // This line is reached after a successful import or a removal; the failure exits above
            // reset IsImport themselves.
            Global_ZB._Project._GongChengLiangQD.IsImport = 0;
        }
        /// <summary>
        /// 获取招标控制价内容
        /// </summary>
        /// <param name="FilePath">控制价文件路径</param>
        public void LoadKZJFile(string FilePath)
        {
            // Follows the same steps as LoadQDFile, adds a comparison with the stored bill copy,
            // and reads the control price value.
            if (!string.IsNullOrEmpty(FilePath) && System.IO.File.Exists(FilePath))
            {
                /*---获取清单计税方式---*/
                if (Global_ZB._Project._BasicInfo.ProjectName != null && Global_ZB._Project._BasicInfo.ProjectName != "")
                {
                    System.String IsPass = new PrileRia.Model.JudgeFile.JudgeFileXml().JudgeFileXsd(FilePath);
                    if (IsPass != "Pass")
                    {
                        PrileRia.Model.Splash.SplashScreen.EndDisplay();
                        CommonMessageBox.ShowMessage(IsPass);
                        FilePath = "";
                        Global_ZB._Project._ZhaoBiaoKongZhiJia.IsImport = 0;
                        return;
                    }
                }
                if (Global_ZB._Project == null)return;
                XmlDocument Docu = new System.Xml.XmlDocument();
                Docu.Load(FilePath);
                XmlNode Node = Docu.SelectSingleNode("JingJiBiao");
                string _JsfsValue = "";
                if (Node != null) _JsfsValue = Node.Attributes["Jsfs"].Value;
                if (Global_ZB._Project._BasicInfo.ProjectName != null && Global_ZB._Project._BasicInfo.ProjectName != "")
                {
                    if (_JsfsValue != Global_ZB._Project._BasicInfo.QD_JiShuiFangFa.ToString())
                    {
                        CommonMessageBox.ShowWarning("当前上传的控制价文件的计税方式与工程所选择的计税方式不同，请检查！");
                        FilePath = "";
                        Global_ZB._Project._ZhaoBiaoKongZhiJia.IsImport = 0;
                        return;
                    }
                }
                // Errors from any earlier call are cleared here, so dtError holds only the results
                // of this call's cross-check.
                Global_ZB._Project.dtError.Clear();
                if (Global_ZB._Project._BasicInfo.ProjectName != null && Global_ZB._Project._BasicInfo.ProjectName != "")
                {
                    // The cross-check needs a bill copy already stored by LoadQDFile; without one
                    // it is skipped and the control-price file is accepted.
                    if (Global_ZB._Project._GongChengLiangQD.Xml_FilePath != "" && Global_ZB._Project._GongChengLiangQD.Xml_FilePath != null)
                    {
                        //获取清单文件
                        XmlDocument xdoc_qd = new System.Xml.XmlDocument();
                        // The bill is read from its temp copy, while the control-price file is
                        // read from the user's path.
                        xdoc_qd.Load(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, Global_ZB._Project._GongChengLiangQD.Xml_FilePath));
                        //获取控制价文件
                        XmlDocument xdoc_kzj = new System.Xml.XmlDocument();
                        xdoc_kzj.Load(FilePath);
                        bool CheckState = true;
                        // 存储错误信息对象
                        List<PrileRia.Model.EntityCommon.XmlError> errors = new List<PrileRia.Model.EntityCommon.XmlError>();
                        ValiData_Xml vd = new ValiData_Xml();
                        // The control-price document is passed first and the bill second; whether
                        // the import fails depends only on errors.Count, not on CheckState.
                        vd.验证工程量清单2013(xdoc_kzj, xdoc_qd, ref errors, ref CheckState);
                        xdoc_qd = null;
                        xdoc_kzj = null;
                        if (errors.Count > 0)
                        {
                            PrileRia.Model.Splash.SplashScreen.EndDisplay();
                            // The collected errors are stored on the project before the warning is
                            // shown, and the import is abandoned without copying anything.
                            Global_ZB._Project.dtError = errors;
                            CommonMessageBox.ShowWarning("控制价文件符合性检查出现错误！");
                            FilePath = "";
                            Global_ZB._Project._ZhaoBiaoKongZhiJia.IsImport = 0;
                            return;
                        }
                    }
                }
                string xml_max = CommonUtils.NewGuid_Short() + "_KZJ.enbf";
                string pdf = CommonUtils.NewGuid_Short() + "_KZJ.pdf";
                string xml_src = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, xml_max);
                Common_File.FileCopy(FilePath, xml_src, true);
                if (System.IO.File.Exists(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, pdf)))
                {
                    Common_File.FileDelete(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, pdf), true);
                }

                //招标控制价信息
                Node = Docu.DocumentElement.SelectSingleNode("ZhaoBiaoKzXx");
                // Zbkzj is read from the ZhaoBiaoKzXx child of the root; if that node is missing,
                // the previous value is kept.
                if (Node != null) Global_ZB._Project._ZhaoBiaoKongZhiJia.Zbkzj = Node.Attributes["Zbkzj"].Value;
                // The splash screen is reopened with a title and progress label around the
                // CreateFullPdf call and closed right after it.
                PrileRia.Model.Splash.SplashScreen.SetTitleString("正在解析招标控制价");
                PrileRia.Model.Splash.SplashScreen.SetCommentaryString("80%");
                PrileRia.Model.Splash.SplashScreen.BeginDisplay();
                new PrileRia.Model.TB.UpLoadTBQD().CreateFullPdf(xml_src, CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, pdf),"","");
                PrileRia.Model.Splash.SplashScreen.EndDisplay();
                // Uses the same swap-then-delete order as LoadQDFile: capture the old names, store
                // the new ones, then delete the old files if they exist.
                string _xml = Global_ZB._Project._ZhaoBiaoKongZhiJia.XmlKZJFilePath;
                string _pdf = Global_ZB._Project._ZhaoBiaoKongZhiJia.PDFKZJFilePath;
                Global_ZB._Project._ZhaoBiaoKongZhiJia.XmlKZJFilePath = xml_max;
                Global_ZB._Project._ZhaoBiaoKongZhiJia.PDFKZJFilePath = pdf;
                Global_ZB._Project._ZhaoBiaoKongZhiJia.XmlKZJFilePath_Src = FilePath;
                if (_pdf != null && _pdf != "" && System.IO.File.Exists(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, _pdf))) Common_File.FileDelete(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, _pdf), true);
                if (_xml != null && _xml != "" && System.IO.File.Exists(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, _xml))) Common_File.FileDelete(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, _xml), true);
            }
            else
            {
                // On the removal path the stored control-price copies are deleted and the three
                // path fields are blanked.
                if (Global_ZB._Project._ZhaoBiaoKongZhiJia.XmlKZJFilePath!="") Common_File.FileDelete(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, Global_ZB._Project._ZhaoBiaoKongZhiJia.XmlKZJFilePath), true);
                if (Global_ZB._Project._ZhaoBiaoKongZhiJia.PDFKZJFilePath!="") Common_File.FileDelete(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, Global_ZB._Project._ZhaoBiaoKongZhiJia.PDFKZJFilePath), true);
                Global_ZB._Project._ZhaoBiaoKongZhiJia.XmlKZJFilePath = "";
                Global_ZB._Project._ZhaoBiaoKongZhiJia.PDFKZJFilePath = "";
                Global_ZB._Project._ZhaoBiaoKongZhiJia.XmlKZJFilePath_Src = "";
            }
            // As in LoadQDFile, IsImport is reset here after a successful import or a removal.
            Global_ZB._Project._ZhaoBiaoKongZhiJia.IsImport = 0;
        }
    }
}
