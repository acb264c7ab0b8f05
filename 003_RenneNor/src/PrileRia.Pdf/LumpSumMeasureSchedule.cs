/*
 * Builds the lump-sum measure item schedule for one unit project, with a signature footer. Work
 * uses XmlType to choose which child of the economic-bid node supplies the compiler and reviewer
 * names. It then loads each Csxm/ZjCs/ZjCsMx node into a DataTable and, unless the bidding-list
 * flag is set, appends a total row. After setting the report header values on the static
 * TableHeader, it passes the DataSet to Generate. Generate renders a repeating title row, then the
 * data rows with any total merged across its first five columns, then a borderless footer whose
 * layout depends on whether XmlType was "tb".
 */
using System;
using System.Xml;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PrileRia.Pdf.TextSharp;

namespace PrileRia.Pdf
{
    class LumpSumMeasureSchedule
    {
        /// <summary>
        /// 输出招标清单
        /// </summary>
        private bool is输出招标清单;
        /// <summary>
        /// When true, every amount is left blank and no total row is added. Work reads the flag, so
        /// it must be set before the call.
        /// </summary>
        public bool 输出招标清单
        {
            get { return is输出招标清单; }

            set { is输出招标清单 = value; }
        }

        //表列 //水平对齐
        string[] col报表_标题 = { "序号", "项目编码", "项目名称", "计算基础", "费  率\n(%)", "金  额\n(元)", "备注" };
        string[] col报表_字段 = { "XH", "XMBM", "XMMC", "JSJC", "FL", "JE", "BZ" };
        /// <summary>
        /// These are relative widths totalling 1240, scaled to 98% of the page; XMMC gets 350/1240,
        /// about 28%.
        /// </summary>
        float[] col报表_列宽 = { 90f, 180f, 350f, 250f, 100f, 170f, 100f };
        int[] col报表_水平对齐 = { 1, 1, 0, 1, 2, 2, 0 };

        string[] col报表_标题2;
        string[] col报表_字段2;
        float[] col报表_列宽2;
        int[] col报表_水平对齐2 = { 1, 1, 1, 1 };


        /// <summary>
        /// Filled by Work and read by Generate's footer. When XmlType matches none of the known
        /// values, a reused instance keeps the names from its previous call.
        /// </summary>
        private string str编制人 = string.Empty;
        private string str复核人 = string.Empty;

        public PdfPTable Work(PDFCreater pdfCreater, XmlNode xnJingJiBiao,XmlNode xn单位工程,string XmlType)
        {
            bool isTb = false;

            string str单位工程编码 = string.Empty;
            string str单位工程名称 = string.Empty;

            string str项目编码 = xnJingJiBiao.Attributes["Xmmc"].Value;

            str单位工程编码 = xn单位工程.Attributes["Dwgcmc"].Value;

            // "zb" reads both names from ZhaoBiaoXx and "kzj" reads both from ZhaoBiaoKzXx. "tb"
            // reads only the compiler from TouBiaoXx and switches Generate to the one-signature
            // footer. If the chosen child node is missing, SelectSingleNode returns null and the
            // Attributes access throws.
            if (XmlType == "zb")
            {
                str编制人 = xnJingJiBiao.SelectSingleNode("ZhaoBiaoXx").Attributes["Bzr"].Value;
                str复核人 = xnJingJiBiao.SelectSingleNode("ZhaoBiaoXx").Attributes["Fhr"].Value;
            }
            else if (XmlType == "tb")
            {
                str编制人 = xnJingJiBiao.SelectSingleNode("TouBiaoXx").Attributes["Bzr"].Value;
                isTb = true;
            }
            else if (XmlType == "kzj")
            {
                str编制人 = xnJingJiBiao.SelectSingleNode("ZhaoBiaoKzXx").Attributes["Bzr"].Value;
                str复核人 = xnJingJiBiao.SelectSingleNode("ZhaoBiaoKzXx").Attributes["Fhr"].Value;
            }



            #region 数据集

            DataSet ds = new DataSet();

            // Generate looks this table up by the same name, so the two strings must stay
            // identical.
            DataTable dtDetail = new DataTable("总价措施项目清单与计价表");

            {
                string[] cols = col报表_字段;
                foreach (string col in cols)
                {
                    dtDetail.Columns.Add(col);
                }

                decimal xj = decimal.Zero;
                XmlNodeList csMxList = xn单位工程.SelectNodes("Csxm/ZjCs/ZjCsMx");
                DataRow dr = null;
                foreach (XmlNode MxNode in csMxList)
                {
                    DataRow di = dtDetail.NewRow();
                    di["XH"] = MxNode.Attributes["Xh"].Value;
                    di["XMBM"] = MxNode.Attributes["Bm"].Value;
                    di["XMMC"] = MxNode.Attributes["Mc"].Value;
                    di["JSJC"] = MxNode.Attributes["Jsjc"].Value;
                    di["FL"] = MxNode.Attributes["Fl"].Value;
                    // In bidding-list mode the Je and Xmlb attributes are never read, so they may
                    // be absent.
                    if (is输出招标清单)
                    {
                        di["JE"] = "";

                    }
                    else
                    {
                        di["JE"] = TableHeader.formateMoney(MxNode.Attributes["Je"].Value);
                        // Only items whose Xmlb value is exactly one character long are added to
                        // the subtotal: Xmlb "1" is counted, "12" is not. A missing Xmlb throws.
                        if (MxNode.Attributes["Xmlb"].Value.Length ==  1)
                        {
                            // The subtotal parses the formatted JE text back to decimal; an empty
                            // string counts as zero, and text Convert.ToDecimal cannot parse
                            // throws FormatException.
                            xj = xj + (String.IsNullOrEmpty(di["JE"].ToString()) ? decimal.Zero : Convert.ToDecimal(di["JE"]));
                        }
                    }

                    dtDetail.Rows.Add(di);
                }

                if (!is输出招标清单)
                {
                    // The total row sets only XH and JE; its other columns are DBNull and print as
                    // empty text.
                    dr = dtDetail.NewRow();
                    dr["XH"] = "合计";
                    dr["JE"] =  TableHeader.formateMoney (xj);
                    dtDetail.Rows.Add(dr);
                }
            }
            ds.Tables.Add(dtDetail);

            #endregion

            // These overwrite static TableHeader values that every report shares.
            TableHeader.当前报表名称 = "总价措施项目清单与计价表";
            TableHeader.当前单位工程名称 = str单位工程编码;
            TableHeader.标段编号 =xnJingJiBiao.Attributes["BiaoDuanNO"].Value;

            return Generate(ds, isTb);
        }

        /// <summary>
        /// 生成pdf内容
        /// </summary>
        /// <returns></returns>
        private PdfPTable Generate(DataSet ds数据源, bool IsTb)
        {
            PdfPTable table = new PdfPTable(col报表_列宽.Length);
            table.SpacingBefore = 3.0f;
            table.SpacingAfter = 3.0f;
            table.WidthPercentage = 98;
            table.SplitLate = false;
            table.SplitRows = true;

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

            table.HeaderRows = 1;
            //单元格样式-段落
            Font rowContent字体 = ITextPdfHelper.GetFont(10.5f);

            //设置列内容
            DataTable dtDetail2 = ds数据源.Tables["总价措施项目清单与计价表"];

            PdfPCell rowCell;

            foreach (DataRow dr in dtDetail2.Rows)
            {
                for (int col = 0; col < col报表_字段.Length; col++)
                {
                    //每个格子加入到报表上
                    rowCell = new PdfPCell(
                        new Paragraph(dr[col报表_字段[col]].ToString(), rowContent字体)
                    );
                    rowCell.HorizontalAlignment = col报表_水平对齐[col];
                    rowCell.VerticalAlignment = 5;
                    rowCell.Padding = 3;
                    rowCell.MinimumHeight = 20;
                    rowCell.SetLeading(rowCell.Leading, 1.0f);
                    rowCell.BorderColor = BaseColor.Gray;
                    // The "合计" cell spans XH through FL, five columns. col += 4 then ++ resumes at
                    // JE (index 5) and then BZ, so the row adds up to seven columns.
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

            // In "tb" mode, one borderless cell spans all seven columns with only the compiler's
            // name, and the method returns before the reviewer cells are added.
            if (IsTb)
            {
                rowCell = new PdfPCell(
                    new Paragraph("编制人(造价人员):" + str编制人, rowContent字体)
                );
                rowCell.HorizontalAlignment = 0;
                rowCell.VerticalAlignment = 5;
                rowCell.Padding = 3;
                rowCell.Colspan = 7;
                rowCell.MinimumHeight = 20;
                rowCell.SetLeading(rowCell.Leading, 1.0f);
                rowCell.Border = 0;
                table.AddCell(rowCell);

                return table;
            }
            
            // Otherwise the footer row is the compiler (3 columns), a blank spacer (1) and the
            // reviewer (3), which fill the table's seven columns so the row is complete.
            rowCell = new PdfPCell(
                new Paragraph("编制人(造价人员):" + str编制人, rowContent字体)
            );
            rowCell.HorizontalAlignment = 0;
            rowCell.VerticalAlignment = 5;
            rowCell.Padding = 3;
            rowCell.Colspan = 3;
            rowCell.MinimumHeight = 20;
            rowCell.SetLeading(rowCell.Leading, 1.0f);
            rowCell.Border = 0;
            table.AddCell(rowCell);

            rowCell = new PdfPCell(
                new Paragraph(" ", rowContent字体)
            );
            rowCell.HorizontalAlignment = 0;
            rowCell.VerticalAlignment = 5;
            rowCell.Padding = 3;
            rowCell.Colspan = 1;
            rowCell.MinimumHeight = 20;
            rowCell.SetLeading(rowCell.Leading, 1.0f);
            rowCell.Border = 0;
            table.AddCell(rowCell);

            rowCell = new PdfPCell(
                new Paragraph("复核人（造价工程师）：" + str复核人, rowContent字体)
            );
            rowCell.HorizontalAlignment = 0;
            rowCell.VerticalAlignment = 5;
            rowCell.Padding = 3;
            rowCell.Colspan = 3;
            rowCell.MinimumHeight = 20;
            rowCell.SetLeading(rowCell.Leading, 1.0f);
            rowCell.Border = 0;
            table.AddCell(rowCell);

            return table;
        }
    }
}
