/*
 * Builds a cover page in the PDF from project XML. Work reads the project name, the tendering
 * party, the consultant and the compile date into fields, sets the static TableHeader values, then
 * calls Generate. Generate writes two borderless two-column tables using those fields. The first
 * table holds the underlined project name beside "工程", spacer rows and the "招标控制价" title. The
 * second holds right-aligned labels with underlined values, spacer rows and a centred date.
 * Because Generate reads fields that only Work fills, Work is the entry point.
 */
using System;
using System.Data;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PrileRia.Pdf.TextSharp;

namespace PrileRia.Pdf
{
    class ControlPriceCoverPage
    {
        private string[] col报表_标题 = { "内容", "项目" };
        private string[] col报表_字段 = { "NR", "XM" };
        /// <summary>
        /// iTextSharp alignment codes: 0 is left, 1 is centre, 2 is right.
        /// </summary>
        private int[] col报表_水平对齐 = { 2, 0 };
        /// <summary>
        /// Relative widths for the first table: 700:100 gives the first column 7/8 of the table
        /// width and the second 1/8.
        /// </summary>
        private float[] col报表_列宽 = { 700, 100 };

        private string[] col报表_标题2 = {"项目1", "内容1" };
        private string[] col报表_字段2 = { "XM1", "NR1" };
        /// <summary>
        /// Relative widths for the second table: 200:600 gives the label column 1/4 and the value
        /// column 3/4.
        /// </summary>
        private float[] col报表_列宽2 = { 200, 600 };

        /// <summary>
        /// Work fills the tendering party, project name, consultant and compile date from the XML,
        /// and Generate then renders them.
        /// </summary>
        private string str招标人;
        private string str工程名称;
        private string str投标总价;
        private string str投标人;
        private string str法定代表人;
        private string str编制时间;
        private string str咨询人;
        private string str复核时间;

        /// <summary>
        /// Appends a row with a single space in both XM and NR. The table must already have both
        /// columns, as the one built in Work does, or the row indexer throws.
        /// </summary>
        private void NewBlankRow(DataTable dtDetail)
        {
            DataRow dr = dtDetail.NewRow();
            dr["XM"] = " ";
            dr["NR"] = " ";
            dtDetail.Rows.Add(dr);
        }

        public void Work(PDFCreater pdfCreater, XmlNode xmlProj)
        {
            // Builds a DataSet holding one table named "Detail", with one text column for each
            // entry in col报表_字段 (NR, XM).
            var dsPrint = new DataSet();
            DataTable dtDetail = new DataTable("Detail");
            string[] fields = col报表_字段;
            //创建DataSet 
            for (int i = 0; i < fields.Length; i++)
            {
                string strField = fields[i];
                dtDetail.Columns.Add(strField);
            }
            dsPrint.Tables.Add(dtDetail);

            //获得表单数据
            XmlNode ZhaoBiaoKzXx = xmlProj.SelectSingleNode("ZhaoBiaoKzXx");

            str招标人 = ZhaoBiaoKzXx.Attributes["Zbr"].Value;
            str工程名称 = xmlProj.Attributes["Xmmc"].Value;
            str咨询人 = ZhaoBiaoKzXx.Attributes["Zxr"].Value;
            str编制时间 = ZhaoBiaoKzXx.Attributes["BzTime"].Value;
            // An empty date becomes a template with spaces where the year, month and day digits
            // would go.
            if (string.IsNullOrEmpty(str编制时间))
            {
                str编制时间 = "         年     月     日";
            }
            else
            {
                // The date is parsed with the current culture, and an unparsable value throws
                // FormatException. The output is a four-digit year, then a two-digit month and
                // day, each followed by 年, 月 or 日 and separated by spaces.
                str编制时间 = Convert.ToDateTime(str编制时间).ToString("yyyy 年 MM 月 dd 日");
            }

            // These are static members, so each value stays shared until the next report assigns
            // it.
            TableHeader.当前报表名称 = "招标控制价封面";
            TableHeader.当前单位工程名称 = "";
            TableHeader.工程名称 = str工程名称;

            this.Generate(pdfCreater);
        }

        private void Generate(PDFCreater pdfCreater)
        {
            // Cells fill left to right and wrap after every two, so the order of AddCell calls
            // sets the layout row by row.
            PdfPTable table = new PdfPTable(col报表_列宽.Length);

            table.SpacingBefore = 3;
            table.SpacingAfter = 3;
            table.SplitLate = false;
            table.SplitRows = true;
            // WidthPercentage is set and the width is not locked, so these numbers act only as
            // proportions of 90% of the page width.
            table.SetTotalWidth(col报表_列宽);
            table.WidthPercentage = 90;
            Font font = ITextPdfHelper.GetFont(14);

            // Row 1: the centred project name, with a grey bottom border that shows as an
            // underline, followed by the word "工程".
            PdfPCell cell = new PdfPCell(new Paragraph(str工程名称, font));
            cell.HorizontalAlignment = 1;
            cell.Padding = 3;
            // The multiplied leading of 1.5 scales line height with font size. A 48-point blank
            // cell is about 72 points tall before padding.
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 2; //下框线
            cell.BorderColor = BaseColor.Gray;
            table.AddCell(cell);

            cell = new PdfPCell(new Paragraph("工程", font));
            cell.HorizontalAlignment = 0;
            cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            cell.Padding = 3;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            table.AddCell(cell);

            // Row 2 holds only blank text, and its 48-point font sets how much vertical space the
            // row takes.
            font = ITextPdfHelper.GetFont(48);
            cell = new PdfPCell(new Paragraph(" ", font));
            cell.HorizontalAlignment = 2;
            cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            cell.Padding = 3;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            table.AddCell(cell);

            cell = new PdfPCell(new Paragraph(" ", font));
            cell.HorizontalAlignment = 0;
            cell.VerticalAlignment = Element.ALIGN_TOP;
            cell.Padding = 3;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            table.AddCell(cell);

            // Row 3: the title spans both columns, so it is centred across the whole table.
            font = ITextPdfHelper.GetFont(20,1);
            cell = new PdfPCell(new Paragraph("招标控制价", font));
            cell.Colspan = 2;
            cell.HorizontalAlignment = 1;
            cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            cell.Padding = 3;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            table.AddCell(cell);


            // Rows 4 to 6 are three spacer rows of two blank 60-point cells each, which push the
            // second table down the page.
            font = ITextPdfHelper.GetFont(60);
            cell = new PdfPCell(new Paragraph(" ", font));
            cell.HorizontalAlignment = 2;
            cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            cell.Padding = 3;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            table.AddCell(cell);

            cell = new PdfPCell(new Paragraph(" ", font));
            cell.HorizontalAlignment = 0;
            cell.VerticalAlignment = Element.ALIGN_TOP;
            cell.Padding = 3;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            table.AddCell(cell);

            cell = new PdfPCell(new Paragraph(" ", font));
            cell.HorizontalAlignment = 2;
            cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            cell.Padding = 3;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            table.AddCell(cell);

            cell = new PdfPCell(new Paragraph(" ", font));
            cell.HorizontalAlignment = 0;
            cell.VerticalAlignment = Element.ALIGN_TOP;
            cell.Padding = 3;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            table.AddCell(cell);

            cell = new PdfPCell(new Paragraph(" ", font));
            cell.HorizontalAlignment = 2;
            cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            cell.Padding = 3;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            table.AddCell(cell);

            cell = new PdfPCell(new Paragraph(" ", font));
            cell.HorizontalAlignment = 0;
            cell.VerticalAlignment = Element.ALIGN_TOP;
            cell.Padding = 3;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            table.AddCell(cell);

            cell = new PdfPCell(new Paragraph(" ", font));
            cell.HorizontalAlignment = 2;
            cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            cell.Padding = 3;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            table.AddCell(cell);

            cell = new PdfPCell(new Paragraph(" ", font));
            cell.HorizontalAlignment = 0;
            cell.VerticalAlignment = Element.ALIGN_TOP;
            cell.Padding = 3;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            table.AddCell(cell);


            // The first table is added before the variable is reused, so the second table is laid
            // out below it.
            pdfCreater.pdfDoc.Add(table);

            table = new PdfPTable(col报表_列宽2.Length);

            table.SpacingBefore = 3;
            table.SpacingAfter = 3;
            table.SplitLate = false;
            table.SplitRows = true;
            table.SetTotalWidth(col报表_列宽2);
            // The second table is slightly wider, at 98% of the page width, with widths in the
            // 200:600 ratio.
            table.WidthPercentage = 98;
            font = ITextPdfHelper.GetFont(14);
            // A right-aligned label sits beside a left-aligned value cell with a grey bottom
            // border, so the value appears on an underline.
            cell = new PdfPCell(new Paragraph("招  标  人：", font));
            cell.HorizontalAlignment = 2;
            cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            cell.Padding = 3;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            table.AddCell(cell);

            cell = new PdfPCell(new Paragraph(str招标人, font));
            cell.HorizontalAlignment = 0;
            cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            cell.Padding = 3;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 2; //下框线
            cell.BorderColor = BaseColor.Gray;
            table.AddCell(cell);

            // A blank 24-point row separates the tendering-party line from the consultant line.
            font = ITextPdfHelper.GetFont(24);
            cell = new PdfPCell(new Paragraph(" ", font));
            cell.HorizontalAlignment = 2;
            cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            cell.Padding = 3;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            table.AddCell(cell);

            cell = new PdfPCell(new Paragraph(" ", font));
            cell.HorizontalAlignment = 0;
            cell.VerticalAlignment = Element.ALIGN_TOP;
            cell.Padding = 3;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            table.AddCell(cell);


            font = ITextPdfHelper.GetFont(14);
            cell = new PdfPCell(new Paragraph("造价咨询人：", font));
            cell.HorizontalAlignment = 2;
            cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            cell.Padding = 3;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            table.AddCell(cell);

            // A consultant value that is empty still draws the grey underline, since the border
            // belongs to the cell.
            cell = new PdfPCell(new Paragraph(str咨询人, font));
            cell.HorizontalAlignment = 0;
            cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            cell.Padding = 3;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 2; //下框线
            cell.BorderColor = BaseColor.Gray;
            table.AddCell(cell);

            // A taller blank 36-point row sits above the date.
            font = ITextPdfHelper.GetFont(36);
            cell = new PdfPCell(new Paragraph(" ", font));
            cell.HorizontalAlignment = 2;
            cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            cell.Padding = 3;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            table.AddCell(cell);

            cell = new PdfPCell(new Paragraph(" ", font));
            cell.HorizontalAlignment = 0;
            cell.VerticalAlignment = Element.ALIGN_TOP;
            cell.Padding = 3;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            table.AddCell(cell);



            font = ITextPdfHelper.GetFont(14);
            // The date spans both columns and is centred, so it is placed independently of the 1:3
            // column split.
            cell = new PdfPCell(new Paragraph(str编制时间, font));
            cell.HorizontalAlignment = 1;
            cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            cell.Colspan = 2;
            cell.Padding = 3;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Border = 0;
            table.AddCell(cell);

            
            // The page content ends after this second table is added.
            pdfCreater.pdfDoc.Add(table);
        }
        
    }
}
