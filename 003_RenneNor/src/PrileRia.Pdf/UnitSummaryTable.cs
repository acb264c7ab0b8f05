/*
 * Builds a four-column iTextSharp summary of one unit project's fee breakdown, titled as a
 * bid-control-price or a bid-price table depending on IsKzj. Work looks up a fixed sequence of
 * Fywj/FywjMx entries by Fyxlb code and adds one row per entry found. It sums only the top-level
 * codes into a closing total row, with an optional deduction under TableHeader.is是否营改增清单. It then
 * sets static TableHeader fields and calls Generate. Generate recognises the total row by a label
 * it derives from the same flag and merges that row's first two cells.
 */
using PrileRia.Pdf.TextSharp;
using System;
using iTextSharp.text.xml;
using System.Xml;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Data;

namespace PrileRia.Pdf
{
    class UnitSummaryTable
    {
        #region 字段定义
        /// <summary>
        /// 字段标题集合
        /// </summary>
        private string[] col报表_标题 = new string[] { "序号", "汇总内容", "金额(元)", "其中：暂估价(元)" };
        /// <summary>
        /// 字段集合
        /// </summary>
        private string[] col报表_字段 = new string[] { "XH", "HZNR", "JE", "ZGJ" };
        /// <summary>
        /// 字段宽度集合
        /// </summary>
        private float[] col报表_列宽 = new float[] { 130, 800, 350, 320 };
        /// <summary>
        /// 字段水平对齐方式集合
        /// </summary>
        private int[] col报表_水平对齐 = new int[] { Element.ALIGN_CENTER, Element.ALIGN_LEFT, Element.ALIGN_RIGHT, Element.ALIGN_RIGHT };
        //获取是否输出控制价属性
        public Boolean Is输出招标控制价 { get; set; }


        #endregion
        #region 公开方法
        #region Work
        /// <summary>
        /// 生成单位工程招标控制价或投标报价汇总表
        /// </summary>
        /// <param name="pdfCreater">PDF 创建器</param>
        /// <param name="xnJingJiBiao">经济标节点</param>
        /// <param name="xn单位工程">当前单位工程节点</param>
        /// <param name="IsKzj">是否输出招标控制价</param>
        /// <returns>单位工程招标控制价汇总表</returns>
        public PdfPTable Work(PDFCreater pdfCreater, XmlNode xnJingJiBiao, XmlNode xn单位工程, Boolean IsKzj)
        {

            string strTableName = "";
            string strTableExtend = "";
            // The flag picks both the report title and the total-row label; Generate rebuilds the
            // same label from its own copy of the flag.
            if (IsKzj)
            {
                strTableName = "单位工程招标控制价汇总表";
                strTableExtend = "招标控制价合计";
            }
            else
            {
                strTableName = "单位工程投标报价汇总表";
                strTableExtend = "投标报价合计";
            }
            string 单位工程名称 = string.Empty;
            string 单项工程名称 = string.Empty;

            #region 获取单位工程的属性
            string 项目名称 = xnJingJiBiao.Attributes["Xmmc"].Value;
            单位工程名称 = xn单位工程.Attributes["Dwgcmc"].Value;
            decimal tempTotalGf = 0m;
            decimal tempTotalZgj = 0m;

            XmlNodeList rl工程取费 = xn单位工程.SelectNodes("Fywj/FywjMx");
            #endregion

            #region 形成数据集
            DataSet ds = new DataSet();
            DataTable dt = new DataTable("Detail");
            string[] columns = col报表_字段;
            for (int i = 0; i < columns.Length; i++)
            {
                string column = columns[i];
                dt.Columns.Add(column);
            }

            // 获取费用列表
            string[] arrFyxlb = new string[] { 
                "1", 
                "1.1", "1.2", "1.3", "1.4", "1.5", 
                "2", "2.1", "2.2", "2.2.1", 
                "3", "3.1", "3.2", "3.3", "3.4", 
                "4", "4.1", "4.2", "4.3", 
                "5", 
                "7" };
            // Codes are looked up in this array's order, so rows follow this order whatever the
            // XML order is. Codes with no matching entry are skipped, and code 6 is not in the
            // list.
            foreach (string sFyxlb in arrFyxlb)
            {
                // Each matching entry must carry Xh, Mc, Je and Zgj, as they are read without null
                // checks.
                XmlNode xnFywjMx = xn单位工程.SelectSingleNode("Fywj/FywjMx[@Fyxlb='" + sFyxlb + "']");
                if (xnFywjMx != null)
                {
                    DataRow drContent = dt.NewRow();
                    drContent["XH"] = xnFywjMx.Attributes["Xh"].Value;
                    drContent["HZNR"] = xnFywjMx.Attributes["Mc"].Value;
                    drContent["JE"] = TableHeader.formateMoney(xnFywjMx.Attributes["Je"].Value);
                    drContent["ZGJ"] = TableHeader.formateMoney(xnFywjMx.Attributes["Zgj"].Value);
                    // Only single-character codes (1, 2, 3, 4, 5, 7) enter the totals; sub-items
                    // such as 1.1 or 2.2.1 are shown but not added. Example: rows 1 = 1000, 1.1 =
                    // 400 and 2 = 500 give a total of 1500.
                    if (sFyxlb.Length == 1)
                    {
                        // The string produced by formateMoney is parsed back with
                        // Convert.ToDecimal, so its output must be a parseable number.
                        tempTotalGf += Convert.ToDecimal(drContent["JE"]);
                        tempTotalZgj += Convert.ToDecimal(drContent["ZGJ"]);
                    }
                    dt.Rows.Add(drContent);
                }
            }
            //如果是营改增清单，获取总价要减去总包服务费税金部分
            if (TableHeader.is是否营改增清单)
            {
                decimal hj = 0;
                XmlNodeList xnListZongBaoFeiYongList = xn单位工程.SelectNodes("Fbrgycl/FbrgyclMx");
                foreach (XmlNode xnZongBaoFeiYong in xnListZongBaoFeiYongList)
                {
                    if (xnZongBaoFeiYong.Attributes["Hj"] != null)
                    {

                        try
                        {
                            // Each Hj is divided by 1.01, and a value that fails to parse is
                            // skipped by the empty catch. Example: Hj 101 and 50.5 give 100 + 50 =
                            // 150.
                            hj += Convert.ToDecimal(xnZongBaoFeiYong.Attributes["Hj"].Value) / 1.01m;
                        }
                        catch { }
                    }
                }
                // Rounding to two places, halves away from zero, is applied once to the summed
                // share. Only the amount total is reduced; the 暂估价 total is not.
                tempTotalGf = tempTotalGf - Math.Round(hj, 2, MidpointRounding.AwayFromZero);
            }
           
            DataRow drContent1 = dt.NewRow();
            // This label must equal TotalName in Generate, or the total row is drawn as four
            // ordinary cells.
            drContent1["XH"] = strTableExtend;
            drContent1["HZNR"] = string.Empty;
            drContent1["JE"] = TableHeader.formateMoney(tempTotalGf);
            drContent1["ZGJ"] = TableHeader.formateMoney(tempTotalZgj);
            
            dt.Rows.Add(drContent1);

            ds.Tables.Add(dt);

            #endregion
            
            //输出单位工程招标控制价汇总表Pdf报表
            TableHeader.当前报表名称 = strTableName;
            TableHeader.当前单位工程名称 = 单位工程名称;
            // The economic-bid node must carry BiaoDuanNO; it goes into the static header state
            // with the report and unit names.
            TableHeader.标段编号 = xnJingJiBiao.Attributes["BiaoDuanNO"].Value;

            

            return Generate(ds, IsKzj);
        }
        #endregion
        #endregion
        #region 私有方法
        #region Generate
        /// <summary>
        /// 生成单位工程招标控制价汇总表
        /// </summary>
        /// <param name="ds数据源">数据集</param>
        /// <param name="Iskzj">是否输出招标控制价</param>
        private PdfPTable Generate(DataSet ds数据源,Boolean Iskzj)
        {
            // This text must stay identical to strTableExtend in Work, since it is how the total
            // row is found.
            string TotalName = "";
            if (Iskzj) {
                TotalName = "招标控制价合计";
            }
            else
            {
                TotalName = "投标报价合计";
            }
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
            for (int j = 0; j < col报表_列宽.Length; j++)
            {
                // The loop bound comes from the width array but indexes the title array, so both
                // must have four entries. The single header row repeats on each page.
                ptContent.AddCell(new PdfPCell(new Paragraph(col报表_标题[j].ToString(), font)) { HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE, BorderColor = BaseColor.Gray, MinimumHeight = 25 });
            }
            ptContent.HeaderRows = 1;

            #region 定义变量
            font = ITextPdfHelper.GetFont(10.5f);
            DataTable dt = ds数据源.Tables["Detail"];
            #endregion


            #region 添加内容
            foreach (DataRow dr in dt.Rows)
            {
                for (int j = 0; j < col报表_字段.Length; j++)
                {
                    PdfPCell cell = new PdfPCell(new Paragraph(dr[col报表_字段[j]].ToString(), font));
                    cell.HorizontalAlignment = col报表_水平对齐[j];
                    cell.Padding = 3;
                    cell.MinimumHeight = 20;
                    cell.SetLeading(cell.Leading, 1);//设置行间距
                    cell.BorderColor = BaseColor.Gray;

                    // The total row puts its label in one cell spanning two columns, and j++ skips
                    // HZNR, giving 1 + 2 cells for four columns.
                    if (j == 0 && dr[col报表_字段[j]].ToString() == TotalName)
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
