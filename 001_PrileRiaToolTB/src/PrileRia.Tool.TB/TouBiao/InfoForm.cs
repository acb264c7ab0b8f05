using System.Drawing;
using System.Windows.Forms;

namespace PrileRia.Tool.TB.TouBiao
{
    /// <summary>
    /// 提示窗体：只读的多行文字 + 确定按钮（UpdatePageInfo、WarnInfo、BurnInfo 的基类）
    /// </summary>
    public class InfoForm : Form
    {
        public TextBox txtInfo = new TextBox();

        public InfoForm(string title, string info)
        {
            Button btnOK = new Button();
            btnOK.Text = "确定";
            btnOK.Dock = DockStyle.Bottom;
            btnOK.Height = 32;
            btnOK.DialogResult = DialogResult.OK;

            txtInfo.Multiline = true;
            txtInfo.ReadOnly = true;
            txtInfo.ScrollBars = ScrollBars.Vertical;
            txtInfo.Dock = DockStyle.Fill;
            txtInfo.Text = info;

            Controls.Add(txtInfo);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            Text = title;
            ClientSize = new Size(480, 300);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
        }
    }
}
