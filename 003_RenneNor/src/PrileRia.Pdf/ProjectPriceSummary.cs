/*
 * Builds the project-level summary of bid or control prices, with one row for each single project
 * under the economic-bid node. Work reads the agency fee and the totals from the child node named
 * by XmlNodeName. It adds a numbered row for each Dxgcxx child, an optional agency-fee row, and a
 * total row whose amount comes from the attribute named by JeNodeName, not from summing the rows.
 * It then sets the report title on TableHeader according to 输出招标控制价 and calls Generate. Generate
 * writes a two-level header and the data rows, with the total merged over its first two columns.
 */
using System;
using System.Xml;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PrileRia.Pdf.TextSharp;


namespace PrileRia.Pdf
{
    class ProjectPriceSummary
    {
        /// <summary>
        /// 输出招标控制价
        /// </summary>
        private bool is输出招标控制价;
        /// <summary>
        /// Chooses between the control-price title and the bid-price title; Work reads it, so set
        /// it before the call.
        /// </summary>
        public bool 输出招标控制价
        {
            get { return is输出招标控制价; }

            set { is输出招标控制价 = value; }
        }

        /// <summary>
        /// 新增空白行
        /// </summary>
        private void NewBlankRow(DataTable dtDetail)
        {
            DataRow dr = dtDetail.NewRow();
            dr["序号"] = " ";
            dr["单位工程名称"] = " ";
            dtDetail.Rows.Add(dr);
        }


        /// <summary>
        /// 生成建设项目汇总表
        /// </summary>
        /// <returns></returns>
        public PdfPTable Work(PDFCreater pdfCreater, XmlNode xnJingJiBiao,string XmlNodeName,string JeNodeName)
        {
            // Sequence number shared by the project rows and the agency-fee row: three Dxgcxx
            // nodes get 1, 2 and 3, and the fee row gets 4.
            int num1 = 1;
            string str项目编码 = string.Empty;
            string 代理费 = string.Empty;


            str项目编码 = xnJingJiBiao.Attributes["Xmmc"].Value;

            XmlNode diNode = xnJingJiBiao.SelectSingleNode(XmlNodeName);
            // If XmlNodeName selects nothing, diNode is null and this line throws. The fee is read
            // only when Zbdlf exists.
            if (diNode.Attributes["Zbdlf"]!=null)
            {
                代理费 = diNode.Attributes["Zbdlf"].Value;
                if (!string.IsNullOrEmpty(代理费)&&!Convert.ToDouble(代理费).Equals(0.0d))
                {
                    代理费 = Convert.ToDouble(代理费).ToString("F2");
                }
            }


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

            XmlNodeList dxgcNodeList = xnJingJiBiao.SelectNodes("Dxgcxx");
                       
             foreach (XmlNode dxgcNode in dxgcNodeList)
                    {
                         DataRow dr = dtDetail.NewRow();
                         dr["序号"] = num1++;
                         // Each Dxgcxx must carry Dxgcmc, Je, Zgj, Aqwmf and Gf, or .Value throws.
                         dr["单项工程名称"] = dxgcNode.Attributes["Dxgcmc"].Value;
                         dr["金额"] = TableHeader.formateMoney(dxgcNode.Attributes["Je"].Value);
                         dr["暂估价"] = TableHeader.formateMoney(dxgcNode.Attributes["Zgj"].Value); 
                         dr["安全文明费"] = TableHeader.formateMoney(dxgcNode.Attributes["Aqwmf"].Value);
                         dr["规费"] = TableHeader.formateMoney(dxgcNode.Attributes["Gf"].Value);

                         dtDetail.Rows.Add(dr);                         
                    }

  


            // The printed total is taken directly from the attribute named by JeNodeName, so a
            // missing attribute throws, and a figure that differs from the row sum is printed
            // unchanged.
            decimal zhj = Convert.ToDecimal(diNode.Attributes[JeNodeName].Value);

            // The fee row is added whenever the fee text is non-empty, including "0", and only its
            // 金额 column is filled.
            if (!string.IsNullOrEmpty(代理费))
            {
                DataRow dr = dtDetail.NewRow();
                dr["序号"] = num1++;
                dr["单项工程名称"] = "招标代理费";
                dr["金额"] = TableHeader.formateMoney(代理费);
                dtDetail.Rows.Add(dr);

            }

            //合计
            DataRow dr1 = dtDetail.NewRow();

            // The "合计" marker makes Generate merge this cell over the 序号 and name columns.
            dr1["序号"] = "合计";
            dr1["单项工程名称"] = string.Empty;
            dr1["金额"] = TableHeader.formateMoney(zhj);
            dr1["暂估价"] =TableHeader.formateMoney ( diNode.Attributes["Zgj"].Value); 
            dr1["安全文明费"] = TableHeader.formateMoney (diNode.Attributes["Aqwmf"].Value);
            dr1["规费"] = TableHeader.formateMoney (diNode.Attributes["Gf"].Value);

            dtDetail.Rows.Add(dr1);

            #endregion

            TableHeader.当前报表名称 = is输出招标控制价 ? "建设项目招标控制价汇总表" : "建设项目投标报价汇总表";
            // The unit name is cleared because this table covers the whole project; the project
            // name goes into 工程名称.
            TableHeader.当前单位工程名称 = string.Empty;
            TableHeader.工程名称 = str项目编码;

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
            table.SplitLate = false;
            table.SplitRows = true;

            table.SetTotalWidth(col报表_列宽);

            //单元格样式-段落-title
            Font rowTitle字体 = ITextPdfHelper.GetFont( 10.5f);

            //设置列标题
            table.AddCell(new PdfPCell(new Paragraph("序号", rowTitle字体))
                {
                    HorizontalAlignment = 1, //0=Left, 1=Centre, 2=Right
                    VerticalAlignment = 5,
                    BorderColor = BaseColor.Gray,
                    MinimumHeight = 25,
                    Rowspan=2
                });
            
            // With the 序号 cell above, name and amount also span both header rows. "其中" spans the
            // three breakdown columns on row one, and the three breakdown titles fill row two
            // beneath it, so each header row covers six columns.
            table.AddCell(new PdfPCell(new Paragraph("单项工程名称", rowTitle字体))
            {
                HorizontalAlignment = 1, //0=Left, 1=Centre, 2=Right
                VerticalAlignment = 5,
                BorderColor = BaseColor.Gray,
                  Rowspan=2
            });
            table.AddCell(new PdfPCell(new Paragraph("金额(元)", rowTitle字体))
            {
                HorizontalAlignment = 1, //0=Left, 1=Centre, 2=Right
                VerticalAlignment = 5,
                BorderColor = BaseColor.Gray,
                  Rowspan=2
            });
            //Colspan 这个属性 用于返回或设置一个单元格在一行上跨越的列数。
            table.AddCell(new PdfPCell(new Paragraph("其中：（元）", rowTitle字体))
            {
                HorizontalAlignment = 1, //0=Left, 1=Centre, 2=Right
                BorderColor = BaseColor.Gray,
                Colspan=3
                
            });
            table.AddCell(new PdfPCell(new Paragraph("暂估价", rowTitle字体))
            {
                HorizontalAlignment = 1, //0=Left, 1=Centre, 2=Right
                BorderColor = BaseColor.Gray,
                
            });
            table.AddCell(new PdfPCell(new Paragraph("安全文明施工费", rowTitle字体))
            {
                HorizontalAlignment = 1, //0=Left, 1=Centre, 2=Right
                BorderColor = BaseColor.Gray,
                
            });
            table.AddCell(new PdfPCell(new Paragraph("规费", rowTitle字体))
            {
                HorizontalAlignment = 1, //0=Left, 1=Centre, 2=Right
                BorderColor = BaseColor.Gray,
                
            });

            // Both header rows repeat at the top of every page the table runs onto.
            table.HeaderRows = 2;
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
                    rowCell.SetLeading(rowCell.Leading, 1.0f);
                    rowCell.BorderColor = BaseColor.Gray;
                    // A "合计" row spans 序号 and the name column. col += 1 then ++ resumes at 金额, so
                    // the row still fills six columns.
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

            return table;
        }

        //表列 //水平对齐// 垂直对齐
        string[] col报表_标题 = { "序号", "单项工程名称", "金额(元）", "暂估价(元)","安全文明施工费(元)","规费(元)" };
        string[] col报表_字段 = { "序号", "单项工程名称", "金额","暂估价","安全文明费","规费" };
        /// <summary>
        /// Relative widths totalling 770, scaled to 98% of the page; the name column gets 230/770,
        /// about 30%.
        /// </summary>
        float[] col报表_列宽 = {   50f,        230f,        130f,   120f,       120f,   120f  };
        int[] col报表_水平对齐 ={   1,          0,           2,      2,         2,       2};
    }
}
