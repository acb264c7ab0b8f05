/*
 * Builds the comprehensive unit-price analysis section of a PDF from one unit-project XML node.
 * Work flattens the XML into three DataTables that share a sequence number per bill item: item
 * headers, quota lines and main-material lines. add清单 fills one item's rows each time it is
 * called. Generate then walks the item rows and writes five tables, a note paragraph and a page
 * break straight into the creator's document. The material lookup and the three tables are
 * instance fields, so Work must build them before add清单 runs and before Generate reads the
 * DataSet.
 */
namespace PrileRia.Pdf
{
    using PrileRia.Pdf.TextSharp;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Xml;

    /// <summary>
    /// Holds per-run state in fields that Work resets on every call, so one instance can render
    /// several unit projects in turn but not in parallel; Dispose releases nothing.
    /// </summary>
    internal class UnitPriceAnalysisTable : IDisposable
    {
        /// <summary>
        /// Note text printed under every item's material table; the leading CRLF puts a blank line
        /// between the table and the note.
        /// </summary>
        private const string constNote = "\r\n注：1、如不使用省级或行业建设主管部门发布的计价依据，可不填定额编号、名称等。\r\n    2、招标文件提供了暂估单价的材料，按暂估的单价填入表内“暂估单价”栏及“暂估合价”栏。";
        private DataSet dt数据源;
        /// <summary>
        /// One row per bill or unit-price measure item, keyed by the string sequence number in XH;
        /// Generate makes one page per row.
        /// </summary>
        private DataTable dtDetail;
        /// <summary>
        /// Quota lines; QDXH links each line to its parent item's XH value.
        /// </summary>
        private DataTable dt定额表;
        /// <summary>
        /// Main-material lines linked to the item through QDXH, the same way as the quota table.
        /// </summary>
        private DataTable dt工料表;
        /// <summary>
        /// Maps RcjId to name with spec, unit, price and the estimate and owner-supplied flags
        /// taken from the unit project's resource summary; Work rebuilds it before any add清单 call,
        /// and add清单 reads it.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> dictRCJ = null;

        /// <summary>
        /// Adds one item to the three tables under sequence number int清单序号: one Detail row, one
        /// quota row per quota child, and one material row per resource child that passes the
        /// filter below. is是否单价措施 switches the XML names between a bill item (Qdbm, Qdxdezj,
        /// Qdxrcjhl) and a unit-price measure (Bm, Csxdezj, Csxrcjhl). Each attribute read here
        /// must be present: a missing one gives a null from the Attributes indexer, and reading
        /// .Value on it throws NullReferenceException, which stops the whole report.
        /// </summary>
        private void add清单(int int清单序号, XmlNode xn清单, bool is是否单价措施)
        {
            DataRow row1 = this.dtDetail.NewRow();
            row1["XH"] = int清单序号.ToString(); //序号
            // Measure items carry their code in Bm, and bill items carry it in Qdbm.
            row1["XMBM"] = is是否单价措施 ? xn清单.Attributes["Bm"].Value : xn清单.Attributes["Qdbm"].Value; //项目编码
            row1["XMMC"] = xn清单.Attributes["Mc"].Value; //项目名称 
            row1["JLDW"] = xn清单.Attributes["Dw"].Value; //单位
            row1["SL"] = xn清单.Attributes["Sl"].Value; //数量
            row1["ZHDJ"] = xn清单.Attributes["Zhdj"].Value; //综合单价
            row1["ZHHJ"] = xn清单.Attributes["Zhhj"].Value; //综合合价
            row1["RGF"] = xn清单.Attributes["Rgf"].Value; //其中人工费
            row1["CLF"] = xn清单.Attributes["Clf"].Value; //其中材料费
            row1["JXF"] = xn清单.Attributes["Jxf"].Value; //其中机械费
            row1["GLF"] = xn清单.Attributes["Glf"].Value; //其中管理费
            row1["LR"] = xn清单.Attributes["Lr"].Value; //其中利润
            row1["ZCF"] = xn清单.Attributes["Zcf"].Value; //其中规费
            row1["FCF"] = xn清单.Attributes["Fcf"].Value; //其中风险费           
            row1["ZGJ"] = xn清单.Attributes["Zgj"].Value; //暂估价
            row1["GR"] = xn清单.Attributes["Zgr"].Value; //工日
            this.dtDetail.Rows.Add(row1);


            //定额表
            XmlNodeList list = is是否单价措施 ? xn清单.SelectNodes("Csxdezj/CsxdezjMx") : xn清单.SelectNodes("Qdxdezj/QdxdezjMx");
            // Quota rows keep XML order, and Generate prints them in that order because
            // DataTable.Select returns rows in insertion order when no sort is given.
            for (int i = 0; i < list.Count; i++)
            {
                row1 = this.dt定额表.NewRow();
                row1["QDXH"] = int清单序号.ToString(); //序号
                row1["DEBM"] = list[i].Attributes["Debm"].Value;  //定额编号
                row1["DEMC"] = list[i].Attributes["Mc"].Value; //定额名称
                row1["DEDW"] = list[i].Attributes["Dw"].Value; //单位
                row1["SL"] = list[i].Attributes["Sl"].Value; //数量
                row1["DJ"] = list[i].Attributes["Dj"].Value; //定额单价
                row1["HJ"] = list[i].Attributes["Hj"].Value; //定额合价                
                row1["RGF"] = list[i].Attributes["Rgf"].Value; //人工费
                row1["CLF"] = list[i].Attributes["Clf"].Value; //材料费
                row1["JXF"] = list[i].Attributes["Jxf"].Value; //机械费
                row1["GLF"] = list[i].Attributes["Glf"].Value; //管理费
                row1["LR"] = list[i].Attributes["Lr"].Value; //利润
                row1["ZCF"] = list[i].Attributes["Zcf"].Value; //规费
                row1["FCF"] = list[i].Attributes["Fcf"].Value; //风险费
                this.dt定额表.Rows.Add(row1);
            }

            //工料表 人材机组成
            XmlNodeList rcjList = is是否单价措施 ? xn清单.SelectNodes("Csxrcjhl/CsxrcjhlMx") : xn清单.SelectNodes("Qdxrcjhl/QdxrcjhlMx");
            // Resource lines are matched against the unit-wide summary by RcjId; a line whose id
            // is absent from dictRCJ is skipped without error, so an empty summary yields no
            // material rows.
            foreach (XmlNode node in rcjList)
            {
                Dictionary<string, string> d = new Dictionary<string, string>();
                // The new dictionary in d is replaced by TryGetValue, and the code below indexes
                // dictRCJ again rather than using d.
                if (dictRCJ.TryGetValue(node.Attributes["RcjId"].Value, out d))
                {
                    // The flags are lower-cased so XML values such as "True" or "TRUE" compare
                    // equal to "true" here and in Generate.
                    string zyclbz = node.Attributes["Zyclbz"].Value.ToLower();
                    string zgjbz = node.Attributes["Zgjbz"].Value.ToLower();
                    string zcbz = node.Attributes["Zcbz"].Value.ToLower();
                    // The owner-supplied flag comes from the summary entry, not from this resource
                    // line, and it is stored without lower-casing.
                    string jgbz = dictRCJ[node.Attributes["RcjId"].Value]["Jgbz"];
                    // Only resources flagged as main materials reach the material table; labour,
                    // machinery and other resources stay out of it.
                    if (zyclbz.Equals("true"))
                    {
                        row1 = dt工料表.NewRow();
                        // The int goes into an untyped (string) column, so it is stored as text
                        // such as "3" and matches the "QDXH='3'" filter used in Generate.
                        row1["QDXH"] = int清单序号;
                        row1["MC"] = dictRCJ[node.Attributes["RcjId"].Value]["Mc"]; //材料名称
                        row1["DW"] = dictRCJ[node.Attributes["RcjId"].Value]["Dw"]; //单位 
                        // Unit price and total pass through TableHeader.formateMoney, and Generate
                        // later parses the stored HJ text back into a decimal; text that does not
                        // parse counts as zero in the material sums.
                        row1["DJ"] = TableHeader.formateMoney(dictRCJ[node.Attributes["RcjId"].Value]["Dj"]); //单价 
                        row1["SL"] = node.Attributes["Rcjhl"].Value; //数量                        
                        row1["HJ"] = TableHeader.formateMoney(node.Attributes["Rcjhj"].Value);  //合价
                        // The lower-cased estimate flag is what Generate compares with "true" to
                        // fill the estimated-price columns.
                        row1["isZGJCL"] = zgjbz;  //暂估价材料
                        row1["isJGCL"] = jgbz;  //甲供材料
                        this.dt工料表.Rows.Add(row1);
                    }
                }
            }
        }

        /// <summary>
        /// 完成表述部分
        /// </summary>
        /// <param name="pdfCreater"></param>
        /// <returns></returns>
        public PdfPTable Work(PDFCreater pdfCreater, XmlNode xnJingJiBiao, XmlNode xn单位工程)
        {
            // Builds the three tables, fills the RcjId lookup from the summary, numbers every bill
            // item and then every unit-price measure through add清单, and hands the DataSet to
            // Generate. The PDF content goes into pdfCreater's document as a side effect, and the
            // value returned is whatever Generate returns.
            string strDanWeiGongChengID = string.Empty;
            string strDanWeiGongChengMC = string.Empty;

            // The project name attribute must exist on the economic-table node, otherwise .Value
            // throws; the value itself is not used further.
            string strGongChengMC = xnJingJiBiao.Attributes["Xmmc"].Value;
            strDanWeiGongChengMC = xn单位工程.Attributes["Dwgcmc"].Value;

            #region 某一单位工程的清单项目综合单价分析表
            // Local DataSet used only to hand the three tables to Generate by name: "Detail",
            // "定额表" and "工料表".
            DataSet ds = new DataSet();
            //工程概况表
            this.dtDetail = new DataTable("Detail");
            dtDetail.Columns.Add("XH"); //序号
            dtDetail.Columns.Add("XMBM"); //项目编码
            dtDetail.Columns.Add("XMMC"); //项目名称 
            dtDetail.Columns.Add("XMTZ"); //项目特征 
            dtDetail.Columns.Add("JLDW"); //单位
            dtDetail.Columns.Add("SL"); //数量
            dtDetail.Columns.Add("ZHDJ"); //综合单价
            dtDetail.Columns.Add("ZHHJ"); //综合合价
            dtDetail.Columns.Add("RGF"); //其中人工费
            dtDetail.Columns.Add("CLF"); //其中材料费
            dtDetail.Columns.Add("JXF"); //其中机械费
            dtDetail.Columns.Add("GLF"); //其中管理费
            dtDetail.Columns.Add("LR"); //其中利润
            dtDetail.Columns.Add("ZCF"); //其中规费
            dtDetail.Columns.Add("FCF"); //其中风险费
            dtDetail.Columns.Add("ZGJ"); //暂估价
            dtDetail.Columns.Add("GR"); //工日           


            //定额合计表
            this.dt定额表 = new DataTable("定额表");
            dt定额表.Columns.Add("QDXH"); //序号
            dt定额表.Columns.Add("DEBM"); //定额编码
            dt定额表.Columns.Add("DEMC"); //定额名称
            dt定额表.Columns.Add("DEDW"); //单位
            dt定额表.Columns.Add("SL"); //数量
            dt定额表.Columns.Add("RGF"); //人工费
            dt定额表.Columns.Add("CLF"); //材料费
            dt定额表.Columns.Add("JXF"); //机械费
            dt定额表.Columns.Add("GLF"); //管理费
            dt定额表.Columns.Add("LR"); //利润
            dt定额表.Columns.Add("ZCF"); //规费
            dt定额表.Columns.Add("FCF"); //风险费
            dt定额表.Columns.Add("DJ"); //定额单价
            dt定额表.Columns.Add("HJ"); //定额合价


            //人机材数量汇总表
            this.dt工料表 = new DataTable("工料表");
            dt工料表.Columns.Add("QDXH"); //序号
            dt工料表.Columns.Add("MC"); //材料名称
            dt工料表.Columns.Add("DW"); //单位          
            dt工料表.Columns.Add("SL"); //数量
            dt工料表.Columns.Add("DJ"); //单价
            dt工料表.Columns.Add("HJ"); //合计
            dt工料表.Columns.Add("isZGJCL"); //暂估价材料
            dt工料表.Columns.Add("isJGCL"); //甲供材料

            // Recreated on every Work call, so ids from an earlier unit project cannot match this
            // one.
            dictRCJ = new Dictionary<string, Dictionary<string, string>>();
            //人材机汇总数据
            XmlNodeList rcjhzList = xn单位工程.SelectNodes("Rcjhz/RcjhzMx");
            // SelectNodes returns an empty list rather than null when nothing matches, so with no
            // summary the lookup stays empty and no material rows are produced.
            if (rcjhzList != null && rcjhzList.Count > 0)
            {
                foreach (XmlNode node in rcjhzList)
                {
                    Dictionary<string, string> d = new Dictionary<string, string>();
                    // The display name joins name and spec with a space, e.g. Mc "钢筋" and Ggxh
                    // "HRB400" give "钢筋 HRB400"; an empty spec leaves a trailing space.
                    d.Add("Mc",node.Attributes["Mc"].Value + " " + node.Attributes["Ggxh"].Value);  //名称+规格型号
                    d.Add("Dw", node.Attributes["Dw"].Value);  //单位
                    d.Add("Dj", node.Attributes["Dj"].Value);  //定额单价
                    d.Add("Zgjbz", node.Attributes["Zgjbz"].Value);  //暂估价标志
                    d.Add("Jgbz", node.Attributes["Jgbz"].Value);  //甲供材料标志
                    // Dictionary.Add throws ArgumentException on a repeated RcjId, so the summary
                    // must list each id once.
                    dictRCJ.Add(node.Attributes["RcjId"].Value, d);
                }
            }


            // The ".//" path finds Qdmx nodes at any depth below the unit project, in document
            // order, so grouped bill items are included without walking the groups.
            XmlNodeList qdEditNodeList = xn单位工程.SelectNodes(".//Qdmx");
            // One counter runs across both loops so sequence numbers stay unique: with 3 bill
            // items and 2 measure items, the bills get 1 to 3 and the measures 4 and 5.
            int rcjIndex = 0;
            foreach (XmlNode qdEdit in qdEditNodeList)
            {
                rcjIndex++;
                add清单(rcjIndex, qdEdit, false);
            }

            // Only direct DjCsMx children of Csxm/DjCs are treated as unit-price measures; other
            // measure nodes are not numbered or printed.
            XmlNodeList qdMeasuresNodeList = xn单位工程.SelectNodes("Csxm/DjCs/DjCsMx");
            foreach (XmlNode qdMeasures in qdMeasuresNodeList)
            {
                rcjIndex++;
                add清单(rcjIndex, qdMeasures, true);
            }


            // Adding a table to a DataSet fails if the table already belongs to another DataSet;
            // this works because Work creates all three tables fresh on each call.
            ds.Tables.Add(this.dtDetail);
            ds.Tables.Add(this.dt定额表);
            ds.Tables.Add(this.dt工料表);


            #region 综合单价表

            // These static fields on TableHeader are set before Generate adds any content, so they
            // hold this report name and this unit project's name while its pages are written.
            TableHeader.当前报表名称 = "综合单价分析表";
            TableHeader.当前单位工程名称 = strDanWeiGongChengMC;
            // Generate writes straight to pdfCreater.pdfDoc, so every item has been added to the
            // document by the time this returns.
            PdfPTable pt综合单价表 = this.Generate(ds, pdfCreater);
            
            #endregion
            #endregion
           

            // Generate ends with return null, so callers receive null and must not add this value
            // to the document.
            return pt综合单价表;
        }

        /// <summary>
        /// For each item row, in order, writes: an 8-column header with code, name, unit and
        /// quantity; a 14-column head for the price breakdown; a table of quota lines; a subtotal
        /// table; an 8-column material table; the note; and a page break. Each piece is added to
        /// the document at once rather than returned, and quota and material rows are found by
        /// matching their QDXH text to the item's XH.
        /// </summary>
        private PdfPTable Generate(DataSet ds数据源, PDFCreater m_pdfCreater)
        {
            // Label cells use redFont and value cells use normalfont; both are built by the same
            // GetFont call at 10.5 points.
            iTextSharp.text.Font redFont = ITextPdfHelper.GetFont(10.5f);
            iTextSharp.text.Font normalfont = ITextPdfHelper.GetFont(10.5f);

            // The tables are looked up by the names Work gave them; a missing name returns null
            // and the loops below would throw.
            DataTable dtDetailData = ds数据源.Tables["Detail"];
            DataTable dt定额表 = ds数据源.Tables["定额表"];
            DataTable dt工料表 = ds数据源.Tables["工料表"];

            // Item rows come out in insertion order, so bill items print before unit-price
            // measures, in sequence-number order.
            foreach (DataRow detailRow in dtDetailData.Rows)
            {
                // Eight cells in label/value pairs; the widths sum to 800, so the name value
                // column gets 300/800, i.e. 37.5% of a table that spans 98% of the page width.
                PdfPTable t = new PdfPTable(8);
                t.SpacingBefore = 3f;
                t.SpacingAfter = 0;
                t.WidthPercentage = 98;
                // SplitLate false with SplitRows true lets a tall row break across a page instead
                // of moving whole to the next page.
                t.SplitLate = false;
                t.SplitRows = true;
                t.SetTotalWidth(new float[] { 60, 140, 60, 300, 60, 60, 60, 60 });

                //项目编码
                PdfPCell c = new PdfPCell(new Paragraph("项目编码", redFont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.MinimumHeight = 25;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                // Value cells use Padding 3 and SetLeading(leading, 1), a fixed leading plus one
                // times the font size, so wrapped text stays compact.
                c = new PdfPCell(new Paragraph(detailRow["XMBM"].ToString(), normalfont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.Padding = 3;
                c.MinimumHeight = 20;
                c.SetLeading(c.Leading, 1);
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                //项目名称
                c = new PdfPCell(new Paragraph("项目名称", redFont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                c = new PdfPCell(new Paragraph(detailRow["XMMC"].ToString(), normalfont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.Padding = 3;
                c.SetLeading(c.Leading, 1);
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                //计量单位
                c = new PdfPCell(new Paragraph("计量单位", redFont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                c = new PdfPCell(new Paragraph(detailRow["JLDW"].ToString(), normalfont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.Padding = 3;
                c.SetLeading(c.Leading, 1);
                c.BorderColor = iTextSharp.text.BaseColor.Gray;

                t.AddCell(c);

                //工程数量
                c = new PdfPCell(new Paragraph("工程量", redFont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                c = new PdfPCell(new Paragraph(detailRow["SL"].ToString(), normalfont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.Padding = 3;
                c.SetLeading(c.Leading, 1);
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                // Each piece is added as its own PdfPTable; they line up because they share the
                // 98% width and their column proportions fit each other.
                m_pdfCreater.pdfDoc.Add(t);

                // Fourteen columns: code, name, unit, quantity, five unit-price columns and five
                // total-price columns; the widths sum to 940, so the quota name column gets
                // 180/940, about 19%.
                t = new PdfPTable(14);
                t.SpacingBefore = 0f;
                t.SpacingAfter = 0f;
                t.WidthPercentage = 98;
                t.SplitLate = false;
                t.SplitRows = true;
                t.SetTotalWidth(new float[] { 60, 180, 40, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60 });

                // A title cell spanning all 14 columns fills the first row on its own.
                c = new PdfPCell(new Paragraph("清单综合单价组成明细", redFont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                c.MinimumHeight = 25;
                c.Colspan = 14;
                t.AddCell(c);


                //定额编码
                c = new PdfPCell(new Paragraph("定额编号", redFont));
                // The first four headings span two rows, so the next row holds only the ten
                // cost-type headings under 单价 and 合价.
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                c.Rowspan = 2;
                c.MinimumHeight = 25;
                t.AddCell(c);

                c = new PdfPCell(new Paragraph("定额项目名称", redFont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                c.Rowspan = 2;
                t.AddCell(c);

                c = new PdfPCell(new Paragraph("定额\n单位", redFont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                c.Rowspan = 2;
                t.AddCell(c);

                c = new PdfPCell(new Paragraph("数量", redFont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                c.Rowspan = 2;
                t.AddCell(c);


                // 4 two-row cells plus 5 and 5 spanned columns complete the 14-column row exactly,
                // so the ten headings below fall under these two spans.
                c = new PdfPCell(new Paragraph("单价", redFont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                c.MinimumHeight = 25;
                c.Colspan = 5;
                t.AddCell(c);

                c = new PdfPCell(new Paragraph("合价", redFont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                c.Colspan = 5;
                t.AddCell(c);

                // Five cost-type headings for the unit-price half, then the same five repeated for
                // the total-price half.
                c = new PdfPCell(new Paragraph("人工费", redFont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                c.MinimumHeight = 25;
                t.AddCell(c);

                c = new PdfPCell(new Paragraph("材料费", redFont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                c = new PdfPCell(new Paragraph("机械费", redFont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                c = new PdfPCell(new Paragraph("管理费", redFont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                c = new PdfPCell(new Paragraph("利润", redFont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                c = new PdfPCell(new Paragraph("人工费", redFont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                c = new PdfPCell(new Paragraph("材料费", redFont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                c = new PdfPCell(new Paragraph("机械费", redFont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                c = new PdfPCell(new Paragraph("管理费", redFont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                c = new PdfPCell(new Paragraph("利润", redFont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                // The head is added by itself, so the quota rows that follow start on a fresh
                // 14-column grid with the same proportions.
                m_pdfCreater.pdfDoc.Add(t);
                // Each quota row fills this table with exactly 14 cells: 9 copied from the row and
                // 5 computed totals.
                t = new PdfPTable(14);
                t.SpacingBefore = 0f;
                t.SpacingAfter = 0f;
                t.WidthPercentage = 98;
                t.SplitLate = false;
                t.SplitRows = true;
                t.SetTotalWidth(new float[] { 60, 180, 40, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60 });

                // These running totals cover only the quota lines of the current item; they are
                // reset for each item and printed in the subtotal row.
                decimal sum管理费 = 0;
                decimal sum人工费 = 0;
                decimal sum利润 = 0;
                decimal sum机械费 = 0;
                decimal sum材料费 = 0;
                // The filter matches text, so XH "3" finds quota rows whose QDXH is "3" and not
                // "13" or "30".
                string filter = string.Format("QDXH='{0}'", detailRow["XH"].ToString());
                // With no matching quota rows, this table gets no cells, and an empty table is
                // still added to the document.
                DataRow[] drDingEList = dt定额表.Select(filter);
                foreach (DataRow dingERow in drDingEList)
                {
                    c = new PdfPCell(new Paragraph(dingERow["DEBM"].ToString(), normalfont));
                    c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                    c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                    c.Padding = 3;
                    c.MinimumHeight = 20;
                    c.SetLeading(c.Leading, 1);
                    c.BorderColor = iTextSharp.text.BaseColor.Gray;
                    t.AddCell(c);

                    c = new PdfPCell(new Paragraph(dingERow["DEMC"].ToString(), normalfont));
                    c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_LEFT;
                    c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                    c.Padding = 3;
                    c.SetLeading(c.Leading, 1);
                    c.BorderColor = iTextSharp.text.BaseColor.Gray;
                    t.AddCell(c);

                    c = new PdfPCell(new Paragraph(dingERow["DEDW"].ToString(), normalfont));
                    c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                    c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                    c.Padding = 3;
                    c.SetLeading(c.Leading, 1);
                    c.BorderColor = iTextSharp.text.BaseColor.Gray;
                    t.AddCell(c);

                    c = new PdfPCell(new Paragraph(dingERow["SL"].ToString(), normalfont));
                    c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                    c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                    c.Padding = 3;
                    c.SetLeading(c.Leading, 1);
                    c.BorderColor = iTextSharp.text.BaseColor.Gray;
                    t.AddCell(c);

                    c = new PdfPCell(new Paragraph(dingERow["RGF"].ToString(), normalfont));
                    c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                    c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                    c.Padding = 3;
                    c.SetLeading(c.Leading, 1);
                    c.BorderColor = iTextSharp.text.BaseColor.Gray;
                    t.AddCell(c);

                    c = new PdfPCell(new Paragraph(dingERow["CLF"].ToString(), normalfont));
                    c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                    c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                    c.Padding = 3;
                    c.SetLeading(c.Leading, 1);
                    c.BorderColor = iTextSharp.text.BaseColor.Gray;
                    t.AddCell(c);

                    c = new PdfPCell(new Paragraph(dingERow["JXF"].ToString(), normalfont));
                    c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                    c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                    c.Padding = 3;
                    c.SetLeading(c.Leading, 1);
                    c.BorderColor = iTextSharp.text.BaseColor.Gray;
                    t.AddCell(c);

                    c = new PdfPCell(new Paragraph(dingERow["GLF"].ToString(), normalfont));
                    c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                    c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                    c.Padding = 3;
                    c.SetLeading(c.Leading, 1);
                    c.BorderColor = iTextSharp.text.BaseColor.Gray;
                    t.AddCell(c);

                    c = new PdfPCell(new Paragraph(dingERow["LR"].ToString(), normalfont));
                    c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                    c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                    c.Padding = 3;
                    c.SetLeading(c.Leading, 1);
                    c.BorderColor = iTextSharp.text.BaseColor.Gray;
                    t.AddCell(c);

                    // Each total below is the unit cost times the quota quantity, rounded to 2
                    // places. Example: SL 0.5 and RGF 123.45 give 61.725, which Math.Round's
                    // default to-even midpoint rule makes 61.72.
                    decimal sl = 0;
                    decimal i;
                    decimal sum;
                    // TryParse's return value is ignored; text that fails to parse leaves 0, so
                    // the totals for that line become 0 rather than raising an error.
                    decimal.TryParse(dingERow["SL"].ToString(), out sl);
                    decimal.TryParse(dingERow["RGF"].ToString(), out i);
                    // Rounding happens per line before summing, so the printed subtotal equals the
                    // sum of the printed line values and not the rounding of an unrounded sum.
                    sum = Math.Round(i * sl, 2);
                    c = new PdfPCell(new Paragraph(sum.ToString(), normalfont));
                    c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                    c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                    c.Padding = 3;
                    c.SetLeading(c.Leading, 1);
                    c.BorderColor = iTextSharp.text.BaseColor.Gray;
                    t.AddCell(c);
                    // The rounded line value feeds the item subtotal; the other four cost types do
                    // the same below.
                    sum人工费 += sum;


                    decimal.TryParse(dingERow["CLF"].ToString(), out i);
                    sum = Math.Round(i * sl, 2);
                    c = new PdfPCell(new Paragraph(sum.ToString(), normalfont));
                    c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                    c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                    c.Padding = 3;
                    c.SetLeading(c.Leading, 1);
                    c.BorderColor = iTextSharp.text.BaseColor.Gray;
                    t.AddCell(c);
                    sum材料费 += sum;


                    decimal.TryParse(dingERow["JXF"].ToString(), out i);
                    sum = Math.Round(i * sl, 2);
                    c = new PdfPCell(new Paragraph(sum.ToString(), normalfont));
                    c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                    c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                    c.Padding = 3;
                    c.SetLeading(c.Leading, 1);
                    c.BorderColor = iTextSharp.text.BaseColor.Gray;
                    t.AddCell(c);
                    sum机械费 += sum;

                    decimal.TryParse(dingERow["GLF"].ToString(), out i);
                    sum = Math.Round(i * sl, 2);
                    c = new PdfPCell(new Paragraph(sum.ToString(), normalfont));
                    c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                    c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                    c.Padding = 3;
                    c.SetLeading(c.Leading, 1);
                    c.BorderColor = iTextSharp.text.BaseColor.Gray;
                    t.AddCell(c);
                    sum管理费 += sum;

                    decimal.TryParse(dingERow["LR"].ToString(), out i);
                    sum = Math.Round(i * sl, 2);
                    c = new PdfPCell(new Paragraph(sum.ToString(), normalfont));
                    c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                    c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                    c.Padding = 3;
                    c.SetLeading(c.Leading, 1);
                    c.BorderColor = iTextSharp.text.BaseColor.Gray;
                    t.AddCell(c);
                    sum利润 += sum;

                }


                // The quota rows are added before the subtotal table so they print directly above
                // it.
                m_pdfCreater.pdfDoc.Add(t);

                //小计行
                t = new PdfPTable(14);
                // Three full rows of 14 columns: subtotals, labour days with unpriced material,
                // and the item's comprehensive unit price.
                t.SpacingBefore = 0f;
                t.SpacingAfter = 0f;
                t.WidthPercentage = 98;
                t.SplitLate = false;
                t.SplitRows = true;
                t.SetTotalWidth(new float[] { 60, 180, 40, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60 });

                // A 2 + 7 span plus the 5 subtotal cells fills the 14 columns; the sums sit under
                // the total-price headings of the head table.
                c = new PdfPCell(new Paragraph("综合人工工日", normalfont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                c.Colspan = 2;
                c.MinimumHeight = 20;
                t.AddCell(c);

                // The seven-column span covers the unit, quantity and five unit-price columns, so
                // the subtotals line up under 合价.
                c = new PdfPCell(new Paragraph("小    计", normalfont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                c.Colspan = 7;
                t.AddCell(c);

                // decimal.ToString keeps the scale of the sum, so a subtotal built from 2-place
                // values prints with 2 decimals, e.g. 61.72.
                c = new PdfPCell(new Paragraph(sum人工费.ToString(), normalfont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.Padding = 3;
                c.SetLeading(c.Leading, 1);
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                c = new PdfPCell(new Paragraph(sum材料费.ToString(), normalfont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.Padding = 3;
                c.SetLeading(c.Leading, 1);
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                c = new PdfPCell(new Paragraph(sum机械费.ToString(), normalfont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.Padding = 3;
                c.SetLeading(c.Leading, 1);
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                c = new PdfPCell(new Paragraph(sum管理费.ToString(), normalfont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.Padding = 3;
                c.SetLeading(c.Leading, 1);
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                c = new PdfPCell(new Paragraph(sum利润.ToString(), normalfont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.Padding = 3;
                c.SetLeading(c.Leading, 1);
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                // Labour days come from the item's Zgr attribute as text, with a unit suffix
                // appended, e.g. "1.25 工日".
                string str工日 = detailRow["GR"].ToString() + " 工日";
                c = new PdfPCell(new Paragraph(str工日, normalfont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                c.Colspan = 2;
                c.MinimumHeight = 20;
                t.AddCell(c);



                // This label spans 7 columns and the blank cell after it spans 5, so 2 + 7 + 5
                // closes the 14-column second row without a value.
                c = new PdfPCell(new Paragraph("未计价材料费", normalfont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                c.Colspan = 7;
                t.AddCell(c);

                // The blank cell holds three spaces so the cell keeps the row's height.
                c = new PdfPCell(new Paragraph("   ", redFont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                c.Colspan = 5;
                t.AddCell(c);

                // 9 + 5 columns fill the third row; the price text is copied from the XML Zhdj
                // attribute and is not recomputed from the subtotals.
                c = new PdfPCell(new Paragraph("清单项目综合单价", normalfont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                c.Colspan = 9;
                c.MinimumHeight = 20;
                t.AddCell(c);

                string strZongHeDanJia = detailRow["ZHDJ"].ToString(); //综合单价
                c = new PdfPCell(new Paragraph(strZongHeDanJia, normalfont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                c.Colspan = 5;
                t.AddCell(c);

                // The subtotal table is added before the material table, which needs a different
                // column grid.
                m_pdfCreater.pdfDoc.Add(t);

                // Eight columns: a narrow label column, material name, unit, quantity, price,
                // total, estimated price and estimated total; widths sum to 920, giving the name
                // 440/920, about 48%.
                t = new PdfPTable(8);
                t.SpacingBefore = 0f;
                t.SpacingAfter = 0f;
                t.WidthPercentage = 98;
                // Unlike the earlier tables, rows here are not split across a page.
                t.SplitLate = true;
                t.SplitRows = false;
                t.SetTotalWidth(new float[] { 20, 440, 60, 80, 80, 80, 80, 80 });

                // Spanning 2 columns, this heading sits over both the label column and the name
                // column, so the 6 headings after it complete the row.
                c = new PdfPCell(new Paragraph("主要材料名称、规格、型号", redFont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                c.Colspan = 2;
                c.MinimumHeight = 25;
                t.AddCell(c);

                c = new PdfPCell(new Paragraph("单位", redFont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                c = new PdfPCell(new Paragraph("数量", redFont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                c = new PdfPCell(new Paragraph("单价\n（元）", redFont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                c = new PdfPCell(new Paragraph("合价\n（元）", redFont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                c = new PdfPCell(new Paragraph("暂估单价\n（元）", redFont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                c = new PdfPCell(new Paragraph("暂估合价（元）", redFont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                // Reuses the same text filter as for quota rows, now against the material table.
                filter = string.Format("QDXH='{0}'", detailRow["XH"].ToString());
                drDingEList = dt工料表.Select(filter);
                // The material row count decides both the height of the label cell and how many
                // blank rows are added below.
                int int已有行数 = drDingEList.Length;
                c = new PdfPCell(new Paragraph("材料费明细", redFont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                int cellRowSpan;
                // The label spans every row after the header: max(count, 3) material or blank rows
                // plus the two summary rows. Example: 2 materials give 2 + 1 blank + 2 = 5; 6
                // materials give 6 + 2 = 8.
                if (int已有行数 < 4)
                {
                    cellRowSpan = 5;
                }
                else
                {
                    // From 4 materials upward no blank rows are added, so the span is just the
                    // material rows plus the two summary rows.
                    cellRowSpan = int已有行数 + 2;
                }
                c.MinimumHeight = 25; //最小占用空间
                c.Rowspan = cellRowSpan; //通过行数决定           
                t.AddCell(c);

                // Running totals for this item only: the total of every listed material and the
                // part of it flagged as estimated.
                decimal sum已计价材料费暂估含税予以 = 0;
                decimal sum已计价材料费合计 = 0;
                // Each material row puts 7 cells into columns 1 to 7, since column 0 is taken by
                // the spanning label.
                foreach (DataRow dingERow in drDingEList)
                {
                    // The name is centred, and long names wrap within the wide second column.
                    c = new PdfPCell(new Paragraph(dingERow["MC"].ToString(), normalfont));
                    c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                    c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                    c.Padding = 3;
                    c.MinimumHeight = 20;
                    c.SetLeading(c.Leading, 1);
                    c.BorderColor = iTextSharp.text.BaseColor.Gray;
                    t.AddCell(c);

                    c = new PdfPCell(new Paragraph(dingERow["DW"].ToString(), normalfont));
                    c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                    c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                    c.Padding = 3;
                    c.SetLeading(c.Leading, 1);
                    c.BorderColor = iTextSharp.text.BaseColor.Gray;
                    t.AddCell(c);

                    c = new PdfPCell(new Paragraph(dingERow["SL"].ToString(), normalfont));
                    c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                    c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                    c.Padding = 3;
                    c.SetLeading(c.Leading, 1);
                    c.BorderColor = iTextSharp.text.BaseColor.Gray;
                    t.AddCell(c);

                    c = new PdfPCell(new Paragraph(dingERow["DJ"].ToString(), normalfont));
                    c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                    c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                    c.Padding = 3;
                    c.SetLeading(c.Leading, 1);
                    c.BorderColor = iTextSharp.text.BaseColor.Gray;
                    t.AddCell(c);

                    c = new PdfPCell(new Paragraph(dingERow["HJ"].ToString(), normalfont));
                    c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                    c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                    c.Padding = 3;
                    c.SetLeading(c.Leading, 1);
                    c.BorderColor = iTextSharp.text.BaseColor.Gray;
                    t.AddCell(c);

                    decimal tmpSum;
                    // A total that does not parse adds 0 to both material sums instead of
                    // throwing.
                    decimal.TryParse(dingERow["HJ"].ToString(), out tmpSum);
                    sum已计价材料费合计 += tmpSum; //清单综合单价组成明细 -> 材料费合计

                    string zgcl;
                    string zghj;
                    // The flag was lower-cased in add清单, so "True" in the XML also counts here;
                    // any other value leaves the estimate cells blank.
                    if (dingERow["isZGJCL"].ToString() == "true")
                    {
                        zgcl = dingERow["DJ"].ToString();
                        zghj = dingERow["HJ"].ToString();
                        // Only flagged materials add to the estimated-total sum printed in the
                        // subtotal row.
                        sum已计价材料费暂估含税予以 += tmpSum; //含在综合单价里,归属于计价材料费暂估含税予以
                    }
                    else
                    {
                        zgcl = "";
                        zghj = "";
                    }
                    c = new PdfPCell(new Paragraph(zgcl, normalfont));
                    c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                    c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                    c.Padding = 3;
                    c.SetLeading(c.Leading, 1);
                    c.BorderColor = iTextSharp.text.BaseColor.Gray;
                    t.AddCell(c);

                    c = new PdfPCell(new Paragraph(zghj, normalfont));
                    c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                    c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                    c.Padding = 3;
                    c.SetLeading(c.Leading, 1);
                    c.BorderColor = iTextSharp.text.BaseColor.Gray;
                    t.AddCell(c);
                }

                //补空行
                int int需要补行数 = 3 - int已有行数;
                // Pads to three material rows, each 7 blank cells, so the table keeps a fixed
                // minimum height; the count is 3 minus the number of rows, so 3 or more rows skip
                // this loop.
                for (int i = 0; i < int需要补行数; i++)
                {
                    c = new PdfPCell(new Paragraph(" ", normalfont));
                    c.BorderColor = iTextSharp.text.BaseColor.Gray;
                    c.MinimumHeight = 20;
                    t.AddCell(c);
                    c = new PdfPCell(new Paragraph(" ", normalfont));
                    c.BorderColor = iTextSharp.text.BaseColor.Gray;
                    t.AddCell(c);
                    c = new PdfPCell(new Paragraph(" ", normalfont));
                    c.BorderColor = iTextSharp.text.BaseColor.Gray;
                    t.AddCell(c);
                    c = new PdfPCell(new Paragraph(" ", normalfont));
                    c.BorderColor = iTextSharp.text.BaseColor.Gray;
                    t.AddCell(c);
                    c = new PdfPCell(new Paragraph(" ", normalfont));
                    c.BorderColor = iTextSharp.text.BaseColor.Gray;
                    t.AddCell(c);
                    c = new PdfPCell(new Paragraph(" ", normalfont));
                    c.BorderColor = iTextSharp.text.BaseColor.Gray;
                    t.AddCell(c);
                    c = new PdfPCell(new Paragraph(" ", normalfont));
                    c.BorderColor = iTextSharp.text.BaseColor.Gray;
                    t.AddCell(c);
                }

                //补充材料费
                c = new PdfPCell(new Paragraph("其他材料费", normalfont));
                // The 3-column label plus 4 cells fills columns 1 to 7, matching a material row.
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                c.Colspan = 3;
                c.MinimumHeight = 20;
                t.AddCell(c);

                c = new PdfPCell(new Paragraph("-", normalfont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                c.MinimumHeight = 20;
                t.AddCell(c);

                // Other material cost is the item's material subtotal from the quota lines minus
                // the listed main materials. Example: subtotal 150.00 and listed totals 100.00 and
                // 30.00 give 20.00; if the listed totals exceed the subtotal the result is
                // negative.
                c = new PdfPCell(new Paragraph((sum材料费 - sum已计价材料费合计).ToString("F2"), normalfont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                c = new PdfPCell(new Paragraph("-", normalfont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                c = new PdfPCell(new Paragraph("-", normalfont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);



                // Material subtotal row: the same 3 + 4 cell layout, with the quota-based material
                // total in the 合价 column.
                c = new PdfPCell(new Paragraph("材料费小计", normalfont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                c.Colspan = 3;
                c.MinimumHeight = 20;
                t.AddCell(c);

                c = new PdfPCell(new Paragraph("-", normalfont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                // "F2" fixes two decimals here, while the subtotal row above prints the decimal's
                // own scale.
                c = new PdfPCell(new Paragraph(sum材料费.ToString("F2"), normalfont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                c = new PdfPCell(new Paragraph("-", normalfont));
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                //暂估合价汇总
                c = new PdfPCell(new Paragraph(sum已计价材料费暂估含税予以.ToString("F2"), normalfont));
                // The last cell of the table holds the sum of the totals of all estimate-flagged
                // materials for this item.
                c.HorizontalAlignment = iTextSharp.text.Element.ALIGN_RIGHT;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                c.BorderColor = iTextSharp.text.BaseColor.Gray;
                t.AddCell(c);

                // The material table is added whole, and with SplitRows false its rows are kept
                // intact at page breaks.
                m_pdfCreater.pdfDoc.Add(t);

                //注：1、如不使用省级或行业建设主管部门发布的计价依据，可不填定额编号、名称等。
                //    2、招标文件提供了暂估单价的材料，按暂估的单价填入表内“暂估单价”栏及“暂估合价”栏。
                Paragraph p = new Paragraph(constNote, ITextPdfHelper.GetFont(10));
                // The note goes directly under the material table as a plain paragraph, using a
                // slightly smaller 10-point font.
                p.Alignment = Element.ALIGN_LEFT;
                c.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                m_pdfCreater.pdfDoc.Add(p);
                // Starting a new page after each item puts every item's analysis on its own page;
                // after the last item this also opens one more page.
                m_pdfCreater.pdfDoc.NewPage();
            }

            // The content has already gone into m_pdfCreater.pdfDoc, so nothing is returned for
            // the caller to add.
            return null;

        }

        /// <summary>
        /// Nothing is released here; the tables and lookup are left for the garbage collector.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
