/*
 * Builds a nine-column iTextSharp table of one unit project's priced line items, in two sections:
 * items and unit-price measures. Each section ends with its own subtotal row, and the whole table
 * ends with a grand total. Work selects the XML nodes and calls add清单 once per node; each call
 * appends a DataTable row and adds its amounts into the shared lst合计 list. Work then renumbers the
 * rows, appends the subtotal and passes both tables to Generate, which lays out the header and the
 * cells. When 输出招标清单 is true the amounts are left blank and no subtotal rows are produced.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml;
using PrileRia.Pdf.TextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PrileRia.Pdf
{
    /// <summary>
    /// 分部分项工程及单价措施项目清单与计价表
    /// </summary>
    public class ItemListPricingTable
    {
        #region 字段定义
        /// <summary>
        /// 字段集合
        /// </summary>
        private string[] col报表_字段 = new string[] { "XH", "XMBH", "XMMC", "XMTZ", "JLDW", "GCL", "ZHDJ", "HJ", "ZGJ" };
        /// <summary>
        /// 字段宽度集合
        /// </summary>
        private float[] col报表_列宽 = new float[] { 50, 130, 200, 300, 60, 120, 120, 150, 100 };
        /// <summary>
        /// 字段水平对齐方式
        /// </summary>
        private int[] col报表_水平对齐 = new int[] { Element.ALIGN_CENTER, Element.ALIGN_CENTER, Element.ALIGN_LEFT, Element.ALIGN_LEFT, Element.ALIGN_CENTER, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT };
        /// <summary>
        /// 用于存储合计列的值
        /// </summary>
        private List<decimal> lst合计 = new List<decimal>();
        /// <summary>
        /// 是否输出招标清单
        /// </summary>
        private bool is输出招标清单;
        /// <summary>
        /// 是否输出招标清单, 默认为false。
        /// </summary>
        public bool 输出招标清单
        {
            // When true, add清单 leaves the three amount columns blank and does not add to lst合计, so
            // Work appends no subtotal rows.
            get { return is输出招标清单; }
            set { is输出招标清单 = value; }
        }


        #endregion
        #region 私有方法

        #region add清单
        /// <summary>
        /// 添加清单
        /// </summary>
        /// <param name="xn清单">RowRegion 节点</param>
        /// <param name="dtDetail">数据集</param>
        private void add清单(XmlNode xn清单, DataTable dtDetail)
        {
            //创建Row
            DataRow row = dtDetail.NewRow();
            // This sequence number is only provisional: Work overwrites XH with a running number
            // once all rows of a section are added. Every attribute read here must exist, since
            // .Value is taken without a null check.
            row["XH"] = xn清单.Attributes["Xh"].Value;
            // Nodes whose parent element is DjCs (the unit-price measure entries selected by Work)
            // carry their code in Bm; the item entries carry it in Qdbm.
            row["XMBH"] = xn清单.ParentNode.Name == "DjCs" ? xn清单.Attributes["Bm"].Value : xn清单.Attributes["Qdbm"].Value;
            row["XMMC"] = xn清单.Attributes["Mc"].Value;
            row["XMTZ"] = xn清单.Attributes["Xmtz"].Value;
            row["JLDW"] = xn清单.Attributes["Dw"].Value;
            row["GCL"] = xn清单.Attributes["Sl"].Value;
            if (is输出招标清单)
            {
                // Tender-list output shows quantities but no prices, so the three amount cells
                // stay empty strings.
                row["ZHDJ"] = string.Empty;
                row["HJ"] = string.Empty;
                row["ZGJ"] = string.Empty;

            }
            else
            {
                row["ZHDJ"] = xn清单.Attributes["Zhdj"].Value;
                row["HJ"] = xn清单.Attributes["Zhhj"].Value;
                row["ZGJ"] = xn清单.Attributes["Zgj"].Value;

                // An empty amount counts as 0; any other text must parse as a decimal or Convert
                // throws.
                decimal 合计 = string.IsNullOrEmpty(row["HJ"].ToString()) ? 0 : Convert.ToDecimal(row["HJ"]);
                decimal 暂估价 = string.IsNullOrEmpty(row["ZGJ"].ToString()) ? 0 : Convert.ToDecimal(row["ZGJ"]);

                // lst合计 holds two running sums: index 0 for 合价 and index 1 for 暂估价. Work clears it
                // before each section, so the first priced row seeds both slots and later rows add
                // to them. Example: HJ 100.50 and 200 with ZGJ empty and 30 leave [300.50, 30].
                if (lst合计.Count == 0)
                {
                    lst合计.Add(合计);
                    lst合计.Add(暂估价);
                }
                else
                {
                    lst合计[0] = lst合计[0] + 合计;
                    lst合计[1] = lst合计[1] + 暂估价;
                }

            }

            dtDetail.Rows.Add(row);
        }
        #endregion

        #endregion
        #region 公共方法
       
        
        #region Work
        /// <summary>
        /// 生成分部分项工程及单价措施项目清单与计价表
        /// </summary>
        /// <param name="pdfCreater">PDF 创建器。</param>
        /// <param name="xnJingJiBiao">经济标节点</param>
        /// <param name="xn单位工程">单位工程节点</param>
        /// <returns>分部分项工程及单价措施项目清单与计价表</returns>
        public PdfPTable Work(PDFCreater pdfCreater, XmlNode xnJingJiBiao, XmlNode xn单位工程)
        {
            string 单位工程名称 = string.Empty;
            string 单项工程名称 = string.Empty;

            #region 获取单位工程的属性
            string 项目名称 = xnJingJiBiao.Attributes["Xmmc"].Value;
            单位工程名称 = xn单位工程.Attributes["Dwgcmc"].Value;
            // The union takes item rows directly under Qdxm and those nested in QdBt groups,
            // returned in document order.
            XmlNodeList rl分部分项工程 = xn单位工程.SelectNodes("Qdxm/Qdmx | Qdxm/QdBt/Qdmx");
            XmlNodeList rl单价措施项目 = xn单位工程.SelectNodes("Csxm/DjCs/DjCsMx");
            #endregion
            #region 形成 dataset 数据集
            // One counter runs through both sections, so numbering continues. For example, three
            // item rows get 1 to 3 and the first measure row gets 4.
            int serialNo = 1;
            DataSet ds数据源 = new DataSet();

            //分部分项工程的 DataRow 数据行
            DataTable dtFbfx = new DataTable("分部分项工程");
            string[] columns = col报表_字段;
            
            for (int i = 0; i < columns.Length; i++)
            {
                string column = columns[i];
                dtFbfx.Columns.Add(column);
            }
            // Cleared so that sums from an earlier call on the same instance do not enter this
            // section's subtotal.
            lst合计.Clear();
            if (rl分部分项工程 != null && rl分部分项工程.Count > 0)
            {
                foreach (XmlNode xnRowRegion in rl分部分项工程)
                {
                    add清单(xnRowRegion, dtFbfx);
                }
            }
                // Renumbering happens before the subtotal row is added, so the subtotal keeps its
                // text label in XH.
                foreach (DataRow dr in dtFbfx.Rows)
                {
                    dr["XH"] = serialNo.ToString();
                    serialNo++;
                }
            // lst合计 is only filled when at least one priced row was added. With no rows, or in
            // tender-list mode, the section gets no subtotal row.
            if (lst合计.Count > 0)
            {

                DataRow row = dtFbfx.NewRow();
                // Generate matches this exact label to merge the row's first seven cells, so the
                // two strings must stay identical.
                row["XH"] = "分部分项工程合计";
                row["HJ"] = lst合计[0].ToString("F2");
                row["ZGJ"] = lst合计[1].ToString("F2");
                dtFbfx.Rows.Add(row);

            }
            ds数据源.Tables.Add(dtFbfx);
            // Cleared again so the measures subtotal covers only measure rows.
            lst合计.Clear();

            //获取单价措施项目的 DataRow 数据行
            DataTable dt单价措施项目 = dtFbfx.Clone();
            dt单价措施项目.TableName = "单价措施项目";
            if (rl单价措施项目 != null && rl单价措施项目.Count > 0)
            {
                foreach (XmlNode xnRowRegion in rl单价措施项目)
                {
                    add清单(xnRowRegion, dt单价措施项目);
                }
            }
                foreach (DataRow dr in dt单价措施项目.Rows)
                {
                    dr["XH"] = serialNo.ToString();
                    serialNo++;
                }
            if (lst合计.Count > 0)
            {

                DataRow row = dt单价措施项目.NewRow();
                row["XH"] = "单价措施项目合计";
                row["HJ"] = lst合计[0].ToString("F2");
                row["ZGJ"] = lst合计[1].ToString("F2");
                dt单价措施项目.Rows.Add(row);

            }
            ds数据源.Tables.Add(dt单价措施项目);

                #endregion

                //输出分部分项工程及单价措施项目清单与报价Pdf报表
                TableHeader.当前报表名称 = "分部分项工程和单价措施项目清单与计价表";
                TableHeader.当前单位工程名称 = 单位工程名称;
                // The economic-bid node must carry BiaoDuanNO; its value goes into the static
                // header state with the report and unit names.
                TableHeader.标段编号 = xnJingJiBiao.Attributes["BiaoDuanNO"].Value;

            

            return Generate(ds数据源);

        }
        #endregion
        #region Generate
        /// <summary>
        /// 生成分部分项工程及单价措施项目清单与计价表
        /// </summary>
        /// <param name="ds数据源">数据集</param>
        private PdfPTable Generate(DataSet ds数据源)
        {
            #region 定义字体和格式

            // Rows may split across pages rather than being pushed whole to the next page. The
            // width array sets each column's relative share of the 98% table width.
            PdfPTable ptContent = new PdfPTable(col报表_列宽.Length);//定义列数
            ptContent.SpacingBefore = 3;
            ptContent.SpacingAfter = 3;
            ptContent.WidthPercentage = 98;
            ptContent.SplitLate = false;
            ptContent.SplitRows = true;
            ptContent.SetTotalWidth(col报表_列宽);
            Font font = ITextPdfHelper.GetFont(10.5f);
            #endregion
            #region 添加标题
            // The header spans three rows. The first six headings span all three. 金额(元) covers the
            // three amount columns on row one. 综合单价 and 合价 span rows two and three, and 其中 over
            // 暂估价 fill the last column.
            ptContent.AddCell(new PdfPCell(new Paragraph("序号", font)) { HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE, BorderColor = BaseColor.Gray, Rowspan = 3 });
            ptContent.AddCell(new PdfPCell(new Paragraph("项目编号", font)) { HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE, BorderColor = BaseColor.Gray, Rowspan = 3 });
            ptContent.AddCell(new PdfPCell(new Paragraph("项目名称", font)) { HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE, BorderColor = BaseColor.Gray, Rowspan = 3 });
            ptContent.AddCell(new PdfPCell(new Paragraph("项目特征描述", font)) { HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE, BorderColor = BaseColor.Gray, Rowspan = 3 });
            ptContent.AddCell(new PdfPCell(new Paragraph("计量\n单位", font)) { HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE, BorderColor = BaseColor.Gray, Rowspan = 3 });
            ptContent.AddCell(new PdfPCell(new Paragraph("工程量", font)) { HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE, BorderColor = BaseColor.Gray, Rowspan = 3 });
            ptContent.AddCell(new PdfPCell(new Paragraph("金额(元)", font)) { HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE, BorderColor = BaseColor.Gray, Colspan = 3, MinimumHeight = 20 });
            ptContent.AddCell(new PdfPCell(new Paragraph("综合单价", font)) { HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE, BorderColor = BaseColor.Gray, Rowspan = 2, MinimumHeight = 20 });
            ptContent.AddCell(new PdfPCell(new Paragraph("合价", font)) { HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE, BorderColor = BaseColor.Gray, Rowspan = 2 });
            ptContent.AddCell(new PdfPCell(new Paragraph("其中", font)) { HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE, BorderColor = BaseColor.Gray, MinimumHeight = 20 });
            ptContent.AddCell(new PdfPCell(new Paragraph("暂估价", font)) { HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE, BorderColor = BaseColor.Gray, MinimumHeight = 20 });
            // The three header rows repeat at the top of every page the table continues onto.
            ptContent.HeaderRows = 3;
            #endregion 

            //定义变量
            font = ITextPdfHelper.GetFont(10.5f);

            decimal objTotal = 0;
            decimal objTotal1 = 0;
            PdfPCell cell;
            foreach (DataTable dt in ds数据源.Tables)
            {
                #region 添加标题 
                // Each section starts with a title row spanning all nine columns, showing the
                // DataTable name, so the table names are display text.
                cell = new PdfPCell(new Paragraph(dt.TableName, ITextPdfHelper.GetFont(11)));
                cell.HorizontalAlignment = Element.ALIGN_CENTER;
                cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                cell.Padding = 3;
                cell.MinimumHeight = 25;
                cell.Colspan = 9;
                cell.SetLeading(cell.Leading, 1);//设置行间距
                cell.BorderColor = BaseColor.Gray;
                ptContent.AddCell(cell);
                #endregion

                foreach (DataRow dr in dt.Rows)
                {
                    #region 添加内容
                    for (int i = 0; i < col报表_字段.Length; i++)
                    {
                        cell = new PdfPCell(new Paragraph(dr[col报表_字段[i]].ToString(), font));
                        cell.HorizontalAlignment = col报表_水平对齐[i];
                        cell.VerticalAlignment = Element.ALIGN_MIDDLE;
                        cell.Padding = 3;
                        cell.MinimumHeight = 20;
                        cell.SetLeading(cell.Leading, 1);
                        cell.BorderColor = BaseColor.Gray;
                        
                        // A subtotal row puts its label in one cell spanning seven columns. The i
                        // += 6 plus the loop increment move on to i = 7, so HJ and ZGJ fill the
                        // last two columns (7 + 2 = 9).
                        if (i == 0 && (dr[col报表_字段[i]].ToString() == "分部分项工程合计" || dr[col报表_字段[i]].ToString() == "单价措施项目合计"))
                        {
                            cell.Colspan = 7;
                            cell.HorizontalAlignment = Element.ALIGN_CENTER;
                            ptContent.AddCell(cell);
                            i += 6;
                        }
                        else
                        {
                            ptContent.AddCell(cell);
                        }
                    }
                    #endregion
                }
                //获取合计
                if (dt.Rows.Count > 0)
                {
                    // The grand total adds the last row of each section, which is the subtotal row
                    // whenever amounts were summed. In tender-list mode the last row has empty
                    // amounts, Convert throws, the catch leaves the totals unchanged, and the
                    // footer shows 0.00.
                    try
                    {
                        objTotal += Convert.ToDecimal(dt.Rows[dt.Rows.Count - 1]["HJ"].ToString());
                        objTotal1 += Convert.ToDecimal(dt.Rows[dt.Rows.Count - 1]["ZGJ"].ToString());
                    }
                    catch { }
                }
            }
            // The footer row uses the same 7 + 1 + 1 layout as the subtotal rows, with both
            // amounts formatted to two decimals.
            cell = new PdfPCell(new Paragraph("合    计", ITextPdfHelper.GetFont(11)));
            cell.HorizontalAlignment = Element.ALIGN_CENTER;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.Padding = 3;
            cell.MinimumHeight = 25;
            cell.Colspan = 7;
            cell.SetLeading(cell.Leading, 1);
            cell.BorderColor = BaseColor.Gray;
            ptContent.AddCell(cell);
            cell = new PdfPCell(new Paragraph(objTotal.ToString("F2"), font));
            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.Padding = 3;
            cell.SetLeading(cell.Leading, 1);
            cell.BorderColor = BaseColor.Gray;
            ptContent.AddCell(cell);
            cell = new PdfPCell(new Paragraph(objTotal1.ToString("F2"), font));
            cell.HorizontalAlignment = Element.ALIGN_RIGHT;
            cell.VerticalAlignment = Element.ALIGN_MIDDLE;
            cell.Padding = 3;
            cell.SetLeading(cell.Leading, 1);
            cell.BorderColor = BaseColor.Gray;
            ptContent.AddCell(cell);
            return ptContent;
        }
        #endregion
        #endregion
    }
}
