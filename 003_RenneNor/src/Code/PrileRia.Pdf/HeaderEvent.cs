using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PrileRia.Pdf
{
    /// <summary>
    /// 报表的页眉页脚：报表名称、工程名称、标段、表号和“第n页 共m页”，内容取自 TableHeader
    /// </summary>
    public class HeaderEvent : PdfPageEventHelper
    {
        public override void OnEndPage(PdfWriter writer, Document document)
        {
            if (!TableHeader.is插入表头模板)
            {
                return;
            }
            Rectangle page = document.PageSize;
            float f宽 = page.Width;
            float f高 = page.Height;
            if (TableHeader.is横向打印 && f宽 < f高)
            {
                //横向页面：按旋转后的宽高排版
                f宽 = page.Height;
                f高 = page.Width;
            }
            BaseFont bf = ITextPdfHelper.DefaultBaseFont;
            PdfContentByte cb = writer.DirectContent;
            string str工程名称 = string.IsNullOrEmpty(TableHeader.当前单位工程名称) ? TableHeader.工程名称 : TableHeader.当前单位工程名称;

            #region 页眉
            ColumnText.ShowTextAligned(cb, Element.ALIGN_CENTER, new Phrase(TableHeader.当前报表名称, ITextPdfHelper.GetFont(16, Font.BOLD)), f宽 / 2, f高 - 50, 0);
            if (!string.IsNullOrEmpty(TableHeader.当前报表副标题名称))
            {
                ColumnText.ShowTextAligned(cb, Element.ALIGN_CENTER, new Phrase(TableHeader.当前报表副标题名称, ITextPdfHelper.GetFont(10)), f宽 / 2, f高 - 68, 0);
            }
            ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, new Phrase("工程名称：" + str工程名称, ITextPdfHelper.GetFont(10)), document.LeftMargin, f高 - 95, 0);
            ColumnText.ShowTextAligned(cb, Element.ALIGN_RIGHT, new Phrase("标段：" + TableHeader.标段编号, ITextPdfHelper.GetFont(10)), f宽 - document.RightMargin, f高 - 95, 0);
            #endregion

            #region 页脚
            ColumnText.ShowTextAligned(cb, Element.ALIGN_LEFT, new Phrase(TableHeader.Str页脚内容, ITextPdfHelper.GetFont(10)), document.LeftMargin, 8, 0);
            string str页码 = string.Format("第{0}页 ", writer.PageNumber - TableHeader.i当前文档页数 + 1);
            float f页码宽 = bf.GetWidthPoint(str页码, 10);
            float x = f宽 - document.RightMargin - 80;
            cb.BeginText();
            cb.SetFontAndSize(bf, 10);
            cb.SetTextMatrix(x - f页码宽, 8);
            cb.ShowText(str页码);
            cb.EndText();
            if (TableHeader.当前总页数模板 != null)
            {
                cb.AddTemplate(TableHeader.当前总页数模板, x, 6);
            }
            #endregion
        }
    }
}
