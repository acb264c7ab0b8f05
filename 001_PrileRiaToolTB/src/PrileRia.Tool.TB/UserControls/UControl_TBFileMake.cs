using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PrileRia.Model;
using PrileRia.Model.EntityTB;
using PrileRia.Model.Splash;
using PrileRia.Model.TB;
using PrileRia.Model.TB.UControl;

namespace PrileRia.Tool.TB.UserControls
{
    /// <summary>
    /// 投标正文：左边是章节目录树，右边是投标书表单页（TB\TBFileMake.html），上面导入已标价工程量清单。
    /// 表单页通过 window.external 调用 SelectFile、ImportFile 导入保证金、编制说明、施组章节、其他内容等PDF，AddAttach 给施组章节添加附件，添加技术标横向打分附件和资格审查其他扫描件
    /// </summary>
    [ComVisible(true)]
    public class UControl_TBFileMake : UserControl
    {
        /// <summary>
        /// The page calls SelectFile, ImportFile and AddAttach through window.external, which needs
        /// ObjectForScripting to be this instance and the class to be ComVisible.
        /// </summary>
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
            webBrowser_TouiaoFileZhiZuo.ObjectForScripting = this;
            webBrowser_TouiaoFileZhiZuo.DocumentCompleted += webBrowser_TouiaoFileZhiZuo_DocumentCompleted;

            Controls.Add(webBrowser_TouiaoFileZhiZuo);
            Controls.Add(treeView_TouiaoFileZhiZuo);
            Controls.Add(panelTop);

            // Without a project nothing is loaded and no page is navigated. The DocumentCompleted
            // handler relies on this, since it reads Global_TB._Project without a null check.
            if (Global_TB._Project != null)
            {
                // The tree must exist before SetIMKey_XorO marks it. The Url is set last, so
                // showPage is only called after the page is loaded.
                new TBFileMake().Load(lbl_TBQDSrc, treeView_TouiaoFileZhiZuo);
                显示清单();
                SetIMKey_XorO();
                webBrowser_TouiaoFileZhiZuo.Url = new Uri(CommonUtils.FilePathCombine_Src("TB", "TBFileMake.html"));
            }
        }

        #region 表单页

        private void webBrowser_TouiaoFileZhiZuo_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // The stored values are filled in before the scripts below run. They run on every load
            // of the page.
            WebBrowserHelper.InitHtmlVal(webBrowser_TouiaoFileZhiZuo);
            //施组各章节（评审因素）的导入按钮
            webBrowser_TouiaoFileZhiZuo.Document.InvokeScript("setSGFiles", new object[] { string.Join("|", Global_TB._Project.Lst_SGFiles.ConvertAll(o => o.TitleName)) });
            // 1 locks the page while the signed files are built (IsBuildTemplatePDF), 0 unlocks
            // it.
            webBrowser_TouiaoFileZhiZuo.Document.InvokeScript("lockSet", new object[] { Global_TB._Project.IsBuildTemplatePDF ? 1 : 0 });
        }

        private void treeView_TouiaoFileZhiZuo_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The node Name is the page id. Before the first load Document is null, and the
            // selection is not forwarded.
            if (webBrowser_TouiaoFileZhiZuo.Document != null)
                webBrowser_TouiaoFileZhiZuo.Document.InvokeScript("showPage", new object[] { e.Node.Name });
        }

        /// <summary>
        /// 把表单页上的值保存到工程（页面未载入时不做），再按保存的值把页面上选中的网上资料存入标书
        /// </summary>
        public void SaveWebBrowser()
        {
            // Page values are written to the project first, because the helper saves below read
            // those values.
            if (webBrowser_TouiaoFileZhiZuo.Document != null)
                WebBrowserHelper.Save_WebBrowserToLst(webBrowser_TouiaoFileZhiZuo);

            WebBrowserHelper helper = new WebBrowserHelper();
            helper.SaveXMGZC();
            helper.SaveXMFZR();
            helper.SaveBasicInfo();
            helper.SaveQYWC();
            helper.SaveQYHJ();
            helper.SaveZaiJian();
            helper.SaveCaiWu();
            helper.SaveSSZC();
            helper.SaveOther();
            helper.SaveQYWC10();
            helper.SaveQYHJ10();
        }

        #region 页面调用

        /// <summary>
        /// 选择要导入的PDF，返回其路径（未选择时为空串）
        /// </summary>
        public string SelectFile()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "PDF文件(*.pdf)|*.pdf";
                // Cancel returns "", not null. The page should treat "" as no selection.
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : "";
            }
        }

        /// <summary>
        /// 导入PDF：复制到工程临时目录，记到文件检查和生成标书读取的位置。
        /// str控件ID：TBBZJ 投标保证金，编制说明，其他内容（施组的三、其他内容），LianHeXieYiShu 联合体协议书，DBCL 定标材料，其他为施组章节（评审因素）的标题
        /// </summary>
        public bool ImportFile(string str控件ID, string strFilePath)
        {
            Project p = Global_TB._Project;
            // When locked, a warning is shown and nothing is copied.
            if (已锁定())
                return false;
            switch (str控件ID)
            {
                case "TBBZJ":
                    导入(ref p._QianZhangFiles.投标保证金_PDFFileFullPath, strFilePath);
                    break;
                case "编制说明":
                    导入(ref p.编制说明_FileFullPath, strFilePath);
                    break;
                case "其他内容":
                    导入(ref p.其他内容_FileFullPath, strFilePath);
                    break;
                case "LianHeXieYiShu":   //联合体各方盖章的协议书：以联合体投标
                    导入(ref p._QianZhangFiles.联合体协议书_FileFullPath, strFilePath);
                    // Importing the agreement switches the bid to a consortium bid. Nothing here
                    // switches it back.
                    p._BasicInfo.Is是否使用联合体投标 = true;
                    break;
                case "DBCL":
                    导入(ref p._QianZhangFiles.定标材料_FileFullPath, strFilePath);
                    break;
                default:
                    SGZZSJ_ZW zw = p.Lst_SGFiles.Find(o => o.TitleName == str控件ID);
                    // An id that matches no chapter title returns false and leaves the project
                    // unchanged.
                    if (zw == null) return false;
                    导入(ref zw.Input_FileFullPath, strFilePath);
                    break;
            }
            return true;
        }

        /// <summary>
        /// 添加一个附件PDF：复制到工程临时目录，附件名为所选文件名（不含扩展名）；目录树随之重建。
        /// strTitleName：6.2 技术标横向打分附件，ZGSCZL_5 资格审查其他扫描件，其他为施组章节（评审因素）的标题，没有这个章节时返回 false
        /// </summary>
        public bool AddAttach(string strTitleName, string strFilePath)
        {
            Project p = Global_TB._Project;
            // "6.2" and "ZGSCZL_5" are checked before the chapter lookup, so a chapter with either
            // title could not receive attachments here.
            List<SGZZSJ_Attach> lst = strTitleName == "6.2" ? p.Lst_SGAttachFiles : strTitleName == "ZGSCZL_5" ? p.Lst_ZGSCZLAttachFiles
                : p.Lst_SGFiles.Find(o => o.TitleName == strTitleName)?.Lst_Attach;
            // 已锁定() runs first, so the lock warning appears even when the title is unknown.
            if (已锁定() || lst == null)
                return false;
            SGZZSJ_Attach attach = new SGZZSJ_Attach { Input_FileName = Path.GetFileNameWithoutExtension(strFilePath) };
            导入(ref attach.Input_FileFullPath, strFilePath);
            lst.Add(attach);
            // Load rebuilds the tree nodes, so the ×/○ marks are applied again afterwards.
            new TBFileMake().Load(lbl_TBQDSrc, treeView_TouiaoFileZhiZuo);
            SetIMKey_XorO();
            return true;
        }

        /// <summary>
        /// 签章文件已生成（锁定）时提示先解除锁定，不能再导入
        /// </summary>
        private static bool 已锁定()
        {
            // Showing the warning is a side effect, so call this once per user action.
            if (Global_TB._Project.IsBuildTemplatePDF)
                CommonMessageBox.ShowWarning("签章文件已生成，请先解除锁定！");
            return Global_TB._Project.IsBuildTemplatePDF;
        }

        /// <summary>
        /// 复制到临时目录（新文件名），替换原来导入的文件
        /// </summary>
        private static void 导入(ref string strFileName, string strFilePath)
        {
            // The field holds only a file name relative to TempFileName, not a full path.
            string strOld = strFileName;
            // A fresh name each time means importing the same PDF twice never overwrites a file
            // still referenced elsewhere.
            string strNew = CommonUtils.NewGuid_Short() + ".pdf";
            // The copy happens before the field is updated. If the copy throws, the field and the
            // old file stay as they were.
            Common_File.FileCopy(strFilePath, CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, strNew), true);
            strFileName = strNew;
            // The old file is deleted only after the new one is in place and referenced.
            if (!string.IsNullOrEmpty(strOld))
                Common_File.FileDelete(CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, strOld), true);
        }

        #endregion

        /// <summary>
        /// 选中章节（页面ID）并把光标放到出错的控件上
        /// </summary>
        public void 定位(string str页面ID, string str控件ID)
        {
            // A null page id is searched as "". If no node matches, the selection stays as it is.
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
            // Only when there is at least one error or warning are nodes marked. With an empty
            // result, all prefixes are removed, including after a check that passed.
            bool isChecked = errorPages.Count > 0 || Global_TB._Project._CheckMessage_Warring.Count > 0;
            标记(treeView_TouiaoFileZhiZuo.Nodes, errorPages, isChecked);
        }

        private static void 标记(TreeNodeCollection nodes, List<string> errorPages, bool isChecked)
        {
            foreach (TreeNode node in nodes)
            {
                TBMenuTreeObject tag = node.Tag as TBMenuTreeObject;
                // The title is taken from the tag rather than from Text, so repeated calls do not
                // stack "× " or "○ " prefixes on tagged nodes.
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
            if (已锁定())
                return;
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "已标价工程量清单(*.entf)|*.entf";
            if (dialog.ShowDialog() != DialogResult.OK) return;

            SplashScreen.SetTitleString("正在导入已标价工程量清单");
            SplashScreen.SetCommentaryString("10%");
            SplashScreen.BeginDisplay();
            // The error list is cleared before loading, so the message below shows only errors
            // from this import.
            Global_TB._Project._ComBidGclQdFile.IsImport = 1;
            Global_TB._Project.dtError.Clear();
            new PDFOp().LoadTBQDFile(dialog.FileName);
            SplashScreen.EndDisplay();
            // The label is refreshed before the message boxes, so it already shows the result.
            显示清单();
            // Success is recognised by the project now pointing at the chosen file. If there is
            // neither success nor a listed error, no message is shown.
            if (Global_TB._Project._ComBidGclQdFile.Xml_FileFullPathSrc == dialog.FileName)
                CommonMessageBox.ShowInformation("已标价工程量清单导入成功！");
            else if (Global_TB._Project.dtError.Count > 0)
                CommonMessageBox.ShowWarning("已标价工程量清单与招标文件不符，未导入：\n" + string.Join("\n",
                    Global_TB._Project.dtError.ConvertAll(o => "工程：" + o.DWName + " 原因：" + o.Cause + " 事项：" + o.Item + " 错误：" + o.Prompt)));
        }

        private void 显示清单()
        {
            string src = Global_TB._Project._ComBidGclQdFile.Xml_FileFullPathSrc;
            lbl_TBQDSrc.Text = string.IsNullOrEmpty(src) ? "未导入已标价工程量清单" : "已导入：" + src;
        }

        #endregion
    }
}
