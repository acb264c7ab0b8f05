using System;
using System.Windows.Forms;
using PrileRia.Model;

namespace PrileRia.Tool.TB.UserControls
{
    /// <summary>
    /// 选择文件：文件路径 + 选择按钮，选择后触发 UserControlAfterSelFile
    /// </summary>
    public class UControl_FileSel : UserControl
    {
        private TextBox txtFilePath = new TextBox();
        private Button btnFileSel = new Button();
        private bool m_txtFilePathVisible = true;

        /// <summary>
        /// 选择文件之后
        /// </summary>
        public event DoHandler UserControlAfterSelFile;

        public UControl_FileSel()
        {
            ForeColor = System.Drawing.Color.Black;   //不随选项卡页的白色粗体字
            Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Regular);
            txtFilePath.Dock = DockStyle.Fill;
            txtFilePath.ReadOnly = true;
            btnFileSel.Dock = DockStyle.Right;
            btnFileSel.Click += btnFileSel_Click;
            Controls.Add(txtFilePath);
            Controls.Add(btnFileSel);
        }

        #region 属性

        /// <summary>
        /// 选择的文件全路径
        /// </summary>
        public string FilePath
        {
            get { return txtFilePath.Text; }
            set { txtFilePath.Text = value; }
        }

        /// <summary>
        /// 文件类型（对话框的 Filter）
        /// </summary>
        public string FileType { get; set; }

        public string btnText
        {
            get { return btnFileSel.Text; }
            set { btnFileSel.Text = value; }
        }

        public int btnFileSelWidth
        {
            get { return btnFileSel.Width; }
            set { btnFileSel.Width = value; }
        }

        public bool txtFilePathVisible
        {
            get { return m_txtFilePathVisible; }
            set { m_txtFilePathVisible = value; txtFilePath.Visible = value; }
        }

        #endregion

        private void btnFileSel_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = FileType;
            if (dialog.ShowDialog() != DialogResult.OK) return;
            FilePath = dialog.FileName;
            if (UserControlAfterSelFile != null) UserControlAfterSelFile();
        }
    }
}
