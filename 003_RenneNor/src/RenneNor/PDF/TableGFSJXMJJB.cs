/*
 * Builds the PDF table for the fees and taxes valuation report of one unit project from the
 * pricing XML. Work reads the unit name and, depending on XmlType, the preparer and reviewer
 * names. It copies the fee detail rows into an in-memory DataTable, appends one total row, sets
 * the static TableHeader fields and passes the data to Generate. Generate renders a six-column
 * PdfPTable with a repeating header row and a borderless signature footer whose layout depends on
 * whether XmlType was tb.
 */
namespace PrileRia.Pdf
{
    using System;
    using System.Data;
    using System.Xml;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using PrileRia.Pdf.TextSharp;


    /// <summary>
    /// 规费、税金项目计价表
    /// </summary>
    internal class FeesAndTaxesReport
    {
        /// <summary>
        /// The four arrays are parallel and indexed by column: header text, DataTable field name,
        /// relative width and iTextSharp horizontal alignment (0 left, 1 center, 2 right). They
        /// must keep the same length, since Generate sizes the table from the widths and reads
        /// fields and alignments with the same index.
        /// </summary>
        private string[] col报表_标题 ={ "序号","项目名称","计算基础","计算基数\n(元)","计算费率\n(%)","金额\n(元)"};
        private string[] col报表_字段 = { "XH", "MC", "JSJC", "JS", "FL", "JE"};
        private float[] col报表_列宽 ={50,180, 200, 120, 80, 120};
        private int[] col报表_水平对齐 ={ 1, 0, 0, 2, 2, 2};

        //编制人复核人
        private string str编制人 = string.Empty;
        /// <summary>
        /// Written by Work and read by Generate for the footer, so Work must run before Generate on
        /// the same instance.
        /// </summary>
        private string str复核人 = string.Empty;

        /// <summary>
        /// A missing Xmmc or BiaoDuanNO on xnJingJiBiao, or Dwgcmc on xn单位工程, throws
        /// NullReferenceException. zb and kzj read preparer and reviewer, tb reads only the
        /// preparer, and any other XmlType leaves both fields unchanged.
        /// </summary>
        public PdfPTable Work(PDFCreater pdfCreater, XmlNode xnJingJiBiao, XmlNode xn单位工程, string XmlType)
        {
            bool IsTb = false;
            //总标题
            string str总标题 = string.Empty;
            string str单位工程名称 = string.Empty;

            str总标题 = xnJingJiBiao.Attributes["Xmmc"].Value;
            str单位工程名称 = xn单位工程.Attributes["Dwgcmc"].Value;
            if (XmlType == "zb")
            {
                this.str编制人 = xnJingJiBiao.SelectSingleNode("ZhaoBiaoXx").Attributes["Bzr"].Value;
                this.str复核人 = xnJingJiBiao.SelectSingleNode("ZhaoBiaoXx").Attributes["Fhr"].Value;
            }
            else if (XmlType == "tb")
            {
                IsTb = true;
                this.str编制人 = xnJingJiBiao.SelectSingleNode("TouBiaoXx").Attributes["Bzr"].Value;
            }
            else if (XmlType == "kzj")
            {
                this.str编制人 = xnJingJiBiao.SelectSingleNode("ZhaoBiaoKzXx").Attributes["Bzr"].Value;
                this.str复核人 = xnJingJiBiao.SelectSingleNode("ZhaoBiaoKzXx").Attributes["Fhr"].Value;
            }

            // This runs for every XmlType: whenever a TouBiaoXx child exists, its Bzr replaces the
            // preparer read above.
            XmlNode xmNode = xnJingJiBiao.SelectSingleNode("TouBiaoXx");
            if (xmNode != null)
            {
                this.str编制人 = xmNode.Attributes["Bzr"].Value;
            }

            DataSet dsDataSource = new DataSet();

            //建立名细表
            DataTable dtDetail = new DataTable("Detail");

            string[] strSchema = col报表_字段;
            for (int i = 0; i < strSchema.Length; i++)
            {
                string col = strSchema[i];
                dtDetail.Columns.Add(col);
            }

            dsDataSource.Tables.Add(dtDetail);

            decimal JE = 0;
            XmlNodeList xmlNodeList;

            // Each GfsjMx child becomes one detail row in document order, except those whose Fyxlb
            // equals 3. JS and JE pass through formateMoney, and the other columns copy raw
            // attribute text.
            xmlNodeList = xn单位工程.SelectNodes("Gfsj/GfsjMx");//多条

            //规费
            if (xmlNodeList != null && xmlNodeList.Count > 0)
            {
                foreach (XmlNode xn in xmlNodeList)
                {
                    if (xn.Attributes["Fyxlb"].Value == "3")
                        continue;

                    DataRow drRow = dtDetail.NewRow();
                    drRow["XH"] = xn.Attributes["Xh"].Value;
                    drRow["MC"] = xn.Attributes["Mc"].Value;
                    drRow["JSJC"] = xn.Attributes["Jsjc"].Value;
                    drRow["JS"] = TableHeader.formateMoney(xn.Attributes["Qfjs"].Value);
                    drRow["FL"] = xn.Attributes["Fl"].Value;
                    drRow["JE"] = TableHeader.formateMoney(xn.Attributes["Je"].Value);

                    dtDetail.Rows.Add(drRow);
                }
            }
            //税金
            XmlNode xnF = xn单位工程.SelectSingleNode("Fywj/FywjMx[@Fyxlb='4']");
            // The total is the Je of the FywjMx entry with Fyxlb 4 plus the one with Fyxlb 5, and
            // the detail rows above are not summed. For example, Je values of 1200.50 and 300 give
            // 1500.50.
            XmlNode xnS = xn单位工程.SelectSingleNode("Fywj/FywjMx[@Fyxlb='5']");

            // If either node is missing or either Je does not parse, the exception is swallowed
            // and the total stays 0.
            try
            {
                JE = Convert.ToDecimal(xnF.Attributes["Je"].Value) + Convert.ToDecimal(xnS.Attributes["Je"].Value);
            }
            catch { }

            // The total row fills only XH and JE. Generate recognises it by the 合计 text and merges
            // its first five columns.
            DataRow drRow2 = dtDetail.NewRow();
            drRow2["XH"] = "合计";
            drRow2["JE"] = TableHeader.formateMoney(JE.ToString());
            dtDetail.Rows.Add(drRow2);

            // These are static fields, so they hold the most recent report's values until the next
            // report overwrites them.
            TableHeader.当前报表名称 = "规费、税金项目计价表";
            TableHeader.当前单位工程名称 = str单位工程名称;
            TableHeader.标段编号 = xnJingJiBiao.Attributes["BiaoDuanNO"].Value;

            return Generate(dsDataSource, IsTb);
        }

        /// <summary>
        /// 申明报表
        /// </summary>
        /// <param name="ds数据源">数据来源</param>
        /// <returns></returns>
        private PdfPTable Generate(DataSet ds数据源, bool IsTb)
        {


            // SetTotalWidth gives the column proportions, while WidthPercentage stretches the
            // table to 98 percent of the page width. SplitLate false with SplitRows true lets a
            // tall row break across pages starting on the current page.
            PdfPTable table = new PdfPTable(col报表_列宽.Length);
            table.SpacingBefore = 3f;
            table.SpacingAfter = 3f;
            table.WidthPercentage = 98;
            table.SplitLate = false;
            table.SplitRows = true;
            table.SetTotalWidth(col报表_列宽);


            //汇总表列头
            Font fnt = ITextPdfHelper.GetFont(10.5f);
            // The header cells are added first because HeaderRows = 1 marks the first row as the
            // one iTextSharp repeats on each continued page.
            for (int i = 0; i < col报表_列宽.Length; i++)
            {
                table.AddCell(new PdfPCell(new Paragraph(col报表_标题[i].ToString(), fnt)) { HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE, BorderColor = BaseColor.Gray, MinimumHeight = 25 });
            }
            // 表格Header头部
            table.HeaderRows = 1; //Table的页首设置
            //对单位工程项目进行循环
            fnt = ITextPdfHelper.GetFont(10.5f);

            DataTable dtDetail = ds数据源.Tables["Detail"];

            foreach (DataRow drRow in dtDetail.Rows)
            {
                for (int ii = 0; ii < col报表_字段.Length; ii++)
                {
                    PdfPCell cellText = new PdfPCell(new Paragraph(drRow[col报表_字段[ii]].ToString(), fnt));
                    // Any cell whose text is 合计 is centered, and all other cells use the column's
                    // configured alignment.
                    cellText.HorizontalAlignment = drRow[col报表_字段[ii]].ToString() == "合计" ? Element.ALIGN_CENTER : col报表_水平对齐[ii];
                    cellText.VerticalAlignment = Element.ALIGN_MIDDLE;
                    cellText.Padding = 3f;
                    cellText.MinimumHeight = 20;
                    cellText.SetLeading(cellText.Leading, 1);
                    cellText.BorderColor = BaseColor.Gray;
                    // In the total row the XH cell spans five columns. ii += 4 plus the loop
                    // increment moves ii from 0 to 5, so the JE cell completes the six columns.
                    if (ii == 0 && drRow[col报表_字段[ii]].ToString() == "合计")
                    {
                        cellText.Colspan = 5;
                        cellText.HorizontalAlignment = Element.ALIGN_CENTER;
                        table.AddCell(cellText);
                        ii += 4;
                    }
                    else
                    {
                        table.AddCell(cellText);
                    }
                }
            }

            // The footer cells must add up to six columns to complete the row. For tb it is one
            // six-column preparer cell. Otherwise it is preparer, a blank spacer and reviewer, at
            // two columns each.
            if (IsTb)
            {
                //编制人
                PdfPCell cellBzr = new PdfPCell(new Paragraph("编制人(造价人员):" + this.str编制人, fnt));
                cellBzr.HorizontalAlignment = Element.ALIGN_LEFT;
                cellBzr.VerticalAlignment = Element.ALIGN_MIDDLE;
                cellBzr.Padding = 3f;
                cellBzr.Colspan = 6;
                cellBzr.MinimumHeight = 20;
                cellBzr.SetLeading(cellBzr.Leading, 1);
                cellBzr.Border = 0;
                table.AddCell(cellBzr);
            }
            else
            {
                //编制人
                PdfPCell cellBzr = new PdfPCell(new Paragraph("编制人(造价人员):" + this.str编制人, fnt));
                cellBzr.HorizontalAlignment = Element.ALIGN_LEFT;
                cellBzr.VerticalAlignment = Element.ALIGN_MIDDLE;
                cellBzr.Padding = 3f;
                cellBzr.Colspan = 2;
                cellBzr.MinimumHeight = 20;
                cellBzr.SetLeading(cellBzr.Leading, 1);
                cellBzr.Border = 0;
                table.AddCell(cellBzr);

                cellBzr = new PdfPCell(new Paragraph(" ", fnt));
                cellBzr.HorizontalAlignment = Element.ALIGN_LEFT;
                cellBzr.VerticalAlignment = Element.ALIGN_MIDDLE;
                cellBzr.Padding = 3f;
                cellBzr.Colspan = 2;
                cellBzr.MinimumHeight = 20;
                cellBzr.SetLeading(cellBzr.Leading, 1);
                cellBzr.Border = 0;
                table.AddCell(cellBzr);

                //复核人
                PdfPCell cellFhr = new PdfPCell(new Paragraph("复核人(造价工程师):" + this.str复核人, fnt));
                cellFhr.HorizontalAlignment = Element.ALIGN_LEFT;
                cellFhr.VerticalAlignment = Element.ALIGN_MIDDLE;
                cellFhr.Padding = 3f;
                cellFhr.Colspan = 2;
                cellFhr.MinimumHeight = 20;
                cellFhr.SetLeading(cellFhr.Leading, 1);
                cellFhr.Border = 0;
                table.AddCell(cellFhr);
            }

            return table;
        }
    }
}
