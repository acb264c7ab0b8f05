/*
 * Builds a six-column iTextSharp summary of one single-item project: one row per Dwgcxx
 * unit-project child, followed by a 合计 row. Work reads each unit's amount, provisional sum and 规费
 * from its Fywj fee entries and its safety fee from a measures entry, and collects them in a
 * DataTable. The total row comes from the single-item node's own attributes, not from summing the
 * unit rows. Work then sets static TableHeader fields and passes the table to Generate, which
 * writes a two-row header and the cells.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PrileRia.Pdf.TextSharp;
using System.Xml;
using System.Data;

namespace PrileRia.Pdf
{
    class ProjectSummaryTable
    {
        #region 添加一行空白行
        /// <summary>
        /// 在数据中添加一行空白行
        /// </summary>
        /// <param name="dtDetail">基本数据表格</param>
        private void NewBlankRow(DataTable  dtDetail)
        {
            // Only the first two columns get a single space; the amount columns stay unset and
            // print as empty cells.
            DataRow drBlank = dtDetail.NewRow();
            drBlank["序号"] = " ";
            drBlank["单位工程名称"] = " ";
            dtDetail.Rows.Add(drBlank);
        }
        #endregion
        #region 字段定义
        /// <summary>
        /// 字段标题
        /// </summary>
        private string[] col报表_标题 = { "序号", "单位工程名称", "金额(元）", "暂估价(元)", "安全文明施工费(元)", "规费(元)" };
        /// <summary>
        /// 字段集合
        /// </summary>
        private string[] col报表_字段 = new string[] { "序号", "单位工程名称", "金额", "暂估价", "安全文明费", "规费" };
        /// <summary>
        /// 字段宽度集合
        /// </summary>
        private float[] col报表_列宽 = { 50, 230, 130, 120, 120, 120 };
        /// <summary>
        /// 字段水平对齐方式集合
        /// </summary>
        private int[] col报表_水平对齐 = { Element.ALIGN_CENTER, Element.ALIGN_LEFT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT };
        #endregion

        #region 公开方法
        #region Work
        /// <summary>
        /// 生成单项工程招标控制价数据集
        /// </summary>
        /// <param name="pdfCreater">PDF 创建器</param>
        /// <param name="xn单项工程">单项工程节点</param>
        /// <param name="Iskzj">是否输出招标控制价</param>
        /// <returns>单项工程汇总表</returns>
        public PdfPTable Work(PDFCreater pdfCreater, XmlNode xn单项工程 ,Boolean Iskzj)
        {

            // Numbering starts at 1 and rises by one per unit project, in document order.
            int iSeqNum = 1;

            string 工程名称 = String.Empty;
            string 单位工程名称 = String.Empty;
            #region 单项工程的属性
            工程名称 = xn单项工程.Attributes["Dxgcmc"].Value;
            #endregion

            #region 形成 dataset 数据集
            DataSet ds = new DataSet();
            DataTable dt = new DataTable("Detail");
            string[] columns = col报表_字段;
            for (int i = 0; i < columns.Length; i++)
            {
                string column = columns[i];
                dt.Columns.Add(column);
            }
            ds.Tables.Add(dt);

            //获取单位工程的rowregion
            
            XmlNodeList rl单位工程 = xn单项工程.SelectNodes("Dwgcxx");
            foreach (XmlNode xnDwgc in rl单位工程)
            { 
                //创建一个单位工程的row
                DataRow drDwgc = dt.NewRow();
                drDwgc["序号"] = (iSeqNum++).ToString();
                drDwgc["单位工程名称"] = xnDwgc.Attributes["Dwgcmc"].Value;

                //获取取费费用列，计算后放入dataset备用
                XmlNode rlFbffwj =  xnDwgc.SelectSingleNode("Fywj");
                // Without a Fywj child, 金额, 暂估价 and 规费 stay unset and print empty. When Fywj
                // exists, the entries with Fyxlb 6 and 4 must also exist, because their attributes
                // are read without null checks.
                if (rlFbffwj != null)
                {
                    //获取金额
                    XmlNode rl工程费用 = xnDwgc.SelectSingleNode("Fywj/FywjMx[@Fyxlb='6']");
                    XmlNode rl综合人工 = xnDwgc.SelectSingleNode("Fywj/FywjMx[@Fyxlb='3.2']");

                    // The Fyxlb 6 entry supplies both 金额 and 暂估价; the Fyxlb 4 entry supplies 规费.
                    drDwgc["金额"] = TableHeader.formateMoney(rl工程费用.Attributes["Je"].Value );
                    drDwgc["暂估价"] = TableHeader.formateMoney(rl工程费用.Attributes["Zgj"].Value);
                    
                    drDwgc["规费"] = TableHeader.formateMoney(xnDwgc.SelectSingleNode("Fywj/FywjMx[@Fyxlb='4']").Attributes["Je"].Value );
                }
                //获取安全文明费
                XmlNode rl安全文明费 = xnDwgc.SelectSingleNode("Csxm/ZjCs/ZjCsMx[@Xmlb='1']");
                // The safety fee is optional: a unit with no ZjCsMx entry of Xmlb 1 leaves the
                // column empty.
                if( rl安全文明费 != null)
                {
                    drDwgc["安全文明费"] = TableHeader.formateMoney(rl安全文明费.Attributes["Je"].Value);
                }

                dt.Rows.Add(drDwgc);
            }
            //加入合计行
            DataRow drHj = dt.NewRow();
            // Generate matches this exact 合计 text to merge the row's first two cells.
            drHj["序号"] = "合计";
            drHj["单位工程名称"] = string.Empty;
            // The totals are read from the Je, Zgj, Aqwmf and Gf attributes and formatted as they
            // are, without being compared against the unit rows.
            drHj["金额"] = TableHeader.formateMoney(xn单项工程.Attributes["Je"].Value);
            drHj["暂估价"] = TableHeader.formateMoney(xn单项工程.Attributes["Zgj"].Value);
            drHj["安全文明费"] = TableHeader.formateMoney(xn单项工程.Attributes["Aqwmf"].Value);
            drHj["规费"] = TableHeader.formateMoney(xn单项工程.Attributes["Gf"].Value);
            dt.Rows.Add(drHj);
            #endregion

            

            //输出单项工程招标控制价Pdf报表
            TableHeader.当前报表名称 = Iskzj ?  "单项工程招标控制价汇总表" : "单项工程投标报价汇总表";
            TableHeader.当前单位工程名称 = string.Empty;
            TableHeader.工程名称 = 工程名称;

            return Generate(dt);
        }
        #endregion
        #endregion

        #region 私有方法
        #region Generate
        /// <summary>
        /// 生成单项工程招标控制价汇总表
        /// </summary>
        /// <param name="dt单位工程">单项工程招标控制价数据表</param>
        private PdfPTable Generate(DataTable  dt单位工程)
        {
            // Rows may split across pages. The width array sets each column's relative share of
            // the 98% table width.
            PdfPTable ptContent = new PdfPTable(col报表_列宽.Length);
            ptContent.SpacingBefore = 3;
            ptContent.SpacingAfter = 3;
            ptContent.WidthPercentage = 98;
            ptContent.SplitLate = false;
            ptContent.SplitRows = true;
            ptContent.SetTotalWidth(col报表_列宽);

            #region 定义字体和格式
            Font font = ITextPdfHelper.GetFont(10.5f);
            #endregion
            
            //手动添加各列表头
            ptContent.AddCell(new PdfPCell(new Paragraph("序号", font)) { HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE, BorderColor = BaseColor.Gray, Rowspan = 2 });
            // The header spans two rows. 序号, 单位工程名称 and 金额 span both rows. 其中 covers the three
            // right-hand columns on row one, and the three sub-headings fill row two.
            ptContent.AddCell(new PdfPCell(new Paragraph("单位工程名称", font)) { HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE, BorderColor = BaseColor.Gray, Rowspan = 2 });
            ptContent.AddCell(new PdfPCell(new Paragraph("金额(元)", font)) { HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE, BorderColor = BaseColor.Gray, Rowspan = 2 });
            ptContent.AddCell(new PdfPCell(new Paragraph("其中：（元）", font)) { HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE, BorderColor = BaseColor.Gray, MinimumHeight = 20, Colspan = 3 });
            ptContent.AddCell(new PdfPCell(new Paragraph("暂估价", font)) { HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE, BorderColor = BaseColor.Gray });
            ptContent.AddCell(new PdfPCell(new Paragraph("安全文明施工费", font)) { HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE, BorderColor = BaseColor.Gray });
            ptContent.AddCell(new PdfPCell(new Paragraph("规费", font)) { HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE, BorderColor = BaseColor.Gray });
           
            // Both header rows repeat on every page the table continues onto.
            ptContent.HeaderRows = 2;

            
            #region 定义变量
            font = ITextPdfHelper.GetFont(10.5f);
            
            #endregion


            #region 添加内容
            foreach (DataRow dr in dt单位工程.Rows)
            {
                for (int j = 0; j < col报表_字段.Length; j++)
                {
                    PdfPCell cell = new PdfPCell(new Paragraph(dr[col报表_字段[j]].ToString(), font));
                    cell.HorizontalAlignment = col报表_水平对齐[j];
                    cell.Padding = 3;
                    cell.MinimumHeight = 20;
                    cell.SetLeading(cell.Leading, 1);//设置行间距
                    cell.BorderColor = BaseColor.Gray;

                    // Only column 0 is tested. Unit rows hold numbers there, so only the 合计 row
                    // matches. It gets one cell spanning two columns, and j++ skips 单位工程名称, giving
                    // 1 + 4 cells for six columns.
                    if (j == 0 && dr[col报表_字段[j]].ToString() == "合计")
                    {
                        cell.Colspan = 2;
                        cell.HorizontalAlignment = Element.ALIGN_CENTER;
                        ptContent.AddCell(cell);
                        j++;
                    }
                    else
                    {
                        ptContent.AddCell(cell);
                    }
                }
            }
            #endregion
            
            return ptContent;
        }
        #endregion
        #endregion
    }
}
