/*
 * Builds the front cover of the tender bill of quantities as two borderless iTextSharp tables.
 * Work takes the project name from the passed node's Xmmc attribute. It takes the tenderer, the
 * cost consultant, their legal representatives, the preparer, the reviewer and both dates from the
 * node's ZhaoBiaoXx child, and stores them in instance fields. It then sets the static TableHeader
 * report and project names and calls Generate. Generate reads those fields and adds a title table,
 * then a signature table, to pdfCreater.pdfDoc, so Work is the only entry point and must run
 * before anything is drawn.
 */
using System.Xml;
using System.Data;

using PrileRia.Pdf.TextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PrileRia.Pdf;

namespace PrileRia.Pdf
{
    class BidCoverPage2
    {
        private int[] col报表_水平对齐 = new int[] { 2, 0 };

        private string[] col报表_标题 = new string[] { "内容", "项目" };
        private string[] col报表_字段 = new string[] { "NR", "XM" };
        /// <summary>
        /// Relative widths for the two-column title table. The first column holds the project name
        /// and the title, and the second holds the trailing "工程" label. Generate also sets
        /// WidthPercentage, so these widths act as a ratio: 700:100 gives the columns 87.5% and
        /// 12.5% of the table width.
        /// </summary>
        private float[] col报表_列宽 = new float[] { 700, 100 };

        private string[] col报表_标题2 = new string[] { "项目1", "内容1", "项目2", "内容2" };
        private string[] col报表_字段2 = new string[] { "XM1", "NR1", "XM2", "NR2" };
        /// <summary>
        /// Relative widths for the four-column signature table, which alternates label and value
        /// columns. Of the 960 total, each label column gets 180/960 = 18.75% and each value column
        /// gets 31.25% of the table width.
        /// </summary>
        private float[] col报表_列宽2 = new float[] { 180, 300, 180, 300 };

        string str招标人 = "", str工程名称 = "";
        string str招标人法定代表人或其授权人 = "", str造价咨询人法定代表人或其授权人 = "";
        /// <summary>
        /// Values that Work copies from the XML for Generate to place on the page. They are
        /// instance state, so calling Work again on the same object overwrites them before the next
        /// render.
        /// </summary>
        string str编制人 = "", str编制时间 = "", str复核人 = "", str咨询人 = "", str复核时间 = "";
        /// <summary>
        /// 添加新行
        /// </summary>
        /// <param name="dtDetail">报表明细</param>
        private void NewBlankRow(System.Data.DataTable dtDetail)
        {
            System.Data.DataRow row = dtDetail.NewRow();
            row["XM"] = " ";
            row["NR"] = " ";
            dtDetail.Rows.Add(row);
        }

        /// <summary>
        /// Reads the cover-page values and renders them. Each attribute is read through
        /// Attributes[...].Value, so a missing ZhaoBiaoXx child or any missing attribute throws
        /// NullReferenceException before anything reaches the PDF. An attribute that is present but
        /// empty prints as a blank gray underline.
        /// </summary>
        public void Work(PDFCreater pdfCreater,XmlNode xnJingJiBiao)
        {
            DataSet ds = new DataSet();
            DataTable dtDetail = new System.Data.DataTable("Detail");

            string[] fieldNames = col报表_字段;
            foreach (string fieldName in fieldNames)
            {
                dtDetail.Columns.Add(fieldName);
            }
            ds.Tables.Add(dtDetail);

            // Only the project name comes from the passed node itself; every other value comes
            // from this child element.
            XmlNode xnXMMC = xnJingJiBiao.SelectSingleNode("ZhaoBiaoXx");
            
            str工程名称 = xnJingJiBiao.Attributes["Xmmc"].Value;
            str招标人= xnXMMC.Attributes["Zbr"].Value;
            str咨询人= xnXMMC.Attributes["Zxr"].Value;
            str招标人法定代表人或其授权人 = xnXMMC.Attributes["ZbrDb"].Value;
            str造价咨询人法定代表人或其授权人 = xnXMMC.Attributes["ZxrDb"].Value;

            str编制人 = xnXMMC.Attributes["Bzr"].Value;
            str编制时间 = xnXMMC.Attributes["BzTime"].Value;
            str复核人 = xnXMMC.Attributes["Fhr"].Value;
            str复核时间 = xnXMMC.Attributes["FhTime"].Value;

            // TableHeader is static, so these values remain after this call returns. The
            // unit-project name is set to empty so that a value left by an earlier report is not
            // kept for the cover page.
            TableHeader.当前报表名称 = "招标工程量清单扉页";
            TableHeader.当前单位工程名称 = "";
            TableHeader.工程名称 = str工程名称;

            // Generate takes no parameters and reads the fields directly, so it must run only
            // after the assignments above.
            Generate(pdfCreater);
        }

        private void Generate(PDFCreater pdfCreater)
        {
            // Title table. Cells fill two per row in the order they are added, so the column spans
            // below must total a multiple of two. Here they total 2+2+2+4 = 10, which makes five
            // rows; a trailing incomplete row would not be rendered.
            PdfPTable table招标人 = new PdfPTable(col报表_列宽.Length);
            table招标人.SpacingBefore = 3f;
            table招标人.SpacingAfter = 3f;
            // With SplitLate false and SplitRows true, a row that does not fit the remaining page
            // space is split on the current page rather than moved whole to the next one.
            table招标人.SplitLate = false;
            table招标人.SplitRows = true;
            table招标人.SetTotalWidth(col报表_列宽);
            table招标人.WidthPercentage = 90;

            // Row 1 shows the project name centered, with only a gray bottom border, so it reads
            // as text on an underline. The "工程" label follows in the narrow column.
            iTextSharp.text.Font fontBody = ITextPdfHelper.GetFont(14);
            PdfPCell cellTable = new PdfPCell(new Paragraph(str工程名称, fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_CENTER;
            cellTable.Padding = 3f;
            // Keeps the cell's current fixed leading and sets the multiplied leading to 1.5 times
            // the font size, for example 21 points for this 14-point text. Every cell in this file
            // uses the same 1.5 factor.
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = PdfPCell.BOTTOM_BORDER;
            cellTable.BorderColor = BaseColor.Gray;
            table招标人.AddCell(cellTable);

            cellTable = new PdfPCell(new Paragraph("工程", fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_LEFT;
            cellTable.VerticalAlignment = Element.ALIGN_BOTTOM;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = PdfPCell.NO_BORDER;
            table招标人.AddCell(cellTable);
            // Row 2 is a spacer. Both cells hold a single space in a 48-point font, so with the
            // 1.5 multiplier and 3-point padding the row is roughly 72 + 6 points tall and prints
            // nothing visible.
            fontBody = ITextPdfHelper.GetFont(48);
            cellTable = new PdfPCell(new Paragraph(" ", fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_RIGHT;
            cellTable.VerticalAlignment = Element.ALIGN_BOTTOM;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = PdfPCell.NO_BORDER;
            table招标人.AddCell(cellTable);
            cellTable = new PdfPCell(new Paragraph(" ", fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_LEFT;
            cellTable.VerticalAlignment = Element.ALIGN_TOP;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = PdfPCell.NO_BORDER;
            table招标人.AddCell(cellTable);

            // Row 3 is the bold 20-point title, spanning both columns so that it fills the whole
            // row alone.
            fontBody = ITextPdfHelper.GetFont(20, iTextSharp.text.Font.BOLD);
            cellTable = new PdfPCell(new Paragraph("招标工程量清单", fontBody));
            cellTable.Colspan = 2;
            cellTable.HorizontalAlignment = Element.ALIGN_CENTER;
            cellTable.VerticalAlignment = Element.ALIGN_BOTTOM;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = PdfPCell.NO_BORDER;
            table招标人.AddCell(cellTable);

            // Rows 4 and 5 are four blank cells in a 60-point font. They form two more spacer
            // rows, each with about 90 points of line height, which push the signature table down
            // the page.
            fontBody = ITextPdfHelper.GetFont(60);
            cellTable = new PdfPCell(new Paragraph(" ", fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_RIGHT;
            cellTable.VerticalAlignment = Element.ALIGN_BOTTOM;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = PdfPCell.NO_BORDER;
            table招标人.AddCell(cellTable);
            cellTable = new PdfPCell(new Paragraph(" ", fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_LEFT;
            cellTable.VerticalAlignment = Element.ALIGN_TOP;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = PdfPCell.NO_BORDER;
            table招标人.AddCell(cellTable);
            cellTable = new PdfPCell(new Paragraph(" ", fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_RIGHT;
            cellTable.VerticalAlignment = Element.ALIGN_BOTTOM;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = PdfPCell.NO_BORDER;
            table招标人.AddCell(cellTable);
            cellTable = new PdfPCell(new Paragraph(" ", fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_LEFT;
            cellTable.VerticalAlignment = Element.ALIGN_BOTTOM;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = PdfPCell.NO_BORDER;
            cellTable.BorderColor = BaseColor.Gray;
            table招标人.AddCell(cellTable);

            // Adding the title table first fixes its place above the signature table. pdfDoc must
            // already be open for Add to accept the table.
            pdfCreater.pdfDoc.Add(table招标人);

            // Signature table with seven rows of four cells. Each pair is a right-aligned label
            // followed by a centered value with a gray bottom border, so every name or date sits
            // on a line. Content rows alternate with blank 18-point spacer rows.
            PdfPTable table日期 = new PdfPTable(col报表_列宽2.Length);
            table日期.SpacingBefore = 3f;
            table日期.SpacingAfter = 3f;
            table日期.SplitLate = false;
            table日期.SplitRows = true;
            table日期.SetTotalWidth(col报表_列宽2);
            table日期.WidthPercentage = 98;
            //日期
            fontBody = ITextPdfHelper.GetFont(14);
            // Row 1 puts the tenderer in the left pair of columns and the cost consultant in the
            // right pair. The same left/right split holds for every later content row.
            cellTable = new PdfPCell(new Paragraph("招标人:", fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_RIGHT;
            cellTable.VerticalAlignment = Element.ALIGN_BOTTOM;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = PdfPCell.NO_BORDER;
            table日期.AddCell(cellTable);
            cellTable = new PdfPCell(new Paragraph(str招标人,fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_CENTER;
            cellTable.VerticalAlignment = Element.ALIGN_BOTTOM;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = PdfPCell.BOTTOM_BORDER;
            cellTable.BorderColor = BaseColor.Gray;
            table日期.AddCell(cellTable);

            cellTable = new PdfPCell(new Paragraph("造价咨询人:", fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_RIGHT;
            cellTable.VerticalAlignment = Element.ALIGN_BOTTOM;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = PdfPCell.NO_BORDER;
            table日期.AddCell(cellTable);
            cellTable = new PdfPCell(new Paragraph(str咨询人,fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_CENTER;
            cellTable.VerticalAlignment = Element.ALIGN_BOTTOM;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = PdfPCell.BOTTOM_BORDER;
            cellTable.BorderColor = BaseColor.Gray;
            table日期.AddCell(cellTable);
            // Blank 18-point cells make a one-row gap between content rows. All four cells are
            // needed to complete the row so that the next label starts in the first column.
            fontBody = ITextPdfHelper.GetFont(18);
            cellTable = new PdfPCell(new Paragraph(" ", fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_RIGHT;
            cellTable.VerticalAlignment = Element.ALIGN_BOTTOM;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = PdfPCell.NO_BORDER;
            table日期.AddCell(cellTable);
            cellTable = new PdfPCell(new Paragraph(" ", fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_LEFT;
            cellTable.VerticalAlignment = Element.ALIGN_TOP;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = PdfPCell.NO_BORDER;
            table日期.AddCell(cellTable);

            cellTable = new PdfPCell(new Paragraph(" ", fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_RIGHT;
            cellTable.VerticalAlignment = Element.ALIGN_BOTTOM;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = PdfPCell.NO_BORDER;
            table日期.AddCell(cellTable);
            cellTable = new PdfPCell(new Paragraph(" ", fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_LEFT;
            cellTable.VerticalAlignment = Element.ALIGN_BOTTOM;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = PdfPCell.NO_BORDER;
            cellTable.BorderColor = BaseColor.Gray;
            table日期.AddCell(cellTable);

            fontBody = ITextPdfHelper.GetFont(14);
            // The "\n" breaks the label onto two lines, which makes this row taller. The value
            // beside it is bottom-aligned, so its underline lines up with the label's second line.
            cellTable = new PdfPCell(new Paragraph("法定代表人  \n或其授权人:", fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_RIGHT;
            cellTable.VerticalAlignment = Element.ALIGN_BOTTOM;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = PdfPCell.NO_BORDER;
            table日期.AddCell(cellTable);
            // The left value is the tenderer's representative and the right value is the cost
            // consultant's, matching the columns of row 1.
            cellTable = new PdfPCell(new Paragraph(str招标人法定代表人或其授权人, fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_CENTER;
            cellTable.VerticalAlignment = Element.ALIGN_BOTTOM;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = iTextSharp.text.Rectangle.BOTTOM_BORDER;
            cellTable.BorderColor = BaseColor.Gray;
            table日期.AddCell(cellTable);

            cellTable = new PdfPCell(new Paragraph("法定代表人  \n或其授权人:", fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_RIGHT;
            cellTable.VerticalAlignment = Element.ALIGN_BOTTOM;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = PdfPCell.NO_BORDER;
            table日期.AddCell(cellTable);
            cellTable = new PdfPCell(new Paragraph(str造价咨询人法定代表人或其授权人, fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_CENTER;
            cellTable.VerticalAlignment = Element.ALIGN_BOTTOM;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = iTextSharp.text.Rectangle.BOTTOM_BORDER;
            cellTable.BorderColor = BaseColor.Gray;
            table日期.AddCell(cellTable);

            fontBody = ITextPdfHelper.GetFont(18);
            cellTable = new PdfPCell(new Paragraph(" ", fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_RIGHT;
            cellTable.VerticalAlignment = Element.ALIGN_BOTTOM;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = PdfPCell.NO_BORDER;
            table日期.AddCell(cellTable);
            cellTable = new PdfPCell(new Paragraph(" ", fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_LEFT;
            cellTable.VerticalAlignment = Element.ALIGN_TOP;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = PdfPCell.NO_BORDER;
            table日期.AddCell(cellTable);

            cellTable = new PdfPCell(new Paragraph(" ", fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_RIGHT;
            cellTable.VerticalAlignment = Element.ALIGN_BOTTOM;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = PdfPCell.NO_BORDER;
            table日期.AddCell(cellTable);
            cellTable = new PdfPCell(new Paragraph(" ", fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_LEFT;
            cellTable.VerticalAlignment = Element.ALIGN_BOTTOM;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = PdfPCell.NO_BORDER;
            cellTable.BorderColor = BaseColor.Gray;
            table日期.AddCell(cellTable);

            fontBody = ITextPdfHelper.GetFont(14);

            cellTable = new PdfPCell(new Paragraph("编制人:", fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_RIGHT;
            cellTable.VerticalAlignment = Element.ALIGN_BOTTOM;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = PdfPCell.NO_BORDER;
            table日期.AddCell(cellTable);
            cellTable = new PdfPCell(new Paragraph(str编制人, fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_CENTER;
            cellTable.VerticalAlignment = Element.ALIGN_BOTTOM;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = iTextSharp.text.Rectangle.BOTTOM_BORDER;
            cellTable.BorderColor = BaseColor.Gray;
            table日期.AddCell(cellTable);

            cellTable = new PdfPCell(new Paragraph("复核人:", fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_RIGHT;
            cellTable.VerticalAlignment = Element.ALIGN_BOTTOM;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = PdfPCell.NO_BORDER;
            table日期.AddCell(cellTable);
            cellTable = new PdfPCell(new Paragraph(str复核人, fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_CENTER;
            cellTable.VerticalAlignment = Element.ALIGN_BOTTOM;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading , 1.5f);
            cellTable.Border = iTextSharp.text.Rectangle.BOTTOM_BORDER;
            cellTable.BorderColor = BaseColor.Gray;
            table日期.AddCell(cellTable);

            fontBody = ITextPdfHelper.GetFont(18);
            cellTable = new PdfPCell(new Paragraph(" ", fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_RIGHT;
            cellTable.VerticalAlignment = Element.ALIGN_BOTTOM;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = PdfPCell.NO_BORDER;
            table日期.AddCell(cellTable);
            cellTable = new PdfPCell(new Paragraph(" ", fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_LEFT;
            cellTable.VerticalAlignment = Element.ALIGN_TOP;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading , 1.5f);
            cellTable.Border = PdfPCell.NO_BORDER; 
            table日期.AddCell(cellTable);

            cellTable = new PdfPCell(new Paragraph(" ", fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_RIGHT;
            cellTable.VerticalAlignment = Element.ALIGN_BOTTOM;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = PdfPCell.NO_BORDER;
            table日期.AddCell(cellTable);
            cellTable = new PdfPCell(new Paragraph(" ", fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_LEFT;
            cellTable.VerticalAlignment = Element.ALIGN_BOTTOM;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = PdfPCell.NO_BORDER;
            cellTable.BorderColor = BaseColor.Gray;
            table日期.AddCell(cellTable);

            fontBody = ITextPdfHelper.GetFont(14);
            // The preparation and review dates print exactly as the BzTime and FhTime attribute
            // strings, with no parsing or reformatting.
            cellTable = new PdfPCell(new Paragraph("编制时间:", fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_RIGHT;
            cellTable.VerticalAlignment = Element.ALIGN_BOTTOM;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = PdfPCell.NO_BORDER;
            table日期.AddCell(cellTable);
            cellTable = new PdfPCell(new Paragraph(str编制时间,fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_CENTER;
            cellTable.VerticalAlignment = Element.ALIGN_BOTTOM;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = iTextSharp.text.Rectangle.BOTTOM_BORDER;
            cellTable.BorderColor = BaseColor.Gray;
            table日期.AddCell(cellTable);
            cellTable = new PdfPCell(new Paragraph("复核时间:",fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_RIGHT;
            cellTable.VerticalAlignment = Element.ALIGN_BOTTOM;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = PdfPCell.NO_BORDER;
            table日期.AddCell(cellTable);
            cellTable = new PdfPCell(new Paragraph(str复核时间, fontBody));
            cellTable.HorizontalAlignment = Element.ALIGN_CENTER;
            cellTable.VerticalAlignment = Element.ALIGN_BOTTOM;
            cellTable.Padding = 3f;
            cellTable.SetLeading(cellTable.Leading, 1.5f);
            cellTable.Border = iTextSharp.text.Rectangle.BOTTOM_BORDER;
            cellTable.BorderColor = BaseColor.Gray;
            table日期.AddCell(cellTable);
            pdfCreater.pdfDoc.Add(table日期);
        }
    }
}
