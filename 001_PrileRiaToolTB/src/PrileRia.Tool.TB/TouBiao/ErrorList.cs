using System;
using System.Drawing;
using System.Windows.Forms;
using PrileRia.Model.EntityTB;
using PrileRia.Model.TB;
using PrileRia.Tool.TB.UserControls;

namespace PrileRia.Tool.TB.TouBiao
{
    /// <summary>
    /// 文件检查的错误和警告列表：双击一条，转到投标正文中对应的章节
    /// </summary>
    public class ErrorList : Form
    {
        private TB_Main m_Main;
        private UControl_TBFileMake m_FileMake;
        private ListView lvError = new ListView();

        public ErrorList(TB_Main main, UControl_TBFileMake fileMake)
        {
            m_Main = main;
            m_FileMake = fileMake;

            lvError.Dock = DockStyle.Fill;
            lvError.View = View.Details;
            lvError.FullRowSelect = true;
            lvError.Columns.Add("页面", 160);
            lvError.Columns.Add("错误和警告信息", 420);
            foreach (CheckMessage msg in Global_TB._Project._CheckMessage_Error)
                添加(msg, msg.ErrorDetail, SystemColors.WindowText);
            foreach (CheckMessage msg in Global_TB._Project._CheckMessage_Warring)
                添加(msg, "【警告】" + msg.ErrorDetail, Color.DarkOrange);
            lvError.DoubleClick += lvError_DoubleClick;

            Controls.Add(lvError);
            Text = "文件检查错误和警告列表（双击转到所在页面）";
            ClientSize = new Size(600, 260);
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
        }

        private void 添加(CheckMessage msg, string str信息, Color color)
        {
            ListViewItem item = new ListViewItem(new string[] { msg.PageName, str信息 });
            item.ForeColor = color;
            item.Tag = msg;
            lvError.Items.Add(item);
        }

        private void lvError_DoubleClick(object sender, EventArgs e)
        {
            if (lvError.SelectedItems.Count == 0) return;
            CheckMessage msg = (CheckMessage)lvError.SelectedItems[0].Tag;
            m_Main.skinTabControl_Main.SelectedIndex = 1;   //投标正文
            m_FileMake.定位(msg.Str页面ID, msg.Str控件ID);
        }
    }
}
