/*
 * Shows a folder picker after ending any splash screen, preselects a start folder that is created
 * on disk if missing, and returns the chosen path or null when the user cancels.
 */
using PrileRia.Model.Splash;
using System.IO;
using System.Windows.Forms;

namespace PrileRia.Model
{
    public class Common_Dialog
    {
        /// <summary>打开文件夹选择框
        /// 
        /// </summary>
        /// <param name="strDescription"></param>
        /// <param name="strCurSelPath"></param>
        /// <returns></returns>
        public static string OpenFolderBrowserDlg(string strDescription, string strCurSelPath = null)
        {
            SplashScreen.EndDisplay();

            string strRet = null;
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            if (strCurSelPath != null)
            {
                //判断路径是否存在 如果不存在就创建出来
                if (!Directory.Exists(strCurSelPath))
                {
                    // Missing start folders are created so the dialog can open on them.
                    Directory.CreateDirectory(strCurSelPath);
                }
                folderBrowserDialog.SelectedPath = strCurSelPath;
            }
            folderBrowserDialog.Description = strDescription;
            DialogResult dr = folderBrowserDialog.ShowDialog();
            if (System.Windows.Forms.DialogResult.OK == dr)
            {
                strRet = folderBrowserDialog.SelectedPath;
            }
            return strRet;
        }
    }
}
