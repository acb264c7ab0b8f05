/*
 * Builds the bid title page as a PdfPTable and returns it instead of adding it to the document.
 * Work copies attribute values of the project node and its TouBiaoXx child into an eight-row
 * DataTable of label and value pairs, sets static TableHeader values and hands the DataSet to
 * Generate. Generate places a centred bold title and then turns each row into a right-aligned
 * label and an underlined value that spans the remaining three columns.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;

using PrileRia.Pdf.TextSharp;

using System.Data;

namespace PrileRia.Pdf
{
    class BidTitlePage
    {

        /// <summary>
        /// 投标总价页
        /// </summary>
        /// <param name="pdfCreater"></param>
        /// <param name="xnJingJiBiao"></param>
        public PdfPTable Work(PDFCreater pdfCreater, XmlNode xnJingJiBiao)
        {
            // Columns added by name alone are string-typed. XM2 and NR2 give the layout four
            // columns, but every row built here leaves them empty.
            DataSet ds = new DataSet();
            DataTable dt = new DataTable("Detail");
            foreach (string col in col报表_字段)
            {
                dt.Columns.Add(col);
            }
            ds.Tables.Add(dt);

            XmlNode xn投标信息 = xnJingJiBiao.SelectSingleNode("TouBiaoXx");

            string str招标人, str工程名称, str投标总价, str投标人, str法人, str编制时间,str编制人;
            str招标人 = xn投标信息.Attributes["Zbr"].Value;
            str工程名称 = xnJingJiBiao.Attributes["Xmmc"].Value;
            str投标总价 = xn投标信息.Attributes["Tbzj"].Value;
            str投标人 = xn投标信息.Attributes["Tbr"].Value;
            str法人 = xn投标信息.Attributes["TbrDb"].Value;
            str编制时间 = xn投标信息.Attributes["BzTime"].Value;
            // An empty BzTime gives a blank placeholder. Anything else is parsed with
            // Convert.ToDateTime, which throws on unparseable text, and is printed as year,
            // two-digit month and two-digit day.
            if (string.IsNullOrEmpty(str编制时间))
                str编制时间 = "    年     月     日";
            else
                str编制时间 = Convert.ToDateTime(str编制时间).ToString("yyyy 年 MM 月 dd 日");

            str编制人 = xn投标信息.Attributes["Bzr"].Value;

            //添加数据到表格

            #region 内容
            DataRow dr;
            dr = dt.NewRow();
            dr["XM"] = "招    标    人：";
            dr["NR"] = str招标人;
            dr["XM2"] = string.Empty;
            dr["NR2"] = string.Empty;
            dt.Rows.Add(dr);
            //工程名称
            dr = dt.NewRow();
            dr["XM"] = "工  程  名  称：";
            dr["NR"] = str工程名称;
            dr["XM2"] = string.Empty;
            dr["NR2"] = string.Empty;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            // This row shows the raw Tbzj text with a suffix appended, while the next row passes
            // the same raw text to TableHeader.formateRMBMoney.
            dr["XM"] = "投标总价(小写)：";
            dr["NR"] = str投标总价 + " （元）";
            dr["XM2"] = string.Empty;
            dr["NR2"] = string.Empty;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["XM"] = "(大写)：";
            dr["NR"] = TableHeader.formateRMBMoney(str投标总价);
            dr["XM2"] = string.Empty;
            dr["NR2"] = string.Empty;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["XM"] = "投    标    人：";
            dr["NR"] = str投标人;
            dr["XM2"] = string.Empty;
            dr["NR2"] = string.Empty;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["XM"] = "法 定 代 表 人\u3000\n或 其 授 权 人：";
            dr["NR"] = str法人;
            dr["XM2"] = string.Empty;
            dr["NR2"] = string.Empty;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["XM"] = "编    制    人：";
            dr["NR"] = str编制人;
            dr["XM2"] = string.Empty;
            dr["NR2"] = string.Empty;
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            // Generate compares against this exact string to drop the underline on the date row,
            // so the two literals must stay identical.
            dr["XM"] = "时          间：";
            dr["NR"] = str编制时间;
            dr["XM2"] = string.Empty;
            dr["NR2"] = string.Empty;
            dt.Rows.Add(dr);
            #endregion




            TableHeader.当前报表名称 = "投标总价扉页";
            TableHeader.当前单位工程名称 = "";


            return Generate(ds);
        }

        private PdfPTable Generate(DataSet ds数据源)
        {
            // Four relative widths, 230:250:230:250, set the column count. A value cell spanning
            // three columns gets 730/960 of the table width, about 76%.
            PdfPTable table = new PdfPTable(col报表_列宽.Length);
            table.SpacingBefore = 3f;
            table.SpacingAfter = 3f;
            table.WidthPercentage = 90f;
            table.SplitLate = false;
            table.SplitRows = true;
            table.SetTotalWidth(col报表_列宽);

            Font fnt;

            fnt = ITextPdfHelper.GetFont(20f,1);
            // Colspan 4 makes the bold title fill the first row on its own.
            table.AddCell(new PdfPCell(new Paragraph("投  标  总  价", fnt)) { Colspan = 4, HorizontalAlignment = Element.ALIGN_CENTER, Padding = 3f, PaddingBottom = 10f ,Border=0});

            fnt = ITextPdfHelper.GetFont(12f);

            DataTable dt = ds数据源.Tables["Detail"];

            foreach (DataRow dr in dt.Rows)
            {
                for (int i = 0; i < col报表_字段.Length; ++i)
                {
                    PdfPCell pdp报表单元格 = new PdfPCell(new Paragraph(dr[col报表_字段[i]].ToString(), fnt));
                    pdp报表单元格.HorizontalAlignment = col报表_水平对齐[i];
                    pdp报表单元格.VerticalAlignment = Element.ALIGN_BASELINE;  
                    // Each cell is at least 70 points high, so the eight data rows take at least
                    // 560 points even when their text is short.
                    pdp报表单元格.MinimumHeight = 70f;
                    pdp报表单元格.Padding = 3f;
                    pdp报表单元格.SetLeading(pdp报表单元格.Leading, 1.5f);
                    // Label columns never get a border. Value columns get only a bottom border
                    // (Border 2), except when the row's label is empty, a single space or the date
                    // label.
                    if (i == 0 || i== 2)
                    {
                       
                        pdp报表单元格.Border = 0;

                    }
                    else
                    {
                        if ((dr[col报表_字段[0]].ToString() == "") || (dr[col报表_字段[0]].ToString() == " ") || dr[col报表_字段[0]].ToString() == "时          间：")
                        { 
                         pdp报表单元格.Border = 0;

                        }else
                        {
                            pdp报表单元格.Border = 2;
                        }
                    }

                    
                   
                  
                    pdp报表单元格.BorderColor = BaseColor.Gray;
                    // When XM2 is empty, as in every row Work builds, the value cell spans the
                    // remaining three columns and break skips XM2 and NR2. Each row then has
                    // exactly two cells covering all four columns.
                    if (i == 1 && string.IsNullOrEmpty(dr["XM2"].ToString()))
                    {
                        pdp报表单元格.Colspan = col报表_字段.Length - 1;
                        table.AddCell(pdp报表单元格);
                        break;
                    }
                    table.AddCell(pdp报表单元格);
                }
            }

            return table;
        }

        private string[] col报表_字段 = new string[] { "XM", "NR", "XM2", "NR2" };

        private float[] col报表_列宽 = new float[] { 230f,250f,230f,250f };

        private int[] col报表_水平对齐 = new int[] { Element.ALIGN_RIGHT, Element.ALIGN_LEFT, Element.ALIGN_RIGHT, Element.ALIGN_LEFT };
    }
}
