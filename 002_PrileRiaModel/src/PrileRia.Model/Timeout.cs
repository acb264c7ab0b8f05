using System;
using System.Threading;

namespace PrileRia.Model
{
    /// <summary>
    /// 限时执行：在工作线程上执行 Do，超时则终止
    /// </summary>
    public class Timeout
    {
        /// <summary>
        /// 要执行的工作
        /// </summary>
        public DoHandler Do;

        /// <summary>
        /// 执行 Do 并最多等待 timeSpan；按时完成（或未设置 Do）返回 true，超时返回 false 并终止工作线程
        /// </summary>
        public bool DoWithTimeout(TimeSpan timeSpan)
        {
            if (Do == null) return true;
            ManualResetEvent done = new ManualResetEvent(false);
            DoHandler work = Do;
            Thread thread = new Thread(delegate ()
            {
                try
                {
                    work();
                }
                catch
                {
                }
                finally
                {
                    done.Set();
                }
            });
            thread.IsBackground = true;
            thread.Start();
            if (done.WaitOne(timeSpan)) return true;
            try
            {
                thread.Abort();
            }
            catch
            {
            }
            return false;
        }
    }
}
