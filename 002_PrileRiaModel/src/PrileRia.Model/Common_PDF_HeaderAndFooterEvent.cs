using System;
using System.Collections.Generic;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PrileRia.Model
{
    /// <summary>
    /// PDF 页脚事件：每页底部居中写“第n页 共m页”，“m页”写在模板 tpl 中，关闭文档时填入
    /// </summary>
    public class Common_PDF_HeaderAndFooterEvent : PdfPageEventHelper
    {
        #region 字段

        /// <summary>
        /// 总页数模板（关闭文档时写入总页数）
        /// </summary>
        [ThreadStatic]
        public static PdfTemplate tpl;

        /// <summary>
        /// 是否给页码加边框
        /// </summary>
        public static bool PAGE_NUMBER_BORDER = false;

        /// <summary>
        /// The page-number font size is 10 pt, which also sets the height of the optional border.
        /// </summary>
        private const float FONT_SIZE = 10f;
        /// <summary>
        /// [ThreadStatic] fields start as null or 0 on each thread, so the list is created lazily
        /// in both handlers. PDFs built on different threads do not share this state.
        /// </summary>
        [ThreadStatic]
        private static List<PdfTemplate> m_Templates;
        [ThreadStatic]
        private static PdfWriter m_Writer;
        [ThreadStatic]
        private static int m_Page;

        #endregion

        /// <summary>
        /// 页结束：写页码（同一页只写一次，文档可能注册了多个本事件）
        /// </summary>
        public override void OnEndPage(PdfWriter writer, Document document)
        {
            if (m_Templates == null) m_Templates = new List<PdfTemplate>();
            // The number is drawn once per page, even if the event is registered more than once on
            // the same writer.
            if (writer == m_Writer && writer.PageNumber == m_Page) return;
            // A different writer means a new document, so templates from the previous one are
            // dropped.
            if (writer != m_Writer) m_Templates.Clear();
            m_Writer = writer;
            m_Page = writer.PageNumber;
            // One template is shared by every page of a document. It stays blank until
            // OnCloseDocument writes the total into it.
            if (tpl == null) tpl = writer.DirectContent.CreateTemplate(100, 100);
            if (!m_Templates.Contains(tpl)) m_Templates.Add(tpl);

            BaseFont bf = PrileRia.Pdf.ITextPdfHelper.DefaultBaseFont;
            string strLeft = "第" + writer.PageNumber + "页 共";
            float wLeft = bf.GetWidthPoint(strLeft, FONT_SIZE);
            // Room for the total is reserved at the width of "00页". The centring therefore fits
            // totals of up to two digits, and a three-digit total extends to the right.
            float wAll = wLeft + bf.GetWidthPoint("00页", FONT_SIZE);
            Rectangle page = document.PageSize;
            // The text is centred horizontally. For example, on A4 (0 to 595 pt) with wAll = 80, x
            // = 257.5, and the baseline sits 20 pt above the bottom edge.
            float x = (page.Left + page.Right - wAll) / 2;
            float y = page.Bottom + 20;

            PdfContentByte cb = writer.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(bf, FONT_SIZE);
            cb.SetTextMatrix(x, y);
            cb.ShowText(strLeft);
            cb.EndText();
            cb.AddTemplate(tpl, x + wLeft, y);
            if (PAGE_NUMBER_BORDER)
            {
                cb.Rectangle(x - 4, y - 4, wAll + 8, FONT_SIZE + 8);
                cb.Stroke();
            }
        }

        /// <summary>
        /// 关闭文档：在所有用过的模板中写入“总页数页”
        /// </summary>
        public override void OnCloseDocument(PdfWriter writer, Document document)
        {
            if (m_Templates == null) m_Templates = new List<PdfTemplate>();
            if (tpl != null && !m_Templates.Contains(tpl)) m_Templates.Add(tpl);
            foreach (PdfTemplate t in m_Templates)
            {
                t.BeginText();
                t.SetFontAndSize(PrileRia.Pdf.ITextPdfHelper.DefaultBaseFont, FONT_SIZE);
                t.SetTextMatrix(0, 0);
                // At close, PageNumber is one past the last page, hence the -1. For example, a
                // 12-page document gives 13 - 1 = 12.
                t.ShowText((writer.PageNumber - 1) + "页");
                t.EndText();
            }
            // Reset so the next document on this thread starts with a fresh template.
            m_Templates.Clear();
            tpl = null;
            m_Writer = null;
        }
    }
}
