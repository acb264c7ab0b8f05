using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AxiWebPDF;
using PrileRia.Model.TB;
using PrileRia.Model.TB.ZBFile;

namespace PrileRia.Model.Controls
{
    /// <summary>
    /// 招标文件信息（基本信息页）：项目信息，以及招标（答疑）文件中的招标正文、工程量清单等附件和图纸
    /// </summary>
    public class UControl_TBZhaoBiaoFileInfo : UserControl
    {
        /// <summary>
        /// 选项卡名称 → 临时文件夹下的文件名；"图纸文件" → Dictionary&lt;目录名称, List&lt;文件名&gt;&gt;
        /// </summary>
        public static Dictionary<string, object> tabNames_fileNames = new Dictionary<string, object>();

        /// <summary>
        /// 显示的文件："招标文件" 或 "答疑文件"（导入答疑文件后）
        /// </summary>
        public static string fileType = "招标文件";

        /// <summary>
        /// 技术支持页（TB\ProjectInfo.html，wakeQQ）
        /// </summary>
        public WebBrowser webBrowser_ProjectInfo = new WebBrowser();

        private TabControl tabFiles = new TabControl();
        private List<AxPDFReader> m_Readers = new List<AxPDFReader>();

        public UControl_TBZhaoBiaoFileInfo()
        {
            ForeColor = Color.Black;   //不随选项卡页的白色粗体字
            Font = new Font(Font, FontStyle.Regular);
            tabFiles.Dock = DockStyle.Fill;
            Controls.Add(tabFiles);
            if (Global_TB._Project != null && !string.IsNullOrEmpty(Global_TB._Project._ZBFile.PBZB_FileFullPath))
                载入();
        }

        #region 载入

        private void 载入()
        {
            fileType = string.IsNullOrEmpty(Global_TB._Project._DYFile.NCF_FileFullPath) ? "招标文件" : "答疑文件";

            ListView lvInfo = new ListView();
            lvInfo.Dock = DockStyle.Fill;
            lvInfo.View = View.Details;
            lvInfo.Columns.Add("项目", 360);
            lvInfo.Columns.Add("内容", 600);
            foreach (string[] row in 项目信息()) lvInfo.Items.Add(new ListViewItem(row));
            webBrowser_ProjectInfo.Dock = DockStyle.Bottom;
            webBrowser_ProjectInfo.Height = 60;
            webBrowser_ProjectInfo.ScriptErrorsSuppressed = true;
            webBrowser_ProjectInfo.Url = new Uri(CommonUtils.FilePathCombine_Src("TB", "ProjectInfo.html"));
            添加选项卡("项目信息", lvInfo).Controls.Add(webBrowser_ProjectInfo);

            string strPBZB = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, fileType + "\\" + Global_TB._Project._ZBFile.PBZB_FileFullPath);
            tabNames_fileNames = new XMLOP().GetZBFilesList(strPBZB);
            foreach (KeyValuePair<string, object> tab in tabNames_fileNames)
            {
                if (tab.Value is string)
                {
                    AxPDFReader reader = new AxPDFReader();
                    reader.Dock = DockStyle.Fill;
                    string fullPath = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, (string)tab.Value);
                    if (File.Exists(fullPath)) reader.WebOpenLocalFile(fullPath);
                    m_Readers.Add(reader);
                    添加选项卡(tab.Key, reader);
                    continue;
                }
                ListBox lstDrawings = new ListBox();
                lstDrawings.Dock = DockStyle.Fill;
                foreach (KeyValuePair<string, List<string>> muLu in (Dictionary<string, List<string>>)tab.Value)
                    foreach (string file in muLu.Value) lstDrawings.Items.Add(muLu.Key + "：" + file);
                添加选项卡(tab.Key, lstDrawings);
            }
        }

        private TabPage 添加选项卡(string name, Control content)
        {
            TabPage page = new TabPage(name);
            page.Controls.Add(content);
            tabFiles.TabPages.Add(page);
            return page;
        }

        /// <summary>
        /// 招标书的基本信息（ZB_BaseInfo.BindZB），以及导入的答疑文件
        /// </summary>
        private static List<string[]> 项目信息()
        {
            List<string[]> rows = new List<string[]>();
            foreach (DataRow dr in new ZB_BaseInfo().BindZB().Rows)
                rows.Add(new string[] { dr["BookMarkName"].ToString(), dr["MarkValue"].ToString() });
            rows.Add(new string[] { "答疑文件", Global_TB._Project._DYFile.NCF_FileFullPath_Src });
            return rows;
        }

        #endregion

        /// <summary>
        /// 关闭打开的PDF（导入答疑文件前）
        /// </summary>
        public void ClosePdf()
        {
            foreach (AxPDFReader reader in m_Readers) reader.WebClose();
        }
    }
}
