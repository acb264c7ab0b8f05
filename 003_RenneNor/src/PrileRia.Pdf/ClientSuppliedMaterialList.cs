/*
 * Builds the PDF table of materials and equipment that the employer supplies for one unit project.
 * Work copies each Fbrgycl/FbrgyclMx child of the unit node into a string-only DataTable whose
 * columns follow col报表_字段. It then records the report name, unit name and section number on the
 * static TableHeader and passes the DataSet to Generate. Generate writes a centred title row that
 * repeats on every page, then one cell per field for each DataTable row. The four col报表_ arrays
 * are matched by index, so they must stay the same length and in the same order.
 */
using System;
using System.Xml;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PrileRia.Pdf.TextSharp;

namespace PrileRia.Pdf
{
    class ClientSuppliedMaterialList
    {
        /// <summary>
        /// 生成发包人提供材料和工程设备一览表
        /// </summary>
        /// <param name="xn单位工程">单位工程节点</param>
        /// <returns></returns>
        public PdfPTable Work(PDFCreater pdfCreater, XmlNode xnJingJiBiao, XmlNode xn单位工程)
        {
            string str单位工程编码 = string.Empty;
            string str单位工程名称 = string.Empty;

            string str项目编码 = xnJingJiBiao.Attributes["Xmmc"].Value;

            str单位工程编码 = xn单位工程.Attributes["Dwgcmc"].Value;


            #region 数据集

            DataSet ds = new DataSet();

            // 详细
            DataTable dtDetail = new DataTable("Detail");
            string[] cols = col报表_字段;
            foreach (string col in cols)
            {
                dtDetail.Columns.Add(col);
            }
            ds.Tables.Add(dtDetail);


            decimal zhj = decimal.Zero;
            decimal zhj2 = decimal.Zero;

            // ---------------------------------------------
            // 详细数据表
            // ---------------------------------------------
            XmlNodeList 发包人供应材料 = xn单位工程.SelectNodes("Fbrgycl/FbrgyclMx");


            if (发包人供应材料 != null && 发包人供应材料.Count > 0)
            {
                foreach (XmlNode MxNode in 发包人供应材料)
                {
                    DataRow dr = dtDetail.NewRow();
                    // Attributes[...] returns null for a missing attribute, so each .Value read in
                    // this loop throws NullReferenceException when a detail node lacks that
                    // attribute.
                    dr["XH"] = MxNode.Attributes["Xh"].Value;
                    // RcjBm is preferred; Clbh is read only when RcjBm is absent, and it must then
                    // exist.
                    dr["BM"] = MxNode.Attributes["RcjBm"] != null ? MxNode.Attributes["RcjBm"].Value : MxNode.Attributes["Clbh"].Value;
                    // Name and specification are joined with one space, e.g. Mc "A" and Ggxh "B"
                    // give "A B"; an empty Ggxh leaves a trailing space.
                    dr["MC"] = MxNode.Attributes["Mc"].Value + " " + MxNode.Attributes["Ggxh"].Value;
                    dr["DW"] = MxNode.Attributes["Dw"].Value;
                    dr["SL"] = MxNode.Attributes["Sl"].Value;
                    dr["DJ"] = TableHeader.formateMoney(MxNode.Attributes["Dj"].Value);
                    dr["HJ"] = TableHeader.formateMoney(MxNode.Attributes["Hj"].Value);
                    dr["JHFS"] = MxNode.Attributes["Jhfs"].Value;
                    dr["SDDD"] = MxNode.Attributes["Sddd"].Value;
                    dr["BZ"] = MxNode.Attributes["Bz"].Value;

                    dtDetail.Rows.Add(dr);
                    // The running totals parse the stored strings back to decimal, so an empty
                    // value counts as zero. HJ depends on formateMoney returning text that
                    // Convert.ToDecimal can parse under the current culture; otherwise a
                    // FormatException is thrown.
                    zhj = zhj + (String.IsNullOrEmpty(dr["SL"].ToString()) ? decimal.Zero : Convert.ToDecimal(dr["SL"]));
                    zhj2 = zhj2 + (String.IsNullOrEmpty(dr["HJ"].ToString()) ? decimal.Zero : Convert.ToDecimal(dr["HJ"]));
                }
            }

            // 无数据时补齐5个空行
            if (发包人供应材料.Count == 0)
            {
                // With no detail nodes, 5 - 0 gives five placeholder rows whose XH is a single
                // space, so the PDF still shows an empty grid. Their other columns stay DBNull and
                // print as empty text.
                int num1 = 5 - 发包人供应材料.Count;
                for (int i1 = 0; i1 < num1; i1++)
                {
                    DataRow dr = dtDetail.NewRow();
                    dr["XH"] = " ";
                    dtDetail.Rows.Add(dr);
                }
            }

            #endregion

            // TableHeader members are static and shared by every report, so each Work call
            // overwrites the values left by the previous one.
            TableHeader.当前报表名称 = "发包人提供材料和工程设备一览表";
            TableHeader.当前单位工程名称 = str单位工程编码;
            TableHeader.标段编号 = xnJingJiBiao.Attributes["BiaoDuanNO"].Value;

            return Generate(ds);
        }

        /// <summary>
        /// 生成pdf内容
        /// </summary>
        /// <returns></returns>
        private PdfPTable Generate(DataSet ds数据源)
        {

            PdfPTable table = new PdfPTable(col报表_列宽.Length);
            table.SpacingBefore = 3.0f;
            table.SpacingAfter = 3.0f;
            table.WidthPercentage = 98;
            // With SplitLate false and SplitRows true, a tall row starts on the current page and
            // continues on the next one, instead of being moved whole.
            table.SplitLate = false;
            table.SplitRows = true;

            // These widths are proportions scaled to 98% of the page width, not fixed points.
            // Their total is 1200, so MC gets 390/1200 = 32.5%.
            table.SetTotalWidth(col报表_列宽);

            //单元格样式-段落-title
            Font rowTitle字体 = ITextPdfHelper.GetFont(10.5f);

            //设置列标题
            for (int col = 0; col < col报表_列宽.Length; col++)
            {
                //每个格子加入到报表上
                table.AddCell(new PdfPCell(new Paragraph(col报表_标题[col].ToString(), rowTitle字体))
                {
                    HorizontalAlignment = 1, //0=Left, 1=Centre, 2=Right
                    VerticalAlignment = 5,
                    BorderColor = BaseColor.Gray,
                    MinimumHeight = 25
                });
            }

            // The single title row is repeated at the top of every page the table runs onto.
            table.HeaderRows = 1;
            //单元格样式-段落
            Font rowContent字体 = ITextPdfHelper.GetFont(10.5f);

            //设置列内容
            System.Data.DataTable dtDetail2 = ds数据源.Tables["Detail"];

            foreach (DataRow dr in dtDetail2.Rows)
            {
                for (int col = 0; col < col报表_字段.Length; col++)
                {
                    //每个格子加入到报表上
                    PdfPCell rowCell = new PdfPCell(
                        new Paragraph(dr[col报表_字段[col]].ToString(), rowContent字体)
                    );
                    rowCell.HorizontalAlignment = col报表_水平对齐[col];
                    rowCell.VerticalAlignment = 5;
                    rowCell.Padding = 3;
                    rowCell.MinimumHeight = 20;
                    // Keeps the cell's fixed leading and adds a 1.0 multiple of the font size as
                    // line spacing.
                    rowCell.SetLeading(rowCell.Leading, 1.0f);
                    rowCell.BorderColor = BaseColor.Gray;
                    // A row whose XH is exactly "合计" gets a first cell spanning five columns. col
                    // += 4 plus the loop's ++ resumes at index 5 (DJ), so the row still fills all
                    // ten columns.
                    if (col == 0 && dr[col报表_字段[col]].ToString() == "合计")
                    {
                        rowCell.Colspan = 5;
                        rowCell.HorizontalAlignment = 1;
                        table.AddCell(rowCell);
                        col = col + 4;
                    }
                    else
                    {
                        table.AddCell(rowCell);
                    }
                }
            }

            return table;
        }

        //表列 //水平对齐// 垂直对齐
        string[] col报表_标题 = { "序号", "材料编码", "材料(工程设备)\n名称、规格、型号", "单位", "数  量", "单  价(元)", "合  价(元)", "交货方式", "送达地点", "备  注" };
        /// <summary>
        /// These are both the DataTable column names and the order in which Generate reads cells.
        /// </summary>
        string[] col报表_字段 = { "XH", "BM", "MC", "DW", "SL", "DJ", "HJ", "JHFS", "SDDD", "BZ" };
        float[] col报表_列宽 = { 50f, 100f, 390f, 60f, 100f, 100f, 100f, 100f, 100f, 100f };
        /// <summary>
        /// 0 = left, 1 = centre, 2 = right, applied to data cells by column index.
        /// </summary>
        int[] col报表_水平对齐 = { 1, 0, 0, 1, 2, 2, 2, 0, 0, 0 };
    }
}
