/*
 * Draws a bid cover page straight into the PDF document held by PDFCreater. Work reads the project
 * name, bidder and preparation time from the XML node and stores them in the three instance
 * fields. It then sets static TableHeader values and calls Generate, which reads those fields
 * back. Generate builds two borderless iTextSharp tables and adds each to pdfCreater.pdfDoc in
 * turn, so nothing is returned. The first table carries the underlined project name and the
 * 32-point title between blank spacer rows. The second carries the bidder and date lines.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;

using PrileRia.Pdf.TextSharp;


namespace PrileRia.Pdf
{
    class BidCoverPage
    {
        /// <summary>
        /// These three fields are filled by Work and read by Generate, which has no other source
        /// for them, so Work must assign all three before calling it.
        /// </summary>
        private string str工程名称;
        private string str投标人;
        private string str编制时间;

        /// <summary>
        /// 投标总价封面
        /// </summary>
        /// <param name="pdfCreater"></param>
        /// <param name="xnJingJiBiao"></param>
        public void Work(PDFCreater pdfCreater, XmlNode xnJingJiBiao)
        {
            // SelectSingleNode returns null when there is no TouBiaoXx child, and the attribute
            // reads below then throw NullReferenceException; a missing attribute throws the same
            // way.
            XmlNode xn投标信息 = xnJingJiBiao.SelectSingleNode("TouBiaoXx");

            str工程名称 = xnJingJiBiao.Attributes["Xmmc"].Value;
            str投标人 = xn投标信息.Attributes["Tbr"].Value;
            str编制时间 = xn投标信息.Attributes["BzTime"].Value;
            // An empty BzTime leaves a spaced-out blank date to be filled in by hand. Otherwise
            // Convert.ToDateTime parses the text with the current culture and throws
            // FormatException if it cannot. The pattern pads month and day to two digits, so day 7
            // of month 5 prints as "05 月 07 日".
            if (string.IsNullOrEmpty(str编制时间))
                str编制时间 = "         年     月     日";
            else
                str编制时间 = Convert.ToDateTime(str编制时间).ToString("yyyy 年 MM 月 dd 日");

            // These are static assignments: they stay set after Work returns and are replaced by
            // whichever report runs next.
            TableHeader.当前报表名称 = "投标总价封面";
            TableHeader.当前单位工程名称 = "";
            TableHeader.工程名称 = str工程名称;
            Generate(pdfCreater);

        }

        private void Generate(PDFCreater pdfCreater)
        {
            // Two columns at 700:100; with WidthPercentage 90 the table takes 90% of the usable
            // width, split 87.5% for the name and 12.5% for the trailing label.
            PdfPTable table1 = new PdfPTable(col报表_列宽.Length);
            table1.SpacingBefore = 3f;
            table1.SpacingAfter = 3f;
            // SplitLate false with SplitRows true lets a row that does not fit start on the
            // current page and break across pages, rather than moving whole to the next page.
            table1.SplitLate = false;
            table1.SplitRows = true;
            table1.SetTotalWidth(col报表_列宽);
            table1.WidthPercentage = 90f;



            Font fnt = ITextPdfHelper.GetFont(16f);
            // Border 2 is iText's bottom edge only, so the project name sits on a gray underline
            // while the label beside it has no border.
            PdfPCell cell = new PdfPCell(new Paragraph(str工程名称 , fnt));
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            cell.Padding = 3f;
            // This keeps the cell's existing fixed leading and adds 1.5 times the font size,
            // giving the taller line spacing used in both tables.
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 2;
            cell.BorderColor = BaseColor.Gray;
            table1.AddCell(cell);

            cell = new PdfPCell(new Paragraph("工程", fnt)); 
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_BASELINE;
            cell.Padding = 3f;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            table1.AddCell(cell);

            // Blank cells in a 48-point font with Colspan 2 fill a whole row and serve only as
            // vertical spacing; the font size sets each spacer's height.
            fnt = ITextPdfHelper.GetFont(48f);
            cell = new PdfPCell(new Paragraph(" ", fnt));
            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
            cell.VerticalAlignment = Element.ALIGN_BASELINE;
            cell.Padding = 3f;
            cell.Colspan = 2;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            table1.AddCell(cell);

            fnt = ITextPdfHelper.GetFont(32f);
            cell = new PdfPCell(new Paragraph("投  标  总  价", fnt));
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            cell.VerticalAlignment = Element.ALIGN_BASELINE;
            cell.Padding = 3f;
            cell.Colspan = 2;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            table1.AddCell(cell);

            fnt = ITextPdfHelper.GetFont(48f);
            cell = new PdfPCell(new Paragraph(" ", fnt));
            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
            cell.VerticalAlignment = Element.ALIGN_BASELINE;
            cell.Padding = 3f;
            cell.Colspan = 2;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            table1.AddCell(cell);


            // These spacers reuse the 48-point font set just before the title's lower spacer, so
            // all four spacer rows have the same height.
            cell = new PdfPCell(new Paragraph(" ", fnt));
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.VerticalAlignment =Element.ALIGN_TOP ;
            cell.Padding = 3f;
            cell.Colspan = 2;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            table1.AddCell(cell);

            cell = new PdfPCell(new Paragraph(" ", fnt));
            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
            cell.VerticalAlignment = Element.ALIGN_BASELINE;
            cell.Padding = 3f;
            cell.Colspan = 2;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            table1.AddCell(cell);



            cell = new PdfPCell(new Paragraph(" ", fnt));
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_BASELINE;
            cell.Padding = 3f;
            cell.Colspan = 2;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            cell.BorderColor = BaseColor.Gray;
            table1.AddCell(cell);

            // The first table is added before the second is built, so the two appear one after the
            // other in document order.
            pdfCreater.pdfDoc.Add(table1);

            #region 下半张表
            // Columns at 200:600 inside 98% of the width give 25% of the width to labels and 75%
            // to values.
            PdfPTable table2 = new PdfPTable(col报表_列宽2.Length);
            table2.SpacingBefore = 3f;
            table2.SpacingAfter = 3f;
            table2.SplitLate = false;
            table2.SplitRows = true;
            table2.SetTotalWidth(col报表_列宽2);
            table2.WidthPercentage = 98f;

            fnt = ITextPdfHelper.GetFont(14f);
            // Cells are added in pairs, one row per pair. The first row holds this label and the
            // underlined bidder, and three rows of blank 12-point and 14-point cells follow for
            // spacing. The last row has a blank left cell and the date on the right.
            cell = new PdfPCell(new Paragraph("投  标  人：", fnt));
            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
            cell.VerticalAlignment = Element.ALIGN_BASELINE;
            cell.Padding = 3f;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            table2.AddCell(cell);

            cell = new PdfPCell(new Paragraph(str投标人, fnt));
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_BASELINE;
            cell.Padding = 3f;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 2;
            cell.BorderColor = BaseColor.Gray;
            table2.AddCell(cell);

            fnt = ITextPdfHelper.GetFont(12f);
            cell = new PdfPCell(new Paragraph(" ", fnt));
            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
            cell.VerticalAlignment = Element.ALIGN_BASELINE;
            cell.Padding = 3f;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            table2.AddCell(cell);

            cell = new PdfPCell(new Paragraph(" ", fnt));
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            cell.VerticalAlignment = Element.ALIGN_TOP;
            cell.Padding = 3f;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            table2.AddCell(cell);

            fnt = ITextPdfHelper.GetFont(14f);
            cell = new PdfPCell(new Paragraph(" ", fnt));
            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
            cell.VerticalAlignment = Element.ALIGN_BASELINE;
            cell.Padding = 3f;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            table2.AddCell(cell);

            cell = new PdfPCell(new Paragraph(" ", fnt));
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_TOP;
            cell.Padding = 3f;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            table2.AddCell(cell);

            cell = new PdfPCell(new Paragraph(" ", fnt));
            cell.HorizontalAlignment =  Element.ALIGN_RIGHT;
            cell.VerticalAlignment = Element.ALIGN_BASELINE;
            cell.Padding = 3f;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            table2.AddCell(cell);

            cell = new PdfPCell(new Paragraph(" ", fnt));
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_BASELINE;
            cell.Padding = 3f;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            cell.BorderColor = BaseColor.Gray;
            table2.AddCell(cell);

            cell = new PdfPCell(new Paragraph(" ", fnt));
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_BASELINE;
            cell.Padding = 3f;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            cell.BorderColor = BaseColor.Gray;
            table2.AddCell(cell);

            cell = new PdfPCell(new Paragraph(str编制时间, fnt));
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_BASELINE;
            cell.Padding = 3f;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            table2.AddCell(cell);

            pdfCreater.pdfDoc.Add(table2);
            #endregion
        }

        /// <summary>
        /// These are relative widths: only their ratio and their count matter, and the count fixes
        /// how many cells make up a row of table1.
        /// </summary>
        private float[] col报表_列宽 = new float[] {700f, 100f};

        private float[] col报表_列宽2 = new float[] { 200f, 600f };
    }
}
