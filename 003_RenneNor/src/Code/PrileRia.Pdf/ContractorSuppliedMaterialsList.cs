/*
 * Lists the Cbrgycl/CbrgyclMx entries of a unit-project node as a nine-column PdfPTable with a
 * repeating header. Work copies each entry's attributes into a string DataTable, joins Mc and Ggxh
 * into one name and formats the two prices through TableHeader.formateMoney. It pads an empty list
 * with blank rows and sets static TableHeader values before Generate lays out one cell per column
 * for every row. Unlike the service fee sheet, this table has no total row.
 */
using System.Xml;
using System.Data;


using PrileRia.Pdf.TextSharp;
using iTextSharp.text.pdf;
using iTextSharp.text;


namespace PrileRia.Pdf
{
    class ContractorSuppliedMaterialsList
    {

        /// <summary>
        /// 承包人提供主要材料和工程设备一览表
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

            DataRow dr;
            XmlNodeList xnl承包人提供材料设备 = xn单位工程.SelectNodes("Cbrgycl/CbrgyclMx");

            #region 赋值
            if (xnl承包人提供材料设备 != null && xnl承包人提供材料设备.Count > 0)
            {
                foreach (XmlNode xn in xnl承包人提供材料设备)
                {
                    dr = dt.NewRow();

                    dr["XH"] = xn.Attributes["Xh"].Value;
                    dr["BM"] = xn.Attributes["Clbh"].Value;
                    // Name and specification share one cell, separated by a space. A missing Ggxh
                    // attribute throws NullReferenceException rather than leaving that part blank.
                    dr["MC"] = xn.Attributes["Mc"].Value + " " + xn.Attributes["Ggxh"].Value;
                    dr["DW"] = xn.Attributes["Dw"].Value;
                    dr["SL"] = xn.Attributes["Sl"].Value;
                    dr["FXXS"] = xn.Attributes["Fxxs"].Value;
                    dr["JZDJ"] = TableHeader.formateMoney(xn.Attributes["JzDj"].Value);
                    dr["TBDJ"] = TableHeader.formateMoney(xn.Attributes["TbDj"].Value);
                    dr["BZ"] = xn.Attributes["Bz"].Value;

                    dt.Rows.Add(dr);
                }
            }

            // Padding happens only when the list is empty. It gives 5 rows whose XH is a single
            // space and whose other columns are DBNull, printed as empty cells, so the table still
            // shows a grid.
            if (xnl承包人提供材料设备.Count == 0)
            {
                // 空行处理，至少为5行
                int iEmptyCount = 5 - xnl承包人提供材料设备.Count;
                for (int i = 0; i < iEmptyCount; i++)
                {
                    dr = dt.NewRow();
                    dr["XH"] = " ";
                    dt.Rows.Add(dr);
                }
            }

            #endregion

            TableHeader.当前报表名称 = "承包人提供主要材料和工程设备一览表";
            TableHeader.当前单位工程名称 = str单位工程;
            TableHeader.标段编号 = xnJingJiBiao.Attributes["BiaoDuanNO"].Value;

            return Generate(ds);
        }

        private PdfPTable Generate(DataSet ds数据源)
        {
            // The nine relative widths total 1170 and the table takes 98% of the width, so the
            // name column gets 400/1170, about 34%.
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

            table.HeaderRows = 1;

            fnt = ITextPdfHelper.GetFont(10.5f);

            DataTable dt = ds数据源.Tables["Detail"];
            foreach (DataRow dr in dt.Rows)
            {
                // No cell spans columns here, so every row adds exactly nine cells and stays
                // aligned with the header.
                for (int i = 0; i < col报表_字段.Length; ++i)
                {
                    PdfPCell pdp报表单元格 = new PdfPCell(new Paragraph(dr[col报表_字段[i]].ToString(), fnt));
                    pdp报表单元格.HorizontalAlignment = col报表_水平对齐[i];
                    pdp报表单元格.VerticalAlignment = Element.ALIGN_MIDDLE;
                    pdp报表单元格.Padding = 3f;
                    pdp报表单元格.MinimumHeight = 20f;
                    pdp报表单元格.SetLeading(pdp报表单元格.Leading, 1.0f);
                    pdp报表单元格.BorderColor = BaseColor.Gray;

                    table.AddCell(pdp报表单元格);
                }
            }

            return table;
        }

        /// <summary>
        /// Titles, fields, widths and alignments are matched by index, so all four arrays must keep
        /// nine entries in the same order.
        /// </summary>
        private string[] col报表_标题 = new string[] { "序号", "材料编码", "名称、规格、型号", "单位", "数量", "风险系数\n(%)", "基准单价\n(元)", "投标单价\n(元)", "备注" };
        private string[] col报表_字段 = new string[] { "XH", "BM", "MC", "DW", "SL", "FXXS", "JZDJ", "TBDJ", "BZ" };

        private float[] col报表_列宽 = new float[] { 60f, 130f, 400f, 80f, 100f, 100f, 100f, 100f, 100f };

        private int[] col报表_水平对齐 = new int[] { Element.ALIGN_CENTER, Element.ALIGN_CENTER, Element.ALIGN_LEFT, Element.ALIGN_CENTER, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT, Element.ALIGN_LEFT };


    }
}
