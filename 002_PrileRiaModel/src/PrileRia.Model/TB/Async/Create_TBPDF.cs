using System;
using System.Threading;
using PrileRia.Model.EntityTB;

namespace PrileRia.Model.TB.Async
{
    /// <summary>
    /// 在后台线程生成签章文件（Create_QianZhang.Create_QianZhangFile）。
    /// 主界面先置 _QianZhangFiles.IsImport = 1，再等它不为 1；线程结束时（成功、失败或出错）都置为 0
    /// </summary>
    public class Create_TBPDF
    {
        private readonly string _strName;

        /// <param name="strName">线程名称，为空时为“生成签章文件”</param>
        public Create_TBPDF(string strName)
        {
            _strName = string.IsNullOrEmpty(strName) ? "生成签章文件" : strName;
        }

        /// <summary>
        /// 启动生成线程并立即返回
        /// </summary>
        /// <param name="intDelay">开始生成前等待的毫秒数（让进度窗先显示出来）</param>
        public void Run(int intDelay)
        {
            Project v_Project = Global_TB._Project;
            Thread v_Thread = new Thread(delegate ()
            {
                try
                {
                    Thread.Sleep(intDelay);
                    new Create_QianZhang().Create_QianZhangFile();
                }
                catch (Exception ex)
                {
                    LogUtil.WriterExceptionLog(_strName + "出错", ex);
                }
                finally
                {
                    v_Project._QianZhangFiles.IsImport = 0;
                }
            });
            v_Thread.Name = _strName;
            v_Thread.IsBackground = true;
            v_Thread.SetApartmentState(ApartmentState.STA);
            v_Thread.Start();
        }
    }
}
