/*
 * Shows the application's message dialogs. Each method closes the startup splash through
 * SplashScreen.EndDisplay before calling MessageBox.Show, so a prompt is never hidden behind it.
 * The confirm methods return the user's choice as a bool, a DialogResult or an int. The ShowError
 * path and the overloads taking an Exception also write a timestamped entry through
 * Common_File.WriteLog after the dialog closes.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;


using PrileRia.Model;
using PrileRia.Model.Splash;

namespace PrileRia.Model
{
    public class CommonMessageBox
    {
        /// <summary>
        /// 弹出提示框，让用户确认操作，返回值为bool
        /// </summary>
        public static bool ShowBooleanConfirm(string confirm)
        {
            SplashScreen.EndDisplay();
            // Yes gives true; No gives false.
            return (MessageBox.Show(confirm, "确认信息", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes);
        }

        /// <summary>
        /// 弹出提示框，让用户确认操作，返回值为DialogResult
        /// </summary>
        public static DialogResult ShowConfirm(string confirm)
        {
            SplashScreen.EndDisplay();
            return MessageBox.Show(confirm, "确认信息", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// 弹出的错误框
        /// </summary>
        public static void ShowError(string error)
        {
            SplashScreen.EndDisplay();
            // No exception and no extra arguments are passed, so the logged report holds only the
            // message and the current call stack; the splash is closed a second time inside.
            ShowError(error, null);
        }
        /// <summary>
        /// 弹出的错误矿，可以看到异常
        /// </summary>
        public static void ShowError(string error, Exception ex, params object[] args)
        {
            // Only the short error text is displayed. The full report built here (exception chain,
            // call stack, extra arguments) goes only to the log.
            StringBuilder sbuiler = new StringBuilder();
            sbuiler.AppendLine(error);
            //记录异常信息
            Exception exception = ex;
            // Follows InnerException links outermost first, so each nested exception adds its
            // message and stack trace.
            while (exception != null)
            {
                sbuiler.AppendLine(string.Empty);
                sbuiler.AppendLine("异常信息:");
                sbuiler.AppendLine(exception.Message);
                sbuiler.AppendLine(exception.StackTrace);
                exception = exception.InnerException;
            }


            //记录堆栈信息
            sbuiler.AppendLine(string.Empty);
            sbuiler.AppendLine("堆栈信息:");
            // The stack is captured here, so it includes ShowError itself and every caller above
            // it. Frames without file information are written as type and method only; the others
            // add the file name and line number.
            StackFrame[] stackFrames = new StackTrace().GetFrames();
            foreach (StackFrame stackFrame in stackFrames)
            {
                if (stackFrame.GetFileName() == null)
                {
                    sbuiler.AppendLine(stackFrame.GetMethod().DeclaringType.FullName + "." + stackFrame.GetMethod().ToString());
                }
                else
                {
                    sbuiler.AppendLine(string.Format("{0} {1} {2}", stackFrame.GetFileName(), stackFrame.GetFileLineNumber(), stackFrame.GetMethod().DeclaringType.FullName + "." + stackFrame.GetMethod().ToString()));
                }
            }

            if (args != null && args.Length >= 1)
            {
                sbuiler.AppendLine(string.Empty);
                sbuiler.AppendLine("附加信息:");
                foreach (object arg in args)
                {
                    // A null argument becomes a blank line, keeping each value on its own line in
                    // order.
                    if (arg == null)
                    {
                        sbuiler.AppendLine(string.Empty);
                    }
                    else
                    {
                        sbuiler.AppendLine(arg.ToString());
                    }
                }
            }

            SplashScreen.EndDisplay();
            MessageBox.Show(error, "错误信息", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // The log entry is written only after the user dismisses the dialog, because
            // MessageBox.Show blocks until then.
            Common_File.WriteLog(DateTime.Now.ToString() + "\r\n" + sbuiler.ToString());
        }

        /// <summary>
        /// 弹出消息框
        /// </summary>
        public static void ShowInformation(string information)
        {
            SplashScreen.EndDisplay();
            MessageBox.Show(information, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 弹出数字结果提示框，让用户确认操作 return 1 是 ,-1取消,0 否
        /// 返回值为-1 DialogResult.Cancel
        ///         0  DialogResult.No
        ///         1  DialogResult.Yes
        /// </summary>
        public static int ShowIntConfirm(string confirm)
        {
            SplashScreen.EndDisplay();
            int resultInt = 0;
            // Yes returns 1 at once; Cancel, including closing the dialog with its close button,
            // maps to -1; No falls through with the initial 0.
            DialogResult result = MessageBox.Show(confirm, "确认信息", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            switch (result)
            {
                case DialogResult.Yes:
                    return 1;
                case DialogResult.Cancel:
                    resultInt = -1;
                    break;
            }
            return resultInt;
        }

        /// <summary>
        /// 提示信息
        /// </summary>
        public static void ShowMessage(string message)
        {
            SplashScreen.EndDisplay();
            MessageBox.Show(message, "消息");
        }
        /// <summary>
        /// 通过在form中定义
        /// Exception exception
        /// 获得错误异常信
        /// </summary>
        public static void ShowMessage(string EInfo, Exception ex)
        {
            string strMessage = "";
            if (ex != null)
            {
                // Exception.ToString carries the type, message and stack trace; with a null ex the
                // text is just EInfo followed by "。".
                strMessage = strMessage + "详细：" + ex.ToString();
            }
            SplashScreen.EndDisplay();
            // The same combined text is both shown and logged with a timestamp.
            MessageBox.Show(EInfo + "。" + strMessage, "消息");
            Common_File.WriteLog(DateTime.Now.ToString()+"\r\n"+ EInfo + "。" + strMessage);
        }


        /// <summary>
        /// 弹出警告信息
        /// </summary>
        public static void ShowWarning(string warning)
        {
            SplashScreen.EndDisplay();
            MessageBox.Show(warning, "警告信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        /// <summary>
        /// 通过在form中定义
        /// Exception exception
        /// 获得错误异常信
        /// </summary>
        public static void ShowWarning(string EInfo, Exception ex)
        {
            string strMessage = "";
            if (ex != null)
            {
                // Builds the text the same way as ShowMessage(string, Exception) but shows it with
                // the warning title and icon.
                strMessage = strMessage + "详细：" + ex.ToString();
            }
            SplashScreen.EndDisplay();
            MessageBox.Show(EInfo + "。" + strMessage, "警告信息", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            Common_File.WriteLog(DateTime.Now.ToString() + "\r\n" + EInfo + "。" + strMessage);

        }
    }
}
