using PrileRia.Model;
using PrileRia.Model.EntityTB;
using PrileRia.Model.EntityZB;
using PrileRia.Model.mshtml;
using PrileRia.Model.Splash;
using PrileRia.Model.TB;
using PrileRia.Tool.TB.TouBiao;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
namespace PrileRia.Tool.TB
{
    static class Program
    {
        /// <summary>
        /// This handles exceptions on the UI thread only. Answering No keeps the application
        /// running.
        /// </summary>
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs ex)                        //全局异常捕获
        {
            String errMsg = String.Format("{0}\r\n操作发生错误，您需要退出系统么？", ex.Exception.Message);
            if (DialogResult.Yes == MessageBox.Show(errMsg, "系统错误", MessageBoxButtons.YesNo))            //用户选择 退出
            {
                Application.Exit();
            }
            //不要加else{} 在循环出错时更难以找到问题
        }

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] Args)
        {
            Global_TB._Project = new PrileRia.Model.EntityTB.Project();
            bool isFirstInstance;
            // The mutex is named after the product and taken at creation, so only the first
            // running copy gets past this check; a later copy shows a notice and exits.
            Mutex mutex = new Mutex(true, Application.ProductName, out isFirstInstance);
            if (isFirstInstance)
            {
                WindowsIdentity current = WindowsIdentity.GetCurrent();
                Application.ThreadException += Application_ThreadException;
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                WindowsPrincipal principal = new WindowsPrincipal(current);
                if (principal.IsInRole(WindowsBuiltInRole.Administrator))
                {
                    try
                    {
                        IEVersion.BrowserEmulationSet();

                        SplashScreen.SetBackgroundImage(Image.FromFile(Path.Combine(Application.StartupPath, "images", "Splash.png")));
                        SplashScreen.SetTitleString("正在初始化");

                        SplashScreen.SetCommentaryString("80%");
                        SplashScreen.BeginDisplay();

                        string DownloadFileUrl = "";
                        string ReleaseNote = "";
                        bool NewVersionFound = false;
                        AppStart.CheckUpdateVersion(ref DownloadFileUrl, ref ReleaseNote, ref NewVersionFound);

                        if (NewVersionFound)
                        {
                            UpdatePageInfo uf = new UpdatePageInfo();

                            if (!String.IsNullOrEmpty(ReleaseNote))
                            {
                                // The release note carries literal backslash-r-backslash-n
                                // sequences, which become real line breaks here.
                                uf.txtInfo.Text = ReleaseNote.Replace(@"\r\n", "\r\n");
                            }
                            // The splash is closed before the modal update dialog opens.
                            SplashScreen.EndDisplay();
                            uf.ShowDialog();
                            Process.Start(DownloadFileUrl);

                            System.Threading.Thread.Sleep(new TimeSpan(0, 0, 0, 2));
                            Application.Exit();
                        }
                        else
                        {
                            if (!AppStart.StartCheck("TB"))
                                return;

                            string FilePath = "";
                            // The first argument is the executable itself, which fails the .hptb
                            // test. The first existing .hptb file wins.
                            foreach (var item in Environment.GetCommandLineArgs())
                            {
                                if (item != null && item != string.Empty && File.Exists(item))
                                {
                                    if (item.ToLower().EndsWith(".hptb"))
                                    {
                                        FilePath = item;
                                        break;
                                    }
                                }
                            }
                            SplashScreen.EndDisplay();
                            // An empty path fails this test, so with no project file the home
                            // window opens.
                            if (FilePath.ToLower().EndsWith(".hptb") && File.Exists(FilePath))
                            {
                                FileOp op = new FileOp();
                                op.OpenFile(FilePath);
                                Global_TB._Project.FileFullPath = FilePath;
                                new TB_Main().Show();
                                // This loop is not tied to TB_Main, so closing that form does not
                                // end it; only Application.Exit does.
                                Application.Run();
                            }
                            else
                            {
                                Application.Run(new TB_Home());
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        CommonMessageBox.ShowError(ex.Message, ex);
                    }
                }
                else
                {
                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    startInfo.FileName = Application.ExecutablePath;
                    // Each argument is wrapped in quotes so paths containing spaces arrive as
                    // single arguments in the elevated copy.
                    startInfo.Arguments = string.Join(" ", Args.Select(a => "\"" + a + "\""));
                    // The "runas" verb asks Windows to restart this executable elevated. If the
                    // user declines the prompt, Process.Start throws Win32Exception, which is
                    // swallowed, and this copy exits either way.
                    startInfo.Verb = "runas";
                    try
                    {
                        Process.Start(startInfo);
                    }
                    catch (System.ComponentModel.Win32Exception)
                    {
                    }
                    Application.Exit();
                }
            }
            else
            {
                CommonMessageBox.ShowInformation("蜘蛛投标工具已运行！");
                Application.Exit();
            }
        }
    }
}
