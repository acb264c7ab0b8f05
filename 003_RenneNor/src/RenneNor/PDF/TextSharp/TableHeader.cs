/*
 * Defines BidKind, a four-valued enumeration whose zero member 未知 is what an unassigned BidKind
 * holds by default.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PrileRia.Pdf
{
    public enum BidKind { 未知 = 0, 招标 = 1, 投标 = 2, 标底 = 3 }; 
}
