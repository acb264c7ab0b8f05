/*
 * Creates, opens, saves and snapshots the project held in Global_ZB._Project. OpenFile extracts an
 * archive into a folder named by a new GUID, reads ZB.HPZB2 from it, passes the text through
 * Common_Compress.Handle2Str and deserializes the project. SaveFile goes the other way: it
 * serializes the project, passes the text through Handle2File unless the IsDebug setting is 1,
 * writes ZB.HPZB2 into the TempFileName folder and compresses that folder to the target path.
 * NewFile and OpenFile both finish by loading the replacement-rule XML through Init_Html2Word.
 * ZB2DY switches the project to a 答疑 file and stores copies of its current data in the _Old
 * fields.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Web.UI.WebControls.WebParts;
using System.Windows.Forms;
using System.Xml;
using PrileRia.Model.EntityZB;
using PrileRia.Model.Splash;
using Newtonsoft.Json;

namespace PrileRia.Model.ZB
{
    using PrileRia.Model.EntityZB.FuJian;

    ///<summary>
    /// 对DOM元素的操作
    ///</summary>
    public class FileOp
    {



        /// <summary>
        /// An already loaded project is kept. A new one is created only when none exists, and the
        /// rule XML is reloaded either way.
        /// </summary>
        public void NewFile()
        {
            if (Global_ZB._Project == null)
            {

                Global_ZB._Project = new Project();

            }
            Init_Html2Word();
           
        }

        public void ZB2DY()
        {
            Global_ZB._Project._IsDY = true;   //是否生成答疑文件
            Global_ZB._Project.IsBuildZBTemplatePDF = false;


            // Each _Old field is built by a JSON round trip, which yields new objects separate
            // from the current ones. BasicInfo is read into BasicInfo_Old, so values carry over by
            // matching property names.
            Global_ZB._Project._BasicInfo_Old = JsonConvert.DeserializeObject<BasicInfo_Old>(CommonUtils.DataTable2Json(Global_ZB._Project._BasicInfo));

            Global_ZB._Project.List_HtmlEVal_Old =JsonConvert.DeserializeObject<List<HtmlEVal>>(CommonUtils.DataTable2Json(Global_ZB._Project.List_HtmlEVal));
            Global_ZB._Project._ZhengWen_Old = JsonConvert.DeserializeObject<ZhengWen>(CommonUtils.DataTable2Json(Global_ZB._Project._ZhengWen));
            Global_ZB._Project._GongChengLiangQD_Old = JsonConvert.DeserializeObject<GongChengLiangQD>(CommonUtils.DataTable2Json(Global_ZB._Project._GongChengLiangQD));


            Global_ZB._Project._ZongShuoMingBianZhi_Old = JsonConvert.DeserializeObject<ZongShuoMingBianZhi>(CommonUtils.DataTable2Json(Global_ZB._Project._ZongShuoMingBianZhi));
            Global_ZB._Project._ZhiYeYingZhang_Old = JsonConvert.DeserializeObject<ZhiYeYingZhang>(CommonUtils.DataTable2Json(Global_ZB._Project._ZhiYeYingZhang));

            Global_ZB._Project._Lst_SG_PingShenBiaoZhun_Old = JsonConvert.DeserializeObject<List<SG_PingShenBiaoZhun>>(CommonUtils.DataTable2Json(Global_ZB._Project._Lst_SG_PingShenBiaoZhun));

        }

        /// <summary>
        /// 保存文件
        /// </summary>
        public void SaveAsCurrentFile() {
            
         // The first splash is shown and closed straight away, before the dialog opens; a second
         // display at 60% wraps the actual save.
         SplashScreen.SetTitleString("正在保存工程");
         SplashScreen.SetCommentaryString("40%");
         SplashScreen.BeginDisplay();
         SplashScreen.EndDisplay();
            // The extension follows _IsDY, which ZB2DY sets to true.
            const string exhpzb = "HPZB"; ///ValviNor ZhaoBiao
            const string exhpdy = "HPDY"; ///ValviNor DaYi   答疑文件后缀
            SaveFileDialog mySaveFileDialog = new SaveFileDialog();
            // The default file name is the section number, a hyphen, then the project name.
            mySaveFileDialog.FileName = Global_ZB._Project._BasicInfo.BiaoDuanBianHao + "-" + Global_ZB._Project._BasicInfo.ProjectName;
            if (Global_ZB._Project._IsDY)
            {
                mySaveFileDialog.DefaultExt = exhpdy;
                mySaveFileDialog.Filter = "保存答疑文件(*." + exhpdy + ")|*." + exhpdy;
            }
            else
            {
                mySaveFileDialog.DefaultExt = exhpzb;
                mySaveFileDialog.Filter = "保存招标文件(*." + exhpzb + ")|*." + exhpzb;
            }

            // Cancelling leaves the project and its FileFullPath unchanged.
            if (mySaveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            SplashScreen.SetTitleString("正在保存工程");
            SplashScreen.SetCommentaryString("60%");
            SplashScreen.BeginDisplay();
            string SaveFullPathName = mySaveFileDialog.FileName;

            bool saved;
            // The finally block closes the splash even if SaveFile throws; the exception still
            // propagates to the caller.
            try
            {
                saved = SaveFile(SaveFullPathName);
            }
            finally
            {
                SplashScreen.EndDisplay();
            }
            if (saved)
            {
                // FileFullPath is updated only when compression reports success.
                Global_ZB._Project.FileFullPath = SaveFullPathName;
                CommonMessageBox.ShowInformation("保存成功！");
            }
            else { 
                CommonMessageBox.ShowMessage("文件压缩失败！请点击“生成标书”重新生成！");
            }
        }
        public void Init_Html2Word()
        {
           
            string fullFileName = "";

            // The rule file is copied from resources into the project's temp folder under a random
            // name, loaded into memory and then deleted, so only the in-memory XmlDocument
            // remains.
            fullFileName = CommonUtils.FilePathCombine(Global_ZB._Project.TempFileName, CommonUtils.NewGuid() + ".xml");

            //生成替换规则文件
            CommonUtils.CopyFileFromResources("", "SourceZB.HtmlToWord.xml", fullFileName, true);
            Global_ZB._Project.xmld_Html2Word = new XmlDocument();
            Global_ZB._Project.xmld_Html2Word.Load(fullFileName);
            Common_File.FileDelete(fullFileName, true);
        }
        public void OpenFile(string FullPathName)
        {
            // When IsDebug is 1, every open reuses the same folder name instead of a fresh GUID.
            string uniqueFolderName = CommonUtils.NewGuid();
            if (ConfigurationManager.AppSettings["IsDebug"] == "1")   //如果是调试版本
                uniqueFolderName = "12345";

            string tempUnCompress_Folder_ZB = CommonUtils.FilePathCombine(uniqueFolderName, "");
            //解压到临时目录
            CommonUtils.UnCompress7zZip(FullPathName, tempUnCompress_Folder_ZB, string.Empty);

            // The archive must contain ZB.HPZB2 at its root for the read below.
            string zbFullName = tempUnCompress_Folder_ZB + "\\ZB.HPZB2";

            string str = CommonUtils.ReadFile_FromAbsolutePath(zbFullName);

            str = Common_Compress.Handle2Str(str);


            // The deserialized project replaces the shared one. TempFileName then points at the
            // extraction folder so SaveFile writes back there, and FileFullPath points at the
            // opened archive.
            Global_ZB._Project = JsonConvert.DeserializeObject<Project>(str);
            Global_ZB._Project.TempFileName = uniqueFolderName;
            Global_ZB._Project.FileFullPath = FullPathName;
            Init_Html2Word();
        }

        /// <summary>
        /// 保存文件工程，写ZB.HPZB2+zip+改扩展名  
        /// </summary>
        /// <returns></returns>
        public bool SaveFile(string SaveFullPathName)
        {
            // TempFileName is used as a folder name here, in the form OpenFile sets it.
            string tempFolderName = Global_ZB._Project.TempFileName;// -》 就是临时文件夹名称
            string fileName = "ZB.HPZB2";

            string zbFileName = CommonUtils.FilePathCombine(tempFolderName, fileName);
            // 先写文件到配置的工程目录中
            

            string str = CommonUtils.DataTable2Json(Global_ZB._Project);

            //  不是调试版本，则加密
            if (ConfigurationManager.AppSettings["IsDebug"] != "1")
                str = Common_Compress.Handle2File( str);

            // Any existing ZB.HPZB2 is deleted before the new text is written.
            if (System.IO.File.Exists(zbFileName))
                Common_File.FileDelete(zbFileName, true);
            CommonUtils.WriteFile(str, zbFileName);


            //压缩并保存文件，保存为新的文件名
            string srcFolder = CommonUtils.FilePathCombine(tempFolderName, "");

            // The whole temp folder, with a trailing backslash, is compressed to the chosen path.
            // This return value is what SaveAsCurrentFile checks to report success or failure.
            return  Common_Compress.CompressRAR("", srcFolder + "\\", SaveFullPathName);

        }
    }
}
