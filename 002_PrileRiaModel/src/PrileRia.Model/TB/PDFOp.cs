/*
 * Imports a priced bill-of-quantities file into the bid project and renders it to PDF.
 * LoadTBQDFile checks the file against its schema. When an ENZF tender file name is recorded, it
 * also checks the file against the tender or Q&A document through CheckQdImpl; any failure is
 * reported, IsImport is reset and the method stops. On success the file is copied into
 * TempFileName under a new .entf name, its Tbzj is stored, and UpLoadTBQD.CreateFullPdf writes a
 * PDF beside it. _ComBidGclQdFile is then switched to the new pair and the old pair is deleted. An
 * empty or missing path clears the stored files instead.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using PrileRia.Model.EntityCommon;
using PrileRia.Model.EntityTB;
using PrileRia.Model.JudgeFile;

namespace PrileRia.Model.TB
{
    public class PDFOp
    {
        public void LoadTBQDFile(string FilePath)
        {
            if (!string.IsNullOrEmpty(FilePath) && System.IO.File.Exists(FilePath))
            {
                //判断一下文件是否符合符合性检查
                string strJudgeResult = new JudgeFileXml().JudgeFileXsd(FilePath);
                // Any result other than the exact string "Pass" is treated as an error message and
                // shown to the user.
                if (strJudgeResult != "Pass")
                {
                    Splash.SplashScreen.EndDisplay();
                    CommonMessageBox.ShowMessage(strJudgeResult);
                    FilePath = "";
                    Global_TB._Project._ComBidGclQdFile.IsImport = 0;
                    return;
                }

                Global_TB._Project.dtError.Clear();


                // The cross-check against the tender runs only when ENZF_FileName is set;
                // otherwise import proceeds straight after the schema check.
                if (!string.IsNullOrEmpty(Global_TB._Project._XiangMuInfo.ENZF_FileName))
                {
                    XmlDocument xmld答疑招标文件 = new XmlDocument();
                    // With a null XmlResolver, the loader does not fetch external resources such
                    // as DTDs that the file references.
                    xmld答疑招标文件.XmlResolver = null;
                    // A recorded Q&A file switches the folder to 答疑文件. In both branches the file
                    // name comes from _ZBFile.PBZB_FileFullPath under TempFileName.
                    if (!string.IsNullOrEmpty(Global_TB._Project._DYFile.NCF_FileFullPath))
                    {
                        xmld答疑招标文件.Load(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, "答疑文件\\" + Global_TB._Project._ZBFile.PBZB_FileFullPath));
                    }
                    else
                    {
                        xmld答疑招标文件.Load(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, "招标文件\\" + Global_TB._Project._ZBFile.PBZB_FileFullPath));
                    }
                    XmlDocument xmld投标清单 = new XmlDocument();
                    xmld投标清单.XmlResolver = null;
                    xmld投标清单.Load(FilePath);
                    bool v_Check = true;
                    List<XmlError> xmlErrorList = new List<XmlError>();
                    new CheckQdImpl().验证工程量清单2013(xmld投标清单, xmld答疑招标文件, ref xmlErrorList, ref v_Check);
                    xmld答疑招标文件 = null;
                    xmld投标清单 = null;
                    //判断xmlErrorList是否为空
                    if (xmlErrorList.Count > 0)
                    {
                        Splash.SplashScreen.EndDisplay();
                        // The error list replaces dtError for display; dtError was cleared above,
                        // so a file that passes leaves it empty.
                        Global_TB._Project.dtError = xmlErrorList;
                        CommonMessageBox.ShowWarning("已标价的工程量清单文件符合性检查出现错误！");
                        FilePath = "";
                        Global_TB._Project._ComBidGclQdFile.IsImport = 0;
                        return;
                    }
                }

                if (Global_TB._Project == null || Global_TB._Project._ComBidGclQdFile == null)
                    return;


                // Separate short GUIDs name the XML copy and the PDF, so repeated imports into
                // TempFileName do not collide with earlier files.
                string XmlDoc = CommonUtils.NewGuid_Short() + "_QD" + ".entf";
                string PdfDoc = CommonUtils.NewGuid_Short() + "_QD" + ".pdf";
                string strFilePath = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, XmlDoc);

                Common_File.FileCopy(FilePath, strFilePath, true);
                if (System.IO.File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, PdfDoc)))
                {
                    Common_File.FileDelete(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, PdfDoc));
                }
                XmlDocument xmlDoc投标清单 = new XmlDocument();
                xmlDoc投标清单.XmlResolver = null;
                xmlDoc投标清单.Load(strFilePath);
                XmlNode xn投标信息 =
                    xmlDoc投标清单.DocumentElement.SelectSingleNode("TouBiaoXx");
                //将清单的投标价放在工程全局对象中
                if (xn投标信息 != null)
                    Global_TB._Project._BasicInfo.str_TbZj = xn投标信息.Attributes["Tbzj"].Value;
                Splash.SplashScreen.SetTitleString("正在解析招标清单");
                Splash.SplashScreen.SetCommentaryString("80%");
                Splash.SplashScreen.BeginDisplay();
                // The .entf extension makes CreateFullPdf choose the 投标 layout, which takes its
                // header fields from Global_TB._Project.
                new UpLoadTBQD().CreateFullPdf(strFilePath,
                 CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, PdfDoc), "", "");

                string strOldXmlFile =
                    Global_TB._Project._ComBidGclQdFile.Xml_FileFullPath;
                string strOldPdfFile =
                    Global_TB._Project._ComBidGclQdFile.PDF_FileFullPath;


                // The stored paths are bare file names relative to TempFileName, while
                // Xml_FileFullPathSrc keeps the original full source path.
                Global_TB._Project._ComBidGclQdFile.Xml_FileFullPath = XmlDoc;
                Global_TB._Project._ComBidGclQdFile.PDF_FileFullPath = PdfDoc;
                Global_TB._Project._ComBidGclQdFile.Xml_FileFullPathSrc = FilePath;
                // Old files are deleted only after the new ones are in place, and only if they
                // still exist in TempFileName.
                if (strOldPdfFile != null && strOldPdfFile != "" &&
                    System.IO.File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, strOldPdfFile)))
                    Common_File.FileDelete(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, strOldPdfFile));
                if (strOldXmlFile != null && strOldXmlFile != "" &&
                    System.IO.File.Exists(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, strOldXmlFile)))
                    Common_File.FileDelete(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, strOldXmlFile));

            }
            else
            {
                // Clearing branch: with an empty or missing path, the current copies are deleted
                // and all three stored paths are blanked.
                if (Global_TB._Project._ComBidGclQdFile.Xml_FileFullPath != "")
                    Common_File.FileDelete(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._ComBidGclQdFile.Xml_FileFullPath));
                if (Global_TB._Project._ComBidGclQdFile.PDF_FileFullPath != "")
                    Common_File.FileDelete(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, Global_TB._Project._ComBidGclQdFile.PDF_FileFullPath));
                Global_TB._Project._ComBidGclQdFile.Xml_FileFullPath = "";
                Global_TB._Project._ComBidGclQdFile.PDF_FileFullPath = "";
                Global_TB._Project._ComBidGclQdFile.Xml_FileFullPathSrc = "";
            }
            Splash.SplashScreen.EndDisplay();
            // IsImport is reset to 0 after both import and clearing, as in the error returns
            // above.
            Global_TB._Project._ComBidGclQdFile.IsImport = 0;

        }

    }
}
