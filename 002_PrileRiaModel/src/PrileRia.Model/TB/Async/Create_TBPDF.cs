using System;

// 占位（prog）：只为让 001 编译；真正的 Create_TBPDF 由负责“文件检查”的部分提供
namespace PrileRia.Model.TB.Async
{
    public class Create_TBPDF
    {
        public Create_TBPDF(string str) { }
        public void Run(int timeout) { throw new NotImplementedException(); }
    }
}
