/*
 * Builds the payment-breakdown schedule for lump-sum items, showing each item's total amount and
 * up to ten successive payments. Work takes the compiler's name from TouBiaoXx when that node
 * exists. It copies the attributes of every Zjxmjdkzffj/ZjxmjdkzffjMx node unchanged into a
 * DataTable keyed by col报表_字段, sets the report and unit names on TableHeader, and calls Generate.
 * Generate writes a repeating title row, one cell per field for each row, and a borderless footer
 * with the compiler label and name. Amounts are printed exactly as read, without formateMoney.
 */
using System;
using System.Xml;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PrileRia.Pdf.TextSharp;

namespace PrileRia.Pdf
{
    class ProgressPaymentSchedule
    {
        /// <summary>
        /// 生成总价项目进度款支付分解表
        /// </summary>
        /// <param name="xn单位工程">单位工程节点</param>
        /// <returns></returns>
        public PdfPTable Work(PDFCreater pdfCreater, XmlNode xnJingJiBiao, XmlNode xn单位工程)
        {

            string str单位工程编码 = string.Empty;
            string str单位工程名称 = string.Empty;

            string str项目编码 = xnJingJiBiao.Attributes["Xmmc"].Value;

            str单位工程编码 = xn单位工程.Attributes["Dwgcmc"].Value;

            //编制人
            XmlNode gcsXnode = xnJingJiBiao.SelectSingleNode("TouBiaoXx");
            // If TouBiaoXx is absent, str编制人 keeps its current value: empty on a new instance, or
            // the previous call's name on a reused one.
            if (gcsXnode != null)
            {
                str编制人 = gcsXnode.Attributes["Bzr"].Value;
            }


            #region 数据集

            DataSet ds = new DataSet();

            DataTable dtDetail = new DataTable("Detail");
            string[] cols = col报表_字段;
            foreach (string col in cols)
            {
                dtDetail.Columns.Add(col);
            }
            ds.Tables.Add(dtDetail);
            decimal zhj = decimal.Zero;
            // Each detail node must carry all thirteen attributes, because a missing one throws on
            // .Value. With no detail nodes, the table holds only the header and the footer.
            XmlNodeList fbrgcsx = xn单位工程.SelectNodes("Zjxmjdkzffj/ZjxmjdkzffjMx");

            if (fbrgcsx != null && fbrgcsx.Count > 0)
            {
                foreach (XmlNode MxNode in fbrgcsx)
                {
                    DataRow dr = dtDetail.NewRow();
                    dr["XH"] = MxNode.Attributes["Xh"].Value;
                    dr["MC"] = MxNode.Attributes["Mc"].Value;
                    dr["ZJJE"] = MxNode.Attributes["Zjje"].Value;
                    dr["SJZF"] = MxNode.Attributes["Sjzf"].Value;
                    dr["EJZF"] = MxNode.Attributes["Ejzf"].Value;
                    dr["SANCZF"] = MxNode.Attributes["Sanczf"].Value;
                    dr["SICZF"] = MxNode.Attributes["Siczf"].Value;
                    dr["WCZF"] = MxNode.Attributes["Wczf"].Value;
                    dr["LCZF"] = MxNode.Attributes["Lczf"].Value;
                    dr["QCZF"] = MxNode.Attributes["Qczf"].Value;
                    dr["BCZF"] = MxNode.Attributes["Bczf"].Value;
                    dr["JCZF"] = MxNode.Attributes["Jczf"].Value;
                    dr["SHICZF"] = MxNode.Attributes["Shiczf"].Value;
                    dtDetail.Rows.Add(dr);
                    // ZJJE is raw attribute text, so an empty value counts as zero and a value
                    // that is not numeric throws FormatException.
                    zhj = zhj + (String.IsNullOrEmpty(dr["ZJJE"].ToString()) ? decimal.Zero : Convert.ToDecimal(dr["ZJJE"]));
                }
            }
            // 标段编号 is not assigned here, so it keeps the last value any report stored on the
            // static TableHeader.
            TableHeader.当前报表名称 = "总价项目进度款支付分解表";
            TableHeader.当前单位工程名称 = str单位工程编码;


            #endregion

            return Generate(ds);
        }

        /// <summary>
        /// 生成pdf内容
        /// </summary>
        /// <returns></returns>
        private PdfPTable Generate(DataSet ds数据源)
        {
            
            // Thirteen columns with relative widths totalling 950, scaled to 98% of the page; each
            // payment column gets 70/950, about 7.4%.
            PdfPTable table = new PdfPTable(col报表_列宽.Length);
            table.SpacingBefore = 3.0f;
            table.SpacingAfter = 3.0f;
            table.WidthPercentage = 98;
            table.SplitLate = false;
            table.SplitRows = true;

            table.SetTotalWidth(col报表_列宽);

            //单元格样式-段落-title
            Font rowTitle字体 = ITextPdfHelper.GetFont( 10.5f);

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

            table.HeaderRows = 1;
            //单元格样式-段落
            Font rowContent字体 = ITextPdfHelper.GetFont( 10.5f);

            //设置列内容
            System.Data.DataTable dtDetail2 = ds数据源.Tables["Detail"];

            PdfPCell rowCell;

            foreach (DataRow dr in dtDetail2.Rows)
            {
                for (int col = 0; col < col报表_字段.Length; col++)
                {
                    //每个格子加入到报表上
                    rowCell = new PdfPCell(
                        new Paragraph(dr[col报表_字段[col]].ToString(), rowContent字体)
                    );
                    // Any cell whose text is exactly "合计" is centred, whatever its column.
                    rowCell.HorizontalAlignment = dr[col报表_字段[col]].ToString() == "合计" ? 1 : col报表_水平对齐[col];
                    rowCell.VerticalAlignment = 5;
                    rowCell.Padding = 3;
                    rowCell.MinimumHeight = 20;
                    rowCell.SetLeading(rowCell.Leading, 1.0f);
                    rowCell.BorderColor = BaseColor.Gray;
                    // A "合计" in XH spans XH and MC. col += 1 then ++ resumes at ZJJE, so the row
                    // still fills thirteen columns.
                    if (col == 0 && dr[col报表_字段[col]].ToString() == "合计")
                    {
                        rowCell.Colspan = 2;
                        rowCell.HorizontalAlignment = 1;
                        table.AddCell(rowCell);
                        col = col + 1;
                    }
                    else
                    {
                        table.AddCell(rowCell);
                    }
                }
            }

            // The footer is a right-aligned label spanning 2 columns plus the name spanning 11,
            // which together fill all 13 columns so the row is complete.
            rowCell = new PdfPCell(
                new Paragraph("编制人（造价人员）：", rowContent字体)
            );
            rowCell.HorizontalAlignment = 2;
            rowCell.VerticalAlignment = 5;
            rowCell.Padding = 3;
            rowCell.Colspan = 2;
            rowCell.MinimumHeight = 20;
            rowCell.SetLeading(rowCell.Leading, 1.0f);
            rowCell.Border = 0;
            table.AddCell(rowCell);


            rowCell = new PdfPCell(
                new Paragraph(str编制人, rowContent字体)
            );
            rowCell.HorizontalAlignment = 0;
            rowCell.VerticalAlignment = 5;
            rowCell.Padding = 3;
            rowCell.Colspan = 11;
            rowCell.MinimumHeight = 20;
            rowCell.SetLeading(rowCell.Leading, 1.0f);
            rowCell.Border = 0;
            table.AddCell(rowCell);

            return table;
        }

        //表列 //水平对齐// 垂直对齐
        string[] col报表_标题 = { "序号", "项目名称", "总价金额", "首次\n支付", "二次\n支付", "三次\n支付", "四次\n支付", "五次\n支付", "六次\n支付", "七次\n支付", "八次\n支付", "九次\n支付", "十次\n支付" };
        string[] col报表_字段 = { "XH", "MC", "ZJJE", "SJZF", "EJZF", "SANCZF", "SICZF", "WCZF", "LCZF", "QCZF", "BCZF", "JCZF", "SHICZF" };
        float[] col报表_列宽 = { 50f, 110f, 90f, 70f, 70f, 70f, 70f, 70f, 70f, 70f, 70f, 70f, 70f };
        /// <summary>
        /// 0 = left, 1 = centre, 2 = right; the total and all payment columns are right-aligned.
        /// </summary>
        int[] col报表_水平对齐 = { 1, 0, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };

        private string str编制人 = string.Empty;

    }
}
