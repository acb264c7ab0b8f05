/*
 * Declares one contract: an implementer turns a given PDFCreater into a string result.
 */
namespace PrileRia.Pdf.TextSharp
{
    public interface IPageMaker
    {
        string PageMaker(PDFCreater pdfCreater);
    }
}
