/*
 * Builds a bill-of-quantities PDF from project XML for one of three document kinds (投标, 招标, 标底),
 * writing into the Document and PdfWriter held by a PDFCreater. PageMaker hands off to Work, which
 * loads the XML through XmlEntityHelper and writes the front pages. It then walks every 单项工程
 * (Dxgcxx) node and, inside each, every 单位工程 (Dwgcxx) node, emitting a fixed sequence of report
 * tables with bookmarks and footnotes. Page orientation, footer text and header flags are static
 * TableHeader fields that each section sets before it writes. Each report table is bracketed by
 * CreateTableTemplate before it is written and SetTableTotalPages after the following NewPage,
 * which fills in that table's own page count. AppendPdfFile copies the pages of an external PDF
 * into the output; it is used for the optional 总说明 and 执业印章 pages of the 招标 kind.
 */
using System;
using System.Collections.Generic;
using iTextSharp.text.pdf;
using PrileRia.Pdf.TextSharp;
using iTextSharp.text;
using System.Xml;

namespace PrileRia.Pdf
{
    /// <summary>
    /// Page maker for the bill-of-quantities report set. The properties below are read by Work when
    /// PageMaker is called, so they must be assigned beforehand; the document kind is fixed by the
    /// constructor.
    /// </summary>
    public class PageMaker_NJ : IPageMaker, IDisposable
    {
        /// <summary>
        /// Path of the XML data file. Work loads it only when XmlDoc清单 is null, so an already
        /// loaded document always takes precedence over this path.
        /// </summary>
        private string m_xml数据文件;
        /// <summary>
        /// Xml的数据文件路径
        /// </summary>

        public string xml数据文件
        {
            get { return m_xml数据文件; }
            set { m_xml数据文件 = value; }
        }

        /// <summary>
        /// Already loaded XML document. When it is non-null, Work initialises XmlEntityHelper from
        /// it and ignores xml数据文件. Dispose sets it back to null.
        /// </summary>
        private XmlDocument xmlDoc清单;
        /// <summary>
        /// 已加载的清单Xml文档
        /// </summary>

        public XmlDocument XmlDoc清单
        {
            get { return xmlDoc清单; }
            set { xmlDoc清单 = value; }
        }

        /// <summary>
        /// Document kind chosen in the constructor. Work branches on it: 投标, 招标 and 标底 each produce
        /// their own page sequence, and any other value adds no pages.
        /// </summary>
        private BidKind eum标书类型;

        public BidKind 标书类型
        {
            get { return eum标书类型; }
            set { eum标书类型 = value; }
        }
        /// <summary>
        /// Copied into TableHeader.标段编号 once, at the start of Work, so a change made during
        /// generation has no effect on the current run.
        /// </summary>
        public String Str标段编号
        {
            get;
            set;
        }
        public String Str标段名称
        {
            get;
            set;
        }
        public String Str招标代理
        {
            get;
            set;
        }
        public String Str建设单位
        {
            get;
            set;
        }
        /// <summary>
        /// Path of a PDF holding the stamped signature page. It is read only in the 招标 branch, and
        /// its pages are appended only when the path is non-empty and File.Exists finds the file;
        /// otherwise the section is silently left out.
        /// </summary>
        public String Str执业印章页Pdf
        {
            get;
            set;
        }
        /// <summary>
        /// Path of a PDF holding the general notes. Like Str执业印章页Pdf, it is used only in the 招标
        /// branch and only when the path is non-empty and the file exists; it is appended before
        /// the stamp pages.
        /// </summary>
        public String Str清单总说明Pdf
        {
            get;
            set;
        }
        /// <summary>
        /// Only emptiness matters here: Work sets TableHeader.is是否营改增清单 to true for any non-empty
        /// value and to false for null or "".
        /// </summary>
        public String Str计税方法
        {
            get;
            set;
        }

        public delegate void 进度更新Handler();
        public event 进度更新Handler On进度更新;
        private void 更新进度(string str当前单项工程数, string str单项工程总数, string str当前单位工程数, string str单位工程总数, string str报表名称)
        {
        }
        private void 更新进度(string str当前数, string str总数, string str报表名称)
        {
        }
        public List<string> array进度 = new List<string>();
        #region 构造函数
        /// <summary>
        /// Stores the document kind. Nothing else is initialised, so the XML source and the
        /// optional properties still have to be set before PageMaker is called.
        /// </summary>
        public PageMaker_NJ(BidKind 标书类型)
        {
            eum标书类型 = 标书类型;
        }
        #endregion
        #region IPageMaker 成员
        /// <summary>
        /// IPageMaker entry point. It delegates to Work, whose return value is string.Empty on
        /// every path that completes.
        /// </summary>
        public string PageMaker(PrileRia.Pdf.TextSharp.PDFCreater pdfCreater)
        {
            return Work(pdfCreater);
        }
        #endregion
        #region IDisposable 成员
        /// <summary>
        /// Releases the reference to the loaded XML document and forces a full garbage collection.
        /// The file path and the other properties are left as they are.
        /// </summary>
        public void Dispose()
        {
            xmlDoc清单 = null;
            GC.Collect();
        }

        #endregion
        #region 参考AllPageMaker的方法
        /// <summary>
        /// Marks the start of a report table for page counting. It stores the writer's current page
        /// number and a fresh 80×20 template in static TableHeader fields, overwriting any previous
        /// ones. It must be called before the table is added, and SetTableTotalPages must run
        /// before the next call, or the count is written into the wrong template.
        /// </summary>
        private PdfTemplate CreateTableTemplate(PdfWriter m_pdfWriter)
        {
            // Page on which the table begins. SetTableTotalPages later subtracts this value from
            // the page number after the closing NewPage.
            TableHeader.i当前文档页数 = m_pdfWriter.PageNumber;
            // The template is created empty. Its text is written only after the table is finished,
            // which is possible because iText templates may be filled after they are placed and
            // before the writer is closed.
            TableHeader.当前总页数模板 = m_pdfWriter.DirectContent.CreateTemplate(80, 20);
            return TableHeader.当前总页数模板;
        }

        /// <summary>
        /// Writes "共n页" into the template that CreateTableTemplate created, using the number of
        /// pages the table occupied. It must run after the NewPage that ends the table, so that
        /// PageNumber already points to the first page past the table.
        /// </summary>
        private void SetTableTotalPages(PdfWriter m_pdfWriter)
        {
            // Worked example: a table starts on page 5, so 5 is stored; it fills pages 5 to 7; the
            // NewPage that follows moves PageNumber to 8; 8 − 5 = 3 gives "共3页".
            int n = m_pdfWriter.PageNumber - TableHeader.i当前文档页数;
            string strPageNum = string.Format("共{0}页", n);
            TableHeader.当前总页数模板.BeginText();
            TableHeader.当前总页数模板.SetFontAndSize(ITextPdfHelper.DefaultBaseFont, 10);
            // Puts the text baseline 2 units above the bottom of the 20-unit-high template, at its
            // left edge, in 10-point default font.
            TableHeader.当前总页数模板.SetTextMatrix(0, 2);
            TableHeader.当前总页数模板.ShowText(strPageNum);
            TableHeader.当前总页数模板.EndText();
        }

        /// <summary>
        /// Adds a left-aligned paragraph after the table that was just written, on whatever page
        /// the table ended. Strings that contain Environment.NewLine are rendered as several lines
        /// within the same paragraph.
        /// </summary>
        private void Add表尾注释(PDFCreater m_pdfCreater, string strNote, Font font)
        {
            Paragraph p = new Paragraph(strNote, font);
            p.Alignment = Element.ALIGN_LEFT;
            m_pdfCreater.pdfDoc.Add(p);
        }
        /// <summary>
        /// Same as Add表尾注释, except that the paragraph is right-aligned.
        /// </summary>
        private void Add表尾序号(PDFCreater m_pdfCreater, string strNote, Font font)
        {
            Paragraph p = new Paragraph(strNote, font);
            p.Alignment = Element.ALIGN_RIGHT;
            m_pdfCreater.pdfDoc.Add(p);
        }
        #endregion
        #region 保险柜算法逻辑        

        #region 工作内容
        /// <summary>
        /// Generates every page for the selected document kind and returns string.Empty. Each table
        /// section follows the same order: set TableHeader state, add a bookmark, reserve the
        /// page-count template, add the table and its footnote, set the size of the next page, call
        /// NewPage, then fill in the page count. Moving SetPageSize after NewPage would give the
        /// next table the wrong orientation, and moving SetTableTotalPages before NewPage would
        /// undercount by one.
        /// </summary>
        private string Work(PDFCreater pdfCreater)
        {
            PDFCreater m_pdfCreater = pdfCreater;
            Document pdfDoc = pdfCreater.pdfDoc;
            PdfWriter pdfWriter = pdfCreater.pdfWriter;

            // An in-memory document wins over the file path. XmlEntityHelper.Instance is a shared
            // instance, so this call replaces whatever data an earlier run loaded into it.
            if (xmlDoc清单 != null)
            {
                XmlEntityHelper.Instance.Init(xmlDoc清单);
            }
            else
            {
                XmlEntityHelper.Instance.Init(m_xml数据文件);
            }
            // Read after Init, because the flag reflects the document just loaded. Only the 投标
            // branch consults it.
            bool 是否13清单 = XmlEntityHelper.Instance._is是否13清单;

            //获得xml文件数据结构
            XmlNode xmlNodeProj = XmlEntityHelper.Instance.GetRootProj();
            // Every 单位工程 in the project. Its Count is captured as str工程总数 before the loops reuse
            // lstProj for the child nodes of each 单项工程.
            XmlNodeList lstProj = XmlEntityHelper.Instance.GetAllProj();
            TableHeader.标段编号 = Str标段编号;
            // Clears bookmark references that are held in static fields, so that bookmarks from an
            // earlier run cannot carry over into this document.
            TableHeader.bookmark_当前单位工程 = null;
            TableHeader.bookmark_当前单项工程 = null;
            // For example, Str计税方法 = "" or null gives false, and any other text gives true.
            TableHeader.is是否营改增清单 = !string.IsNullOrEmpty(Str计税方法);

            //文档首页内容
            if (eum标书类型 == BidKind.投标)
            {
                // The 投标 page sequence runs only for XML that XmlEntityHelper reports as the 13
                // format.
                if (是否13清单)// 新预算软件清单文件
                {
                    //投标报价封面
                    TableHeader.is横向打印 = false;
                    // Front pages are written without the table-header template; report tables
                    // switch it back on.
                    TableHeader.is插入表头模板 = false; //首页
                    TableHeader.AddBookmark_单项工程(pdfWriter, pdfDoc, "投标总价封面");
                    // BidCoverPage writes its content itself through pdfCreater; no table is
                    // returned or added here.
                    new BidCoverPage().Work(pdfCreater, xmlNodeProj);
                    //跳转到下一页
                    pdfDoc.SetPageSize(PageSize.A4);
                    pdfDoc.NewPage();

                    //投标报价扉页打印                     
                    TableHeader.is横向打印 = false;
                    TableHeader.is插入表头模板 = false; //首页
                    TableHeader.AddBookmark_单项工程(pdfWriter, pdfDoc, "投标总价扉页");
                    // Unlike the cover, the title page comes back as a table that is added here.
                    PdfPTable table = new BidTitlePage().Work(pdfCreater, xmlNodeProj);
                    pdfDoc.Add(table);
                    //跳转到下一页
                    pdfDoc.SetPageSize(PageSize.A4);
                    pdfDoc.NewPage();

                    //建设项目投标报价汇总表
                    TableHeader.is横向打印 = false;
                    TableHeader.is插入表头模板 = true;
                    // Clears any 单位工程 name left by an earlier run, so that the project-level
                    // summary is not labelled with a unit.
                    TableHeader.当前单位工程名称 = string.Empty;
                    TableHeader.Str页脚内容 = "表-02";
                    TableHeader.AddBookmark_单项工程(pdfWriter, pdfDoc, "建设项目投标报价汇总表");
                    // The return value is not needed; the template is also kept in
                    // TableHeader.当前总页数模板.
                    CreateTableTemplate(pdfWriter);
                    // The two string arguments tell ProjectPriceSummary what to read for the 投标
                    // summary; the 标底 branch passes a different pair.
                    table = new ProjectPriceSummary().Work(pdfCreater, xmlNodeProj, "TouBiaoXx","Tbzj");
                    pdfDoc.Add(table);
                    string str表尾注释 = "注：本表适用于建设项目招标控制价或投标报价的汇总。";
                    Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                    // Portrait A4, because the next page starts the first 单项工程 summary (表-03).
                    pdfDoc.SetPageSize(PageSize.A4);
                    pdfDoc.NewPage();
                    SetTableTotalPages(pdfWriter);

                    //各单项工程打印
                    XmlNodeList lstDxgc = xmlNodeProj.SelectNodes("Dxgcxx");
                    // i单位工程n keeps counting across all 单项工程 and is used only for progress; i单项工程n
                    // counts 单项工程 starting from 1.
                    int i单位工程n = 1;
                    int i单项工程n = 1;
                    // Progress totals are formatted once as strings. str工程总数 is the project-wide
                    // unit count taken from lstProj before the loop replaces it.
                    string str工程总数 = lstProj.Count.ToString();
                    string str单项工程数 = lstDxgc.Count.ToString();
                    foreach (XmlNode nodeDxgc in lstDxgc)
                    {
                        //单项工程投标报价汇总表
                        TableHeader.is横向打印 = false;
                        TableHeader.is插入表头模板 = true;
                        TableHeader.Str页脚内容 = "表-03";
                        // Each Dxgcxx node must have Dxgcmc and Dxgcbh attributes. A missing one
                        // makes the indexer return null, and .Value then throws
                        // NullReferenceException.
                        TableHeader.当前单项工程名称 = nodeDxgc.Attributes["Dxgcmc"].Value;
                        // The bookmark title is name plus code, for example "教学楼(01)". The
                        // bookmark returned is kept in TableHeader for the rest of this iteration.
                        TableHeader.bookmark_当前单项工程 = TableHeader.AddBookmark_单项工程(pdfWriter, pdfDoc, TableHeader.当前单项工程名称 + string.Format("({0})", nodeDxgc.Attributes["Dxgcbh"].Value));
                        TableHeader.AddBookmark_单位工程(pdfWriter, pdfDoc, "单项工程投标报价汇总表");
                        // "0" is passed as the unit index because this summary belongs to the 单项工程
                        // itself, not to one of its units.
                        this.更新进度(i单项工程n.ToString(), str单项工程数, "0", str工程总数, "单项工程投标报价汇总表");
                        CreateTableTemplate(pdfWriter);
                        // false selects the 投标 form of the summary; the 标底 branch passes true.
                        table = new ProjectSummaryTable().Work(pdfCreater, nodeDxgc, false);
                        pdfDoc.Add(table);
                        str表尾注释 = "注：本表适用于单项工程招标控制价或投标报价的汇总。暂估价包括分部分项工程中的暂估价和专业工程暂估价。";
                        Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                        pdfDoc.SetPageSize(PageSize.A4);
                        pdfDoc.NewPage();
                        SetTableTotalPages(pdfWriter);
                        //各单位工程
                        lstProj = nodeDxgc.SelectNodes("Dwgcxx");
                        TableHeader.is插入表头模板 = true;
                        // Bookmark numbering restarts at 1 in each 单项工程. If 单项 1 has two units,
                        // the first unit of 单项 2 gets i工程n = 1 while i单位工程n = 3.
                        int i工程n = 1;
                        foreach (XmlNode nodeDwgc in lstProj)
                        {
                            //单位工程
                            string str工程名称 = nodeDwgc.Attributes["Dwgcmc"].Value + string.Format("({0})", nodeDwgc.Attributes["Dwgcbh"].Value);
                            TableHeader.bookmark_当前单位工程 = TableHeader.AddBookmark_单位工程(pdfWriter, pdfDoc, str工程名称);
                            this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "单位工程投标报价汇总表");
                            //单位工程投标报价汇总表
                            TableHeader.is横向打印 = false;
                            TableHeader.Str页脚内容 = "表-04";
                            // Sub-bookmark prefix "<unit index>.<table index>". For the second
                            // unit this gives "2.1", and later tables in this unit use .2 to .14.
                            string str序号 = i工程n.ToString() + ".1";
                            TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 单位工程投标报价汇总表");
                            CreateTableTemplate(pdfWriter);
                            // UnitSummaryTable receives both the project node and the unit node;
                            // false selects the 投标 form.
                            table = new UnitSummaryTable().Work(pdfCreater, xmlNodeProj, nodeDwgc, false);
                            pdfDoc.Add(table);
                            str表尾注释 = "注：本表适用于单位工程招标控制价或投标报价的汇总，如无单位工程划分，单项工程也使用本表汇总。";
                            Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                            // Landscape, because the next table, 表-08, is printed with is横向打印 =
                            // true.
                            Rectangle pageSize = PageSize.A4.Rotate();
                            pdfDoc.SetPageSize(pageSize);
                            pdfDoc.NewPage();
                            SetTableTotalPages(pdfWriter);

                            //分部分项工程和单价措施项目清单与计价表
                            this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "分部分项工程和单价措施项目清单与计价表");
                            // is横向打印 is set to match the page size chosen at the end of the
                            // previous section; both must change together.
                            TableHeader.is横向打印 = true;
                            TableHeader.Str页脚内容 = "表-08";
                            str序号 = i工程n.ToString() + ".2";
                            TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 分部分项工程和单价措施项目清单与计价表");
                            CreateTableTemplate(pdfWriter);
                            // No flag is set here, unlike the 招标 branch, which sets 输出招标清单 = true
                            // on the same table type.
                            table = new ItemListPricingTable().Work(pdfCreater, xmlNodeProj, nodeDwgc);
                            pdfDoc.Add(table);
                            str表尾注释 = "注：为计取规费等的使用，可在表中增设其中：“定额人工费”。";
                            Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                            // Stays landscape, because 表-09 follows.
                            pdfDoc.SetPageSize(PageSize.A4.Rotate());
                            pdfDoc.NewPage();
                            SetTableTotalPages(pdfWriter);

                            //综合单价分析表
                            this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "综合单价分析表");
                            TableHeader.is横向打印 = true;
                            TableHeader.Str页脚内容 = "表-09";
                            str序号 = i工程n.ToString() + ".3";
                            TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 综合单价分析表");
                            CreateTableTemplate(pdfWriter);
                            // Unlike the other sections, no table is returned and added here, and
                            // no footnote follows; the analysis table is written through
                            // pdfCreater inside Work. The page-count bracket still applies.
                            new UnitPriceAnalysisTable().Work(pdfCreater, xmlNodeProj, nodeDwgc);
                            // Back to portrait for 表-11.
                            pdfDoc.SetPageSize(PageSize.A4);
                            pdfDoc.NewPage();
                            SetTableTotalPages(pdfWriter);


                            //总价措施项目清单与计价表
                            this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "总价措施项目清单与计价表");
                            TableHeader.is横向打印 = false;
                            TableHeader.Str页脚内容 = "表-11";
                            str序号 = i工程n.ToString() + ".4";
                            TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 总价措施项目清单与计价表");
                            CreateTableTemplate(pdfWriter);
                            // The last argument differs per kind: "tb" here, "zb" in the 招标 branch
                            // and "kzj" in the 标底 branch.
                            table = new LumpSumMeasureSchedule().Work(pdfCreater, xmlNodeProj, nodeDwgc,"tb");
                            pdfDoc.Add(table);
                            str表尾注释 = "注：按施工方案计算的措施费，若无“计算基础”和“费率”的数值，也可只填“金额”数值，但应在备注栏说明施工方案出处或计算方法。";
                            Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                            pdfDoc.SetPageSize(PageSize.A4);
                            pdfDoc.NewPage();
                            SetTableTotalPages(pdfWriter);

                            //其他项目清单与计价汇总表
                            this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "其他项目清单与计价汇总表");
                            TableHeader.is横向打印 = false;
                            TableHeader.Str页脚内容 = "表-12";
                            str序号 = i工程n.ToString() + ".5";
                            TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 其他项目清单与计价汇总表");
                            CreateTableTemplate(pdfWriter);
                            table = new OtherItemsSummaryTable().Work(pdfCreater, xmlNodeProj, nodeDwgc);
                            pdfDoc.Add(table);
                            str表尾注释 = "注：材料（工程设备）暂估价单价进入清单项目综合单价，此处不汇总。";
                            Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                            pdfDoc.SetPageSize(PageSize.A4);
                            pdfDoc.NewPage();
                            SetTableTotalPages(pdfWriter);

                            //暂列金额明细表
                            this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "暂列金额明细表");
                            TableHeader.is横向打印 = false;
                            TableHeader.Str页脚内容 = "表-12-1";
                            str序号 = i工程n.ToString() + ".6";
                            TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 暂列金额明细表");
                            CreateTableTemplate(pdfWriter);
                            table = new ProvisionalSumDetail().Work(pdfCreater, xmlNodeProj, nodeDwgc);
                            pdfDoc.Add(table);
                            str表尾注释 = "注：此表由招标人填写，如不能详列，也可只列暂定金额总额，投标人应将上述暂列金额计入投标总价中。";
                            Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                            pdfDoc.SetPageSize(PageSize.A4);
                            pdfDoc.NewPage();
                            SetTableTotalPages(pdfWriter);
                            //材料（工程设备）暂估单价表
                            this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "材料（工程设备）暂估单价表");
                            TableHeader.is横向打印 = false;
                            TableHeader.Str页脚内容 = "表-12-2";
                            str序号 = i工程n.ToString() + ".7";
                            TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 材料（工程设备）暂估单价表");
                            CreateTableTemplate(pdfWriter);
                            table = new MaterialPriceTableBuilder().Work(pdfCreater, xmlNodeProj, nodeDwgc);
                            pdfDoc.Add(table);
                            // The footnote is two lines joined with Environment.NewLine. The
                            // leading spaces on the second line indent it under the first.
                            str表尾注释 = "注：1、此表由招标人填写“材料编码”、“材料（工程设备）名称、规格、型号”、“计量单位”、“暂估单价”，并在备注栏说明暂估价的材料、工程设备拟用在那些清单项目上，投标人应将上述材料、工程设备暂估单价计入工程量清单综合单价报价中，并填写“数量”和“暂估合价” 列。"
                                + Environment.NewLine + "    2、此表中所列暂估材料（工程设备）为暂时不能确定价格的材料（工程设备），不包含发包人供应材料（工程设备）。";
                            Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                            pdfDoc.SetPageSize(PageSize.A4);
                            pdfDoc.NewPage();
                            SetTableTotalPages(pdfWriter);

                            //专业工程暂估价表
                            this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "专业工程暂估价表");
                            TableHeader.is横向打印 = false;
                            TableHeader.Str页脚内容 = "表-12-3";
                            str序号 = i工程n.ToString() + ".8";
                            TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 专业工程暂估价表");
                            CreateTableTemplate(pdfWriter);
                            table = new SpecialtyProvisionalSumTable().Work(pdfCreater, xmlNodeProj, nodeDwgc);
                            pdfDoc.Add(table);
                            str表尾注释 = "注：此表“暂估金额”由招标人填写，投标人应将“暂估金额”计入投标总价中。结算时按合同约定结算金额填写。";
                            Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                            pdfDoc.SetPageSize(PageSize.A4);
                            pdfDoc.NewPage();
                            SetTableTotalPages(pdfWriter);

                            //计日工表
                            this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "计日工表");
                            TableHeader.is横向打印 = false;
                            TableHeader.Str页脚内容 = "表-12-4";
                            str序号 = i工程n.ToString() + ".9";
                            TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 计日工表");
                            CreateTableTemplate(pdfWriter);
                            table = new DayworkReport().Work(pdfCreater, xmlNodeProj, nodeDwgc);
                            pdfDoc.Add(table);
                            str表尾注释 = "注：此表项目名称、暂定数量由招标人填写，编制招标控制价时，单价由招标人按有关计价规定确定；投标时，单价由投标人自主报价，按暂定数量计算合价计入投标总价中。结算时，按发承包双方确认的实际数量计算合价。";
                            Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                            pdfDoc.SetPageSize(PageSize.A4);
                            pdfDoc.NewPage();
                            SetTableTotalPages(pdfWriter);

                            //总承包服务费计价表
                            this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "总承包服务费计价表");
                            TableHeader.is横向打印 = false;
                            TableHeader.Str页脚内容 = "表-12-5";
                            str序号 = i工程n.ToString() + ".10";
                            TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 总承包服务费计价表");
                            CreateTableTemplate(pdfWriter);
                            table = new ContractorServiceFeeSheet().Work(pdfCreater, xmlNodeProj, nodeDwgc);
                            pdfDoc.Add(table);
                            str表尾注释 = "注：此表项目名称、服务内容由招标人填写，编制招标控制价时，费率及金额由招标人按有关计价规定确定；投标时，费率及金额由投标人自主报价，计入投标总价中。";
                            Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                            pdfDoc.SetPageSize(PageSize.A4);
                            pdfDoc.NewPage();
                            SetTableTotalPages(pdfWriter);

                            //规费、税金项目计价表
                            this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "规费、税金项目计价表");
                            TableHeader.is横向打印 = false;
                            TableHeader.Str页脚内容 = "表-13";
                            str序号 = i工程n.ToString() + ".11";
                            TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 规费、税金项目计价表");
                            CreateTableTemplate(pdfWriter);
                            // Same per-kind code as 表-11: "tb" here.
                            table = new FeesAndTaxesReport().Work(pdfCreater, xmlNodeProj, nodeDwgc, "tb");
                            pdfDoc.Add(table);
                            str表尾注释 = "注：工程排污费费率在招标时暂按0.1%计入，结算时按工程所在地环境保护部门收取标准，安实计入。";
                            Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                            // Landscape, because 表-16 follows.
                            pdfDoc.SetPageSize(PageSize.A4.Rotate());
                            pdfDoc.NewPage();
                            SetTableTotalPages(pdfWriter);

                            //总价项目进度款支付分解表
                            this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "总价项目进度款支付分解表");
                            TableHeader.is横向打印 = true;
                            TableHeader.Str页脚内容 = "表-16";
                            str序号 = i工程n.ToString() + ".12";
                            TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 总价项目进度款支付分解表");
                            CreateTableTemplate(pdfWriter);
                            table = new ProgressPaymentSchedule().Work(pdfCreater, xmlNodeProj, nodeDwgc);
                            pdfDoc.Add(table);
                            str表尾注释 = "注： 1、本表应由承包人在投标报价时根据发包人在招标文件明确的进度款支付周期与报价填写，签订合同时，发承包双方可就支付分解协商调整后作为合同附件。"
                                + Environment.NewLine + "     2、单价合同使用本表，“支付”栏时间应与单价项目进度款支付周期相同。"
                                + Environment.NewLine + "     3、总价合同使用本表，“支付”栏时间应与约定的工程计量周期相同。"
                                ;
                            Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                            // 表-20 is also landscape, so the orientation does not change.
                            pdfDoc.SetPageSize(PageSize.A4.Rotate());
                            pdfDoc.NewPage();
                            SetTableTotalPages(pdfWriter);

                            //发包人提供材料和工程设备一览表
                            this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "发包人提供材料和工程设备一览表");
                            TableHeader.is横向打印 = true;
                            TableHeader.Str页脚内容 = "表-20";
                            str序号 = i工程n.ToString() + ".13";
                            TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 发包人提供材料和工程设备一览表");
                            CreateTableTemplate(pdfWriter);
                            table = new ClientSuppliedMaterialList().Work(pdfCreater, xmlNodeProj, nodeDwgc);
                            pdfDoc.Add(table);
                            str表尾注释 = "注：1.此表由招标人填写除“数量”、“合价”栏之外的内容，“数量”、“合价”由投标人填写。"
                                + Environment.NewLine + "     2、结算时，“单价”栏按招标人实际采购价（包含采保费）列入。";
                            Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                            // 表-21 stays landscape.
                            pdfDoc.SetPageSize(PageSize.A4.Rotate());
                            pdfDoc.NewPage();
                            SetTableTotalPages(pdfWriter);

                            //承包人提供主要材料和工程设备一览表
                            this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "承包人提供主要材料和工程设备一览表");
                            TableHeader.is横向打印 = true;
                            TableHeader.Str页脚内容 = "表-21";
                            str序号 = i工程n.ToString() + ".14";
                            TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 承包人提供主要材料和工程设备一览表");
                            CreateTableTemplate(pdfWriter);
                            table = new ContractorSuppliedMaterialsList().Work(pdfCreater, xmlNodeProj, nodeDwgc);
                            pdfDoc.Add(table);
                            str表尾注释 = "注：1.此表应由招标人填写除“数量”、“投标单价”栏之外的内容，投标人在投标时自主确定投标数量和单价。"
                                + Environment.NewLine + "     2.招标人应优先采用工程造价管理机构发布的单价作为基准单价，未发布的，通过市场调查确定其基准单价。"
                                + Environment.NewLine + "     3.此表中不包含暂估单价的材料（工程设备）。";
                            Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                            // Portrait, because the next page is either the next unit's 表-04 or
                            // the next 单项工程's 表-03, and both are portrait.
                            pdfDoc.SetPageSize(PageSize.A4);
                            pdfDoc.NewPage();
                            SetTableTotalPages(pdfWriter);

                            // Both counters advance only after all fourteen sections of this unit
                            // are written.
                            i单位工程n++;
                            i工程n++;
                        }
                        // Incremented once per 单项工程, after all of its units.
                        i单项工程n++;
                    }
                }
                else //其他软件清单文件
                {
                }
            }
            else if (eum标书类型 == BidKind.招标)
            {
                //招标工程量清单封面
                TableHeader.is横向打印 = false;
                // The 招标 sequence has no project or 单项工程 summary tables and no 综合单价分析表. After the
                // front pages and the optional appended PDFs, it goes straight to the per-unit
                // lists.
                TableHeader.is插入表头模板 = false; //首页
                TableHeader.AddBookmark_单项工程(pdfWriter, pdfDoc, "招标工程量清单封面");
                // TenderCoverSheet writes the cover itself; nothing is returned and added here.
                new TenderCoverSheet().Work(pdfCreater, xmlNodeProj);
                //跳转到下一页
                pdfDoc.SetPageSize(PageSize.A4);
                pdfDoc.NewPage();

                //招标工程量清单扉页打印                 
                TableHeader.is横向打印 = false;
                TableHeader.is插入表头模板 = false; //首页
                TableHeader.AddBookmark_单项工程(pdfWriter, pdfDoc, "招标工程量清单扉页");
                // No page break follows the title page here. The next break comes from one of the
                // conditional appends or from the landscape break before the loops.
                new BidCoverPage2().Work(pdfCreater, xmlNodeProj);

                //清单总说明
                if (!string.IsNullOrEmpty(Str清单总说明Pdf)
                    && System.IO.File.Exists(Str清单总说明Pdf))
                {
                    // The page break happens only when the file is appended, so a missing file
                    // leaves no blank page behind.
                    pdfDoc.SetPageSize(PageSize.A4);
                    pdfDoc.NewPage();
                    // The bookmark "总说明" is added on the page just begun, and the imported pages
                    // then follow.
                    AppendPdfFile(pdfWriter, pdfDoc, "总说明", Str清单总说明Pdf);
                }
                //编制人和复核人加盖执业盖章的页面
                if (!string.IsNullOrEmpty(Str执业印章页Pdf)
                    && System.IO.File.Exists(Str执业印章页Pdf))
                {
                    pdfDoc.SetPageSize(PageSize.A4);
                    pdfDoc.NewPage();
                    // Appended after 总说明 when both files are present.
                    AppendPdfFile(pdfWriter, pdfDoc, "编制人及复核人加盖执业印章页", Str执业印章页Pdf);
                }

                //分部分项工程
                pdfDoc.SetPageSize(PageSize.A4.Rotate());
                pdfDoc.NewPage();
                //各单项工程打印
                PdfPTable table;
                string str表尾注释;
                // An empty Dxgcxx list leaves the document with only the front pages and any
                // appended PDFs, followed by a blank landscape break.
                XmlNodeList lstDxgc = xmlNodeProj.SelectNodes("Dxgcxx");
                int i单位工程n = 1;
                int i单项工程n = 1;
                // The project-wide unit count, taken before lstProj is reassigned inside the loop.
                string str工程总数 = lstProj.Count.ToString();
                string str单项工程数 = lstDxgc.Count.ToString();
                foreach (XmlNode nodeDxgc in lstDxgc)
                {

                    TableHeader.is插入表头模板 = true;
                    //各单位工程
                    lstProj = nodeDxgc.SelectNodes("Dwgcxx");
                    TableHeader.is插入表头模板 = true;
                    // Restarts at 1 for each 单项工程, so sub-bookmark numbers are local to it.
                    int i工程n = 1;
                    foreach (XmlNode nodeDwgc in lstProj)
                    {
                        //单位工程
                        string str工程名称 = nodeDwgc.Attributes["Dwgcmc"].Value + string.Format("({0})", nodeDwgc.Attributes["Dwgcbh"].Value);
                        // The unit bookmark is kept in TableHeader; unlike the other branches, no
                        // 单项工程 bookmark is created here, and bookmark_当前单项工程 stays null from the
                        // reset at the start of Work.
                        TableHeader.bookmark_当前单位工程 = TableHeader.AddBookmark_单位工程(pdfWriter, pdfDoc, str工程名称);
                        this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "分部分项工程和单价措施项目清单与计价表");
                        TableHeader.is横向打印 = true;
                        TableHeader.Str页脚内容 = "表-08";
                        // Numbering starts at .1 with 表-08, because this branch has no 表-04. It
                        // runs to .11 per unit.
                        string str序号 = i工程n.ToString() + ".1";
                        TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 分部分项工程和单价措施项目清单与计价表");
                        CreateTableTemplate(pdfWriter);
                        // The 输出招标清单 initializer is set before Work is called on this table
                        // object. LumpSumMeasureSchedule and OtherItemsSummaryTable get the same
                        // flag below, but the remaining tables do not.
                        table = new ItemListPricingTable { 输出招标清单 = true }.Work(pdfCreater, xmlNodeProj, nodeDwgc);
                        pdfDoc.Add(table);
                        str表尾注释 = "注：为计取规费等的使用，可在表中增设其中：“定额人工费”。";
                        Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                        // Portrait for 表-11.
                        pdfDoc.SetPageSize(PageSize.A4);
                        pdfDoc.NewPage();
                        SetTableTotalPages(pdfWriter);

                        //总价措施项目清单与计价表
                        this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "总价措施项目清单与计价表");
                        TableHeader.is横向打印 = false;
                        TableHeader.Str页脚内容 = "表-11";
                        str序号 = i工程n.ToString() + ".2";
                        TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 总价措施项目清单与计价表");
                        CreateTableTemplate(pdfWriter);
                        // The 招标 per-kind code "zb" is passed together with 输出招标清单 = true.
                        table = new LumpSumMeasureSchedule { 输出招标清单 = true }.Work(pdfCreater, xmlNodeProj, nodeDwgc,"zb");
                        pdfDoc.Add(table);
                        str表尾注释 = "注：按施工方案计算的措施费，若无“计算基础”和“费率”的数值，也可只填“金额”数值，但应在备注栏说明施工方案出处或计算方法。";
                        Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                        pdfDoc.SetPageSize(PageSize.A4);
                        pdfDoc.NewPage();
                        SetTableTotalPages(pdfWriter);

                        //其他项目清单与计价汇总表
                        this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "其他项目清单与计价汇总表");
                        TableHeader.is横向打印 = false;
                        TableHeader.Str页脚内容 = "表-12";
                        str序号 = i工程n.ToString() + ".3";
                        TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 其他项目清单与计价汇总表");
                        CreateTableTemplate(pdfWriter);
                        // Uses the same 输出招标清单 flag as 表-08 and 表-11.
                        table = new OtherItemsSummaryTable { 输出招标清单 = true }.Work(pdfCreater, xmlNodeProj, nodeDwgc);
                        pdfDoc.Add(table);
                        str表尾注释 = "注：材料（工程设备）暂估价单价进入清单项目综合单价，此处不汇总。";
                        Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                        pdfDoc.SetPageSize(PageSize.A4);
                        pdfDoc.NewPage();
                        SetTableTotalPages(pdfWriter);

                        //暂列金额明细表
                        this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "暂列金额明细表");
                        TableHeader.is横向打印 = false;
                        TableHeader.Str页脚内容 = "表-12-1";
                        str序号 = i工程n.ToString() + ".4";
                        TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 暂列金额明细表");
                        CreateTableTemplate(pdfWriter);
                        table = new ProvisionalSumDetail().Work(pdfCreater, xmlNodeProj, nodeDwgc);
                        pdfDoc.Add(table);
                        str表尾注释 = "注：此表由招标人填写，如不能详列，也可只列暂定金额总额，投标人应将上述暂列金额计入投标总价中。";
                        Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                        pdfDoc.SetPageSize(PageSize.A4);
                        pdfDoc.NewPage();
                        SetTableTotalPages(pdfWriter);
                        //材料（工程设备）暂估单价表
                        this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "材料（工程设备）暂估单价表");
                        TableHeader.is横向打印 = false;
                        TableHeader.Str页脚内容 = "表-12-2";
                        str序号 = i工程n.ToString() + ".5";
                        TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 材料（工程设备）暂估单价表");
                        CreateTableTemplate(pdfWriter);
                        table = new MaterialPriceTableBuilder().Work(pdfCreater, xmlNodeProj, nodeDwgc);
                        pdfDoc.Add(table);
                        str表尾注释 = "注：1、此表由招标人填写“材料编码”、“材料（工程设备）名称、规格、型号”、“计量单位”、“暂估单价”，并在备注栏说明暂估价的材料、工程设备拟用在那些清单项目上，投标人应将上述材料、工程设备暂估单价计入工程量清单综合单价报价中，并填写“数量”和“暂估合价” 列。"
                            + Environment.NewLine + "    2、此表中所列暂估材料（工程设备）为暂时不能确定价格的材料（工程设备），不包含发包人供应材料（工程设备）。";
                        Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                        pdfDoc.SetPageSize(PageSize.A4);
                        pdfDoc.NewPage();
                        SetTableTotalPages(pdfWriter);

                        //专业工程暂估价表
                        this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "专业工程暂估价表");
                        TableHeader.is横向打印 = false;
                        TableHeader.Str页脚内容 = "表-12-3";
                        str序号 = i工程n.ToString() + ".6";
                        TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 专业工程暂估价表");
                        CreateTableTemplate(pdfWriter);
                        table = new SpecialtyProvisionalSumTable().Work(pdfCreater, xmlNodeProj, nodeDwgc);
                        pdfDoc.Add(table);
                        str表尾注释 = "注：此表“暂估金额”由招标人填写，投标人应将“暂估金额”计入投标总价中。结算时按照合同约定结算金额填写。";
                        Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                        pdfDoc.SetPageSize(PageSize.A4);
                        pdfDoc.NewPage();
                        SetTableTotalPages(pdfWriter);

                        //计日工表
                        this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "计日工表");
                        TableHeader.is横向打印 = false;
                        TableHeader.Str页脚内容 = "表-12-4";
                        str序号 = i工程n.ToString() + ".7";
                        TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 计日工表");
                        CreateTableTemplate(pdfWriter);
                        table = new DayworkReport().Work(pdfCreater, xmlNodeProj, nodeDwgc);
                        pdfDoc.Add(table);
                        str表尾注释 = "注：此表项目名称、暂定数量由招标人填写，编制招标控制价时，单价由招标人按有关计价规定确定；投标时，单价由投标人自主报价，按暂定数量计算合价计入投标总价中。结算时，按发承包双方确认的实际数量计算合价。";
                        Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                        pdfDoc.SetPageSize(PageSize.A4);
                        pdfDoc.NewPage();
                        SetTableTotalPages(pdfWriter);

                        //总承包服务费计价表
                        this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "总承包服务费计价表");
                        TableHeader.is横向打印 = false;
                        TableHeader.Str页脚内容 = "表-12-5";
                        str序号 = i工程n.ToString() + ".8";
                        TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 总承包服务费计价表");
                        CreateTableTemplate(pdfWriter);
                        table = new ContractorServiceFeeSheet().Work(pdfCreater, xmlNodeProj, nodeDwgc);
                        pdfDoc.Add(table);
                        str表尾注释 = "注：此表项目名称、服务内容由招标人填写，编制招标控制价时，费率及金额由招标人按有关计价规定确定；投标时，费率及金额由投标人自主报价，计入投标总价中。";
                        Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                        pdfDoc.SetPageSize(PageSize.A4);
                        pdfDoc.NewPage();
                        SetTableTotalPages(pdfWriter);

                        //规费、税金项目计价表
                        this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "规费、税金项目计价表");
                        TableHeader.is横向打印 = false;
                        TableHeader.Str页脚内容 = "表-13";
                        str序号 = i工程n.ToString() + ".9";
                        TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 规费、税金项目计价表");
                        CreateTableTemplate(pdfWriter);
                        // The per-kind code "zb" is passed, as for 表-11.
                        table = new FeesAndTaxesReport().Work(pdfCreater, xmlNodeProj, nodeDwgc,"zb");
                        pdfDoc.Add(table);
                        str表尾注释 = "注：工程排污费费率在招标时暂按0.1%计入，结算时按工程所在地环境保护部门收取标准，按实计入。";
                        Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                        // Landscape, because 表-20 follows; this branch has no 表-16.
                        pdfDoc.SetPageSize(PageSize.A4.Rotate());
                        pdfDoc.NewPage();
                        SetTableTotalPages(pdfWriter);

                        //发包人提供材料和工程设备一览表
                        this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "发包人提供材料和工程设备一览表");
                        TableHeader.is横向打印 = true;
                        TableHeader.Str页脚内容 = "表-20";
                        str序号 = i工程n.ToString() + ".10";
                        TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 发包人提供材料和工程设备一览表");
                        CreateTableTemplate(pdfWriter);
                        table = new ClientSuppliedMaterialList().Work(pdfCreater, xmlNodeProj, nodeDwgc);
                        pdfDoc.Add(table);
                        str表尾注释 = "注：1.此表由招标人填写除“数量”、“合价”栏之外的内容，“数量”、“合价”由投标人填写。"
                              + Environment.NewLine + "    2、结算时，“单价”栏按招标人实际采购价（包含采保费）列入。";
                        Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                        pdfDoc.SetPageSize(PageSize.A4.Rotate());
                        pdfDoc.NewPage();
                        SetTableTotalPages(pdfWriter);

                        //承包人提供主要材料和工程设备一览表
                        this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "承包人提供主要材料和工程设备一览表");
                        TableHeader.is横向打印 = true;
                        TableHeader.Str页脚内容 = "表-21";
                        str序号 = i工程n.ToString() + ".11";
                        TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 承包人提供主要材料和工程设备一览表");
                        CreateTableTemplate(pdfWriter);
                        table = new ContractorSuppliedMaterialsList().Work(pdfCreater, xmlNodeProj, nodeDwgc);
                        pdfDoc.Add(table);
                        str表尾注释 = "注：1.此表应由招标人填写除“数量”、“投标单价”栏之外的内容，投标人在投标时自主确定投标数量和单价。"
                            + Environment.NewLine + "    2.招标人应优先采用工程造价管理机构发布的单价作为基准单价，未发布的，通过市场调查确定其基准单价。"
                            + Environment.NewLine + "    3.此表中不包含暂估单价的材料（工程设备）。";
                        Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                        // Ends in landscape, unlike the other two branches, because the next unit
                        // again starts with the landscape 表-08.
                        pdfDoc.SetPageSize(PageSize.A4.Rotate());
                        pdfDoc.NewPage();
                        SetTableTotalPages(pdfWriter);

                        // Advanced after all eleven sections of the unit.
                        i单位工程n++;
                        i工程n++;
                    }
                    i单项工程n++;
                }
            }
            else if (eum标书类型 == BidKind.标底)
            {
                //招标控制价封面
                TableHeader.is横向打印 = false;
                // The 标底 front pages mirror the 投标 ones, but use their own cover classes.
                TableHeader.is插入表头模板 = false; //首页
                TableHeader.AddBookmark_单项工程(pdfWriter, pdfDoc, "招标控制价封面");
                // ControlPriceCoverPage writes its content itself; nothing is returned and added
                // here.
                new ControlPriceCoverPage().Work(pdfCreater, xmlNodeProj);
                //跳转到下一页
                pdfDoc.SetPageSize(PageSize.A4);
                pdfDoc.NewPage();

                //招标控制价扉页打印                 
                TableHeader.is横向打印 = false;
                TableHeader.is插入表头模板 = false; //首页
                TableHeader.AddBookmark_单项工程(pdfWriter, pdfDoc, "招标控制价扉页");
                // The title page is also written by its own class. Unlike the 投标 title page, no
                // table is returned and added.
                new BidControlPriceCover().Work(pdfCreater, xmlNodeProj);
                //跳转到下一页
                pdfDoc.SetPageSize(PageSize.A4);
                pdfDoc.NewPage();

                //建设项目招标控制价汇总表
                TableHeader.is横向打印 = false;
                TableHeader.is插入表头模板 = true;
                // Clears any unit name from an earlier run before the project-level summary is
                // written.
                TableHeader.当前单位工程名称 = string.Empty;
                TableHeader.Str页脚内容 = "表-02";
                TableHeader.AddBookmark_单项工程(pdfWriter, pdfDoc, "建设项目招标控制价汇总表");
                CreateTableTemplate(pdfWriter);
                // 输出招标控制价 = true, together with the argument pair, makes ProjectPriceSummary
                // produce the control-price summary instead of the 投标 one.
                PdfPTable table = new ProjectPriceSummary { 输出招标控制价 = true }.Work(pdfCreater, xmlNodeProj,"ZhaoBiaoKzXx","Zbkzj");
                pdfDoc.Add(table);
                string str表尾注释 = "注：本表适用于建设项目招标控制价或投标报价的汇总。";
                Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                pdfDoc.SetPageSize(PageSize.A4);
                pdfDoc.NewPage();
                SetTableTotalPages(pdfWriter);

                //各单项工程打印
                XmlNodeList lstDxgc = xmlNodeProj.SelectNodes("Dxgcxx");
                int i单位工程n = 1;
                int i单项工程n = 1;
                string str工程总数 = lstProj.Count.ToString();
                string str单项工程数 = lstDxgc.Count.ToString();
                foreach (XmlNode nodeDxgc in lstDxgc)
                {
                    //单项工程招标控制价汇总表
                    TableHeader.is横向打印 = false;
                    TableHeader.is插入表头模板 = true;
                    TableHeader.Str页脚内容 = "表-03";
                    // Requires the Dxgcmc attribute; Dxgcbh is read on the next line and is also
                    // required.
                    TableHeader.当前单项工程名称 = nodeDxgc.Attributes["Dxgcmc"].Value;
                    TableHeader.bookmark_当前单项工程 = TableHeader.AddBookmark_单项工程(pdfWriter, pdfDoc, TableHeader.当前单项工程名称 + string.Format("({0})", nodeDxgc.Attributes["Dxgcbh"].Value));
                    TableHeader.AddBookmark_单位工程(pdfWriter, pdfDoc, "单项工程招标控制价汇总表");
                    // "0" marks the 单项工程-level table, which is not tied to a unit.
                    this.更新进度(i单项工程n.ToString(), str单项工程数, "0", str工程总数, "单项工程招标控制价汇总表");
                    CreateTableTemplate(pdfWriter);
                    // true selects the control-price form of the 单项工程 summary.
                    table = new ProjectSummaryTable().Work(pdfCreater, nodeDxgc, true);
                    pdfDoc.Add(table);
                    str表尾注释 = "注：本表适用于单项工程招标控制价或投标报价的汇总。暂估价包括分部分项工程中的暂估价和专业工程暂估价。";
                    Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                    pdfDoc.SetPageSize(PageSize.A4);
                    pdfDoc.NewPage();
                    SetTableTotalPages(pdfWriter);
                    //各单位工程
                    lstProj = nodeDxgc.SelectNodes("Dwgcxx");
                    TableHeader.is插入表头模板 = true;
                    int i工程n = 1;
                    foreach (XmlNode nodeDwgc in lstProj)
                    {
                        //单位工程
                        string str工程名称 = nodeDwgc.Attributes["Dwgcmc"].Value + string.Format("({0})", nodeDwgc.Attributes["Dwgcbh"].Value);
                        TableHeader.bookmark_当前单位工程 = TableHeader.AddBookmark_单位工程(pdfWriter, pdfDoc, str工程名称);
                        this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "单位工程招标控制价汇总表");

                        TableHeader.is横向打印 = false;
                        TableHeader.Str页脚内容 = "表-04";
                        // Numbering runs from .1 to .12 per unit in this branch.
                        string str序号 = i工程n.ToString() + ".1";
                        TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 单位工程招标控制价汇总表");
                        //单位工程招标控制价汇总表
                        CreateTableTemplate(pdfWriter);
                        // true selects the control-price form of the unit summary.
                        table = new UnitSummaryTable().Work(pdfCreater, xmlNodeProj, nodeDwgc, true);
                        pdfDoc.Add(table);
                        str表尾注释 = "注：本表适用于单位工程招标控制价或投标报价的汇总，如无单位工程划分，单项工程也使用本表汇总。";
                        Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                        // Landscape, because 表-08 follows.
                        pdfDoc.SetPageSize(PageSize.A4.Rotate());
                        pdfDoc.NewPage();
                        SetTableTotalPages(pdfWriter);

                        //分部分项工程和单价措施项目清单与计价表
                        this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "分部分项工程和单价措施项目清单与计价表");
                        TableHeader.is横向打印 = true;
                        TableHeader.Str页脚内容 = "表-08";
                        str序号 = i工程n.ToString() + ".2";
                        TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 分部分项工程和单价措施项目清单与计价表");
                        CreateTableTemplate(pdfWriter);
                        table = new ItemListPricingTable().Work(pdfCreater, xmlNodeProj, nodeDwgc);
                        pdfDoc.Add(table);
                        str表尾注释 = "注：为计取规费等的使用，可在表中增设其中：“定额人工费”。";
                        Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                        // Portrait for 表-11; this branch has no 综合单价分析表 between them.
                        pdfDoc.SetPageSize(PageSize.A4);
                        pdfDoc.NewPage();
                        SetTableTotalPages(pdfWriter);

                        //总价措施项目清单与计价表
                        this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "总价措施项目清单与计价表");
                        TableHeader.is横向打印 = false;
                        TableHeader.Str页脚内容 = "表-11";
                        str序号 = i工程n.ToString() + ".3";
                        TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 总价措施项目清单与计价表");
                        CreateTableTemplate(pdfWriter);
                        // The 标底 per-kind code "kzj" is passed.
                        table = new LumpSumMeasureSchedule().Work(pdfCreater, xmlNodeProj, nodeDwgc,"kzj");
                        pdfDoc.Add(table);
                        str表尾注释 = "注：按施工方案计算的措施费，若无“计算基础”和“费率”的数值，也可只填“金额”数值。但应在备注栏说明施工方案出处或计算方法。";
                        Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                        pdfDoc.SetPageSize(PageSize.A4);
                        pdfDoc.NewPage();
                        SetTableTotalPages(pdfWriter);

                        //其他项目清单与计价汇总表
                        this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "其他项目清单与计价汇总表");
                        TableHeader.is横向打印 = false;
                        TableHeader.Str页脚内容 = "表-12";
                        str序号 = i工程n.ToString() + ".4";
                        TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 其他项目清单与计价汇总表");
                        CreateTableTemplate(pdfWriter);
                        table = new OtherItemsSummaryTable().Work(pdfCreater, xmlNodeProj, nodeDwgc);
                        pdfDoc.Add(table);
                        str表尾注释 = "注：材料（工程设备）暂估价单价进入清单项目综合单价，此处不汇总。";
                        Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                        pdfDoc.SetPageSize(PageSize.A4);
                        pdfDoc.NewPage();
                        SetTableTotalPages(pdfWriter);

                        //暂列金额明细表
                        this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "暂列金额明细表");
                        TableHeader.is横向打印 = false;
                        TableHeader.Str页脚内容 = "表-12-1";
                        str序号 = i工程n.ToString() + ".5";
                        TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 暂列金额明细表");
                        CreateTableTemplate(pdfWriter);
                        table = new ProvisionalSumDetail().Work(pdfCreater, xmlNodeProj, nodeDwgc);
                        pdfDoc.Add(table);
                        str表尾注释 = "注：此表由招标人填写，如不能详列，也可只列暂定金额总额，投标人应将上述暂列金额计入投标总价中。";
                        Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                        pdfDoc.SetPageSize(PageSize.A4);
                        pdfDoc.NewPage();
                        SetTableTotalPages(pdfWriter);
                        //材料（工程设备）暂估单价表
                        this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "材料（工程设备）暂估单价表");
                        TableHeader.is横向打印 = false;
                        TableHeader.Str页脚内容 = "表-12-2";
                        str序号 = i工程n.ToString() + ".6";
                        TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 材料（工程设备）暂估单价表");
                        CreateTableTemplate(pdfWriter);
                        table = new MaterialPriceTableBuilder().Work(pdfCreater, xmlNodeProj, nodeDwgc);
                        pdfDoc.Add(table);
                        str表尾注释 = "注：1、此表由招标人填写“材料编码”、“材料（工程设备）名称、规格、型号”、“计量单位”、“暂估单价”，并在备注栏说明暂估价的材料、工程设备拟用在那些清单项目上，投标人应将上述材料、工程设备暂估单价计入工程量清单综合单价报价中，并填写“数量”和“暂估合价” 列。"
                                + Environment.NewLine + "    2、此表中所列暂估材料（工程设备）为暂时不能确定价格的材料（工程设备），不包含发包人供应材料（工程设备）。";
                        Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                        pdfDoc.SetPageSize(PageSize.A4);
                        pdfDoc.NewPage();
                        SetTableTotalPages(pdfWriter);

                        //专业工程暂估价表
                        this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "专业工程暂估价表");
                        TableHeader.is横向打印 = false;
                        TableHeader.Str页脚内容 = "表-12-3";
                        str序号 = i工程n.ToString() + ".7";
                        TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 专业工程暂估价表");
                        CreateTableTemplate(pdfWriter);
                        table = new SpecialtyProvisionalSumTable().Work(pdfCreater, xmlNodeProj, nodeDwgc);
                        pdfDoc.Add(table);
                        str表尾注释 = "注：此表“暂估金额”由招标人填写，投标人应将“暂估金额”计入投标总价中。结算时按合同约定结算金额填写。";
                        Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                        pdfDoc.SetPageSize(PageSize.A4);
                        pdfDoc.NewPage();
                        SetTableTotalPages(pdfWriter);

                        //计日工表
                        this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "计日工表");
                        TableHeader.is横向打印 = false;
                        TableHeader.Str页脚内容 = "表-12-4";
                        str序号 = i工程n.ToString() + ".8";
                        TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 计日工表");
                        CreateTableTemplate(pdfWriter);
                        table = new DayworkReport().Work(pdfCreater, xmlNodeProj, nodeDwgc);
                        pdfDoc.Add(table);
                        str表尾注释 = "注：此表项目名称、暂定数量由招标人填写，编制招标控制价时，单价由招标人按有关计价规定确定；投标时，单价由投标人自主报价，按暂定数量计算合价计入投标总价中。结算时，按发承包双方确认的实际数量计算合价。";
                        Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                        pdfDoc.SetPageSize(PageSize.A4);
                        pdfDoc.NewPage();
                        SetTableTotalPages(pdfWriter);

                        //总承包服务费计价表
                        this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "总承包服务费计价表");
                        TableHeader.is横向打印 = false;
                        TableHeader.Str页脚内容 = "表-12-5";
                        str序号 = i工程n.ToString() + ".9";
                        TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 总承包服务费计价表");
                        CreateTableTemplate(pdfWriter);
                        table = new ContractorServiceFeeSheet().Work(pdfCreater, xmlNodeProj, nodeDwgc);
                        pdfDoc.Add(table);
                        str表尾注释 = "注：此表项目名称、服务内容由招标人填写，编制招标控制价时，费率及金额由招标人按有关计价规定确定；投标时，费率及金额由投标人自主报价，计入投标总价中。";
                        Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                        pdfDoc.SetPageSize(PageSize.A4);
                        pdfDoc.NewPage();
                        SetTableTotalPages(pdfWriter);

                        //规费、税金项目计价表
                        this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "规费、税金项目计价表");
                        TableHeader.is横向打印 = false;
                        TableHeader.Str页脚内容 = "表-13";
                        str序号 = i工程n.ToString() + ".10";
                        TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 规费、税金项目计价表");
                        CreateTableTemplate(pdfWriter);
                        // Same per-kind code "kzj" as 表-11.
                        table = new FeesAndTaxesReport().Work(pdfCreater, xmlNodeProj, nodeDwgc,"kzj");
                        pdfDoc.Add(table);
                        str表尾注释 = "注：工程排污费费率在招标时暂按0.1%计入，结算时按工程所在地环境保护部门收取标准，安适计入。";
                        Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                        // Landscape, because 表-20 follows.
                        pdfDoc.SetPageSize(PageSize.A4.Rotate());
                        pdfDoc.NewPage();
                        SetTableTotalPages(pdfWriter);

                        //发包人提供材料和工程设备一览表
                        this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "发包人提供材料和工程设备一览表");
                        TableHeader.is横向打印 = true;
                        TableHeader.Str页脚内容 = "表-20";
                        str序号 = i工程n.ToString() + ".11";
                        TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 发包人提供材料和工程设备一览表");
                        CreateTableTemplate(pdfWriter);
                        table = new ClientSuppliedMaterialList().Work(pdfCreater, xmlNodeProj, nodeDwgc);
                        pdfDoc.Add(table);
                        str表尾注释 = "注：1.此表由招标人填写除“数量”、“合价”栏之外的内容，“数量”、“合价”由投标人填写。"
                              + Environment.NewLine + "    2、结算时，“单价”栏按招标人实际采购价（包含采保费）列入。";
                        Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                        pdfDoc.SetPageSize(PageSize.A4.Rotate());
                        pdfDoc.NewPage();
                        SetTableTotalPages(pdfWriter);

                        //承包人提供主要材料和工程设备一览表
                        this.更新进度(i单项工程n.ToString(), str单项工程数, i单位工程n.ToString(), str工程总数, "承包人提供主要材料和工程设备一览表");
                        TableHeader.is横向打印 = true;
                        TableHeader.Str页脚内容 = "表-21";
                        str序号 = i工程n.ToString() + ".12";
                        TableHeader.AddBookmark_单位工程子书签(pdfWriter, pdfDoc, str序号 + " 承包人提供主要材料和工程设备一览表");
                        CreateTableTemplate(pdfWriter);
                        table = new ContractorSuppliedMaterialsList().Work(pdfCreater, xmlNodeProj, nodeDwgc);
                        pdfDoc.Add(table);
                        str表尾注释 = "注：1.此表应由招标人填写除“数量”、“投标单价”栏之外的内容，投标人在投标时自主确定投标数量和单价。"
                            + Environment.NewLine + "    2.招标人应优先采用工程造价管理机构发布的单价作为基准单价，未发布的，通过市场调查确定其基准单价。"
                            + Environment.NewLine + "    3.此表中不包含暂估单价的材料（工程设备）。";
                        Add表尾注释(m_pdfCreater, str表尾注释, ITextPdfHelper.GetFont(10));
                        // Portrait, because the next page is either the next unit's 表-04 or the
                        // next 单项工程's 表-03.
                        pdfDoc.SetPageSize(PageSize.A4);
                        pdfDoc.NewPage();
                        SetTableTotalPages(pdfWriter);

                        i单位工程n++;
                        i工程n++;
                    }
                    i单项工程n++;
                }
            }
            // Returned on every path that gets this far; failures surface as exceptions instead.
            return string.Empty;
        }

        #endregion
        #region 合并文件相关 AppendPdfFile(...)
        /// <summary>
        /// 合并文件
        /// </summary>
        void AppendPdfFile(PdfWriter pdfWriter, Document pdfDoc, string str书签名称, string str待合并PDF文件)
        {
            // Appends every page of an existing PDF to the output. The bookmark is added before
            // any page is imported, so it is placed on the page the caller has just started.
            TableHeader.AddBookmark_单项工程(pdfWriter, pdfDoc, str书签名称);
            // The reader opens the file path given by the caller. The callers check that the path
            // is non-empty and that the file exists before calling.
            PdfReader reader变更文件 = new PdfReader(str待合并PDF文件);
            PdfContentByte cb = pdfWriter.DirectContent;
            // iText numbers pages from 1, so the loop runs from 1 to NumberOfPages inclusive; a
            // file with no pages adds nothing after the bookmark.
            for (int i其他PDF页 = 1; i其他PDF页 <= reader变更文件.NumberOfPages; i其他PDF页++)
            {
                Rectangle pageSize1 = reader变更文件.GetPageSize(i其他PDF页);
                // Each output page takes the size of its source page, so landscape or odd-sized
                // pages are kept. The size must be set before NewPage for it to apply.
                pdfDoc.SetPageSize(pageSize1);
                pdfDoc.NewPage();
                // The imported page is drawn on the new page's direct content at the origin
                // without scaling, which fills the page because its size was just copied from the
                // source.
                PdfImportedPage page = pdfWriter.GetImportedPage(reader变更文件, i其他PDF页);
                cb.AddTemplate(page, 0, 0);
            }
        }
        #endregion

        #endregion
    }
}
