/*
 * Wraps an iTextSharp Document and PdfWriter bound to one output file. The constructor creates the
 * file, attaches the page event and opens the document. CreatePages then hands this object to the
 * IPageMaker to add content, and Save closes the document. Both methods return an empty string on
 * success and a message string on failure.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PrileRia.Pdf.TextSharp
{
    public class PDFCreater
    {
        /// <summary>
        /// 文档
        /// </summary>
        private System.IO.Stream stream;
        private IPageMaker m_PageMaker;

        private Document m_Doc;
        public Document pdfDoc
        {
            get { return m_Doc; }
        }

        private PdfWriter m_pdfWriter;
        public PdfWriter pdfWriter
        {
            get { return m_pdfWriter; }
        }

        public Rectangle DefaultPageSize { set; get; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public PDFCreater(string outputFile, IPdfPageEvent headerEvent, IPageMaker pageMaker)
        {
            m_PageMaker = pageMaker;
            DefaultPageSize = PageSize.A4;
            // The page is A4 with left and right margins of 40, a top margin of 110 and a bottom
            // margin of 20 points.
            m_Doc = new Document(DefaultPageSize, 40, 40, 110, 20);
            try
            {
                // FileMode.Create overwrites an existing file, and a failure to open it is
                // rethrown to the caller.
                stream = new System.IO.FileStream(outputFile, System.IO.FileMode.Create);
            }
            catch
            {
                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }
                throw;
            }

            //创建文档
            m_pdfWriter = PdfWriter.GetInstance(m_Doc, stream);
            // The page event is attached before Open, so it also receives events for the first
            // page.
            if (m_pdfWriter != null)
            {
                //建立事件
                m_pdfWriter.PageEvent = headerEvent;
                //标识时间
                m_Doc.AddCreationDate();
                // 打开PDF
                m_Doc.Open();
            }
        }

        /// <summary>
        /// 写入文件
        /// </summary>
        public string Save()
        {
            if (m_Doc == null)
            {
                return "没有创建文档对象";
            }
            string str;
            try
            {
                // Closing the document writes its remaining content to the stream, and any
                // exception becomes the returned message.
                m_Doc.Close();
                str = "";
            }
            catch (System.Exception ex)
            {
                str = ex.Message;
            }
            return str;
        }

        /// <summary>
        /// 生成页面
        /// </summary>
        public string CreatePages()
        {
            if (m_PageMaker == null)
            {
                return "没有设置PageMaker";
            }
            string s = m_PageMaker.PageMaker(this);
            // A non-empty result from the page maker counts as failure, and the output stream is
            // closed.
            if (!string.IsNullOrEmpty(s) && stream != null)//没有并且已经打开文件就关闭
            {
                stream.Close();
                stream.Dispose();
            }
            return s;
        }
    }
}
