/*
 * Manages the bid project held in Global_TB._Project: creating a new one, loading it from an
 * archive and writing it back. OpenFile unpacks the archive into a folder named by a fresh GUID,
 * deserializes FILE.EXT from it into a Project, and records that folder as TempFileName. SaveFile
 * later serializes the same Project into FILE.EXT inside that folder and compresses the whole
 * folder to the chosen path. New and opened projects both end with CopyTempFile, which fills
 * xmld_Temp from an embedded template only when it is missing or empty.
 */
using System.Windows.Forms;
using System.Xml;
using PrileRia.Model.EntityTB;
using PrileRia.Model.EntityTB.PBZB;
using PrileRia.Model.Splash;
using Newtonsoft.Json;

namespace PrileRia.Model.TB
{
    public class FileOp
    {

        /// <summary>
        /// Keeps a project that is already loaded and creates a Project only when none exists;
        /// either way the template document is then ensured.
        /// </summary>
        public void NewFile()
        {
            if (Global_TB._Project == null)
                Global_TB._Project = new Project();
            CopyTempFile();
        }


        /// <summary>
        /// 将投标清单拷贝至TB工程文件中
        /// </summary>
        public void CopyTempFile()
        {
            string strTempTBFullName = "";
            // Runs only when the template is absent or its InnerXml is empty, so a project that
            // already holds template content keeps it, and repeated calls do not reload it.
            if (Global_TB._Project.xmld_Temp == null || Global_TB._Project.xmld_Temp.InnerXml == "")
            {
                // The embedded resource is copied to a uniquely named .xml under TempFileName,
                // loaded, and then deleted, so only the in-memory XmlDocument remains.
                strTempTBFullName =
                    CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, CommonUtils.NewGuid() + ".xml");
                CommonUtils.CopyFileFromResources("", @"SourceTB.TBWJTemp.xml", strTempTBFullName, true);
                Global_TB._Project.xmld_Temp = new XmlDocument();
                Global_TB._Project.xmld_Temp.Load(strTempTBFullName);
                PrileRia.Model.Common_File.FileDelete(strTempTBFullName);
            }
        }


        public void SaveAsCurrentFile()
        {
            SplashScreen.SetTitleString("正在保存工程");
            SplashScreen.SetCommentaryString("40%");
            SplashScreen.BeginDisplay();
            SplashScreen.EndDisplay();
            string strExtension = "HPTB";

            SaveFileDialog sfg = new SaveFileDialog();
            ;
            sfg.DefaultExt = strExtension;
            sfg.Filter = "投标工程文件(*." + strExtension + ")|*." +
                         strExtension;
            // Cancelling the dialog returns before anything is written, and FileFullPath is left
            // unchanged.
            if (sfg.ShowDialog() != DialogResult.OK)
                return;

            {
                SplashScreen.SetTitleString("正在保存工程");
                SplashScreen.SetCommentaryString("60%");
                SplashScreen.BeginDisplay();

                string SaveFilePath = sfg.FileName;
                SaveFile(SaveFilePath);
                // FileFullPath is updated only after SaveFile returns, so a save that throws
                // leaves the previous path recorded.
                Global_TB._Project.FileFullPath = SaveFilePath;
                SplashScreen.EndDisplay();
                CommonMessageBox.ShowInformation("保存成功！");
            }
        }


        public void OpenFile(string FullPathName)
        {
            // The GUID serves as the extraction folder and later as the project's TempFileName, so
            // SaveFile writes back into the same folder.
            string temppath = CommonUtils.NewGuid();
            string Path = CommonUtils.FilePathCombine(temppath, "");
            CommonUtils.UnCompress7zZip(FullPathName, Path, string.Empty);
            string filepath = Path + @"\FILE.EXT";

            string content = CommonUtils.ReadFile_FromAbsolutePath(filepath);

            content = Common_Compress.Handle2Str(content);

            Global_TB._Project = JsonConvert.DeserializeObject<Project>(content);
            // TempFileName and FileFullPath are set after deserialization and overwrite whatever
            // the stored JSON contained.
            Global_TB._Project.TempFileName = temppath;
            Global_TB._Project.FileFullPath = FullPathName;

            // Init_SGZZJ runs on the freshly loaded project before the template is ensured.
            ZBFile.PBZB.Init_SGZZJ();

            FileOp op = new FileOp();
            op.CopyTempFile();
        }


        public void SaveFile(string SaveFullPathName)
        {
            string CachedSystemFolder = Global_TB._Project.TempFileName;
            string CacheFileName = "FILE.EXT";

            string CacheFullName = CommonUtils.FilePathCombine(CachedSystemFolder, CacheFileName);

            string Str_Ext = CommonUtils.DataTable2Json(Global_TB._Project);

            // Unless the IsDebug app setting is exactly "1" (a missing setting also counts as not
            // debug), the JSON is passed through Handle2File before it is written.
            if (System.Configuration.ConfigurationManager.AppSettings["IsDebug"] != "1")
            {
                Str_Ext = Common_Compress.Handle2File(Str_Ext);
            }
            // Any existing FILE.EXT is removed first, so the file holds only the new content.
            if (System.IO.File.Exists(CacheFullName))
                Common_File.FileDelete(CacheFullName);
            CommonUtils.WriteFile(Str_Ext, CacheFullName);


            //压缩文件夹
            string CachedZipPath = CommonUtils.FilePathCombine(CachedSystemFolder, "");
            // Compresses the whole cache folder, so other files kept there, such as the imported
            // list copy and its PDF, also go into the saved archive.
            Common_Compress.CompressRAR("", CachedZipPath + @"\", SaveFullPathName);
        }
    }
}
