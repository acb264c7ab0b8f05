using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PrileRia.Model;
using PrileRia.Model.EntityTB;
using PrileRia.Model.Splash;
using PrileRia.Model.TB;
using PrileRia.Model.TB.UControl;

namespace PrileRia.Tool.TB.UserControls
{
    /// <summary>
    /// 投标正文：左边是章节目录树，右边是投标书表单页（TB\TBFileMake.html），上面导入已标价工程量清单
    /// </summary>
    public class UControl_TBFileMake : UserControl
    {
        public WebBrowser webBrowser_TouiaoFileZhiZuo = new WebBrowser();
        public TreeView treeView_TouiaoFileZhiZuo = new TreeView();
        private Label lbl_TBQDSrc = new Label();

        public UControl_TBFileMake()
        {
            ForeColor = Color.Black;   //不随选项卡页的白色粗体字
            Font = new Font(Font, FontStyle.Regular);
            Button btnImportQD = new Button();
            btnImportQD.Text = "导入已标价工程量清单";
            btnImportQD.Dock = DockStyle.Left;
            btnImportQD.Width = 170;
            btnImportQD.Click += btnImportQD_Click;
            lbl_TBQDSrc.Dock = DockStyle.Fill;
            lbl_TBQDSrc.TextAlign = ContentAlignment.MiddleLeft;
            Panel panelTop = new Panel();
            panelTop.Dock = DockStyle.Top;
            panelTop.Height = 32;
            panelTop.Controls.Add(lbl_TBQDSrc);
            panelTop.Controls.Add(btnImportQD);

            treeView_TouiaoFileZhiZuo.Dock = DockStyle.Left;
            treeView_TouiaoFileZhiZuo.Width = 280;
            treeView_TouiaoFileZhiZuo.HideSelection = false;
            treeView_TouiaoFileZhiZuo.AfterSelect += treeView_TouiaoFileZhiZuo_AfterSelect;
            webBrowser_TouiaoFileZhiZuo.Dock = DockStyle.Fill;
            webBrowser_TouiaoFileZhiZuo.ScriptErrorsSuppressed = true;
            webBrowser_TouiaoFileZhiZuo.DocumentCompleted += webBrowser_TouiaoFileZhiZuo_DocumentCompleted;

            Controls.Add(webBrowser_TouiaoFileZhiZuo);
            Controls.Add(treeView_TouiaoFileZhiZuo);
            Controls.Add(panelTop);

            if (Global_TB._Project != null)
            {
                new TBFileMake().Load(lbl_TBQDSrc, treeView_TouiaoFileZhiZuo);
                显示清单();
                SetIMKey_XorO();
                webBrowser_TouiaoFileZhiZuo.Url = new Uri(CommonUtils.FilePathCombine_Src("TB", "TBFileMake.html"));
            }
        }

        #region 表单页

        private void webBrowser_TouiaoFileZhiZuo_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            WebBrowserHelper.InitHtmlVal(webBrowser_TouiaoFileZhiZuo);
            webBrowser_TouiaoFileZhiZuo.Document.InvokeScript("lockSet", new object[] { Global_TB._Project.IsBuildTemplatePDF ? 1 : 0 });
        }

        private void treeView_TouiaoFileZhiZuo_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (webBrowser_TouiaoFileZhiZuo.Document != null)
                webBrowser_TouiaoFileZhiZuo.Document.InvokeScript("showPage", new object[] { e.Node.Name });
        }

        /// <summary>
        /// 把表单页上的值保存到工程（页面未载入时不做）
        /// </summary>
        public void SaveWebBrowser()
        {
            if (webBrowser_TouiaoFileZhiZuo.Document != null)
                WebBrowserHelper.Save_WebBrowserToLst(webBrowser_TouiaoFileZhiZuo);
        }

        /// <summary>
        /// 选中章节（页面ID）并把光标放到出错的控件上
        /// </summary>
        public void 定位(string str页面ID, string str控件ID)
        {
            TreeNode node = Common_Tree.GetTreeNodeByName(str页面ID ?? "", treeView_TouiaoFileZhiZuo.Nodes);
            if (node != null) treeView_TouiaoFileZhiZuo.SelectedNode = node;
            if (webBrowser_TouiaoFileZhiZuo.Document != null && !string.IsNullOrEmpty(str控件ID))
            {
                HtmlElement ele = webBrowser_TouiaoFileZhiZuo.Document.GetElementById(str控件ID);
                if (ele != null) ele.Focus();
            }
        }

        /// <summary>
        /// 目录树按文件检查的结果标记：有错误的章节标为 ×，其余标为 ○（未检查时不标）
        /// </summary>
        public void SetIMKey_XorO()
        {
            List<string> errorPages = new List<string>();
            foreach (CheckMessage msg in Global_TB._Project._CheckMessage_Error) errorPages.Add(msg.Str页面ID);
            bool isChecked = errorPages.Count > 0 || Global_TB._Project._CheckMessage_Warring.Count > 0;
            标记(treeView_TouiaoFileZhiZuo.Nodes, errorPages, isChecked);
        }

        private static void 标记(TreeNodeCollection nodes, List<string> errorPages, bool isChecked)
        {
            foreach (TreeNode node in nodes)
            {
                TBMenuTreeObject tag = node.Tag as TBMenuTreeObject;
                string title = tag != null ? tag.StrTitle : node.Text;
                bool isError = errorPages.Contains(node.Name);
                node.Text = (isChecked ? (isError ? "× " : "○ ") : "") + title;
                node.ForeColor = isError ? Color.Red : Color.Black;
                标记(node.Nodes, errorPages, isChecked);
            }
        }

        #endregion

        #region 已标价工程量清单

        private void btnImportQD_Click(object sender, EventArgs e)
        {
            if (Global_TB._Project.IsBuildTemplatePDF)
            {
                CommonMessageBox.ShowWarning("签章文件已生成，请先解除锁定！");
                return;
            }
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "已标价工程量清单(*.entf)|*.entf";
            if (dialog.ShowDialog() != DialogResult.OK) return;

            SplashScreen.SetTitleString("正在导入已标价工程量清单");
            SplashScreen.SetCommentaryString("10%");
            SplashScreen.BeginDisplay();
            Global_TB._Project._ComBidGclQdFile.IsImport = 1;
            new PDFOp().LoadTBQDFile(dialog.FileName);
            SplashScreen.EndDisplay();
            显示清单();
            if (Global_TB._Project._ComBidGclQdFile.Xml_FileFullPathSrc == dialog.FileName)
                CommonMessageBox.ShowInformation("已标价工程量清单导入成功！");
        }

        private void 显示清单()
        {
            string src = Global_TB._Project._ComBidGclQdFile.Xml_FileFullPathSrc;
            lbl_TBQDSrc.Text = string.IsNullOrEmpty(src) ? "未导入已标价工程量清单" : "已导入：" + src;
        }

        #endregion
    }
}
