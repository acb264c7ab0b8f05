using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrileRia.Model.Splash
{
    /// <summary>
    /// 进度提示窗：显示标题和进度（如 "40%"），窗体在调用 BeginDisplay 的线程上，每次改文字时立即重画
    /// （不另开界面线程：Mono 下两个线程同时画窗体会使 X 连接出错）；别的线程的调用转到窗体所在线程。
    /// EndDisplay 可在未 BeginDisplay 时调用，也可重复调用
    /// </summary>
    public static class SplashScreen
    {
        #region 字段

        private static readonly object m_Lock = new object();
        private static Image m_BackgroundImage;
        private static string m_Title = string.Empty;
        private static string m_Commentary = string.Empty;
        private static Form m_Form;

        #endregion

        #region 设置

        /// <summary>
        /// 设置背景图片（窗口大小随图片）
        /// </summary>
        public static void SetBackgroundImage(Image image)
        {
            m_BackgroundImage = image;
        }

        /// <summary>
        /// 设置标题，如 "正在保存工程"
        /// </summary>
        public static void SetTitleString(string title)
        {
            m_Title = title ?? string.Empty;
            刷新();
        }

        /// <summary>
        /// 设置进度说明，如 "40%"
        /// </summary>
        public static void SetCommentaryString(string commentary)
        {
            m_Commentary = commentary ?? string.Empty;
            刷新();
        }

        #endregion

        #region 显示、关闭

        /// <summary>
        /// 显示提示窗（已显示时只刷新文字）
        /// </summary>
        public static void BeginDisplay()
        {
            lock (m_Lock)
            {
                if (m_Form != null)
                {
                    刷新();
                    return;
                }
                m_Form = 新窗体();
                m_Form.Show();
                显示文字(m_Form);
            }
        }

        /// <summary>
        /// 关闭提示窗
        /// </summary>
        public static void EndDisplay()
        {
            Form form;
            lock (m_Lock)
            {
                form = m_Form;
                m_Form = null;
            }
            if (form != null) 在窗体线程上(form, delegate { form.Close(); 送出(); });
        }

        #endregion

        #region 窗体

        private static Form 新窗体()
        {
            Size size = m_BackgroundImage != null ? m_BackgroundImage.Size : new Size(420, 160);
            Form form = new Form();
            form.FormBorderStyle = FormBorderStyle.None;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.ShowInTaskbar = false;
            form.TopMost = true;
            form.ClientSize = size;
            form.BackColor = Color.White;
            form.BackgroundImage = m_BackgroundImage;
            form.BackgroundImageLayout = ImageLayout.Stretch;

            Label lblTitle = new Label();
            lblTitle.Name = "lblTitle";
            lblTitle.BackColor = Color.Transparent;
            lblTitle.Font = new Font(form.Font.FontFamily, 11f);
            lblTitle.SetBounds(20, size.Height - 74, size.Width - 40, 24);
            ProgressBar progress = new ProgressBar();
            progress.Name = "progress";
            progress.SetBounds(20, size.Height - 46, size.Width - 40, 14);
            Label lblCommentary = new Label();
            lblCommentary.Name = "lblCommentary";
            lblCommentary.BackColor = Color.Transparent;
            lblCommentary.SetBounds(20, size.Height - 28, size.Width - 40, 20);
            form.Controls.Add(lblTitle);
            form.Controls.Add(progress);
            form.Controls.Add(lblCommentary);
            return form;
        }

        /// <summary>
        /// 刷新标题和进度
        /// </summary>
        private static void 刷新()
        {
            Form form = m_Form;
            if (form != null) 在窗体线程上(form, delegate { 显示文字(form); });
        }

        /// <summary>
        /// 在窗体所在线程上执行（别的线程调用时排队，由那个线程的消息循环执行）
        /// </summary>
        private static void 在窗体线程上(Form form, MethodInvoker action)
        {
            try
            {
                if (!form.InvokeRequired) action();
                else if (form.IsHandleCreated) form.BeginInvoke(action);
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
            }
        }

        private static void 显示文字(Form form)
        {
            if (form.IsDisposed) return;
            form.Controls["lblTitle"].Text = m_Title;
            form.Controls["lblCommentary"].Text = m_Commentary;
            int percent;
            if (int.TryParse(m_Commentary.Trim().TrimEnd('%'), out percent))
                ((ProgressBar)form.Controls["progress"]).Value = Math.Max(0, Math.Min(100, percent));
            //立即重画窗体和各控件
            form.Refresh();
            foreach (Control control in form.Controls) control.Refresh();
            送出();
        }

        /// <summary>
        /// 取一次鼠标位置（与 X 服务器往返一次），使 Mono 下刚画的、刚关的马上显示出来；Windows 下无影响
        /// </summary>
        private static void 送出()
        {
            Point position = Control.MousePosition;
        }

        #endregion
    }
}
