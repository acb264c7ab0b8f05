/*
 * Builds the provisional-sum detail table for one unit project and returns it for the caller to
 * place. Work turns each Zlje/ZljeMx element under the unit node into a DataTable row and keeps a
 * running total. It then appends a 合计 total row and sets the static TableHeader report name, unit
 * name and section number. Generate turns the rows into a five-column iTextSharp table with a
 * repeating header row.
 */
using System;
using System.Xml;
using System.Data;

using PrileRia.Pdf.TextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PrileRia.Pdf
{
    class ProvisionalSumDetail
    {
        private string[] col报表_标题 = new string[] { "序号", "项目名称", "计量单位", "暂定金额\n(元)", "备  注" };
        private string[] col报表_字段 = new string[] { "XH", "XMMC", "JLDW", "JE", "BZ" };
        /// <summary>
        /// Relative widths that sum to 1350, so the item-name column gets 600/1350 ≈ 44% of the
        /// table's 98% width.
        /// </summary>
        private float[] col报表_列宽 = new float[] { 100, 600, 200, 250, 200 };
        private int[] col报表_水平对齐 = new int[] { Element.ALIGN_CENTER, Element.ALIGN_LEFT, Element.ALIGN_CENTER, Element.ALIGN_RIGHT, Element.ALIGN_LEFT };

        public PdfPTable Work(PDFCreater pdfCreater, XmlNode xnJingJiBiao, XmlNode xn单位工程)
        {
            string strUnitName = string.Empty;
            string strUnit = string.Empty;
            string xiangmu = xnJingJiBiao.Attributes["Xmmc"].Value;
            strUnitName = xn单位工程.Attributes["Dwgcmc"].Value;

            DataSet ds = new DataSet();
            DataTable dtDetail = new System.Data.DataTable("Detail");

            string[] fieldNames = col报表_字段;
            foreach (string fieldName in fieldNames)
            {
                dtDetail.Columns.Add(fieldName);
            }
            ds.Tables.Add(dtDetail);

            decimal decTemp = 0;
            XmlNodeList xnlFengBuFenXiang = xn单位工程.SelectNodes("Zlje/ZljeMx");
            if (xnlFengBuFenXiang != null && xnlFengBuFenXiang.Count > 0)
            {
                foreach (XmlNode xnFengMx in xnlFengBuFenXiang)
                {
                    DataRow row = dtDetail.NewRow();
                    row["XH"] = xnFengMx.Attributes["Xh"].Value;               //序号
                    row["XMMC"] = xnFengMx.Attributes["Mc"].Value;          //项目名称
                    row["JLDW"] = xnFengMx.Attributes["Dw"].Value;       //计量单位
                    row["JE"] = TableHeader.formateMoney(xnFengMx.Attributes["Zdje"].Value); //金额
                    row["BZ"] = xnFengMx.Attributes["Bz"].Value;           //备注

                    dtDetail.Rows.Add(row);
                    // Sums the formatted amount, not the raw attribute. formateMoney's output must
                    // therefore convert with Convert.ToDecimal, or a FormatException is thrown; an
                    // empty result counts as zero. For example, amounts formatted as 1000.00 and
                    // 500.50 give a total of 1500.50.
                    decTemp += (string.IsNullOrEmpty(row["JE"].ToString())) ? decimal.Zero : Convert.ToDecimal(row["JE"]);
                }
            }
            // The total row is added even when there are no detail elements, in which case it
            // shows a total formatted from zero. XMMC and JLDW stay unset and render as empty
            // strings.
            DataRow blankrow = dtDetail.NewRow();
            blankrow["XH"] = "合计";
            blankrow["JE"] = TableHeader.formateMoney(decTemp);

            blankrow["BZ"] = "--";
            dtDetail.Rows.Add(blankrow);

            TableHeader.当前报表名称 = "暂列金额明细表";
            TableHeader.当前单位工程名称 = strUnitName;
            // BiaoDuanNO must exist on the passed node, or reading it throws
            // NullReferenceException. A missing attribute on any detail element above throws the
            // same way.
            TableHeader.标段编号 = xnJingJiBiao.Attributes["BiaoDuanNO"].Value;

            return Generate(ds);
        }

        private PdfPTable Generate(DataSet ds数据源)
        {
            PdfPTable table = new PdfPTable(col报表_列宽.Length);
            table.SpacingBefore = 3f;
            table.SpacingAfter = 3f;
            table.WidthPercentage = 98;
            table.SplitLate = false;
            table.SplitRows = true;
            table.SetTotalWidth(col报表_列宽);

            iTextSharp.text.Font fontBody = ITextPdfHelper.GetFont(10.5f);
            PdfPCell cellTable;
            for (int x = 0; x < col报表_列宽.Length; x++)
            {
                cellTable = new PdfPCell(new Paragraph(col报表_标题[x].ToString(), fontBody));
                cellTable.HorizontalAlignment = Element.ALIGN_CENTER;
                cellTable.VerticalAlignment = Element.ALIGN_MIDDLE;
                cellTable.BorderColor = BaseColor.Gray;
                cellTable.MinimumHeight = 25f;
                table.AddCell(cellTable);
            }
            // Marks the first row as the header, which iTextSharp repeats at the top of each page
            // the table continues onto.
            table.HeaderRows = 1;

            fontBody = ITextPdfHelper.GetFont(10.5f);
            DataTable dtDetail = ds数据源.Tables["Detail"];
            foreach (DataRow row in dtDetail.Rows)
            {
                for (int i = 0; i < col报表_字段.Length; i++)
                {
                    cellTable = new PdfPCell(new Paragraph(row[col报表_字段[i]].ToString(), fontBody));
                    cellTable.HorizontalAlignment = col报表_水平对齐[i];
                    cellTable.VerticalAlignment = Element.ALIGN_MIDDLE;
                    cellTable.Padding = 3f;
                    cellTable.MinimumHeight = 20f;
                    cellTable.SetLeading(cellTable.Leading, 1);
                    cellTable.BorderColor = BaseColor.Gray;
                    // A first-column value of 合计 merges the first three columns into one centered
                    // cell. The i += 2 then skips XMMC and JLDW, so the row still fills five
                    // column slots (3 + 1 + 1). A detail row whose Xh is exactly 合计 is merged the
                    // same way.
                    if (i == 0 && row[col报表_字段[i]].ToString() == "合计")
                    {
                        cellTable.Colspan = 3;
                        cellTable.HorizontalAlignment = Element.ALIGN_CENTER;
                        table.AddCell(cellTable);
                        i += 2;
                    }
                    else
                    {
                        table.AddCell(cellTable);
                    }
                }
            }

            return table;
        }
    }
}
