using System;

namespace PrileRia.Model.ZB
{
    /// <summary>
    /// 招标文件修改汇总（答疑）PDF
    /// </summary>
    public static class CreateDY
    {
        public static void CreateDYPdf(string pdfPath) { throw new NotImplementedException(); }
    }
}
