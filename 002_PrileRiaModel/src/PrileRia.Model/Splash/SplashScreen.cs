using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace PrileRia.Model.Splash
{
    /// <summary>
    /// 进度提示窗：在独立的界面线程上显示标题和进度（如 "40%"）。
    /// EndDisplay 可在未 BeginDisplay 时调用，也可重复调用
    /// </summary>
    public static class SplashScreen
    {
        #region 字段

        private static readonly object m_Lock = new object();
        private static Image m_BackgroundImage;
        private static string m_Title = string.Empty;
        private static string m_Commentary = string.Empty;
        private static Thread m_Thread;
        private static volatile Form m_Form;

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
                if (m_Thread != null && m_Thread.IsAlive)
                {
                    刷新();
                    return;
                }
                ManualResetEvent shown = new ManualResetEvent(false);
                m_Thread = new Thread(delegate () { 运行(shown); });
                m_Thread.IsBackground = true;
                m_Thread.SetApartmentState(ApartmentState.STA);
                m_Thread.Start();
                shown.WaitOne(5000);
            }
        }

        /// <summary>
        /// 关闭提示窗
        /// </summary>
        public static void EndDisplay()
        {
            Thread thread;
            Form form;
            lock (m_Lock)
            {
                thread = m_Thread;
                form = m_Form;
                m_Thread = null;
                m_Form = null;
            }
            if (thread == null) return;
            try
            {
                if (form != null && form.IsHandleCreated) form.BeginInvoke(new MethodInvoker(form.Close));
            }
            catch
            {
            }
            thread.Join(3000);
        }

        #endregion

        #region 窗体

        /// <summary>
        /// 界面线程：建窗体并运行消息循环，直到窗体关闭
        /// </summary>
        private static void 运行(ManualResetEvent shown)
        {
            try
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

                form.Shown += delegate
                {
                    if (m_Form != form) form.Close();
                    shown.Set();
                };
                m_Form = form;
                显示文字(form);
                Application.Run(form);
            }
            catch
            {
                m_Form = null;
            }
            finally
            {
                shown.Set();
            }
        }

        /// <summary>
        /// 在界面线程上刷新标题和进度
        /// </summary>
        private static void 刷新()
        {
            Form form = m_Form;
            if (form == null) return;
            try
            {
                if (form.IsHandleCreated) form.BeginInvoke(new MethodInvoker(delegate { 显示文字(form); }));
            }
            catch
            {
            }
        }

        private static void 显示文字(Form form)
        {
            form.Controls["lblTitle"].Text = m_Title;
            form.Controls["lblCommentary"].Text = m_Commentary;
            int percent;
            if (int.TryParse(m_Commentary.Trim().TrimEnd('%'), out percent))
                ((ProgressBar)form.Controls["progress"]).Value = Math.Max(0, Math.Min(100, percent));
        }

        #endregion
    }
}
