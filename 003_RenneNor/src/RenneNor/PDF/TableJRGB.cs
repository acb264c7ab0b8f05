/*
 * Builds the PDF table for the daywork report of one unit project. Work walks each Jrg/JrgBt group
 * node and emits a heading row numbered with a Chinese numeral, one row per child item and usually
 * a subtotal row. It then adds a grand total and pads with blank rows up to five, and sets the
 * static TableHeader fields before calling Generate. Generate renders the rows into a six-column
 * PdfPTable, merging the first five cells of subtotal, total and fourth-group heading rows.
 */
namespace PrileRia.Pdf
{
    using System;
    using System.Data;
    using System.Xml;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using PrileRia.Pdf.TextSharp;


    /// <summary>
    /// 计日工表
    /// </summary>
    internal class DayworkReport
    {
        /// <summary>
        /// These are parallel per-column arrays: header, field, relative width and iTextSharp
        /// alignment (0 left, 1 center, 2 right). They must stay the same length because Generate
        /// indexes them together.
        /// </summary>
        private string[] col报表_标题 ={ "编号", "项目名称", "单位", "暂定数量","综合单价\n（元）", "合价\n（元）" };
        private string[] col报表_字段 = { "XH", "MC", "DW", "SL","DJ","HJ"};
        private float[] col报表_列宽 ={50,300,100,100,100,100};
        private int[] col报表_水平对齐 ={ 1, 0,1,2,2,2};

        /// <summary>
        /// This needs Xmmc and BiaoDuanNO on xnJingJiBiao, Dwgcmc on xn单位工程, and Mc and Je on every
        /// group node; a missing attribute throws.
        /// </summary>
        public PdfPTable Work(PDFCreater pdfCreater, XmlNode xnJingJiBiao, XmlNode xn单位工程)
        {
            //总标题
            string str总标题 = string.Empty;
            string str单位工程名称 = string.Empty;

            str总标题 = xnJingJiBiao.Attributes["Xmmc"].Value;
            str单位工程名称 = xn单位工程.Attributes["Dwgcmc"].Value;
            DataSet dsDataSource = new DataSet();

            //建立名细表
            DataTable dtDetail = new DataTable("Detail");

            string[] strSchema = col报表_字段;
            for (int i = 0; i < strSchema.Length; i++)
            {
                string col = strSchema[i];
                dtDetail.Columns.Add(col);
            }

            dsDataSource.Tables.Add(dtDetail);

            decimal decTotal = 0;
            decimal decBtTotal;
            XmlNodeList xmlBtList;
            xmlBtList = xn单位工程.SelectNodes("Jrg/JrgBt");
            string strXh=string.Empty;
            //各标题
            if (xmlBtList != null && xmlBtList.Count > 0)
            {
                int i = 1;
                DataRow dr;
                foreach (XmlNode xnBt in xmlBtList)
                {
                    //项目排序
            
                    switch (i.ToString())
                    {
                        // Groups 1 to 4 get the numerals 一 to 四. From the fifth group on, no case
                        // matches, so strXh keeps 四 from the previous group.
                        case "1":
                            strXh = "一";
                            break;
                        case "2":
                            strXh = "二";
                            break;
                        case "3":
                            strXh = "三";
                            break;
                        case "4":
                            strXh = "四";
                            break;
                    }
                    dr = dtDetail.NewRow();
                    // Only the fourth group's heading joins the numeral and the name in XH, as 四、
                    // followed by Mc. Generate spots the 四 and merges that cell across five
                    // columns, so the name appears once.
                    dr["XH"] = i==4?strXh+"、"+xnBt.Attributes["Mc"].Value:strXh;
                    dr["MC"] = xnBt.Attributes["Mc"].Value;
                    dr["DW"] = "";
                    dr["SL"] = "";
                    dr["DJ"] = "";
                    dr["HJ"] = TableHeader.formateMoney(xnBt.Attributes["Je"].Value);
                    dtDetail.Rows.Add(dr);
                    decBtTotal = 0;
                    // Item numbering restarts at 1 in each group.
                    int index = 1;
                    XmlNodeList xmlNodeList = xnBt.ChildNodes;
                    //名细
                    if (xmlNodeList != null && xmlNodeList.Count > 0)
                    {
                        foreach (XmlNode xn in xmlNodeList)
                        {
                            dr = dtDetail.NewRow();
                            dr["XH"] = index;
                            dr["MC"] = xn.Attributes["Mc"].Value;
                            dr["DW"] = xn.Attributes["Dw"].Value;
                            dr["SL"] = xn.Attributes["Zdsl"].Value;
                            dr["DJ"] = TableHeader.formateMoney(xn.Attributes["Zhdj"].Value);
                            dr["HJ"] = TableHeader.formateMoney(xn.Attributes["Zhhj"].Value);
                           
                            dtDetail.Rows.Add(dr);
                            decimal deTmp ;
                            deTmp = 0; 
                            // This re-parses the formatted HJ text, and text that does not parse
                            // adds 0 to the group sum.
                            decimal.TryParse(dr["HJ"].ToString(),out deTmp);
                            decBtTotal += deTmp;
                            index++;
                        }
                    }
                    // A group named 企业管理费和利润 gets no subtotal row. Otherwise the subtotal is the
                    // sum of its items, or the group's own Je when that sum is 0; for example,
                    // items of 80 and 20 give 100 whatever Je says.
                    if (xnBt.Attributes["Mc"].Value != "企业管理费和利润")
                    {
                        dr = dtDetail.NewRow();
                        dr["XH"] = xnBt.Attributes["Mc"].Value + "小计";
                        dr["HJ"] = decBtTotal == 0 ? TableHeader.formateMoney(xnBt.Attributes["Je"].Value) : TableHeader.formateMoney(decBtTotal);
                        dtDetail.Rows.Add(dr);
                    } 
                    // The grand total adds the groups' Je attributes, not the item sums, and
                    // treats an empty Je as 0. For example, groups with Je 100 and 50 give a 总计 of
                    // 150.
                    decTotal += string.IsNullOrEmpty(xnBt.Attributes["Je"].Value) ? 0 : Convert.ToDecimal(xnBt.Attributes["Je"].Value);
                    i++;
                }
                dr = dtDetail.NewRow();
                dr["XH"] = "总计";
                dr["HJ"] = TableHeader.formateMoney(decTotal);
                dtDetail.Rows.Add(dr);
            }

            // This pads with blank rows (XH a single space) to at least five rows. With no groups
            // there is no 总计 row and five blanks are added; with three rows, two are added.
            if (dtDetail.Rows.Count < 5)
            {
                int iCount = 5 - dtDetail.Rows.Count;
                for (int i = 0; i < iCount; i++)
                {
                    DataRow drTmp = dtDetail.NewRow();
                    drTmp["XH"] = " ";
                    dtDetail.Rows.Add(drTmp);
                }                 
            }


            TableHeader.当前报表名称 = "计日工表";
            TableHeader.当前单位工程名称 = str单位工程名称;
            TableHeader.标段编号 = xnJingJiBiao.Attributes["BiaoDuanNO"].Value;

            return Generate(dsDataSource);
        }

        /// <summary>
        /// 申明报表
        /// </summary>
        /// <param name="ds数据源">数据来源</param>
        /// <returns></returns>
        private PdfPTable Generate(DataSet ds数据源)
        {

            PdfPTable table = new PdfPTable(col报表_列宽.Length);
            table.SpacingBefore = 3f;
            table.SpacingAfter = 3f;
            table.WidthPercentage = 98;
            table.SplitLate = false;
            table.SplitRows = true;
            table.SetTotalWidth(col报表_列宽);


            //汇总表列头
            Font fnt = ITextPdfHelper.GetFont(10.5f);
            for (int i = 0; i < col报表_列宽.Length; i++)
            {
                table.AddCell(new PdfPCell(new Paragraph(col报表_标题[i].ToString(), fnt)) { HorizontalAlignment = Element.ALIGN_CENTER, VerticalAlignment = Element.ALIGN_MIDDLE, BorderColor = BaseColor.Gray, MinimumHeight = 25 });
            }
            // 表格Header头部
            table.HeaderRows = 1; //Table的页首设置
            //对单位工程项目进行循环
            fnt = ITextPdfHelper.GetFont(10.5f);

            DataTable dtDetail = ds数据源.Tables["Detail"];

            foreach (DataRow drRow in dtDetail.Rows)
            {
                for (int ii = 0; ii < col报表_字段.Length; ii++)
                {
                    PdfPCell cellText = new PdfPCell(new Paragraph(drRow[col报表_字段[ii]].ToString(), fnt));
                    cellText.HorizontalAlignment = col报表_水平对齐[ii];
                    cellText.VerticalAlignment = Element.ALIGN_MIDDLE;
                    cellText.Padding = 3f;
                    cellText.MinimumHeight = 20;
                    cellText.SetLeading(cellText.Leading, 1);
                    cellText.BorderColor = BaseColor.Gray;
                    // Rows labelled 小计 or 总计 put their label in a centered cell spanning five
                    // columns. ii += 4 plus the loop increment moves to index 5, so HJ fills the
                    // sixth column.
                    if (ii == 0 && (drRow[col报表_字段[ii]].ToString().Contains("小计") || drRow[col报表_字段[ii]].ToString() == "总计"))
                    {
                        cellText.Colspan = 5;
                        cellText.HorizontalAlignment = Element.ALIGN_CENTER;
                        cellText.VerticalAlignment = Element.ALIGN_MIDDLE;
                        table.AddCell(cellText);
                        ii += 4;
                    }
                    else
                    {
                        // Any other row whose XH contains 四, which includes every heading from the
                        // fourth group on, gets a left-aligned five-column cell instead.
                        if (ii == 0 && (drRow[col报表_字段[ii]].ToString().Contains("四")))
                        {
                            cellText.Colspan = 5;
                            cellText.HorizontalAlignment = Element.ALIGN_LEFT;
                            table.AddCell(cellText);
                            ii += 4;
                        }
                        else
                        {
                            table.AddCell(cellText);
                        }
                    }
                }
            }

            return table;
        }
    }
}
