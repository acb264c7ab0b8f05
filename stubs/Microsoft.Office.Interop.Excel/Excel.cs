// Stand-in for Microsoft.Office.Interop.Excel: not the vendor's code; only what Common_Word.excel2Pdf calls.
// Workbooks.Open reads the file as text: a text/CSV file line by line, an .xlsx by its shared strings, a binary .xls
// by its runs of readable text. Workbook.ExportAsFixedFormat(xlTypePDF) writes those lines as a PDF (iTextSharp;
// CJK font from PRILERIA_PDF_FONT, else WenQuanYi Micro Hei, else STSong-Light).
// No type here shares a name with a Word type that callers use unqualified (CreateZWFile imports both namespaces).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlFixedFormatType { xlTypePDF = 0 }

    public class Application
    {
        public bool ScreenUpdating { get; set; }
        public bool DisplayAlerts { get; set; }
        public Workbooks Workbooks { get; } = new Workbooks();
        public void Quit() { }
    }

    /// <summary>The coclass that callers create with new ApplicationClass().</summary>
    public class ApplicationClass : Application { }

    public class Workbooks
    {
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            return new Workbook(Filename);
        }
    }

    public class Workbook
    {
        readonly List<string> _lines;

        internal Workbook(string path)
        {
            byte[] b = File.ReadAllBytes(path);
            if (b.Length > 1 && b[0] == 'P' && b[1] == 'K')
                using (var zip = ZipFile.OpenRead(path))
                {
                    var entry = zip.GetEntry("xl/sharedStrings.xml");
                    _lines = entry == null ? new List<string>()
                        : XDocument.Load(entry.Open()).Descendants().Where(e => e.Name.LocalName == "si").Select(e => e.Value).ToList();
                }
            else if (Array.IndexOf(b, (byte)0) >= 0)
                _lines = Regex.Matches(Encoding.Unicode.GetString(b) + "\n" + Encoding.GetEncoding(28591).GetString(b), @"[\u4e00-\u9fff\u3000-\u303f\uff01-\uff5e]{2,}|[\u0020-\u007e]{6,}")
                    .Cast<Match>().Select(m => m.Value.Trim()).Where(s => s.Length > 1 && !AsciiPairs(s)).ToList();
            else
                _lines = new StreamReader(new MemoryStream(b), Encoding.UTF8, true).ReadToEnd().Replace("\r\n", "\n").Split('\n').ToList();
        }

        /// <summary>True when most characters are two ASCII bytes read as one UTF-16 character (not real text).</summary>
        static bool AsciiPairs(string s)
        {
            return s.Count(c => c > 0xff && (c & 0xff) >= 0x20 && (c & 0xff) < 0x7f && (c >> 8) >= 0x20 && (c >> 8) < 0x7f) * 2 > s.Length;
        }

        public void ExportAsFixedFormat(XlFixedFormatType Type, object Filename, object Quality, object IncludeDocProperties,
            object IgnorePrintAreas, object From, object To, object OpenAfterPublish, object FixedFormatExtClassPtr)
        {
            string spec = Environment.GetEnvironmentVariable("PRILERIA_PDF_FONT");
            if (string.IsNullOrEmpty(spec)) spec = "/usr/share/fonts/truetype/wqy/wqy-microhei.ttc,0";
            BaseFont bf = File.Exists(Regex.Replace(spec, @",\d+$", "")) ? BaseFont.CreateFont(spec, BaseFont.IDENTITY_H, BaseFont.EMBEDDED)
                : BaseFont.CreateFont("STSong-Light", "UniGB-UCS2-H", BaseFont.NOT_EMBEDDED);
            var font = new iTextSharp.text.Font(bf, 10.5f);
            using (var fs = new FileStream(Convert.ToString(Filename), FileMode.Create))
            {
                var pdf = new Document(PageSize.A4, 56, 56, 56, 56);
                PdfWriter.GetInstance(pdf, fs);
                pdf.Open();
                pdf.Add(new Paragraph(" ", font));
                foreach (string line in _lines) pdf.Add(new Paragraph(line.Replace('\t', ' '), font));
                pdf.Close();
            }
        }

        public void Close(object SaveChanges, object Filename, object RouteWorkbook) { }
    }
}
