/*
 * Builds the PDF table of provisional sums for specialty works in one unit project. Work copies
 * each Zygczg/ZygczgMx entry into a five-column Detail DataTable and sums the amounts as it goes.
 * It then appends a total row and sets the static TableHeader report name, unit name and section
 * number before calling Generate. Generate writes a centred title row, then one cell per field,
 * and merges the first three cells of the total row.
 */
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PrileRia.Pdf.TextSharp;
using System.Xml;
namespace PrileRia.Pdf
{
    /// <summary>
    /// 专业工程暂估价表
    /// </summary>
    class SpecialtyProvisionalSumTable
    {        
        #region 属性变量

        /// <summary>
        /// 报表列标题
        /// </summary>
        private string[] col报表_标题 = new string[] 
        {
         "序号", "工程名称", "工程内容", "暂估金额\n(元)", "备  注"
        };

        /// <summary>
        /// 报表列字段
        /// </summary>
        private string[] col报表_字段 = new string[] 
        {
            "XH", "MC", "NR", "JE", "BZ"
        };

        /// <summary>
        /// 报表每列的宽度
        /// </summary>
        private float[] col报表_列宽 = new float[]
        {
            50, 300, 280, 120, 150
        };

        /// <summary>
        /// 每一列的对齐方式
        /// </summary>
        private int[] col报表_水平对齐;

        #endregion

        #region 公共方法

        /// <summary>
        /// 报表初始化
        /// </summary>
        public SpecialtyProvisionalSumTable()
        {
            //初始化每一列的水平对齐方式
            col报表_水平对齐 = new int[] {
                PdfPCell.ALIGN_CENTER , 
                PdfPCell.ALIGN_LEFT, 
                PdfPCell.ALIGN_LEFT, 
                PdfPCell.ALIGN_RIGHT, 
                PdfPCell.ALIGN_LEFT
            };
        }

        /// <summary>
        /// 专业工程暂估价表
        /// </summary>
        /// <param name="pdfCreater"></param>
        public PdfPTable Work(PDFCreater pdfCreater, XmlNode xnJingJiBiao, XmlNode xn单位工程)
        {
            string str标段编号 = string.Empty;

            string str单位工程名称 = string.Empty;
            string str单项工程名称 = string.Empty;
            // The root must carry Xmmc and BiaoDuanNO, and the unit must carry Dwgcmc; if any of
            // these attributes is missing, .Value throws NullReferenceException.
            str单项工程名称 = xnJingJiBiao.Attributes["Xmmc"].Value;
            str单位工程名称 = xn单位工程.Attributes["Dwgcmc"].Value;
            //创建DataSet对象
            DataSet ds数据源 = new DataSet();

            //创建DataTable
            DataTable dtDataTable = new DataTable("Detail");
            //构建DataTable表格的字段
            string[] mydata = col报表_字段;
            for (int i = 0; i < mydata.Length; i++)
            {
                string mystr = mydata[i];
                dtDataTable.Columns.Add(mystr);
            }

            //增加DataTable到DataSet中
            ds数据源.Tables.Add(dtDataTable);

            //开始填充数据
            DataRow myRow = null;

            
            decimal dec合计金额 = 0;

            XmlNodeList xnZygcgList = xn单位工程.SelectNodes("Zygczg/ZygczgMx");

            if (xnZygcgList!=null && xnZygcgList.Count >0)
            {
                foreach(XmlNode xn1 in xnZygcgList)
                {
                    myRow = dtDataTable.NewRow();
                    myRow["XH"] =xn1.Attributes["Xh"].Value;
                    myRow["MC"] =xn1.Attributes["Mc"].Value;
                    myRow["NR"] =xn1.Attributes["Gcnr"].Value;
                    // Every ZygczgMx entry needs Xh, Mc, Gcnr, Je and Bz attributes; if one is
                    // missing, .Value throws NullReferenceException.
                    myRow["JE"] = TableHeader.formateMoney(xn1.Attributes["Je"].Value);
                    myRow["BZ"] =xn1.Attributes["Bz"].Value;
                    dtDataTable.Rows.Add(myRow);
                    // The sum parses the formatted JE text back with Convert.ToDecimal under the
                    // current culture, so it relies on formateMoney producing text that parses; an
                    // empty result adds zero. For example, entries of 1000 and 250.5 give a total
                    // of 1250.5 before formatting.
                    dec合计金额 += string.IsNullOrEmpty(myRow["JE"].ToString()) ? decimal.Zero : System.Convert.ToDecimal(myRow["JE"]);
                }
            }
            //创建合计行
            myRow = dtDataTable.NewRow();
            myRow["XH"] = "合计";
            // This total is computed from the listed rows, so when there are no entries it shows
            // formateMoney of zero.
            myRow["JE"] = TableHeader.formateMoney(dec合计金额);
            dtDataTable.Rows.Add(myRow);

            //设置表标题等参数
            TableHeader.当前报表名称 = "专业工程暂估价表";
            TableHeader.当前单位工程名称 = str单位工程名称;

            // These TableHeader members are static, so their values remain after this call until
            // the next report overwrites them.
            TableHeader.标段编号 = xnJingJiBiao.Attributes["BiaoDuanNO"].Value;
            return Generate(ds数据源);
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// 创建报表表格
        /// </summary>
        /// <param name="ds数据源"></param>
        /// <returns></returns>
        private PdfPTable Generate(DataSet ds数据源)
        {
            //创建表格对象
            PdfPTable myPdfTable = new PdfPTable(col报表_列宽.Length);
            myPdfTable.SpacingBefore = 3; //表格上面的空白
            myPdfTable.SpacingAfter = 3;  //表格下面的空白        
            myPdfTable.WidthPercentage = 98;
            myPdfTable.SplitLate = false; //如果当前行必须拆分,应该使用最小应该在该页打印的行数
            myPdfTable.SplitRows = true;  //允许表格横跨两页
            // The widths 50, 300, 280, 120 and 150 add up to 900, so the number column gets about
            // 6% of the 98% page width.
            myPdfTable.SetTotalWidth(col报表_列宽);

            //表格第1行的标题
            Font myTableColumnFont = ITextPdfHelper.GetFont(10.5f);
            for (int i = 0; i < col报表_列宽.Length; i++)
            {
                myPdfTable.AddCell(new PdfPCell(new Paragraph(col报表_标题[i].ToString(), myTableColumnFont))
                {
                    HorizontalAlignment = 1,
                    VerticalAlignment = 5,
                    BorderColor = BaseColor.Gray,
                    MinimumHeight = 25
                });
            }
            // Marks the title row as a header, which is repeated at the top of each page the table
            // continues onto.
            myPdfTable.HeaderRows = 1;

            //创建表内容
            myTableColumnFont = ITextPdfHelper.GetFont(10.5f);
            DataTable ds数据表 = ds数据源.Tables["Detail"];

            foreach (DataRow myRow in ds数据表.Rows)
            {

                //读取每一列的值，写入表格
                for (int i = 0; i < col报表_字段.Length; i++)
                {
                    PdfPCell pdfCell = new PdfPCell(new Paragraph(myRow[col报表_字段[i]].ToString(), myTableColumnFont));
                    pdfCell.HorizontalAlignment = col报表_水平对齐[i];  //横向水平对齐方式
                    pdfCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;  //纵向垂直对齐方式：垂直居中
                    pdfCell.Padding = 3;                                //cell内容与边框的距离
                    pdfCell.MinimumHeight = 20;                //最小高度，这样好看一点
                    pdfCell.SetLeading(pdfCell.Leading, 1f);//行间距
                    pdfCell.BorderColor = BaseColor.Gray;
                    // In the total row, the label cell spans XH, MC and NR. The i += 2 plus the
                    // loop step moves to JE at index 3, so the row is 3 + 1 + 1 = 5 columns wide.
                    // A data row whose Xh is "合计" is merged the same way, and its MC and NR are
                    // not printed.
                    if (i == 0 && myRow[col报表_字段[i]].ToString() == "合计")
                    {
                        pdfCell.Colspan = 3;
                        pdfCell.HorizontalAlignment = 1;
                        myPdfTable.AddCell(pdfCell);
                        i = i + 2;
                        continue;
                    }
                    myPdfTable.AddCell(pdfCell);
                }
            }

            return myPdfTable;
        }

        #endregion

    }
}
