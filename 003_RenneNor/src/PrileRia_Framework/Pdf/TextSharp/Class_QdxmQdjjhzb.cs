/*
 * Builds the PDF table that summarises the other items of one unit project. Work copies each
 * Qtxm/QtxmMx entry of the unit node into a DataTable named Detail. It then appends a total row
 * whose amount comes from the fee entry with Fyxlb '3', and writes the report name, unit name and
 * section number into static TableHeader members. Finally it hands the DataSet to Generate, which
 * turns each row into cells in the order of col报表_字段 and merges the label cell of the total row.
 */
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PrileRia.Pdf.TextSharp;
using System.Xml;
namespace PrileRia.Pdf
{
    /// <summary>
    /// 9-4其他项目清单与计价汇总表
    /// </summary>
    class OtherItemsSummaryTable
    {
        #region 属性变量

        /// <summary>
        /// 报表列标题
        /// </summary>
        private string[] col报表_标题 = new string[] 
        {
         "序号","项目名称", "金  额\n(元)", "备  注"
        };

        /// <summary>
        /// 报表列字段
        /// </summary>
        private string[] col报表_字段 = new string[] 
        {
            "XH","XMMC","JE", "BZ"
        };

        /// <summary>
        /// 报表每列的宽度
        /// </summary>
        private float[] col报表_列宽 = new float[]
        {
            100,300,150,200        
        };

        /// <summary>
        /// 每一列的对齐方式
        /// </summary>
        private int[] col报表_水平对齐;

        /// <summary>
        /// 是否输出招标清单
        /// </summary>
        private bool is输出招标清单 = false;
        public bool 输出招标清单
        {
            get { return is输出招标清单; }
            set { is输出招标清单 = value; }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 报表初始化
        /// </summary>
        public OtherItemsSummaryTable()
        {
            //初始化每一列的水平对齐方式
            col报表_水平对齐 = new int[] {
                PdfPCell.ALIGN_CENTER , 
                PdfPCell.ALIGN_LEFT,
                 PdfPCell.ALIGN_RIGHT, 
                PdfPCell.ALIGN_LEFT
            };
        }

        /// <summary>
        /// 9-4其他项目清单与计价汇总表
        /// </summary>
        /// <param name="pdfCreater"></param>
        public PdfPTable Work(PDFCreater pdfCreater, XmlNode xnJingJiBiao,XmlNode xn单位工程)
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
            // The column names come from col报表_字段, so Generate's lookups by the same names always
            // find a column.
            for (int i = 0; i < mydata.Length; i++)
            {
                string mystr = mydata[i];
                dtDataTable.Columns.Add(mystr);
            }

            //开始填充数据
            DataRow myRow = null;
            XmlNodeList xnQtxmList = xn单位工程.SelectNodes("Qtxm/QtxmMx");
            if (xnQtxmList != null && xnQtxmList.Count > 0)
            {
                foreach (XmlNode xn1 in xnQtxmList)
                {
                    myRow = dtDataTable.NewRow();
                    // Every QtxmMx entry needs Xh, Mc, Je and Bz attributes. An amount written
                    // exactly as "0" is shown as "-", while other spellings of zero such as "0.00"
                    // go through formateMoney.
                    myRow["XH"] = xn1.Attributes["Xh"].Value;
                    myRow["XMMC"] = xn1.Attributes["Mc"].Value;
                    myRow["JE"] = xn1.Attributes["Je"].Value=="0"?"-": TableHeader.formateMoney(xn1.Attributes["Je"].Value);
                    myRow["BZ"] = xn1.Attributes["Bz"].Value;
                    dtDataTable.Rows.Add(myRow);
                }
            }
            // The total is read from this fee summary entry and is not summed from the rows above,
            // so it shows whatever that entry holds; without the entry, the total shows "-".
            XmlNode xnQtxm = xn单位工程.SelectSingleNode("Fywj/FywjMx[@Fyxlb='3']");

            //创建合计行
            myRow = dtDataTable.NewRow();
            // Generate treats "合计" in XH as the marker for merging the first two cells; XMMC and
            // BZ stay empty in this row.
            myRow["XH"] = "合计";
            myRow["JE"] = xnQtxm != null ? TableHeader.formateMoney(xnQtxm.Attributes["Je"].Value) : "-";
            dtDataTable.Rows.Add(myRow);
            //最后增加DataTable到DataSet中
            ds数据源.Tables.Add(dtDataTable);
            //设置表标题等参数
            TableHeader.当前报表名称 = "其他项目清单与计价汇总表";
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
            // The widths act as proportions of the 98% page width: the number column gets 100 of a
            // 750 total, about 13%.
            myPdfTable.SetTotalWidth(col报表_列宽);
            Font myTableColumnFont;

            //表格第1行的标题
            myTableColumnFont = ITextPdfHelper.GetFont(10.5f);
            for (int i = 0; i < col报表_列宽.Length; i++)
            {
                myPdfTable.AddCell(new PdfPCell(new Paragraph(col报表_标题[i].ToString(), myTableColumnFont))
                {
                    // In iText, 1 and 5 are the values for centred horizontal alignment and middle
                    // vertical alignment.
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
                    // In the total row, the label cell spans XH and XMMC. The i += 1 plus the loop
                    // step lands on JE, so the row adds cells for columns 0–1, 2 and 3 and fills
                    // all four columns. Any data row whose Xh is literally "合计" is merged the same
                    // way, and its XMMC is not printed.
                    if (i == 0 && myRow[col报表_字段[i]].ToString() == "合计")
                    {
                        pdfCell.Colspan = 2;
                        pdfCell.HorizontalAlignment = 1;
                        myPdfTable.AddCell(pdfCell);
                        i = i + 1;
                        continue;
                    }

                    myPdfTable.AddCell(pdfCell);
                }//end for
            }
            return myPdfTable;
        }

        #endregion

    }
}
