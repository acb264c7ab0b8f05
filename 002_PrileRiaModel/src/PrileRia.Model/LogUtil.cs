using System;

namespace PrileRia.Model
{
    /// <summary>
    /// 异常日志
    /// </summary>
    public static class LogUtil
    {
        /// <summary>
        /// 记录异常：说明、异常信息和堆栈（含内部异常）写入运行日志
        /// </summary>
        public static void WriterExceptionLog(string message, Exception ex)
        {
            OutputLog.WriteLog("[异常] " + message + (ex == null ? "" : Environment.NewLine + ex));
        }
    }
}
