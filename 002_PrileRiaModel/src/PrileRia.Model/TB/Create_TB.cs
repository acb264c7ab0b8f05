using System;
using System.Collections;
using System.Text;

// 占位（prog）：只为让 001 编译；真正的 Create_TB 由负责“生成标书”的部分提供
namespace PrileRia.Model.TB.TBValidate
{
    public class Create_TB
    {
        public static void Validate_PDFSign(ref StringBuilder strFullError, AxiWebPDF.AxPDFReader axPDFReader) { throw new NotImplementedException(); }
        public string CreateTBFile(ref Hashtable ht, ref string tbSaveTempPath, long hwnd) { throw new NotImplementedException(); }
    }
}
namespace PrileRia.Model.TB.XMLParse { internal class 占位 { } }
namespace PrileRia.Model.TB.IDataOperator { internal class 占位 { } }
