using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using AxiWebPDF;
using PrileRia.Model;
using PrileRia.Model.EntityTB;
using PrileRia.Model.TB;

namespace PrileRia.Tool.TB.UserControls
{
    /// <summary>
    /// 文件签章：左边是已生成的签章文件，选中后在 axPDFReader 中打开，用CA加密锁加盖电子签章
    /// </summary>
    public class UControl_TBFileQianZhang : UserControl
    {
        public AxPDFReader axPDFReader = new AxPDFReader();
        protected ListBox lstFiles = new ListBox();
        protected Button btnSign = new Button();
        private string m_FileFullPath = "";

        public UControl_TBFileQianZhang()
        {
            ForeColor = System.Drawing.Color.Black;   //不随选项卡页的白色粗体字
            Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Regular);
            btnSign.Text = "加盖电子签章";
            btnSign.Dock = DockStyle.Top;
            btnSign.Height = 32;
            btnSign.Click += btnSign_Click;
            lstFiles.Dock = DockStyle.Left;
            lstFiles.Width = 260;
            lstFiles.DisplayMember = "Key";
            lstFiles.SelectedIndexChanged += lstFiles_SelectedIndexChanged;
            axPDFReader.Dock = DockStyle.Fill;
            Controls.Add(axPDFReader);
            Controls.Add(lstFiles);
            Controls.Add(btnSign);
            VisibleChanged += delegate { if (Visible) 刷新文件列表(); };
        }

        /// <summary>
        /// 已生成的签章文件（名称，临时文件夹下的全路径）
        /// </summary>
        public static List<KeyValuePair<string, string>> 签章文件()
        {
            List<KeyValuePair<string, string>> files = new List<KeyValuePair<string, string>>();
            if (Global_TB._Project == null) return files;
            QianZhangFiles qz = Global_TB._Project._QianZhangFiles;
            string[,] names = {
                { "投标文件封面", qz.投标文件封面_FileFullPath }, { "投标函", qz.投标函_FileFullPath },
                { "投标函（大气污染防治）", qz.投标函_大气防治_FileFullPath },
                { "法定代表人身份证明和授权委托书", qz.法定代表人身份证明和授权委托书_FileFullPath },
                { "联合体协议书", qz.联合体协议书_FileFullPath }, { "投标保证金", qz.投标保证金_PDFFileFullPath },
                { "项目管理机构", qz.项目管理机构_FileFullPath }, { "资格审查资料", qz.资格审查资料_FileFullPath },
                { "业绩资料", qz.业绩资料_FileFullPath }, { "定标材料", qz.定标材料_FileFullPath } };
            for (int i = 0; i < names.GetLength(0); i++)
            {
                if (string.IsNullOrEmpty(names[i, 1])) continue;
                string fullPath = CommonUtils.FilePathCombine(Global_TB._Project.TempFileName, names[i, 1]);
                if (File.Exists(fullPath)) files.Add(new KeyValuePair<string, string>(names[i, 0], fullPath));
            }
            return files;
        }

        private void 刷新文件列表()
        {
            SavePDF();
            ClosePDF();
            lstFiles.Items.Clear();
            foreach (KeyValuePair<string, string> file in 签章文件()) lstFiles.Items.Add(file);
        }

        private void lstFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            SavePDF();
            ClosePDF();
            if (lstFiles.SelectedItem == null) return;
            m_FileFullPath = ((KeyValuePair<string, string>)lstFiles.SelectedItem).Value;
            axPDFReader.WebOpenLocalFile(m_FileFullPath);
        }

        private void btnSign_Click(object sender, EventArgs e)
        {
            if (m_FileFullPath == "")
            {
                CommonMessageBox.ShowWarning("请先选择要签章的文件！");
                return;
            }
            string unitName = Global_TB._Project._XiangMuInfo._BiaoShu.Str单位名称;
            if (!axPDFReader.WebSignature(string.IsNullOrEmpty(unitName) ? "投标人电子签章" : unitName))
                CommonMessageBox.ShowWarning("签章失败，请确认只插入了一把CA加密锁！");
            else
                SavePDF();
        }

        /// <summary>
        /// 保存已打开文件上的签章
        /// </summary>
        public void SavePDF()
        {
            if (m_FileFullPath != "") axPDFReader.WebSave();
        }

        /// <summary>
        /// 关闭已打开的文件
        /// </summary>
        public void ClosePDF()
        {
            axPDFReader.WebClose();
            m_FileFullPath = "";
        }
    }
}
