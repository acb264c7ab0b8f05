/*
 * Works with PDF files through iTextSharp and with a WinForms TreeView that holds a table of
 * contents. LoadMuLuFormXml fills the tree from XML and stores each entry's page number in
 * ToolTipText. EraseWaterMark then rewrites a PDF page by page onto A4 and, on each page, turns
 * the tree nodes carrying that page number into PDF outline entries; each node's Tag serves both
 * as a done-marker and as the holder of its outline. The class also converts a single image to
 * PDF, counts pages, reads a file into a byte array, and merges PDFs, either from an XML
 * description with per-file page limits or from a plain list of paths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PrileRia.Model
{
    /// <summary>
    /// pdf文件相关操作
    /// </summary>
    public class Common_PDF : System.Web.UI.Page
    {
        private Microsoft.Office.Interop.Word.Application _WordApplication;
        private Microsoft.Office.Interop.Word.Document _WordDocument;

        /// <summary>
        /// 测试
        /// </summary>
        public void Test()
        { 
        
        }

        /// <summary>
        /// 读取目录树
        /// </summary>
        /// <param name="tv">树名称</param>
        /// <param name="document">目录Xml</param>
        /// <returns>bool</returns>
        public static bool LoadMuLuFormXml(ref TreeView tv, XmlDocument document)
        {
            // Expects a root element named root. Each child with a title attribute becomes a
            // top-level tree node; children without one are skipped together with their subtrees.
            XmlNode xmlNode = document.SelectSingleNode("root");
            tv.Nodes.Clear();
            for (int i = 0; i < xmlNode.ChildNodes.Count; i++)
            {
                XmlNode node = xmlNode.ChildNodes[i];
                //目录名称
                XmlNode title=node.Attributes.GetNamedItem("title");
                if (title != null)
                {
                    TreeNode tn = tv.Nodes.Add((title.Value));
                    tn.Name = title.Value;
                    // The page number is kept in ToolTipText because GetMuluItem later matches
                    // nodes by comparing it with the page index as a string, such as "3".
                    tn.ToolTipText = node.Attributes["pageNumber"].Value;
                    LoadMuLuFormXmlLoop(ref node, ref tn);
                }
            }
            return true;
        }

        /// <summary>
        /// 遍历目录子节点（递归）
        /// </summary>
        /// <param name="xmnode"></param>
        /// <param name="node"></param>
        public static void LoadMuLuFormXmlLoop(ref XmlNode xmnode, ref TreeNode node)
        {
            // Repeats the top-level loop at each nested level, so the tree's shape follows the
            // nesting of titled XML elements.
            for (int j = 0; j < xmnode.ChildNodes.Count; j++)
            {
                XmlNode subnode = xmnode.ChildNodes[j];
                XmlNode title = subnode.Attributes.GetNamedItem("title");
                if (title != null)
                {
                    TreeNode tns = node.Nodes.Add(title.Value);
                    tns.Name = title.Value;
                    tns.ToolTipText = subnode.Attributes["pageNumber"].Value;
                    LoadMuLuFormXmlLoop(ref subnode, ref tns);
                }
            }
        }
        public static void EraseWaterMark(string strfile, TreeView PdfTree)
        {
            try
            {
                TreeNode ts = null;
                Document needPath = new Document(PageSize.A4);

                if (needPath == null)//iTextSharp.text.Document
                    needPath = new Document(PageSize.A4);
                // Output goes first to temp.pdf in the source file's folder, which is removed
                // beforehand if present. Only after everything is closed is it copied over the
                // original and deleted.
                string tempfile = Path.GetDirectoryName(strfile) + "\\temp.pdf";
                if (File.Exists(tempfile))
                    Common_File.FileDelete(tempfile, true);
                PdfWriter writer1 = PdfWriter.GetInstance(needPath, new FileStream(tempfile, FileMode.Create));

                needPath.Open();

                PdfContentByte cb = writer1.DirectContent;//iTextSharp.text.pdf.PdfContentByte
                PdfOutline root = cb.RootOutline;//iTextSharp.text.pdf.PdfOutline

                PdfReader reader1 = new PdfReader(strfile);//iTextSharp.text.pdf.PdfReader
                int n = reader1.NumberOfPages;
                iTextSharp.text.pdf.BaseFont bf = PrileRia.Pdf.ITextPdfHelper.DefaultBaseFont;

                Rectangle pageSize1 = reader1.GetPageSize(1);
                Font font1 = PrileRia.Pdf.ITextPdfHelper.GetFont(12);
                float w = pageSize1.Width;
                float h = pageSize1.Height;

                // The header and footer event is attached before any page is written. The branch
                // below treats the first two pages as cover pages.
                writer1.PageEvent = new Common_PDF_HeaderAndFooterEvent();
                //设置事件和文档写上头
                for (int pageIndex = 1; pageIndex <= n; pageIndex++)
                {
                    if (pageIndex == 1||pageIndex == 2)
                    {
                        // Both branches set PAGE_NUMBER_BORDER to false, so the page-number border
                        // stays off on every page; the branches differ only in calling First or
                        // PdfHeader.
                        First(needPath, writer1);
                        Common_PDF_HeaderAndFooterEvent.PAGE_NUMBER_BORDER = false;//封面不添加代表页号的边框
                    }
                    else
                    {
                        PdfHeader(needPath, writer1);
                        Common_PDF_HeaderAndFooterEvent.PAGE_NUMBER_BORDER = false;
                    }
                    PdfImportedPage newPage = writer1.GetImportedPage(reader1, pageIndex);//iTextSharp.text.pdf.PdfImportedPage
                    // One factor, taken from page 1's width, scales both axes of every page. A
                    // landscape source 842 points wide drawn onto A4 (595 points) gives about
                    // 0.707, and the page is placed at the lower-left origin.
                    float scaleFactor = needPath.PageSize.Width / pageSize1.Width;
                    cb.AddTemplate(newPage, scaleFactor, 0, 0, scaleFactor, 0, 0);

                    ts = null;
                    PdfOutline newparentoutline = null;

                    // Repeats until no unmarked node carries this page number. Setting Tag below
                    // marks a node as consumed, which is what ends the loop.
                    while ((ts = GetMuluItem(pageIndex.ToString(), PdfTree)) != null)
                    {
                        // A child attaches under its parent's outline only if the parent was
                        // already processed, which holds when the parent's page is not later than
                        // the child's; otherwise the child goes under the root outline. Because
                        // the search is pre-order, a parent on the same page is found before its
                        // children.
                        if (ts.Parent != null)
                        {
                            if (ts.Parent.Tag != null)
                                newparentoutline = (PdfOutline)ts.Parent.Tag;
                            else
                                newparentoutline = root;
                        }
                        else
                            newparentoutline = root;


                        PdfDestination des = new PdfDestination(PdfDestination.FITH);
                        Paragraph para = new Paragraph(ts.Text, font1);
                        PdfOutline bm=new PdfOutline(newparentoutline, des, para);
                        // Tags stay set after the method returns, so a second call with the same
                        // tree adds no bookmarks unless the tree is reloaded first.
                        ts.Tag =bm;
                    }
                    needPath.NewPage();
                }
                needPath.Close();
                writer1.Close();
                reader1.Close();
                if (File.Exists(tempfile))
                {
                    Common_File.FileCopy(tempfile, strfile,true);
                    Common_File.FileDelete(tempfile, true);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 查找目录树对应的节点对应的节点
        /// </summary>
        /// <param name="page">页码</param>
        /// <param name="PdfTree">目录</param>
        /// <returns>节点</returns>
        public static TreeNode GetMuluItem(string page,TreeView PdfTree)
        {
            // Searches the whole tree in pre-order for the first node whose page matches and whose
            // Tag is still null; returns null when none is left.
            TreeNode ts=null;
            foreach (TreeNode xmlNode in PdfTree.Nodes)
            {
                if (page == xmlNode.ToolTipText&&xmlNode.Tag==null)
                {
                    ts = xmlNode;
                    return ts;
                }
                ts = GetMuluItemLoop(xmlNode, page);
                if (ts != null)
                {
                    return ts;
                }
            }
            return ts;
        }
        public static TreeNode GetMuluItemLoop(TreeNode node, string page)
        {
            // Applies the same test as GetMuluItem, recursively, to the descendants of one node.
            TreeNode ts = null;
            foreach (TreeNode xmlNode in node.Nodes)
            {
                if (page == xmlNode.ToolTipText && xmlNode.Tag == null)
                {
                    return xmlNode;
                }
                ts = GetMuluItemLoop(xmlNode, page);
                if (ts != null)
                {
                    return ts;
                }
            }
            return ts;
        }

        //添加PDF封面
        private static void First(Document doc, PdfWriter writer)
        {
            //页码区域
            Common_PDF_HeaderAndFooterEvent.tpl = writer.DirectContent.CreateTemplate(100, 100);
            // A 100 by 100 point template is stored in the event class's static tpl and placed at
            // (10, 10) on the current page, so whatever is later drawn into tpl appears there.
            writer.DirectContent.AddTemplate(Common_PDF_HeaderAndFooterEvent.tpl, 10, 10);
        }

        //判断是否插入页码
        private static void PdfHeader(Document doc, PdfWriter writer)
        {
            // Assigns a new Common_PDF_HeaderAndFooterEvent to the writer for the page being
            // started.
            writer.PageEvent = new Common_PDF_HeaderAndFooterEvent();
        }

        /// <summary>
        /// 将图片（tiff）转换成pdf
        /// </summary>
        /// <param name="jpgfile">jpg文件（全地址）</param>
        /// <param name="pdf">pdf文件（全地址）</param>
        public static void ConvertPicture2PDF(string jpgfile, string pdf) 
        {
            // The page is A4 with 25-point margins, and the using block disposes the file stream
            // even if adding the image fails.
            try
            {
                //文档对象
                Document doc = new Document(PageSize.A4, 25, 25, 25, 25);
                //创建文档实例
                using (FileStream fs = new FileStream(pdf, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
                {
                    //写实例
                    PdfWriter.GetInstance(doc, fs);

                    //打开文档
                    doc.Open();

                    using (FileStream jpgfs = new FileStream(jpgfile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        //添加图片
                        iTextSharp.text.Image png = iTextSharp.text.Image.GetInstance(jpgfs);
                        // The image is scaled only when it is taller than 817 points or wider than
                        // 570. ScaleToFit keeps the aspect ratio, so a 1200 by 800 image becomes
                        // 570 by 380.
                        if (png.Height > PageSize.A4.Height - 25)
                        {
                            png.ScaleToFit(PageSize.A4.Width - 25, PageSize.A4.Height - 25);
                        }
                        else if (png.Width > PageSize.A4.Width - 25)
                        {
                            png.ScaleToFit(PageSize.A4.Width - 25, PageSize.A4.Height - 25);
                        }
                        png.Alignment = Element.ALIGN_MIDDLE;

                        doc.Add(png);
                    }

                    //关闭文档
                    doc.Close();
                }
            }
            catch (Exception)
            {
                // Every failure ends here with a message box and the method returns normally, so
                // callers cannot tell success from failure, and the output file may already exist.
                System.Windows.Forms.MessageBox.Show("上传文件不符合要求，请重新上传!");
            }
        }
        /// <summary>
        ///  获取PDF的页数
        /// </summary>
        /// <param name="path">pfd文件的全路径</param>
        /// <returns></returns>
        public static int GetPDFPages(string path)
        {
            // Opens the file only to read its page count; a missing or unreadable file throws to
            // the caller.
            PdfReader reader = new PdfReader(path);
            int iPageNum = reader.NumberOfPages;
            reader.Close();
            return iPageNum;
        }
        /// <summary>
        /// 把文件path的顶部的指定页插入到docu
        /// </summary>
        /// <param name="document">Document</param>
        /// <param name="writer">PdfWriter</param>
        /// <param name="path">文件pdf绝对地址</param>
        /// <param name="Title">标题名称</param>
        /// <param name="GetCurrentPos">获取当前的坐标</param>
        /// <param name="TopPagsCount">显示的顶部页数</param>
        /// <param name="reader">加载pdf获取内容</param>
        /// <returns>如果插入的顶部页数大于pdf的总页数，则显示pdf的总页数</returns>
        private static int AddFilePage(Document document, PdfWriter writer, string path, string Title, bool GetCurrentPos, int TopPagsCount, ref PdfReader reader)
        {
            // Lookup mode writes nothing. It searches the reader's top-level bookmarks for this
            // title and returns that bookmark's page, parsed from the first token of a value like
            // "5 FitH 806", or 0 when the title is absent.
            if (GetCurrentPos)
            {

                int iPages = 0;
                var list = SimpleBookmark.GetBookmark(reader);
                foreach (var d in list)
                {
                    if ((string)d["Title"] == Title)
                    {
                        iPages = Int32.Parse(d["Page"].ToString().Split(' ')[0]);
                        break;
                    }
                }
                return iPages;
            }
            else
            {
                // A zero, negative or too-large count means all pages: with 10 pages, a count of 3
                // copies pages 1 to 3, and a count of 12 copies all 10.
                if (TopPagsCount <= 0 || TopPagsCount >= reader.NumberOfPages)
                    TopPagsCount = reader.NumberOfPages;;
                for (int i = 1; i <= TopPagsCount; i++)
                {
                    // Each output page takes the source page's rotated size before NewPage, so
                    // landscape and portrait pages keep their own dimensions.
                    document.SetPageSize(reader.GetPageSizeWithRotation(i));
                    document.NewPage();
                    PdfImportedPage page = writer.GetImportedPage(reader, i);
                    int rotation = reader.GetPageRotation(i);
                    if (rotation == 90 || rotation == 270)
                    {
                        // For 90 or 270 degrees, the matrix (0, -1, 1, 0) rotates the content, and
                        // the offset taken from page 1's rotated height shifts it back into view.
                        writer.DirectContent.AddTemplate(page, 0, -1f, 1f, 0, 0, reader.GetPageSizeWithRotation(1).Height);
                    }
                    else
                        writer.DirectContent.AddTemplate(page, 1f, 0, 0, 1f, 0, 0);
                }
                // The full page count is returned even when only the first TopPagsCount pages were
                // copied, and MergePDF adds it to its running page offset.
                return reader.NumberOfPages;
            }
        }

        /// <summary>
        /// 合并一个PDF文件，FileXmlInfo为XML字符串信息:
        ///格式1：         +"<file bname='书签名' >" +"C:\\input\\A内页.pdf" +"</file>"
        /// 格式2：         + "<file bname='标书草稿' >" + "<file bname='第一册' >" + "<file bname='响应封面'>" + "C:\\input\\第一册/响应封面.pdf(这是一个通常pdf文件)" + "</file>"+ "<file bname='内页' >" + "C:\\input\\第一册/内页.pdf" + "</file>" + "</file>" + "<file bname='第二册' >" + "C:\\input\\第二册.pdf" + "</file>" + "</file>"
        /// </summary>
        /// <param name="destFile">输出文件destfile</param>
        /// <param name="FileXMLInfo">文件信息，合并格式见上注释</param>
        public static void MergePDF(string destFile, string FileXMLInfo)
        {
            BaseFont bfChinese = PrileRia.Pdf.ITextPdfHelper.DefaultBaseFont;
            Font f = new Font(bfChinese, Font.DEFAULTSIZE, Font.NORMAL, BaseColor.Black);
            XmlDocument doc = new XmlDocument();
            // A null resolver stops the parser from fetching external DTDs or entities referenced
            // in the XML string.
            doc.XmlResolver = null;

            doc.LoadXml(FileXMLInfo);

            Document document = new Document(PageSize.A4, 50, 50, 50, 50);
            System.Collections.ArrayList bookmarks = new System.Collections.ArrayList();

            System.Collections.Generic.Dictionary<string, PdfReader> dicr = new System.Collections.Generic.Dictionary<string, PdfReader>();

            Hashtable bookmark = null;

            using (FileStream stream = new FileStream(destFile, FileMode.Create, FileAccess.Write))
            {
                PdfWriter copy = PdfWriter.GetInstance(document, stream);
                document.Open();

                // Only file elements directly under a MergeLst root are processed. A group is a
                // file element whose first child is another file element.
                XmlNodeList nodeList = doc.SelectNodes("/MergeLst/file");

                string filename = "";
                bool beforesame = false;
                // toppages counts the pages already appended and gives each bookmark its one-based
                // target: after a 3-page file, the next entry's Page string is "4 FitH 806".
                int toppages = 0;
                int Prevpages = 0;
                int TopPagsCount = 0;

                foreach (XmlNode node in nodeList)
                {
                    string fname = "";
                    if (node.ChildNodes.Count > 0 && node.ChildNodes[0].Name == "file")
                        fname = node.ChildNodes[0].InnerText;
                    else
                        fname = node.InnerText;

                    // Consecutive entries with the same path mark sections of one already-merged
                    // PDF. On the first repeat, the offset is saved in Prevpages and wound back by
                    // that file's page count, so the bookmark page from AddFilePage lands inside
                    // that file; the next different path restores the saved offset.
                    bool same = (fname == filename);
                    if (same)
                    {
                        //如果是同样的文件
                        if (!beforesame)
                        {
                            Prevpages = toppages;
                            toppages -= new PdfReader(fname).NumberOfPages;
                            beforesame = true;
                        }
                    }
                    else
                    {
                        filename = fname;
                        if (beforesame)
                        {
                            toppages = Prevpages;
                        }
                        beforesame = false;
                    }

                    //书签
                    bookmark = new Hashtable();
                    bookmark["Title"] = node.Attributes["bname"].Value;
                    //The Number of PdfPage
                    TopPagsCount = 0;
                    try
                    {
                        // A missing or non-numeric TopPagsCount attribute leaves 0 through the
                        // swallowed exception, and AddFilePage treats 0 as all pages.
                        TopPagsCount = Convert.ToInt32(node.Attributes["TopPagsCount"].Value);
                    }
                    catch { }
                    //若包含NodePage属性的节点，则书签跳转到指定的？页
                    if (node.Attributes["NodePage"] != null)
                    {
                        // NodePage shifts the target within the file: with toppages at 3 and
                        // NodePage at 2, the Page string is "6 FitH 806".
                        int pages = Int32.Parse(node.Attributes["NodePage"].Value);
                        bookmark["Page"] = (1 + toppages + pages).ToString() + " FitH 806";
                    }
                    else
                    {
                        bookmark["Page"] = (1 + toppages).ToString() + " FitH 806";
                    }

                    bookmark["Action"] = "GoTo";

                    if (node.ChildNodes.Count > 0 && node.ChildNodes[0].Name == "file")
                    {
                        System.Collections.ArrayList a = new System.Collections.ArrayList();

                        foreach (XmlNode node1 in node.ChildNodes)
                        {
                            System.Collections.Hashtable bookmark1 = new System.Collections.Hashtable();

                            bookmark1 = new System.Collections.Hashtable();
                            bookmark1["Title"] = node1.Attributes["bname"].Value;
                            if (node1.Attributes["NodePage"] != null)
                            {
                                int pages1 = Int32.Parse(node1.Attributes["NodePage"].Value);
                                bookmark1["Page"] = (1 + toppages + pages1).ToString() + " FitH 806";
                            }
                            else
                            {
                                bookmark1["Page"] = (1 + toppages).ToString() + " FitH 806";
                            }

                            bookmark1["Action"] = "GoTo";

                            PdfReader reader = new PdfReader(node1.InnerText);
                            // In a group, each child file is appended in turn with its own
                            // bookmark, computed from the offset as it stands before that child,
                            // and with the parent's TopPagsCount and same flag.
                            toppages += AddFilePage(document, copy, node1.InnerText, node1.Attributes["bname"].Value, same, TopPagsCount, ref reader);
                            // Readers stay open until the document is closed, because imported
                            // pages still read from them until then. The short GUID suffix keeps
                            // keys unique when the same path appears more than once.
                            dicr.Add(node1.InnerText + "_" + CommonUtils.NewGuid_Short(), reader);
                            a.Add(bookmark1);
                        }
                        bookmark["Kids"] = a;
                    }
                    else
                    {
                        PdfReader reader = new PdfReader(node.InnerText);
                        toppages += AddFilePage(document, copy, node.InnerText, node.Attributes["bname"].Value, same, TopPagsCount, ref reader);
                        dicr.Add(node.InnerText + "_" + CommonUtils.NewGuid_Short(), reader);
                    }

                    bookmarks.Add(bookmark);
                }
                // Closing the document flushes all imported pages; the readers are closed only
                // afterwards.
                document.Close();

                foreach (string key in dicr.Keys)
                {
                    dicr[key].Close();
                }
            }

        }

        /// <summary>
        /// 将PDF文件转换成文件流
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static byte[] File2Stream(string filePath)
        {
            if (File.Exists(filePath))
            {
                // Reads the whole file into one buffer sized from its length; a missing path
                // returns null rather than throwing.
                System.IO.FileStream fsPDFStream = new System.IO.FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                byte[] objFileBuffer = new byte[fsPDFStream.Length];
                fsPDFStream.Read(objFileBuffer, 0, Convert.ToInt32(fsPDFStream.Length));
                fsPDFStream.Close();
                return objFileBuffer;
            }
            else
            {
                return null;
            }

        }
        //合并pdf文件
        public static bool MergePDF(List<string> fileList, string outMergeFile)
        {
            try
            {

                PdfReader reader;

                Rectangle rectangle;
                Document document = new Document(PageSize.A4);
                FileStream fs = new FileStream(outMergeFile, FileMode.Create);

                PdfWriter writer = PdfWriter.GetInstance(document, fs);//iTextSharp.text.pdf.PdfWriter

                // With CloseStream set, document.Close also closes fs, so the later fs.Close finds
                // the stream already closed.
                writer.CloseStream = true;

                document.Open();
                PdfContentByte cb = writer.DirectContent;//iTextSharp.text.pdf.PdfContentByte
                PdfImportedPage newPage;//iTextSharp.text.pdf.PdfImportedPage
                int i = 0;
                while (i < fileList.Count)
                {
                    // Null or empty entries are skipped and leave no gap in the output.
                    if (string.IsNullOrEmpty(fileList[i]))
                    { i++; continue; }
                    reader = new PdfReader(fileList[i]);
                    int n = reader.NumberOfPages;
                    for (int j = 1; j <= n; j++)
                    {
                        rectangle = reader.GetPageSize(j);
                        // Each page keeps its source size but not its rotation, since GetPageSize
                        // ignores rotation and the template is placed unrotated at (0, 0).
                        document.SetPageSize(rectangle);
                        document.NewPage();
                        newPage = writer.GetImportedPage(reader, j);
                        cb.AddTemplate(newPage, 0, 0); //根据需要mergeFile真实的偏移量
                    }
                    i++;
                }
                document.Close();
                fs.Close();   //签章时要改写合并后的文件
                return true;
            }
            catch (System.Exception ex)
            {
                // Any failure is logged and reported as false; a partly written output file is
                // left in place.
                LogUtil.WriterExceptionLog("合并pdf出错", ex);
                return false;
            }
        }
    }
}
