using System;

// 占位（prog）：只为让 001 编译；真正的 File_DY 由负责“投标工程”的部分提供
namespace PrileRia.Model.TB.DYFile
{
    public class File_DY
    {
        public void ImportDY(string strNCF) { throw new NotImplementedException(); }
    }
}
