using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using PrileRia.Model;
using PrileRia.Model.Splash;
using PrileRia.Model.TB;
using PrileRia.Model.TB.ZBFile;

namespace PrileRia.Tool.TB.TouBiao
{
    /// <summary>
    /// 开始窗口：新建投标文件（选择招标文件 .NZF）或打开投标文件（.HPTB），然后进入主窗口 TB_Main
    /// </summary>
    public class TB_Home : Form
    {
        private bool m_进入主窗口 = false;

        public TB_Home()
        {
            Label lblTitle = new Label();
            lblTitle.Text = "南京建设工程网上投标工具";
            lblTitle.Font = new Font(Font.FontFamily, 16F, FontStyle.Bold);
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            lblTitle.SetBounds(0, 30, 520, 40);
            Controls.Add(lblTitle);

            Button btnNew = new Button();
            btnNew.Text = "新建投标文件";
            btnNew.SetBounds(60, 110, 180, 80);
            btnNew.Click += btnNew_Click;
            Controls.Add(btnNew);

            Button btnOpen = new Button();
            btnOpen.Text = "打开投标文件";
            btnOpen.SetBounds(280, 110, 180, 80);
            btnOpen.Click += btnOpen_Click;
            Controls.Add(btnOpen);

            Text = "南京建设工程网上投标工具 " + ConfigurationManager.AppSettings["CurrentVersion"];
            ClientSize = new Size(520, 240);
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            FormClosed += TB_Home_FormClosed;
        }

        #region 按钮

        private void btnNew_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "南京网上招标文件(*.NZF)|*.NZF";
            if (dialog.ShowDialog() != DialogResult.OK) return;
            进入主窗口(新建投标文件(dialog.FileName));
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "投标工程文件(*.HPTB)|*.HPTB";
            if (dialog.ShowDialog() != DialogResult.OK) return;
            进入主窗口(打开投标文件(dialog.FileName));
        }

        /// <summary>
        /// 成功（无错误信息）时隐藏开始窗口并显示主窗口，否则提示错误
        /// </summary>
        private void 进入主窗口(string strError)
        {
            SplashScreen.EndDisplay();
            if (strError != "")
            {
                CommonMessageBox.ShowWarning(strError);
                return;
            }
            m_进入主窗口 = true;
            Hide();
            new TB_Main().Show();
        }

        /// <summary>
        /// 用户关闭开始窗口（不是进入主窗口）时退出程序
        /// </summary>
        private void TB_Home_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!m_进入主窗口) Application.Exit();
        }

        #endregion

        #region 新建、打开

        /// <summary>
        /// 由招标文件新建投标工程：解析 .NZF，读取招标文件信息。成功返回 ""，否则返回错误信息
        /// </summary>
        public string 新建投标文件(string strNZF)
        {
            SplashScreen.SetTitleString("正在解析招标文件");
            SplashScreen.SetCommentaryString("20%");
            SplashScreen.BeginDisplay();

            Global_TB._Project = null;
            new FileOp().NewFile();
            try
            {
                if (!NZB_FileAnalysis.Analysis_ZB(strNZF))
                    return "所选文件不是有效的招标文件！";

                SplashScreen.SetCommentaryString("60%");
                PBZB.获取招标文件中的XML文件信息内容("招标文件");
                new ZB_BaseInfo().BindZB();
                Global_TB._Project.StartTime = DateTime.Now;
            }
            catch (Exception ex)
            {
                return "招标文件解析失败：" + ex.Message;
            }
            finally
            {
                SplashScreen.EndDisplay();
            }
            return "";
        }

        /// <summary>
        /// 打开投标工程文件 .HPTB。成功返回 ""，否则返回错误信息
        /// </summary>
        public string 打开投标文件(string strHPTB)
        {
            SplashScreen.SetTitleString("正在打开工程");
            SplashScreen.SetCommentaryString("20%");
            SplashScreen.BeginDisplay();
            try
            {
                new FileOp().OpenFile(strHPTB);
            }
            catch (Exception ex)
            {
                return "投标文件打开失败：" + ex.Message;
            }
            finally
            {
                SplashScreen.EndDisplay();
            }
            return "";
        }

        #endregion
    }
}
