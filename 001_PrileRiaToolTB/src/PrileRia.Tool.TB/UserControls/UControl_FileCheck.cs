using System.Windows.Forms;

namespace PrileRia.Tool.TB.UserControls
{
    /// <summary>
    /// 文件检查结果页（TB\FileCheck.html，由 TB_Main 写入 #ErrorInfo、#WarringInfo 并调用 ShowResult()）
    /// </summary>
    public class UControl_FileCheck : UserControl
    {
        public WebBrowser webBrowser_FileCheck = new WebBrowser();

        public UControl_FileCheck()
        {
            webBrowser_FileCheck.Dock = DockStyle.Fill;
            webBrowser_FileCheck.ScriptErrorsSuppressed = true;
            Controls.Add(webBrowser_FileCheck);
        }
    }
}
