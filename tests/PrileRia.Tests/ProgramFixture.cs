using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PrileRia.Tool.TB.TouBiao;
using Xunit;

namespace PrileRia.Tests
{
    /// <summary>
    /// 程序的测试环境：程序目录的文件、自己的CA锁目录；由示例招标文件新建投标工程
    /// </summary>
    public class ProgramFixture
    {
        /// <summary>
        /// One temp directory per fixture, shared by every test in the class; the CA lock directory
        /// sits under it.
        /// </summary>
        public readonly string Dir = TestUtil.NewTempDir();
        public readonly string Nzf = TestUtil.DataFile("bid/示例招标文件.NZF");

        public ProgramFixture()
        {
            TestUtil.InstallProgramFiles();
            //文件对话框从桌面开始（导出）；新机器的 root 没有桌面文件夹时 Mono 会另弹出提示框
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
        }

        /// <summary>
        /// 开始窗口的“新建投标文件”（不显示主窗口）
        /// </summary>
        public void NewBid()
        {
            // Set on every call because other tests point this variable at their own lock
            // directories.
            Environment.SetEnvironmentVariable("PRILERIA_CA_DEVICE_DIR", Path.Combine(Dir, "ca"));
            using (TB_Home home = new TB_Home())
                Assert.Equal("", home.新建投标文件(Nzf));
        }
    }

    /// <summary>
    /// 代替用户回答模态对话框（Mono 的 MessageBox 和文件对话框都是窗体）：按顺序给出答案，
    /// 即要按的按钮（"Yes"、"No"、"OK"…）或文件对话框中填入的文件名；对话框的提示文字记在 Messages 中
    /// </summary>
    internal sealed class DialogAnswers : IDisposable
    {
        /// <summary>
        /// Answers are used in the order the dialogs appear. Once the queue is empty, every further
        /// dialog gets "Cancel".
        /// </summary>
        private readonly Queue<string> m_Answers;
        private readonly Timer m_Timer = new Timer();
        public readonly List<string> Messages = new List<string>();

        public DialogAnswers(params string[] answers)
        {
            m_Answers = new Queue<string>(answers);
            // A WinForms Timer ticks on this thread's message loop, and a modal dialog keeps that
            // loop running, so the answer arrives while the dialog blocks.
            m_Timer.Interval = 100;
            m_Timer.Tick += delegate { Answer(); };
            m_Timer.Start();
        }

        private void Answer()
        {
            // Copied first because clicking a button closes the form, which would change OpenForms
            // during the loop.
            foreach (Form form in new ArrayList(Application.OpenForms))
            {
                if (!form.Modal || !form.Visible) continue;
                // Only Mono's message box has msgbox_text; for other dialogs the window title is
                // recorded.
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Messages.Add(text != null ? (string)text.GetValue(form) : form.Text);
                // The answer is dequeued even when no button matches it.
                string answer = m_Answers.Count > 0 ? m_Answers.Dequeue() : "Cancel";
                foreach (Control c in form.Controls)
                {
                    ComboBox fileName = c as ComboBox;
                    // An answer containing "/" is a file path. It is typed into the editable
                    // file-name box, and then Open or Save is clicked.
                    if (fileName != null && fileName.DropDownStyle == ComboBoxStyle.DropDown && answer.Contains("/"))
                        fileName.Text = answer;
                }
                foreach (Control c in form.Controls)
                {
                    if (c is Button && (c.Text == answer || answer.Contains("/") && (c.Text == "Open" || c.Text == "Save")))
                    {
                        ((Button)c).PerformClick();
                        // Returns after one click, so at most one dialog is answered per tick.
                        return;
                    }
                }
            }
        }

        public void Dispose()
        {
            m_Timer.Dispose();
        }
    }
}
