/*
 * Turns the Zcbfwf/ZcbfwfMx entries of one unit-project node into a seven-column priced PdfPTable
 * with a total row. Work fills a string DataTable from the XML attributes, sums the JE amounts,
 * pads an empty list with blank rows and appends the total row. It also sets static TableHeader
 * values. Generate then writes a header row that repeats on each page and one cell per column for
 * each data row, merging the first six columns of the total row.
 */
using System;
using System.Xml;
using System.Data;


using PrileRia.Pdf.TextSharp;
using iTextSharp.text.pdf;
using iTextSharp.text;


namespace PrileRia.Pdf
{
    class ContractorServiceFeeSheet
    {
        /// <summary>
        /// 总承包服务费计价表
        /// </summary>
        /// <param name="pdfCreater"></param>
        /// <param name="xnJingJiBiao"></param>
        /// <param name="xn单位工程"></param>
        public PdfPTable Work(PDFCreater pdfCreater, XmlNode xnJingJiBiao, XmlNode xn单位工程)
        {
            string str单位工程 = string.Empty;
            string str项目名称 = xnJingJiBiao.Attributes["Xmmc"].Value;
            str单位工程 = xn单位工程.Attributes["Dwgcmc"].Value;

            DataSet ds = new DataSet();
            DataTable dt = new DataTable("Detail");
            foreach (string col in col报表_字段)
            {
                dt.Columns.Add(col);
            }
            ds.Tables.Add(dt);

            decimal dcm总价 = new decimal();
            DataRow dr;
            XmlNodeList xnl总承包服务费 = xn单位工程.SelectNodes("Zcbfwf/ZcbfwfMx");

            #region 赋值
            if (xnl总承包服务费 != null && xnl总承包服务费.Count > 0)
            {
                foreach (XmlNode xn in xnl总承包服务费)
                {
                    dr = dt.NewRow();

                    // Each attribute is read through .Value, so a detail node missing any of these
                    // seven attributes throws NullReferenceException.
                    dr["XH"] = xn.Attributes["Xh"].Value;
                    dr["MC"] = xn.Attributes["Mc"].Value;
                    dr["XMJZ"] = TableHeader.formateMoney(xn.Attributes["Xmjz"].Value);
                    dr["FWNR"] = xn.Attributes["Fwnr"].Value;
                    dr["JSJC"] = xn.Attributes["Jsjc"].Value;
                    dr["FL"] = xn.Attributes["Fl"].Value;
                    dr["JE"] = TableHeader.formateMoney(xn.Attributes["Je"].Value);

                    dt.Rows.Add(dr);

                    // The total is parsed from the already formatted JE text, so formateMoney's
                    // output must stay readable by Convert.ToDecimal; an empty amount counts as 0.
                    // If the formatted amounts read 100.50 and 20, dcm总价 ends at 120.50.
                    dcm总价 += String.IsNullOrEmpty(dr["JE"].ToString()) ? 0 : Convert.ToDecimal(dr["JE"]);
                }
            }

            // Padding happens only when there are no detail rows, giving 5 blank rows (5 - 0); a
            // list with even one entry gets no padding.
            if (dt.Rows.Count == 0)
            {
                // 空行处理，至少为5行
                int iEmptyCount = 5 - dt.Rows.Count;
                for (int i = 0; i < iEmptyCount; i++)
                {
                    dr = dt.NewRow();
                    dr["XH"] = " ";
                    dt.Rows.Add(dr);
                }
            }

            //合计
            dr = dt.NewRow();
            // Columns left unset in the total row are DBNull, which ToString turns into empty
            // cells.
            dr["XH"] = "合计";
            dr["JE"] = TableHeader.formateMoney(dcm总价);
            dt.Rows.Add(dr);

            #endregion
            TableHeader.当前报表名称 = "总承包服务费计价表";
            TableHeader.当前单位工程名称 = str单位工程;
            TableHeader.标段编号 = xnJingJiBiao.Attributes["BiaoDuanNO"].Value;

            return Generate(ds);
        }

        private PdfPTable Generate(DataSet ds数据源)
        {
            PdfPTable table = new PdfPTable(col报表_列宽.Length);
            table.SpacingBefore = 3f;
            table.SpacingAfter = 3f;
            table.WidthPercentage = 98f;
            table.SplitLate = false;
            table.SplitRows = true;
            table.SetTotalWidth(col报表_列宽);

            Font fnt;

            // 标题
            fnt = ITextPdfHelper.GetFont(10.5f);
            for (int i = 0; i < col报表_列宽.Length; ++i)
            {
                table.AddCell(new PdfPCell(new Paragraph(col报表_标题[i].ToString(), fnt)) { HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE, BorderColor = BaseColor.Gray, MinimumHeight = 25f });
            }

            // HeaderRows 1 repeats the title row at the top of every page the table spans.
            table.HeaderRows = 1;

            fnt = ITextPdfHelper.GetFont(10.5f);

            DataTable dt = ds数据源.Tables["Detail"];
            foreach (DataRow dr in dt.Rows)
            {
                for (int i = 0; i < col报表_字段.Length; ++i)
                {
                    PdfPCell pdp报表单元格 = new PdfPCell(new Paragraph(dr[col报表_字段[i]].ToString(), fnt));
                    pdp报表单元格.HorizontalAlignment = col报表_水平对齐[i];
                    pdp报表单元格.VerticalAlignment = Element.ALIGN_MIDDLE;
                    pdp报表单元格.Padding = 3f;
                    pdp报表单元格.MinimumHeight = 20f;
                    pdp报表单元格.SetLeading(pdp报表单元格.Leading, 1.0f);
                    pdp报表单元格.BorderColor = BaseColor.Gray;
                    // The total row's first cell spans 6 of the 7 columns. Adding 5 to i, then the
                    // loop's ++i, moves i to 6, so the only other cell written is JE. A detail row
                    // whose Xh is literally 合计 is laid out the same way.
                    if (i == 0 && dr[col报表_字段[i]].ToString() == "合计")
                    {
                        pdp报表单元格.Colspan = col报表_字段.Length - 1;
                        pdp报表单元格.HorizontalAlignment = Element.ALIGN_CENTER;
                        table.AddCell(pdp报表单元格);
                        i += col报表_字段.Length - 2;
                    }
                    else
                        table.AddCell(pdp报表单元格);
                }
            }

            return table;
        }

        private string[] col报表_标题 = new string[] { "序号", "项目名称", "项目价值\n(元)", "服务内容", "计算基础", "费率\n(%)", "金额\n(元)" };
        private string[] col报表_字段 = new string[] { "XH", "MC", "XMJZ", "FWNR", "JSJC", "FL", "JE" };

        /// <summary>
        /// The seven widths match the titles, fields and alignments by index, so all four arrays
        /// must keep the same length and order.
        /// </summary>
        private float[] col报表_列宽 = new float[] { 50f, 230f, 100f, 100f, 100f, 70f, 90f };

        private int[] col报表_水平对齐 = new int[] { Element.ALIGN_CENTER, Element.ALIGN_LEFT, Element.ALIGN_RIGHT, Element.ALIGN_LEFT, Element.ALIGN_CENTER, Element.ALIGN_CENTER, Element.ALIGN_RIGHT };

    }
}
