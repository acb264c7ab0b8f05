/*
 * Builds the cover page of a tender bill-of-quantities PDF. Work reads the tender party, project
 * name, consultant and compile date from the supplied XML node into fields, sets the static
 * TableHeader values, then calls Generate. Generate writes two borderless iTextSharp tables to
 * pdfCreater.pdfDoc. The first holds the project name line, spacer rows and the centred title. The
 * second holds label and value rows for the tender party and consultant, spacer rows, and the date
 * line. The fields filled by Work must be set before Generate runs, because Generate reads them.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Data;
using System.Xml;
namespace PrileRia.Pdf
{
    /// <summary>
    /// 封面：招标工程量清单.
    /// </summary>
    internal class TenderCoverSheet
    {
        private string[] col报表_标题 = { "内容", "项目" };
        private string[] col报表_字段 = { "NR", "XM" };
        private int[] col报表_水平对齐 = { Element.ALIGN_RIGHT, Element.ALIGN_LEFT };
        /// <summary>
        /// Relative widths for the first cover table, in a 7:1 ratio. With WidthPercentage 90, the
        /// columns take about 78.75% and 11.25% of the usable page width.
        /// </summary>
        private float[] col报表_列宽 = { 700, 100 };
        private string[] col报表_标题2 = { "项目1", "内容1" };
        private string[] col报表_字段2 = { "XM1", "NR1" };
        /// <summary>
        /// Relative widths for the label and value table, in a 1:3 ratio. At 98% width, the labels
        /// get about 24.5% of the page and the values about 73.5%.
        /// </summary>
        private float[] col报表_列宽2 = { 200f, 600f };

        private string str招标人;
        private string str工程名称;
        private string str咨询人;
        private string str编制时间;

        private void NewBlankRow(DataTable dtDetail)
        {
            DataRow dr = dtDetail.NewRow();
            dr["XM"] = " ";
            dr["NR"] = " ";
            dtDetail.Rows.Add(dr);
        }

        /// <summary>
        /// 报表生成器入口函数.
        /// </summary>
        /// <param name="pdfCreater">报表管理工具.</param>
        /// <param name="xnJingJiBiao">经济标节点.</param>
        public void Work(TextSharp.PDFCreater pdfCreater, XmlNode xnJingJiBiao)
        {
            DataSet ds = new DataSet();
            DataTable dtDetail = new DataTable("Detail");
            foreach (string strXm in col报表_字段)
            {
                dtDetail.Columns.Add(strXm);
            }
            ds.Tables.Add(dtDetail);
            // The ZhaoBiaoXx child and the Zbr, Zxr and BzTime attributes must all exist.
            // SelectSingleNode and Attributes[...] return null when something is missing, and the
            // following .Value access then throws NullReferenceException.
            XmlNode xnSheetHead = xnJingJiBiao.SelectSingleNode("ZhaoBiaoXx");
            str招标人 = xnSheetHead.Attributes["Zbr"].Value;
            str工程名称 = xnJingJiBiao.Attributes["Xmmc"].Value;
            str咨询人 = xnSheetHead.Attributes["Zxr"].Value;
            str编制时间 = xnSheetHead.Attributes["BzTime"].Value;
            // An empty date becomes a spaced placeholder for year, month and day, so the line can
            // be filled in by hand.
            if (String.IsNullOrEmpty(str编制时间))
            {
                str编制时间 = "         年     月     日";
            }
            else
            {
                // Convert.ToDateTime parses with the current culture and throws FormatException on
                // text it cannot read. The MM and dd specifiers pad to two digits, so month 3
                // prints as "03".
                str编制时间 = Convert.ToDateTime(str编制时间).ToString("yyyy 年 MM 月 dd 日");
            }
            // 页眉一个标题要保留应用
            TableHeader.当前报表名称 = "招标工程量清单封面";
            TableHeader.当前单位工程名称 = "";
            TableHeader.工程名称 = str工程名称;
            this.Generate(pdfCreater);
        }

        /// <summary>
        /// 生成文件.
        /// </summary>
        private void Generate(TextSharp.PDFCreater pdfCreater)
        {
            // Cells fill the table left to right, two per row. Every row needs either two cells or
            // one cell with Colspan 2. In iTextSharp a trailing incomplete row is not drawn, so
            // adding or removing a single cell shifts everything after it.
            PdfPTable tbl = new PdfPTable(col报表_列宽.Length);
            tbl.SpacingBefore = 3f;
            tbl.SpacingAfter = 3f;
            // With SplitLate false and SplitRows true, a row that does not fit can start on the
            // current page and continue on the next one, instead of moving whole.
            tbl.SplitLate = false;
            tbl.SplitRows = true;
            tbl.SetTotalWidth(col报表_列宽);
            // The widths array only sets column ratios. Because the table width is not locked, the
            // real width comes from this percentage.
            tbl.WidthPercentage = 90;
            iTextSharp.text.Font fnt = ITextPdfHelper.GetFont(14);
            PdfPCell cell = new PdfPCell(new Phrase(new Paragraph(str工程名称, fnt)));
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            // This keeps the cell's existing fixed leading and adds 1.5 times the font size. The
            // blank spacer cells below therefore get their height from the font chosen for them.
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Padding = 3f;
            // Border 2 is the bottom edge alone, which draws a grey underline beneath the project
            // name.
            cell.Border = 2;
            cell.BorderColor = BaseColor.Gray;
            tbl.AddCell(cell);
            cell = new PdfPCell(new Phrase(new Paragraph("工程", fnt)));
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Padding = 3f;
            cell.Border = 0;
            tbl.AddCell(cell);
            // The single-space cells in a 48-point font act as a vertical gap. Their height is
            // about 1.5 × 48 = 72 points plus 3 points of padding top and bottom.
            fnt = ITextPdfHelper.GetFont(48);
            cell = new PdfPCell(new Phrase(new Paragraph(" ", fnt)));
            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
            cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Padding = 3f;
            cell.Border = 0;
            tbl.AddCell(cell);
            cell = new PdfPCell(new Phrase(new Paragraph(" ", fnt)));
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_TOP;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Padding = 3f;
            cell.Border = 0;
            tbl.AddCell(cell);
            fnt = ITextPdfHelper.GetFont(20, 1);
            cell = new PdfPCell(new Phrase(new Paragraph("招标工程量清单", fnt)));
            // The title spans both columns, so this one cell makes up a full row on its own.
            cell.Colspan = 2;
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Padding = 3f;
            cell.Border = 0;
            tbl.AddCell(cell);
            // Six blank cells at 60 points form three spacer rows, each about 1.5 × 60 = 90 points
            // plus padding. They push the title well above the signature block.
            fnt = ITextPdfHelper.GetFont(60);
            cell = new PdfPCell(new Phrase(new Paragraph(" ", fnt)));
            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
            cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Padding = 3f;
            cell.Border = 0;
            tbl.AddCell(cell);
            cell = new PdfPCell(new Phrase(new Paragraph(" ", fnt)));
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_TOP;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Padding = 3f;
            cell.Border = 0;
            tbl.AddCell(cell);
            cell = new PdfPCell(new Phrase(new Paragraph(" ", fnt)));
            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
            cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Padding = 3f;
            cell.Border = 0;
            tbl.AddCell(cell);
            cell = new PdfPCell(new Phrase(new Paragraph(" ", fnt)));
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_TOP;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Padding = 3f;
            cell.Border = 0;
            tbl.AddCell(cell);
            cell = new PdfPCell(new Phrase(new Paragraph(" ", fnt)));
            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
            cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Padding = 3f;
            cell.Border = 0;
            tbl.AddCell(cell);
            cell = new PdfPCell(new Phrase(new Paragraph(" ", fnt)));
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_TOP;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Padding = 3f;
            cell.Border = 0;
            tbl.AddCell(cell);
            // The first table is added to the document before the second is built, so the two
            // tables appear in this order.
            pdfCreater.pdfDoc.Add(tbl);
            PdfPTable tblLu = new PdfPTable(col报表_列宽2.Length);
            tblLu.SpacingBefore = 3f;
            tblLu.SpacingAfter = 3f;
            tblLu.SplitLate = false;
            tblLu.SplitRows = true;
            tblLu.SetTotalWidth(col报表_列宽2);
            // This table is wider than the first (98% against 90%), so the label and value rows
            // span almost the full page width.
            tblLu.WidthPercentage = 98;
            fnt = ITextPdfHelper.GetFont(14);
            cell = new PdfPCell(new Phrase(new Paragraph("招  标  人:", fnt)));
            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
            cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Padding = 3f;
            cell.Border = 0;
            tblLu.AddCell(cell);
            // The tender party value sits in the wide right-hand column. Its bottom border draws a
            // grey underline beside the right-aligned label.
            cell = new PdfPCell(new Phrase(new Paragraph(str招标人, fnt)));
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Padding = 3f;
            cell.Border = 2;
            cell.BorderColor = BaseColor.Gray;
            tblLu.AddCell(cell);
            // This spacer pair at 24 points is smaller than the 36-point pair further down. The
            // gap between the tender party and the consultant is therefore shorter than the gap
            // before the date.
            fnt = ITextPdfHelper.GetFont(24);
            cell = new PdfPCell(new Phrase(new Paragraph(" ", fnt)));
            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
            cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Padding = 3f;
            cell.Border = 0;
            tblLu.AddCell(cell);
            cell = new PdfPCell(new Phrase(new Paragraph(" ", fnt)));
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_TOP;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Padding = 3f;
            cell.Border = 0;
            tblLu.AddCell(cell);
            fnt = ITextPdfHelper.GetFont(14);
            cell = new PdfPCell(new Phrase(new Paragraph("造价咨询人:", fnt)));
            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
            cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Padding = 3f;
            cell.Border = 0;
            tblLu.AddCell(cell);
            cell = new PdfPCell(new Phrase(new Paragraph(str咨询人, fnt)));
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Padding = 3f;
            cell.Border = 2;
            cell.BorderColor = BaseColor.Gray;
            tblLu.AddCell(cell);
            fnt = ITextPdfHelper.GetFont(36);
            cell = new PdfPCell(new Phrase(new Paragraph(" ", fnt)));
            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
            cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Padding = 3f;
            cell.Border = 0;
            tblLu.AddCell(cell);
            cell = new PdfPCell(new Phrase(new Paragraph(" ", fnt)));
            cell.HorizontalAlignment = Element.ALIGN_LEFT;
            cell.VerticalAlignment = Element.ALIGN_TOP;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Padding = 3f;
            cell.Border = 0;
            tblLu.AddCell(cell);
            fnt = ITextPdfHelper.GetFont(14);
            // This is either the formatted date or the blank placeholder from Work. It spans both
            // columns and is centred under the signature lines.
            cell = new PdfPCell(new Phrase(new Paragraph(str编制时间, fnt)));
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            cell.VerticalAlignment = Element.ALIGN_BOTTOM;
            cell.Colspan = 2;
            cell.SetLeading(cell.Leading, 1.5f);
            cell.Padding = 3f;
            cell.Border = 0;
            tblLu.AddCell(cell);
            // The second table ends the cover, and nothing else is written to the document here.
            pdfCreater.pdfDoc.Add(tblLu);
        }
    }
}
