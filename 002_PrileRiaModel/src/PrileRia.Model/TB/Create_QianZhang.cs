/*
 * Builds a bid's set of PDF documents by calling a fixed chain of generation steps on Create_PDF2,
 * each behind a splash screen that shows the stage and a percentage. All shared state lives in
 * Global_TB._Project. Nothing runs unless the project's basic info shows its online data was
 * downloaded. The 联合体 tender setting decides whether one optional step runs. A step that throws is
 * logged and reported and the method returns; a step that returns false clears
 * _QianZhangFiles.IsImport and stops the run.
 */
using System;
using System.Windows.Forms;
using PrileRia.Model.Splash;
using PrileRia.Model.NJCA;

namespace PrileRia.Model.TB
{
    public class Create_QianZhang
    {
        public void AnalysisFileToTempFile()
        {
        }

        public static void 保存网页上的InutValue的值(WebBrowser wb)
        {
        }

        /// <summary>
        /// Steps run strictly in order and the first failure ends the run. For example, if
        /// Create_SGZZSJ returns false, IsImport becomes 0 and neither the identity proof nor any
        /// later document is produced.
        /// </summary>
        public void Create_QianZhangFile()
        {
            //数据安全性检查
            if (System.Configuration.ConfigurationManager.AppSettings["IsDebug"] != "1")
            {
                // An empty device ID ends the run with a warning before any splash screen is
                // shown.
                if (HDGetIDCommon.GetDeviceID() == "")
                {
                    CommonMessageBox.ShowWarning("请先插入Key！");
                    return;
                }
            }
            // A project without downloaded online data is rejected here, in debug mode as well.
            if (!Global_TB._Project._BasicInfo.网上资料_IsDown)
            {
                CommonMessageBox.ShowWarning("当前工程还未下载网上资料，请插入key下载网上资料！");
                return;
            }
            // The percentage is plain display text, set before each step starts rather than
            // measured from the work done.
            SplashScreen.SetTitleString("正在生成投标文件封面");
            SplashScreen.SetCommentaryString("10%");
            SplashScreen.BeginDisplay();

            // Every step reuses this flag; each call overwrites it, and only the latest result is
            // tested.
            bool isSuccess = false;
            try
            {
                // Each step gets a new Create_PDF2 instance, so no instance state carries over
                // from one step to the next.
                isSuccess = new Create_PDF2().Create_TouBiaoFM();
            }
            catch (Exception ex)
            {
                // On an exception the method returns without touching IsImport or
                // IsBuildTemplatePDF; only this first step also switches the splash title to an
                // error text.
                PrileRia.Model.LogUtil.WriterExceptionLog("生成投标文件封面出错", ex);
                SplashScreen.SetTitleString("生成投标文件封面出错");
                CommonMessageBox.ShowWarning("生成投标文件封面出错");
                return;
            }

            if (isSuccess == false)
            {
                // A false result means the step failed without throwing, so IsImport is reset and
                // all remaining steps are skipped.
                Global_TB._Project._QianZhangFiles.IsImport = 0;
                return;
            }
            SplashScreen.SetTitleString("正在生成投标函");
            SplashScreen.SetCommentaryString("20%");
            SplashScreen.BeginDisplay();

            try
            {
                isSuccess = new Create_PDF2().Create_TouBiaoHan();
            }
            catch (Exception ex)
            {
                PrileRia.Model.LogUtil.WriterExceptionLog("生成投标函出错", ex);
                CommonMessageBox.ShowWarning("生成投标函出错");
                return;
            }

            if (isSuccess == false)
            {
                Global_TB._Project._QianZhangFiles.IsImport = 0;
                return;
            }
            SplashScreen.SetTitleString("正在生成施工组织设计");
            SplashScreen.SetCommentaryString("25%");
            SplashScreen.BeginDisplay();

            try
            {
                isSuccess = new Create_PDF2().Create_SGZZSJ();
            }
            catch (Exception ex)
            {
                PrileRia.Model.LogUtil.WriterExceptionLog("生成施工组织设计出错", ex);
                CommonMessageBox.ShowWarning("生成施工组织设计出错！");
                return;
            }

            if (isSuccess == false)
            {
                Global_TB._Project._QianZhangFiles.IsImport = 0;
                return;
            }
            SplashScreen.SetTitleString("正在生成法定代表人身份证明和授权委托书");
            SplashScreen.SetCommentaryString("30%");
            SplashScreen.BeginDisplay();

            try
            {
                isSuccess = new Create_PDF2().Create_FaRenSFZM();
            }
            catch (Exception ex)
            {
                PrileRia.Model.LogUtil.WriterExceptionLog("生成法定代表人身份证明和授权委托书出错", ex);
                CommonMessageBox.ShowWarning("生成法定代表人身份证明和授权委托书出错！");
                return;
            }
            if (isSuccess == false)
            {
                Global_TB._Project._QianZhangFiles.IsImport = 0;
                return;
            }

            // The joint-venture agreement is generated only when the tender accepts joint bids and
            // no agreement picture file name is set yet; otherwise progress jumps from 30% to 50%.
            if (Global_TB._Project._XiangMuInfo._BiaoShu.Str是否允许联合体投标 == "接受"
                && string.IsNullOrEmpty(Global_TB._Project._QianZhangFiles.联合体协议书_PicFileName))
            {
                SplashScreen.SetTitleString("正在生成联合体协议书");
                SplashScreen.SetCommentaryString("40%");
                SplashScreen.BeginDisplay();

                try
                {
                    isSuccess = new Create_PDF2().Create_LianHT();
                }
                catch (Exception ex)
                {
                    PrileRia.Model.LogUtil.WriterExceptionLog("生成联合体协议书出错", ex);
                    CommonMessageBox.ShowWarning("生成联合体协议书出错！");
                    return;
                }
                if (isSuccess == false)
                {
                    Global_TB._Project._QianZhangFiles.IsImport = 0;
                    return;
                }
            }
            SplashScreen.SetTitleString("正在生成项目管理机构");
            SplashScreen.SetCommentaryString("50%");
            SplashScreen.BeginDisplay();

            try
            {
                isSuccess = new Create_PDF2().Create_XMGLJG();
            }
            catch (Exception ex)
            {
                PrileRia.Model.LogUtil.WriterExceptionLog("生成项目管理机构出错", ex);
                CommonMessageBox.ShowWarning("生成项目管理机构出错！");
                return;
            }
            if (isSuccess == false)
            {
                Global_TB._Project._QianZhangFiles.IsImport = 0;
                return;
            }
            SplashScreen.SetTitleString("正在生成资格审查资料");
            SplashScreen.SetCommentaryString("60%");
            SplashScreen.BeginDisplay();
            try
            {
                isSuccess = new Create_PDF2().Create_ZiGeShenCha();
            }
            catch (Exception ex)
            {
                PrileRia.Model.LogUtil.WriterExceptionLog("生成资格审查资料出错", ex);
                CommonMessageBox.ShowWarning("生成资格审查资料出错！");
                return;
            }

            if (isSuccess == false)
            {
                Global_TB._Project._QianZhangFiles.IsImport = 0;
                return;
            }
            // This final generation step is titled as the signature file but calls Create_YeJi.
            SplashScreen.SetTitleString("正在生成签章文件");
            SplashScreen.SetCommentaryString("70%");
            SplashScreen.BeginDisplay();

            try
            {
                isSuccess = new Create_PDF2().Create_YeJi();
            }
            catch (Exception ex)
            {
                PrileRia.Model.LogUtil.WriterExceptionLog("生成签章文件出错", ex);
                CommonMessageBox.ShowWarning("生成签章文件出错！");
                return;
            }

            if (isSuccess == false)
            {
                Global_TB._Project._QianZhangFiles.IsImport = 0;
                return;
            }
            // Reached only when every step returned true, including the joint-venture step if it
            // ran.
            SplashScreen.EndDisplay();
            // Marks the template PDFs as built. IsImport is cleared here too, so it ends at 0 both
            // on success and after any step returns false.
            Global_TB._Project.IsBuildTemplatePDF = true;
            Global_TB._Project._QianZhangFiles.IsImport = 0;
        }
    }
}
