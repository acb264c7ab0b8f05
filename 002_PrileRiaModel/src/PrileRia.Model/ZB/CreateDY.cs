using System.IO;
using System.Text.RegularExpressions;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PrileRia.Model.EntityZB;
using PrileRia.Pdf;

namespace PrileRia.Model.ZB
{
    /// <summary>
    /// 招标文件修改汇总（答疑）PDF
    /// </summary>
    public static class CreateDY
    {
        #region 生成修改汇总PDF

        /// <summary>
        /// 把答疑对比结果（Global_ZB._Project.CompareInfoTable）写成“招标文件修改汇总”表：
        /// 序号、章节、条款、原内容、修改后内容；对比标出的文字着色（原内容蓝色，修改后红色）
        /// </summary>
        /// <param name="pdfPath">PDF文件全路径</param>
        public static void CreateDYPdf(string pdfPath)
        {
            Document doc = new Document(PageSize.A4.Rotate(), 36, 36, 36, 36);
            using (FileStream fs = new FileStream(pdfPath, FileMode.Create))
            {
                PdfWriter.GetInstance(doc, fs);
                doc.Open();
                Paragraph title = new Paragraph("招标文件修改汇总", ITextPdfHelper.GetFont(16, Font.BOLD));
                title.Alignment = Element.ALIGN_CENTER;
                title.SpacingAfter = 12;
                doc.Add(title);

                PdfPTable table = new PdfPTable(new float[] { 1, 3, 4, 6, 6 });
                table.WidthPercentage = 100;
                table.HeaderRows = 1;
                foreach (string str列名 in new string[] { "序号", "章节", "条款", "原内容", "修改后内容" })
                {
                    table.AddCell(new Phrase(str列名, ITextPdfHelper.GetFont(10, Font.BOLD)));
                }
                int i序号 = 0;
                foreach (DYCompare dy in Global_ZB._Project.CompareInfoTable)
                {
                    table.AddCell(着色文字((++i序号).ToString()));
                    table.AddCell(着色文字(dy.ZhangJie));
                    table.AddCell(着色文字(dy.BiaoTi));
                    table.AddCell(着色文字(dy.Content_HtmlOld ?? dy.Content_Old));
                    table.AddCell(着色文字(dy.Content_HtmlNew ?? dy.Content_New));
                }
                doc.Add(table);
                doc.Close();
            }
        }

        /// <summary>
        /// 对比结果中的 &lt;font style="color:Red"&gt;…&lt;/font&gt; 标记转为着色文字
        /// </summary>
        private static Phrase 着色文字(string html)
        {
            Phrase phrase = new Phrase();
            BaseColor color = BaseColor.Black;
            foreach (string part in Regex.Split(html ?? "", "(<font style=\"color:\\w+\">|</font>)"))
            {
                if (part.StartsWith("<font"))
                    color = part.Contains("Red") ? BaseColor.Red : BaseColor.Blue;
                else if (part == "</font>")
                    color = BaseColor.Black;
                else if (part.Length > 0)
                    phrase.Add(new Chunk(part, new Font(ITextPdfHelper.DefaultBaseFont, 9, Font.NORMAL, color)));
            }
            return phrase;
        }

        #endregion
    }
}
