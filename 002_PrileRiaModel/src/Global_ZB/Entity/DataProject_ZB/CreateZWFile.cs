/*
 * Builds the PDF and Word outputs of a tender document through Word interop, working in the
 * project's temporary folder (Global_ZB._Project.TempFileName) and recording only bare file names
 * on Global_ZB._Project._QianZhangFile. Create_ZB_PDF is the entry point. It first calls
 * CreateZBZWBase, which copies embedded chapter templates chosen by project settings into a cover
 * document and fills tables through the Handle_* helpers and WordOp.BindWordFieldValue. It then
 * saves the .doc. Create_ZB_PDF reopens that file to read its table of contents and copy the page
 * numbers into an outline XML, converts it to PDF, and applies the outline. It then builds the
 * list PDF and, when project flags ask for them, the deposit letter (CreateWTS) and the merged Q&A
 * PDF (Create_DYPdf). Splash-screen title and percentage calls report progress between the steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Interop.Excel;
using PrileRia.Model.EntityZB;
using System.Xml;
using System.IO;
using System.Windows.Forms;


namespace PrileRia.Model.ZB
{
    /// <summary>
    /// Stateless apart from the public _errorMessage builder: every method reads and writes the
    /// shared Global_ZB._Project, so a call sees whatever an earlier call stored there.
    /// </summary>
    public class CreateZWFile
    {
        /// <summary>
        /// Serializable pair that ties a key name to a file path, both held as public fields.
        /// </summary>
        [Serializable]
        public class DictFile
        {
            public string KeyName;
            public string FilePath;

        }

        public System.Text.StringBuilder _errorMessage;

        /// <summary>
        /// 测试
        /// </summary>
        /// <returns></returns>
        public string TestWord()
        {
            string ss_rtn = "";

            return ss_rtn;
        }

        /// <summary>
        /// 生成答疑的PDF文档
        /// </summary>
        /// <returns></returns>
        public string Create_DYPdf()
        {
            // A GUID in the name keeps each run from overwriting an earlier intermediate file;
            // CreateDY.CreateDYPdf writes the generated Q&A list to this path.
            string _TargetWJ = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, "ZBWJXGHZ_" + CommonUtils.NewGuid() + ".pdf");
            CreateDY.CreateDYPdf(_TargetWJ);
            // The project stores the Q&A explanation PDF as a path relative to the temp folder, so
            // it is combined with TempFileName here before it is merged or counted.
            string _Files1 = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, Global_ZB._Project._DaYiSMWJ.PDFFilePath);
            // The merge list puts the explanation PDF (id 1) ahead of the generated list (id 2);
            // the outline page numbers built below depend on this order.
            string mergelist = "<MergeLst>";
            mergelist += @"<file id='1' bname='文件1' TopPagsCount='0'>" + _Files1 + @"</file>";
            mergelist += @"<file id='2' bname='文件2' TopPagsCount='0'>" + _TargetWJ + @"</file>";
            mergelist += "</MergeLst>";
            // Only FN_DY, the bare name, is returned; FP_DY is the full path that MergePDF writes
            // and that the outline step then edits.
            string FN_DY = "答疑文件_" + CommonUtils.NewGuid() + ".pdf";
            string FP_DY = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, FN_DY);
            Common_PDF.MergePDF(FP_DY, mergelist);

            string sXml = @"<root>";
            sXml += @"<headline title=""答疑说明"" pageNumber=""1"" />";
            // The second outline entry starts one page after the explanation ends. For example, if
            // _Files1 has 3 pages, "pageNumber" becomes "4", which is the first page of the merged
            // list.
            sXml += @"<headline title=""答疑列表"" pageNumber=""" + (Common_PDF.GetPDFPages(_Files1) + 1).ToString() + @"""/>";
            sXml += "</root>";
            // The TreeView is not shown. It is only a container that LoadMuLuFormXml fills from
            // the XML and that EraseWaterMark receives with the merged file, the same pair of
            // calls Create_ZB_PDF uses on the body PDF.
            TreeView tv1 = new TreeView();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(sXml);
            Common_PDF.LoadMuLuFormXml(ref tv1, xmlDoc);
            Common_PDF.EraseWaterMark(FP_DY, tv1);

            // Only the intermediate list PDF is deleted. The merged file stays in the temp folder,
            // and the caller stores its name in DY_PdfFilePath.
            Common_File.FileDelete(_TargetWJ, true);
            return FN_DY;
        }

        /// <summary>
        /// 生成保证金委托书
        /// </summary>
        /// <returns></returns>
        public void CreateWTS()
        {
            // Both start null. Common_Word.Init_WordApplication fills appWord by reference, and
            // the opened document is assigned below; both are handed back to Common_Word.CloseWord
            // together.
            Microsoft.Office.Interop.Word.Application appWord = null;
            Microsoft.Office.Interop.Word.Document oWordDoc = null;
            string WTS_FullFilePath = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, "WTS_" + CommonUtils.NewGuid() + ".doc");
            // The template is copied from embedded resources to a GUID-named temp file, so the
            // bookmark edits below change only this copy.
            PrileRia.Model.CommonUtils.CopyFileFromResources("", "SourceZB.保证金委托书.doc", WTS_FullFilePath, true);
            Common_Word.Init_WordApplication(ref appWord);
            // Missing.Value stands in for each optional COM argument left at its default in the
            // Open, SaveAs and ExportAsFixedFormat calls.
            object missing = System.Reflection.Missing.Value;
            object FileFormat = Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatDocument;
            object oFileSaveAs = WTS_FullFilePath;
            // The path is boxed into oFileSaveAs because the interop signature takes every
            // argument as ref object.
            oWordDoc = appWord.Documents.Open(ref oFileSaveAs,
                                            ref missing, ref missing,
                                            ref missing, ref missing,
                                            ref missing, ref missing,
                                            ref missing, ref missing,
                                            ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
            // Each bookmark's range text is replaced with the value GetStrByBookmarkName returns
            // for its name. A name that method does not list gets an empty string, so any text
            // held in such a bookmark is cleared.
            foreach (Microsoft.Office.Interop.Word.Bookmark bm in oWordDoc.Bookmarks)
            {
                bm.Range.Text = GetStrByBookmarkName(bm.Name);
            }
            // The PDF gets a short GUID name. Only this bare name is stored on the project, and
            // the export path joins it to TempFileName.
            string TargetPDF = "WTS_" + CommonUtils.NewGuid_Short() + @".Pdf";
            PrileRia.Model.Splash.SplashScreen.SetTitleString("正在转换PDF");
            PrileRia.Model.Splash.SplashScreen.SetCommentaryString("80%");
            PrileRia.Model.Splash.SplashScreen.BeginDisplay();
            // The positional flags export the whole document as PDF without opening it, optimized
            // for print, with document content only and heading bookmarks. The From/To values of 1
            // only matter for a page-range export, which this is not.
            oWordDoc.ExportAsFixedFormat(CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, TargetPDF),
                                                                  Microsoft.Office.Interop.Word.WdExportFormat.wdExportFormatPDF,
                                                                  false,
                                                                  Microsoft.Office.Interop.Word.WdExportOptimizeFor.wdExportOptimizeForPrint,
                                                                  Microsoft.Office.Interop.Word.WdExportRange.wdExportAllDocument,
                                                                  1, 1,
                                                                  Microsoft.Office.Interop.Word.WdExportItem.wdExportDocumentContent,
                                                                  false, false,
                                                                  Microsoft.Office.Interop.Word.WdExportCreateBookmarks.wdExportCreateHeadingBookmarks,
                                                                  true, false, false, ref missing);
            // Word is closed once the PDF exists. The filled .doc is not needed afterwards,
            // because the lines below delete it.
            Common_Word.CloseWord(ref appWord, ref oWordDoc, false);
            PrileRia.Model.Splash.SplashScreen.EndDisplay();            
            // Later readers of B_BZJWeiTSFileFullPath get a bare file name, not a full path, like
            // the other _QianZhangFile entries set in this class.
            Global_ZB._Project._QianZhangFile.B_BZJWeiTSFileFullPath = TargetPDF;
            if (File.Exists(WTS_FullFilePath))
                Common_File.FileDelete(WTS_FullFilePath, true);
        }

        /// <summary>
        /// 获取书签内容
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public string GetStrByBookmarkName(string name)
        {
            // Stays empty for any bookmark name without a case below, so the caller writes an
            // empty string into that bookmark.
            string ss_rtn = string.Empty;
            switch (name)
            {
                case "UnitName":
                    // List.Find returns the first entry whose Html_Id matches, or null. When it is
                    // found, its value goes through CommonUtils.GetBankValue and a full-width
                    // colon is appended; when it is missing, the bookmark is cleared.
                    HtmlEVal _UnitName = Global_ZB._Project.List_HtmlEVal.Find(o => o.Html_Id == "inp010007");
                    if (_UnitName != null)
                        ss_rtn = CommonUtils.GetBankValue(_UnitName.Html_Value).ToString() + "：";
                    else
                        ss_rtn = "";
                    break;
                case "FaRen":
                    // This bookmark is always blanked, just like an unknown name.
                    ss_rtn = "";
                    break;
                case "inputYear":
                    // The year, month and day come from the local clock when the document is
                    // built, without zero padding; for example, March gives "3", not "03".
                    ss_rtn = DateTime.Now.Year.ToString();
                    break;
                case "inputMonth":
                    ss_rtn = DateTime.Now.Month.ToString();
                    break;
                case "inputDate":
                    ss_rtn = DateTime.Now.Day.ToString();
                    break;
                case "ProjectName":
                    // The project name and section number are taken straight from the project's
                    // BasicInfo, with no fallback.
                    ss_rtn = Global_ZB._Project._BasicInfo.ProjectName;
                    break;
                case "BiaoDuanNO":
                    ss_rtn = Global_ZB._Project._BasicInfo.BiaoDuanBianHao;
                    break;
            }
            return ss_rtn;
        }

        /// <summary>
        /// 生成招标文件中的ZB正文PDF部分
        /// </summary>
        public void Create_ZB_PDF()
        {
            Microsoft.Office.Interop.Word.Application appWord = null;
            Microsoft.Office.Interop.Word.Document oWordDoc = null;
            // The PDF name uses a short GUID and the .doc name below uses a full GUID; both go in
            // the temp folder, and only the names are recorded at the end.
            string ZWFileName_Pdf = "招标正文_" + CommonUtils.NewGuid_Short() + ".pdf";
            BasicInfo pi = Global_ZB._Project._BasicInfo;

            #region 生成生成文字部分

            // This local object named File hides System.IO.File inside this method. That is why
            // the existence check near the end spells out System.IO.File in full.
            object File = string.Empty;
            object missing = System.Reflection.Missing.Value;
            // The outline XML has a fixed name in the temp folder, so each run overwrites the
            // previous copy with a fresh template below.
            string xml2 = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, "bookmark.xml");
            string WordFileName = "招标正文_" + CommonUtils.NewGuid() + ".doc";
            string WordFileFP_DOC = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, WordFileName);

            #region 生成生成文字部分

            PrileRia.Model.Splash.SplashScreen.SetTitleString("正在生成招标文件文字部分");
            PrileRia.Model.Splash.SplashScreen.SetCommentaryString("5%");
            PrileRia.Model.Splash.SplashScreen.BeginDisplay();
            File = WordFileFP_DOC;
            string FmDocFullPath = "";
            // CreateZBZWBase saves the assembled body to WordFileFP_DOC and returns, through
            // FmDocFullPath, the cover document it built on; that cover is deleted near the end of
            // this method.
            CreateZBZWBase((String)File, ref FmDocFullPath);
            Common_Word.Init_WordApplication(ref appWord);
            Microsoft.Office.Interop.Word.Documents docs = appWord.Documents;
            // The saved body is reopened only to read the table of contents that CreateZBZWBase
            // refreshed just before it saved.
            oWordDoc = docs.Open(ref File, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
            oWordDoc.ActiveWindow.View.Type = WdViewType.wdPrintView;
            Microsoft.Office.Interop.Word.Field field = null;
            // Stops at the first table-of-contents field; its Result text holds the rendered
            // contents, one entry per paragraph.
            foreach (Microsoft.Office.Interop.Word.Field fiel in oWordDoc.Fields)
            {
                if (fiel.Type == WdFieldType.wdFieldTOC)
                {
                    field = fiel;
                    break;
                }
            }
            // Entries are split on carriage returns, with blank entries dropped. Each entry is
            // expected to hold the heading text and its page number separated by a tab, which the
            // matching loop below relies on.
            string[] arrLines = field.Result.Text.Split(new string[] { "\r" }, StringSplitOptions.RemoveEmptyEntries);
            // The outline template follows the same PBFF choice as the chapter-two template in
            // CreateZBZWBase: 3, then 2, and every other value uses the first template.
            if (pi.PBFF == 3)
                Common_File.FileCopy(CommonUtils.FilePathCombine_Src("ZB", "Xml3Mark.xml"), xml2, true);
            else if (pi.PBFF == 2)
                Common_File.FileCopy(CommonUtils.FilePathCombine_Src("ZB", "Xml2Mark.xml"), xml2, true);
            else
                Common_File.FileCopy(CommonUtils.FilePathCombine_Src("ZB", "Xml1Mark.xml"), xml2, true);
            PrileRia.Model.Splash.SplashScreen.SetTitleString("正在生成招标文件文字部分");
            PrileRia.Model.Splash.SplashScreen.SetCommentaryString("35%");
            PrileRia.Model.Splash.SplashScreen.BeginDisplay();
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(xml2);
            // Every element that has a title attribute, at any depth, taken in document order, is
            // a candidate outline entry.
            XmlNodeList NodeLst = xmlDoc.DocumentElement.SelectNodes("//*[@title]");
            int Idx = 0;
            string[] Values = null;

            // For each outline node, the loop scans the contents entries from Idx to the end and
            // compares titles with all spaces removed. Each match writes the page number again, so
            // the last matching entry wins. Idx grows by one for each match, so later nodes start
            // scanning further down the list.
            foreach (XmlElement Node in NodeLst)
            {
                for (int idx2 = Idx; idx2 < arrLines.Length; idx2++)
                {
                    Values = arrLines[idx2].Split(new char[] { '\t' });
                    if (Values[0].Replace(" ", "") == Node.Attributes["title"].Value.Replace(" ", ""))
                    {
                        // The stored page is the contents page plus 5; for example, an entry
                        // "Heading\t12" sets pageNumber to "17". Convert.ToInt32 throws if the
                        // text after the first tab is not a whole number.
                        Node.SetAttribute("pageNumber", (Convert.ToInt32(Values[1]) + 5).ToString());
                        Idx++;
                    }
                }
            }
            // The updated XML is saved back to disk because the outline step below reloads it from
            // the same path.
            xmlDoc.Save(xml2);

            // The document is closed before conversion, so word2Pdf works from the file on disk
            // that CreateZBZWBase saved.
            Common_Word.CloseWord(ref appWord, ref oWordDoc, false);
            //正文PDF
            string FP_ZWPdf = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, ZWFileName_Pdf);
            // File.ToString() returns the .doc path assigned earlier. The resulting PDF is then
            // given the outline built from the updated XML.
            Common_Word.word2Pdf(File.ToString(), FP_ZWPdf);
            PrileRia.Model.Splash.SplashScreen.SetTitleString("正在生成招标文件文字部分");
            PrileRia.Model.Splash.SplashScreen.SetCommentaryString("40%");
            PrileRia.Model.Splash.SplashScreen.BeginDisplay();
            TreeView tv1 = new TreeView();
            XmlDocument xmlDoc1 = new XmlDocument();
            xmlDoc1.Load(xml2);
            Common_PDF.LoadMuLuFormXml(ref tv1, xmlDoc1);
            Common_PDF.EraseWaterMark(FP_ZWPdf, tv1);

            // Both names are stored without the folder, matching how other _QianZhangFile paths
            // are combined with TempFileName when they are read.
            Global_ZB._Project._QianZhangFile.ZB_ZWDocFullPath = WordFileName;  //正文Doc
            Global_ZB._Project._QianZhangFile.ZB_ZWFileFullPath = ZWFileName_Pdf;  //正文PDF

            //清单签章
            PrileRia.Model.Splash.SplashScreen.SetTitleString("正在生成招标清单签章文件");
            PrileRia.Model.Splash.SplashScreen.SetCommentaryString("60%");
            PrileRia.Model.Splash.SplashScreen.BeginDisplay();
            string tb_QDFileName_Pdf = "QianZhangQD_" + CommonUtils.NewGuid_Short() + ".pdf";
            // The list XML path is stored relative to the temp folder, like the other project file
            // paths passed to CreateFullPdf.
            String FP_XML = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, Global_ZB._Project._GongChengLiangQD.Xml_FilePath);
            PrileRia.Model.Splash.SplashScreen.SetTitleString("正在生成清单正文");
            PrileRia.Model.Splash.SplashScreen.SetCommentaryString("80%");
            PrileRia.Model.Splash.SplashScreen.BeginDisplay();
            PrileRia.Model.TB.UpLoadTBQD upTBQD = new PrileRia.Model.TB.UpLoadTBQD();
            // The arguments are the list XML and the output path, followed by two existing project
            // PDFs (_ZongShuoMingBianZhi and _ZhiYeYingZhang), all resolved against TempFileName.
            upTBQD.CreateFullPdf(FP_XML,
                                 CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, tb_QDFileName_Pdf),
                                 CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, Global_ZB._Project._ZongShuoMingBianZhi.PDFFilePath),
                                 CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, Global_ZB._Project._ZhiYeYingZhang.FilePath_PDF));
            Global_ZB._Project._QianZhangFile.ZB_QDFileFullPath = tb_QDFileName_Pdf;

            //保证金委托书
            HtmlEVal Ht_01051 = Global_ZB._Project.List_HtmlEVal.Find(o => o.Html_Id == "inp01051");
            // The deposit letter is built only when entry "inp01051" exists and its value is
            // exactly "1". In every other case, B_BZJWeiTSFileFullPath keeps whatever value it had
            // before.
            if(Ht_01051 != null && Ht_01051.Html_Value == "1")
            {
                PrileRia.Model.Splash.SplashScreen.SetTitleString("正在生成保证金委托书");
                PrileRia.Model.Splash.SplashScreen.SetCommentaryString("70%");
                PrileRia.Model.Splash.SplashScreen.BeginDisplay();
                CreateWTS();
            }

            // The cover document was the base that CreateZBZWBase inserted every chapter into
            // before it saved under a new name, so the cover is no longer needed here.
            if (System.IO.File.Exists(FmDocFullPath))
                Common_File.FileDelete(FmDocFullPath, true);
            //插入答疑文件
            if(Global_ZB._Project._IsDY == true)
                Global_ZB._Project._QianZhangFile.DY_PdfFilePath = Create_DYPdf();

            // After the optional Q&A PDF step (run only when _IsDY is true), the project is marked
            // as having a built template PDF and IsImport is reset to 0.
            Global_ZB._Project.IsBuildZBTemplatePDF = true;
            Global_ZB._Project._QianZhangFile.IsImport = 0;
            #endregion

            #endregion
        }

        private void CloseWordDocument()
        {
        }

        /// <param name="paramBiaoDuanMC">标段名称</param>
        /// <param name="paramBiaoDuanBM">标段编码</param>
        /// <param name="paramZhaoBiaoDL">招标代理</param>
        /// <param name="paramJianSheDW">建设单位</param>
        /// <param name="paramTouBiaoDW">投标单位</param>
        /// <param name="paramShouQuWeiTuoRen">授权委托人</param>
        public static void InitInstance(string paramBiaoDuanMC, string paramBiaoDuanBM, string paramZhaoBiaoDL, string paramJianSheDW,
                                        string paramTouBiaoDW, string paramShouQuWeiTuoRen)
        {
        }

        /// <summary>
        /// 生成招标正文
        /// </summary>
        /// <returns></returns>
        public bool CreateZBZWBase(string outWordFileName, ref string FmDocFullPath)
        {
            // The project's basic settings decide which templates are used. The splash calls
            // report progress while the files are gathered.
            BasicInfo a_oInfo = Global_ZB._Project._BasicInfo;
            object missing = System.Reflection.Missing.Value;
            // The key is the file name written in the temp folder and the value is the embedded
            // resource name. Entries are enumerated later to build arrFile and then to append
            // files, so the order of these Add calls is the chapter order of the output.
            Dictionary<string, string> arr = new Dictionary<string, string>();
            PrileRia.Model.Splash.SplashScreen.SetTitleString("正在生成招标文件文字部分");
            PrileRia.Model.Splash.SplashScreen.SetCommentaryString("5%");
            PrileRia.Model.Splash.SplashScreen.BeginDisplay();
            arr.Add("第一章.doc", "第一章.doc");
            // Chapter two depends on PBFF. A value of 3 or 2 selects its own template, and any
            // other value chooses between two templates based on whether ZiGeShenChaFS equals 1.
            switch (a_oInfo.PBFF)
            {
                case 3:
                    arr.Add("第二章.doc", "第二章_经评审的最低投标价法.doc");
                    break;
                case 2:
                    arr.Add("第二章.doc", "第二章_综合评估法.doc");
                    break;
                default:
                    if (a_oInfo.ZiGeShenChaFS == 1)
                        arr.Add("第二章.doc", "第二章_预审合理低价法.doc");
                    else
                        arr.Add("第二章.doc", "第二章_后审合理低价法.doc");
                    break;
            }            
            // A txtHeTong value of 1 selects one contract template and any other value selects the
            // other. The user's own contract file is appended further down only when the value is
            // exactly 2.
            if (a_oInfo.txtHeTong == 1)
                arr.Add("第三章.doc", "第三章 示范合同.doc");
            else
                arr.Add("第三章.doc", "第三章 自拟合同.doc");
            PrileRia.Model.Splash.SplashScreen.EndDisplay();
            arr.Add("第四章.doc", "第四章.doc");
            arr.Add("第五章.doc", "第五章.doc");
            arr.Add("第六章.doc", "第六章.doc");
            arr.Add("第七章.doc", "第七章.doc");

            Dictionary<string, string> arrFile = new Dictionary<string, string>(); //需要组合的文件
            string filename2 = "";
            foreach (KeyValuePair<string, string> kv in arr)
            {
                filename2 = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, kv.Key.ToString());
                // Any stale copy left by an earlier run is removed before the resource is copied
                // again.
                if (File.Exists(filename2)) File.Delete(filename2);
                if (kv.Key == "第三章.doc")
                {
                    // The chapter three template is added under its normal key. The user's Word
                    // file is copied under a short GUID name and keyed "NoNext_3", so the insert
                    // loop places it right after the template with a continuous break.
                    if (a_oInfo.txtHeTong == 2)
                    {
                        CommonUtils.CopyFileFromResources("", "SourceZB." + kv.Value, filename2, true);
                        arrFile.Add(kv.Key, CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, kv.Key.ToString()));
                        string SourceFilePath = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, Global_ZB._Project._ZhengWen.HeTong_ZiNi_Word_FileFullPath);
                        string OutFileName = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, CommonUtils.NewGuid_Short() + "." + System.IO.Path.GetExtension(SourceFilePath));
                        Common_File.FileCopy(SourceFilePath, OutFileName, true);
                        arrFile.Add("NoNext_3", OutFileName);
                    }
                    else
                    {
                        CommonUtils.CopyFileFromResources("", "SourceZB." + kv.Value, filename2, true);
                        arrFile.Add(kv.Key, CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, kv.Key.ToString()));
                    }
                }
                else if (kv.Key == "第六章.doc")
                {
                    // Chapter six gets the user's technical-standard file appended as "NoNext_6"
                    // only if its stored path is non-empty and the file exists in the temp folder.
                    // Otherwise only the template is used.
                    string FilePath = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, Global_ZB._Project._ZhengWen.JiShuBiaoZhunHeYaoQiu_Word_FileFullPath);
                    if (Global_ZB._Project._ZhengWen.JiShuBiaoZhunHeYaoQiu_Word_FileFullPath != null && Global_ZB._Project._ZhengWen.JiShuBiaoZhunHeYaoQiu_Word_FileFullPath != "" && File.Exists(FilePath))
                    {
                        CommonUtils.CopyFileFromResources("", "SourceZB." + kv.Value, filename2, true);
                        arrFile.Add(kv.Key, CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, kv.Key.ToString()));
                        string SourceFilePath = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, Global_ZB._Project._ZhengWen.JiShuBiaoZhunHeYaoQiu_Word_FileFullPath);
                        string OutFileName = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, CommonUtils.NewGuid_Short() + "." + System.IO.Path.GetExtension(SourceFilePath));
                        if (File.Exists(SourceFilePath))
                        {
                            Common_File.FileCopy(SourceFilePath, OutFileName, true);
                            arrFile.Add("NoNext_6", OutFileName);
                        }
                    }
                    else
                    {
                        CommonUtils.CopyFileFromResources("", "SourceZB." + kv.Value, filename2, true);
                        arrFile.Add(kv.Key, CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, kv.Key.ToString()));
                    }
                }
                else
                {
                    CommonUtils.CopyFileFromResources("", "SourceZB." + kv.Value, filename2, true);
                    arrFile.Add(kv.Key, CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, kv.Key.ToString()));
                }
            }

            #region 生成WORD正文二

            PrileRia.Model.Splash.SplashScreen.SetTitleString("正在生成招标文件文字部分");
            PrileRia.Model.Splash.SplashScreen.SetCommentaryString("10%");
            PrileRia.Model.Splash.SplashScreen.BeginDisplay();
            Microsoft.Office.Interop.Word.Application appWord = null;
            Microsoft.Office.Interop.Word.Document oWordDoc = null;
            Common_Word.Init_WordApplication(ref appWord);

            // The cover template copied from resources becomes the base document that every
            // collected file is appended to. Its path goes back to the caller through the ref
            // parameter.
            FmDocFullPath = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, "FM_" + CommonUtils.NewGuid_Short() + ".doc");
            CommonUtils.CopyFileFromResources("", "SourceZB.封面.doc", FmDocFullPath, true);

            object FmDocFile = FmDocFullPath;
            Microsoft.Office.Interop.Word.Documents docs2 = appWord.Documents;
            // Opening the cover makes it the active document, so appWord.Selection below points
            // into it.
            oWordDoc = docs2.Open(ref FmDocFile, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
            PrileRia.Model.Splash.SplashScreen.SetTitleString("正在生成招标文件文字部分");
            PrileRia.Model.Splash.SplashScreen.SetCommentaryString("12%");
            PrileRia.Model.Splash.SplashScreen.BeginDisplay();
            object Link = false;
            object Attached = false;
            object DisplayAsIcon = false;
            // EndKey with wdLine moves the selection to the end of its current line before each
            // break and insert.
            object thisUnit = Microsoft.Office.Interop.Word.WdUnits.wdLine;
            object wdBreakType1 = Microsoft.Office.Interop.Word.WdBreakType.wdSectionBreakNextPage;
            object wdBreakType2 = Microsoft.Office.Interop.Word.WdBreakType.wdSectionBreakContinuous;
            try
            {
                foreach (KeyValuePair<string, string> kv in arrFile)
                {
                    // Files that no longer exist are skipped without any message.
                    if (File.Exists(kv.Value))
                    {
                        appWord.Selection.EndKey(ref thisUnit, ref missing);
                        // Entries keyed "NoNext_" get a continuous section break, so a user file
                        // follows its chapter template on the same page. Every other entry gets a
                        // next-page section break, so each chapter starts on a new page.
                        if (kv.Key.StartsWith("NoNext_"))
                            appWord.Selection.InsertBreak(ref wdBreakType2);
                        else
                            appWord.Selection.InsertBreak(ref wdBreakType1);
                        appWord.Selection.InsertFile(kv.Value, ref missing, ref Link, ref Attached, ref DisplayAsIcon);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any interop failure while merging is shown to the user as a warning, and the
                // method returns false before any save.
                CommonMessageBox.ShowWarning("生成招标正文错误（合并文件）！详细信息：" + ex.ToString());
                return false;
            }
            #endregion
            PrileRia.Model.Splash.SplashScreen.SetTitleString("正在生成招标文件文字部分");
            PrileRia.Model.Splash.SplashScreen.SetCommentaryString("15%");
            PrileRia.Model.Splash.SplashScreen.BeginDisplay();

            #region 其他条款
            // The target path is boxed here because SaveAs takes ref object. The document is saved
            // in .doc format only after every fill step succeeds.
            object FileName = outWordFileName;
            object FileFormat = Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatDocument;
            // Entry "inp1_10_7" holds a JSON array of B_QtTk. A JSON null becomes an empty list,
            // and Handle_QtTiaoKuan runs only when at least one item exists.
            HtmlEVal htmlEval = Global_ZB._Project.List_HtmlEVal.Find(o => o.Html_Id == "inp1_10_7");
            List<B_QtTk> Lst_B_QtTk = new List<B_QtTk>();
            if (htmlEval != null)
            {
                String tmp_Value = htmlEval.Html_Value;
                Lst_B_QtTk = Newtonsoft.Json.JsonConvert.DeserializeObject<List<B_QtTk>>(tmp_Value);
                if (Lst_B_QtTk == null)
                    Lst_B_QtTk = new List<B_QtTk>();
                if (Lst_B_QtTk.Count > 0)
                {                    
                    try
                    {
                        Handle_QtTiaoKuan(Lst_B_QtTk, ref appWord, ref oWordDoc);
                    }
                    catch (Exception ex)
                    {
                        CommonMessageBox.ShowWarning("生成招标正文错误（其他条款）！详细信息：" + ex.ToString());
                        return false;
                    }
                }
            }

            #endregion
            PrileRia.Model.Splash.SplashScreen.SetTitleString("正在生成招标文件文字部分");
            PrileRia.Model.Splash.SplashScreen.SetCommentaryString("20%");
            PrileRia.Model.Splash.SplashScreen.BeginDisplay();
            //检查是否处理必选项(施工组织设计、评价标准)
            try
            {
                // ValiData.SG_Analysis runs before Handle_Sgzzsj. An exception from it stops
                // document generation with a warning.
                ValiData.SG_Analysis();
            }
            catch (Exception ex)
            {
                CommonMessageBox.ShowWarning("生成招标正文错误（施工组织设计）！详细信息：" + ex.ToString());
                return false;
            }

            PrileRia.Model.Splash.SplashScreen.SetTitleString("正在生成招标文件文字部分");
            PrileRia.Model.Splash.SplashScreen.SetCommentaryString("22%");
            PrileRia.Model.Splash.SplashScreen.BeginDisplay();
            // Handle_Sgzzsj shows its own error message and returns false, so this line only
            // passes the failure on.
            if (Handle_Sgzzsj(ref appWord, ref oWordDoc) == false) return false;

            PrileRia.Model.Splash.SplashScreen.SetTitleString("正在生成招标文件文字部分");
            PrileRia.Model.Splash.SplashScreen.SetCommentaryString("24%");
            PrileRia.Model.Splash.SplashScreen.BeginDisplay();
            try
            {
                // Handle_CadFile catches its own exceptions and shows a message, so it returns
                // normally even on error and this catch sees nothing from it.
                Handle_CadFile(ref appWord, ref oWordDoc);
            }
            catch (Exception ex)
            {
                CommonMessageBox.ShowWarning("生成招标正文错误（图纸）！详细信息：" + ex.ToString());
                return false;
            }
            PrileRia.Model.Splash.SplashScreen.SetTitleString("正在生成招标文件文字部分");
            PrileRia.Model.Splash.SplashScreen.SetCommentaryString("26%");
            PrileRia.Model.Splash.SplashScreen.BeginDisplay();
            try
            {
                // A false result from Handle_GCLQD_Qtsm, after it has shown its own message, stops
                // generation before the field binding.
                if (Handle_GCLQD_Qtsm(ref appWord, ref oWordDoc) == false) return false;
            }
            catch (Exception ex)
            {
                CommonMessageBox.ShowWarning("生成招标正文错误（工程量清单节点中的其他说明）！详细信息：" + ex.ToString());
                return false;
            }
            PrileRia.Model.Splash.SplashScreen.SetTitleString("正在生成招标文件文字部分");
            PrileRia.Model.Splash.SplashScreen.SetCommentaryString("28%");
            PrileRia.Model.Splash.SplashScreen.BeginDisplay();

            #region 正文二数据绑定

            try
            {
                // Field binding runs after every table fill, and a false result stops the method
                // before the save.
                if (WordOp.BindWordFieldValue(ref oWordDoc) == false) return false;
            }
            catch (Exception ex)
            {
                CommonMessageBox.ShowWarning("生成招标正文错误（正文处理）！详细信息：" + ex.ToString());
                return false;
            }
            
            #endregion

            PrileRia.Model.Splash.SplashScreen.SetTitleString("正在生成招标文件文字部分");
            PrileRia.Model.Splash.SplashScreen.SetCommentaryString("30%");
            PrileRia.Model.Splash.SplashScreen.BeginDisplay();
            // The first table of contents is rebuilt and renumbered after all content is inserted.
            // Create_ZB_PDF later reads its text for outline page numbers, so it must reflect the
            // final layout.
            oWordDoc.TablesOfContents[1].Update();
            oWordDoc.TablesOfContents[1].UpdatePageNumbers();

            oWordDoc.SaveAs(ref FileName, ref FileFormat,
                              ref missing, ref missing, ref missing,
                              ref missing, ref missing, ref missing, ref missing,
                              ref missing, ref missing, ref missing, ref missing,
                              ref missing, ref missing, ref missing);

            Common_Word.CloseWord(ref appWord, ref oWordDoc, false);
            // Every file listed in arrFile is deleted after the save, including the copied user
            // files. The cover document is not in arrFile; the caller deletes it through
            // FmDocFullPath.
            foreach (KeyValuePair<string, string> kv in arrFile)
            {
                if (File.Exists(kv.Value))
                    File.Delete(kv.Value);
            }
            arrFile = null;
            return true;
        }

        /// <summary>
        /// 处理招标中文中的其他条款
        /// </summary>
        /// <param name="Lst_B_QtTk"></param>
        private void Handle_QtTiaoKuan(List<B_QtTk> Lst_B_QtTk, ref Microsoft.Office.Interop.Word.Application _WordApplication, ref Microsoft.Office.Interop.Word.Document _WordDocument)
        {
            // Works only on the document's first table, and nothing happens if there are no
            // tables. Filling starts at the table's last row, which is selected so the row insert
            // below goes beneath it.
            if (_WordDocument.Tables.Count > 0)
            {
                Microsoft.Office.Interop.Word.Table table = _WordDocument.Tables[1];
                int rowIdx = table.Rows.Count;
                table.Rows[rowIdx].Select();
                if (Lst_B_QtTk.Count > 0)
                {
                    // One row already exists, so only Count - 1 rows are added. For example, with
                    // 3 items and a table of 5 rows, 2 rows are inserted and rows 5, 6 and 7 are
                    // filled.
                    if (Lst_B_QtTk.Count > 1)
                    {
                        object Rows_Count = Lst_B_QtTk.Count - 1;
                        _WordApplication.Selection.InsertRowsBelow(ref Rows_Count);
                    }
                    foreach (B_QtTk bqt in Lst_B_QtTk)
                    {
                        // Each item fills three cells (trID, TKMC, BLNR) in red with a single
                        // underline. The third cell copies the font size of the second cell in the
                        // same row.
                        table.Cell(rowIdx, 1).Range.Text = bqt.trID;
                        table.Cell(rowIdx, 1).Range.Font.Color = Microsoft.Office.Interop.Word.WdColor.wdColorRed;
                        table.Cell(rowIdx, 1).Range.Font.Underline = Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineSingle;
                        table.Cell(rowIdx, 2).Range.Text = bqt.TKMC;
                        table.Cell(rowIdx, 2).Range.Font.Color = Microsoft.Office.Interop.Word.WdColor.wdColorRed;
                        table.Cell(rowIdx, 2).Range.Font.Underline = Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineSingle;
                        table.Cell(rowIdx, 3).Range.Text = bqt.BLNR;
                        table.Cell(rowIdx, 3).Range.Font.Color = Microsoft.Office.Interop.Word.WdColor.wdColorRed;
                        table.Cell(rowIdx, 3).Range.Font.Underline = Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineSingle;
                        table.Cell(rowIdx, 3).Range.Font.Size = table.Cell(rowIdx, 2).Range.Font.Size;
                        rowIdx++;
                    }
                }
            }
        }

        /// <summary>
        /// 处理招标中文中的施工组织设计
        /// </summary>
        /// <returns></returns>
        private bool Handle_Sgzzsj(ref Microsoft.Office.Interop.Word.Application _WordApplication, ref Microsoft.Office.Interop.Word.Document _WordDocument)
        {
            try
            {
                Microsoft.Office.Interop.Word.Table table = null;

                int rowIdx = 0;
                object Rows_Count = null;
                int NO = 0;
                String PageNum = "";
                String piaofen = "0";
                // The target table is the document's second table, and the start row depends on
                // PBFF. PBFF values other than 3 and 2 leave the document unchanged and return
                // true.
                List<PrileRia.Model.EntityZB.SG_PingShenBiaoZhun> Lst_SG_PingShenBiaoZhun = Global_ZB._Project._Lst_SG_PingShenBiaoZhun;

                if (Global_ZB._Project._BasicInfo.PBFF == 3)
                {
                    // For PBFF 3, filling starts at row 37, beginning from column 3.
                    rowIdx = 37;
                    if (Lst_SG_PingShenBiaoZhun != null && Lst_SG_PingShenBiaoZhun.Count > 0)
                    {
                        table = _WordDocument.Tables[2];
                        table.Cell(rowIdx, 3).Select();
                        // For more than one item, Count - 1 rows are inserted below the selected
                        // row. Columns 1 and 2 are then merged from the start row to the last new
                        // row, so every item shares one label cell. For example, 4 items insert 3
                        // rows and merge rows 37 to 40.
                        if (Lst_SG_PingShenBiaoZhun.Count > 1)
                        {
                            Rows_Count = Lst_SG_PingShenBiaoZhun.Count - 1;
                            _WordApplication.Selection.InsertRowsBelow(ref Rows_Count);
                            table.Cell(rowIdx, 1).Merge(table.Cell(rowIdx + Convert.ToInt32(Rows_Count), 1));
                            table.Cell(rowIdx, 2).Merge(table.Cell(rowIdx + Convert.ToInt32(Rows_Count), 2));
                        }
                        NO = 0;
                        foreach (SG_PingShenBiaoZhun bt in Lst_SG_PingShenBiaoZhun)
                        {
                            // For PBFF 3, each item writes PinShenYinShu in column 3 and
                            // PinShenBiaoZhun in column 4, both in red.
                            table.Cell(rowIdx + NO, 3).Range.Text = bt.PinShenYinShu;
                            table.Cell(rowIdx + NO, 3).Range.Font.Color = Microsoft.Office.Interop.Word.WdColor.wdColorRed;
                            table.Cell(rowIdx + NO, 4).Range.Text = bt.PinShenBiaoZhun;
                            table.Cell(rowIdx + NO, 4).Range.Font.Color = Microsoft.Office.Interop.Word.WdColor.wdColorRed;
                            NO++;
                        }
                        rowIdx += NO;
                    }
                    else
                    {
                        rowIdx = rowIdx + 1;
                    }
                }
                else if (Global_ZB._Project._BasicInfo.PBFF == 2)
                {
                    // For PBFF 2, filling starts at row 40.
                    rowIdx = 40;
                    if (Lst_SG_PingShenBiaoZhun != null && Lst_SG_PingShenBiaoZhun.Count > 0)
                    {
                        table = _WordDocument.Tables[2];
                        table.Cell(rowIdx, 3).Select();
                        if (Lst_SG_PingShenBiaoZhun.Count > 1)
                        {
                            Rows_Count = Lst_SG_PingShenBiaoZhun.Count - 1;
                            _WordApplication.Selection.InsertRowsBelow(ref Rows_Count);
                            // Unlike the PBFF 3 branch, this merge starts two rows above the start
                            // row. For example, 3 items insert rows 41 and 42, and columns 1 and 2
                            // are merged from row 38 to row 42.
                            table.Cell(rowIdx - 2, 1).Merge(table.Cell(rowIdx + Convert.ToInt32(Rows_Count), 1));
                            table.Cell(rowIdx - 2, 2).Merge(table.Cell(rowIdx + Convert.ToInt32(Rows_Count), 2));
                        }
                        NO = 0;
                        foreach (SG_PingShenBiaoZhun bt in Lst_SG_PingShenBiaoZhun)
                        {
                            // A null PinShenBiaoZhun is replaced with an empty string so the
                            // concatenation and ToString below do not fail.
                            if (bt.PinShenBiaoZhun == null) bt.PinShenBiaoZhun = "";
                            table.Cell(rowIdx + NO, 3).Range.Text = bt.PinShenYinShu;
                            table.Cell(rowIdx + NO, 3).Range.Font.Color = Microsoft.Office.Interop.Word.WdColor.wdColorRed;
                            // SG_PingFenBiaoZhunFangShi decides the text of column 6 and the value
                            // of column 4. With 2, column 6 gets the lower and upper bounds and
                            // column 4 gets QuJian_2. With 6, column 6 gets five graded values and
                            // column 4 gets QuJian_5. With any other value, column 4 keeps the
                            // initial "0".
                            if (Global_ZB._Project._BasicInfo.SG_PingFenBiaoZhunFangShi == 2)
                            {
                                PageNum = bt.PinShenBiaoZhun + "，下区间：" + bt.QuJian_1 + "分，上区间：" + bt.QuJian_2 + "分";
                                piaofen = bt.QuJian_2.ToString();
                            }
                            else if (Global_ZB._Project._BasicInfo.SG_PingFenBiaoZhunFangShi == 6)
                            {
                                PageNum = bt.PinShenBiaoZhun + "(等级分：优：" + bt.QuJian_5 + "；良：" + bt.QuJian_4 + "；一般：" + bt.QuJian_3 + "；差：" + bt.QuJian_2 + "；无：" + bt.QuJian_1 + ")";
                                piaofen = bt.QuJian_5.ToString();
                            }
                            else
                            {
                                PageNum = bt.PinShenBiaoZhun.ToString();
                            }
                            table.Cell(rowIdx + NO, 4).Range.Text = piaofen;
                            table.Cell(rowIdx + NO, 4).Range.Font.Color = Microsoft.Office.Interop.Word.WdColor.wdColorRed;
                            // Column 5 shows the item's own PageNum property. The local string
                            // named PageNum, which holds the description text built above, goes
                            // into column 6.
                            table.Cell(rowIdx + NO, 5).Range.Text = bt.PageNum.ToString();
                            table.Cell(rowIdx + NO, 5).Range.Font.Color = Microsoft.Office.Interop.Word.WdColor.wdColorRed;
                            table.Cell(rowIdx + NO, 6).Range.Text = PageNum;
                            table.Cell(rowIdx + NO, 6).Range.Font.Color = Microsoft.Office.Interop.Word.WdColor.wdColorRed;

                            NO++;
                        }
                        rowIdx += NO;
                    }
                    else
                    {
                        rowIdx = rowIdx + 1;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any interop or data error is shown to the user and turned into false, which
                // CreateZBZWBase treats as a stop.
                CommonMessageBox.ShowMessage("处理招标中文中的施工组织设计错误", ex);
                return false;
            }
        }

        /// <summary>
        /// 处理招标中文中的图纸信息
        /// </summary>
        private void Handle_CadFile(ref Microsoft.Office.Interop.Word.Application _WordApplication, ref Microsoft.Office.Interop.Word.Document _WordDocument)
        {
            try
            {
                Microsoft.Office.Interop.Word.Table table = null;
                int rowIdx = 0;
                object Rows_Count = null;
                int NO = 0;
                
                Common_File.WriteLog("FiveSection:1");
                // The drawing list is filled only when entry "inp0500013" has the value "1". The
                // WriteLog calls mark how far the method got.
                HtmlEVal htmlEval = Global_ZB._Project.List_HtmlEVal.Find(o => o.Html_Id == "inp0500013"); //大型公共建筑（图文并茂的大型公共建筑）
                if (htmlEval != null && htmlEval.Html_Value == "1")
                {
                    Common_File.WriteLog("FiveSection:2");
                    htmlEval = Global_ZB._Project.List_HtmlEVal.Find(o => o.Html_Id == "drawings");
                    Common_File.WriteLog("FiveSection:3");
                    if (htmlEval != null)
                    {
                        Common_File.WriteLog("FiveSection:4");
                        Newtonsoft.Json.Linq.JArray ja = new Newtonsoft.Json.Linq.JArray();
                        try
                        {
                            // If the "drawings" value cannot be parsed or is not a JSON array, ja
                            // stays the empty array created above and no rows are produced. A JSON
                            // null makes ja null, and everything below is skipped.
                            ja = (Newtonsoft.Json.Linq.JArray)Newtonsoft.Json.JsonConvert.DeserializeObject(htmlEval.Html_Value);
                        }
                        catch
                        { }
                        Common_File.WriteLog("FiveSection:5");
                        System.Data.DataTable table2 = new System.Data.DataTable();
                        table2.Columns.Add("filename");
                        table2.Columns.Add("type");
                        table2.Columns.Add("size");
                        table2.Columns.Add("beizhu");
                        Common_File.WriteLog("FiveSection:6");
                        if (ja != null)
                        {
                            foreach (Newtonsoft.Json.Linq.JToken data in ja)
                            {
                                // Each array element must have a "data" list of Drawings and a
                                // "listName". Each file row joins listName, a backslash, FileName
                                // and FileType with no separator between the last two. The remarks
                                // column is left empty.
                                List<PrileRia.Model.EntityZB.Drawings> Drawings = Newtonsoft.Json.JsonConvert.DeserializeObject<List<PrileRia.Model.EntityZB.Drawings>>(data["data"].ToString());
                                Drawings.ForEach(Drawing => {
                                    table2.Rows.Add(data["listName"].ToString() + "\\" + Drawing.FileName + Drawing.FileType, Drawing.FileType, Drawing.FileSize, "");
                                });
                            }
                            Common_File.WriteLog("FiveSection:7");                            
                            foreach (Microsoft.Office.Interop.Word.Field fiel in _WordDocument.Fields)
                            {
                                Common_File.WriteLog("FiveSection:8_" + fiel.Result.Text);
                                // The target is an embed field whose result text is exactly
                                // "inp0900025"; its first table receives the rows. Every matching
                                // field in the document is filled the same way.
                                if (fiel.Type == Microsoft.Office.Interop.Word.WdFieldType.wdFieldEmbed && fiel.Result.Text == "inp0900025")
                                {
                                    table = fiel.Result.Tables[1];
                                    // Row 2 is the first data row, and only count - 1 rows are
                                    // inserted below it. For example, 3 drawings add rows 3 and 4.
                                    if (table2.Rows.Count > 1)
                                    {
                                        table.Cell(2, 3).Select();
                                        Rows_Count = table2.Rows.Count - 1;
                                        _WordApplication.Selection.InsertRowsBelow(ref Rows_Count);
                                    }
                                    Common_File.WriteLog("FiveSection:82_");
                                    NO = 0;
                                    rowIdx = 2;
                                    foreach (System.Data.DataRow dr in table2.Rows)
                                    {
                                        // Column 1 gets a running number starting at 1. Columns 2
                                        // to 5 get the four DataTable columns in order. Every cell
                                        // is red text with a black single underline.
                                        table.Cell(rowIdx + NO, 1).Range.Text = (NO + 1).ToString();
                                        table.Cell(rowIdx + NO, 1).Range.Font.Color = Microsoft.Office.Interop.Word.WdColor.wdColorRed;
                                        table.Cell(rowIdx + NO, 1).Range.Font.Underline = Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineSingle;
                                        table.Cell(rowIdx + NO, 1).Range.Font.UnderlineColor = Microsoft.Office.Interop.Word.WdColor.wdColorBlack;


                                        table.Cell(rowIdx + NO, 2).Range.Text = dr[0].ToString();
                                        table.Cell(rowIdx + NO, 2).Range.Font.Color = Microsoft.Office.Interop.Word.WdColor.wdColorRed;
                                        table.Cell(rowIdx + NO, 2).Range.Font.Underline = Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineSingle;
                                        table.Cell(rowIdx + NO, 2).Range.Font.UnderlineColor = Microsoft.Office.Interop.Word.WdColor.wdColorBlack;


                                        table.Cell(rowIdx + NO, 3).Range.Text = dr[1].ToString();
                                        table.Cell(rowIdx + NO, 3).Range.Font.Color = Microsoft.Office.Interop.Word.WdColor.wdColorRed;
                                        table.Cell(rowIdx + NO, 3).Range.Font.Underline = Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineSingle;
                                        table.Cell(rowIdx + NO, 3).Range.Font.UnderlineColor = Microsoft.Office.Interop.Word.WdColor.wdColorBlack;


                                        table.Cell(rowIdx + NO, 4).Range.Text = dr[2].ToString();
                                        table.Cell(rowIdx + NO, 4).Range.Font.Color = Microsoft.Office.Interop.Word.WdColor.wdColorRed;
                                        table.Cell(rowIdx + NO, 4).Range.Font.Underline = Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineSingle;
                                        table.Cell(rowIdx + NO, 4).Range.Font.UnderlineColor = Microsoft.Office.Interop.Word.WdColor.wdColorBlack;


                                        table.Cell(rowIdx + NO, 5).Range.Text = dr[3].ToString();
                                        table.Cell(rowIdx + NO, 5).Range.Font.Color = Microsoft.Office.Interop.Word.WdColor.wdColorRed;
                                        table.Cell(rowIdx + NO, 5).Range.Font.Underline = Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineSingle;
                                        table.Cell(rowIdx + NO, 5).Range.Font.UnderlineColor = Microsoft.Office.Interop.Word.WdColor.wdColorBlack;                                    
                                        NO++;
                                    }
                                    Common_File.WriteLog("FiveSection:83s");
                                }
                                else
                                {

                                }
                            }
                        }                       
                    }
                }                
            }
            catch (Exception ex)
            {
                // Errors are shown but not rethrown, so generation goes on without the drawing
                // list.
                CommonMessageBox.ShowMessage("处理招标中文中的图纸信息错误", ex);
            }
        }
        /// <summary>
        /// 处理招标中文中的工程量清单节点中的其他说明
        /// </summary>
        /// <returns></returns>
        private bool Handle_GCLQD_Qtsm(ref Microsoft.Office.Interop.Word.Application _WordApplication, ref Microsoft.Office.Interop.Word.Document _WordDocument)
        {
            try
            {
                Microsoft.Office.Interop.Word.Table table = null;
                int rowIdx = 0;
                object Rows_Count = null;
                int NO = 0;
                // A null project list is treated as empty. A matching table is then left as it is,
                // because nothing is inserted or written.
                List<GCLQD_Qtsm> Lst_GCLQD_Qtsm = Global_ZB._Project.List_GCLQD_Qtsm;
                if (Lst_GCLQD_Qtsm == null)
                    Lst_GCLQD_Qtsm = new List<GCLQD_Qtsm>();
                foreach (Microsoft.Office.Interop.Word.Field fiel in _WordDocument.Fields)
                {
                    Common_File.WriteLog("Handle_GCLQD_Qtsm:8_" + fiel.Result.Text);
                    // As in Handle_CadFile, the target is an embed field whose result text is
                    // "inp0400102", and its first table is filled from row 2.
                    if (fiel.Type == Microsoft.Office.Interop.Word.WdFieldType.wdFieldEmbed && fiel.Result.Text == "inp0400102")
                    {
                        table = fiel.Result.Tables[1];
                        // The template's single data row holds the first item, so only Count - 1
                        // rows are inserted below row 2.
                        if (Lst_GCLQD_Qtsm.Count > 1)
                        {
                            table.Cell(2, 3).Select();
                            Rows_Count = Lst_GCLQD_Qtsm.Count - 1;
                            _WordApplication.Selection.InsertRowsBelow(ref Rows_Count);
                        }
                        Common_File.WriteLog("Handle_GCLQD_Qtsm:82_");
                        NO = 0;
                        rowIdx = 2;
                        foreach (GCLQD_Qtsm gcl_qtsm in Lst_GCLQD_Qtsm)
                        {
                            // Each item fills five columns in order: Xh, CLSBMingCheng,
                            // JiShuBiaoZhun, PinPai and BeiZhu, formatted like the drawing rows. A
                            // null value in any of these throws and lands in the catch below.
                            table.Cell(rowIdx + NO, 1).Range.Text = gcl_qtsm.Xh.ToString();
                            table.Cell(rowIdx + NO, 1).Range.Font.Color = Microsoft.Office.Interop.Word.WdColor.wdColorRed;
                            table.Cell(rowIdx + NO, 1).Range.Font.Underline = Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineSingle;
                            table.Cell(rowIdx + NO, 1).Range.Font.UnderlineColor = Microsoft.Office.Interop.Word.WdColor.wdColorBlack;

                            table.Cell(rowIdx + NO, 2).Range.Text = gcl_qtsm.CLSBMingCheng.ToString();
                            table.Cell(rowIdx + NO, 2).Range.Font.Color = Microsoft.Office.Interop.Word.WdColor.wdColorRed;
                            table.Cell(rowIdx + NO, 2).Range.Font.Underline = Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineSingle;
                            table.Cell(rowIdx + NO, 2).Range.Font.UnderlineColor = Microsoft.Office.Interop.Word.WdColor.wdColorBlack;

                            table.Cell(rowIdx + NO, 3).Range.Text = gcl_qtsm.JiShuBiaoZhun.ToString();
                            table.Cell(rowIdx + NO, 3).Range.Font.Color = Microsoft.Office.Interop.Word.WdColor.wdColorRed;
                            table.Cell(rowIdx + NO, 3).Range.Font.Underline = Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineSingle;
                            table.Cell(rowIdx + NO, 3).Range.Font.UnderlineColor = Microsoft.Office.Interop.Word.WdColor.wdColorBlack;

                            table.Cell(rowIdx + NO, 4).Range.Text = gcl_qtsm.PinPai.ToString();
                            table.Cell(rowIdx + NO, 4).Range.Font.Color = Microsoft.Office.Interop.Word.WdColor.wdColorRed;
                            table.Cell(rowIdx + NO, 4).Range.Font.Underline = Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineSingle;
                            table.Cell(rowIdx + NO, 4).Range.Font.UnderlineColor = Microsoft.Office.Interop.Word.WdColor.wdColorBlack;

                            table.Cell(rowIdx + NO, 5).Range.Text = gcl_qtsm.BeiZhu.ToString();
                            table.Cell(rowIdx + NO, 5).Range.Font.Color = Microsoft.Office.Interop.Word.WdColor.wdColorRed;
                            table.Cell(rowIdx + NO, 5).Range.Font.Underline = Microsoft.Office.Interop.Word.WdUnderline.wdUnderlineSingle;
                            table.Cell(rowIdx + NO, 5).Range.Font.UnderlineColor = Microsoft.Office.Interop.Word.WdColor.wdColorBlack;

                            NO++;
                        }
                        Common_File.WriteLog("Handle_GCLQD_Qtsm:83s");
                    }
                    else
                    {

                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // The error is shown and false is returned, which makes CreateZBZWBase return
                // false.
                CommonMessageBox.ShowMessage("处理招标中文中的工程量清单节点中的其他说明错误", ex);
                return false;
            }
        }
    }
}
