// Stand-in for Word's file reading, PDF export and HTML export: not the vendor's code. PDF is written with
// iTextSharp (CJK font from PRILERIA_PDF_FONT, else WenQuanYi Micro Hei, else STSong-Light).
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfDocument = iTextSharp.text.Document;
using PdfFont = iTextSharp.text.Font;

namespace Microsoft.Office.Interop.Word
{
    /// <summary>Reads a file as document text (see Document.cs for the plain format).</summary>
    internal static class DocumentText
    {
        public static string Read(string path)
        {
            byte[] b = File.ReadAllBytes(path);
            if (b.Length > 1 && b[0] == 'P' && b[1] == 'K')
                using (var zip = ZipFile.OpenRead(path))
                {
                    var entry = zip.GetEntry("word/document.xml");
                    if (entry == null) return "";
                    XNamespace w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
                    var xml = XDocument.Load(entry.Open());
                    return string.Join("\n", xml.Descendants(w + "p").Select(p => string.Concat(p.Descendants(w + "t").Select(t => t.Value))));
                }
            if (Array.IndexOf(b, (byte)0) >= 0)
                return string.Join("\n", Regex.Matches(Encoding.Unicode.GetString(b), @"[\u4e00-\u9fff\u3000-\u303f\uff01-\uff5e\u0020-\u007e]{4,}")
                    .Cast<Match>().Select(m => m.Value.Trim()).Where(s => s.Length >= 4 && s.Count(c => c > 0xff && (c & 0xff) >= 0x20
                    && (c & 0xff) < 0x7f && (c >> 8) >= 0x20 && (c >> 8) < 0x7f) * 2 <= s.Length));   // not ASCII read as UTF-16
            string text = new StreamReader(new MemoryStream(b), Encoding.UTF8, true).ReadToEnd();
            if (!Regex.IsMatch(text, @"^\s*<(!DOCTYPE|html)", RegexOptions.IgnoreCase)) return text;
            text = Regex.Replace(text, @"<(script|style)[\s\S]*?</\1>", "", RegexOptions.IgnoreCase);
            text = Regex.Replace(Regex.Replace(text, @"\s+", " "), @"</(p|div|h\d|li|tr|table|td|th)>|<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            text = WebUtility.HtmlDecode(Regex.Replace(text, @"<[^>]*>", ""));
            return string.Join("\n", text.Split('\n').Select(l => l.Trim()));
        }
    }

    internal static class DocumentOutput
    {
        /// <summary>A printed block: Level 0 paragraph, 1..n heading, -1 page break, -2 table.</summary>
        class Block
        {
            public int Level;
            public string Text = "";
            public List<List<string>> Rows;
        }

        static BaseFont _font, _symbols;
        const string Symbols = "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";

        static List<Block> Blocks(Document doc, List<KeyValuePair<string, int>> toc)
        {
            var list = new List<Block>();
            var p = new StringBuilder();
            List<List<string>> rows = null;
            List<string> row = null;
            StringBuilder cell = null;
            Action flush = () =>
            {
                if (rows != null) { list.Add(new Block { Level = -2, Rows = rows }); rows = null; }
                if (p.Length == 0) return;
                string s = p.ToString();
                int lv = s.Length - s.TrimStart('#').Length;
                list.Add(new Block { Level = lv, Text = s.Substring(lv).Trim() });
                p.Clear();
            };
            foreach (Tok t in doc.Toks)
            {
                switch (t.Kind)
                {
                    case TokKind.Text:
                    case TokKind.Field:
                        if (t.FieldType == WdFieldType.wdFieldEmbed) break;     // an object anchor: nothing printed
                        if (row != null) { cell.Append(t.Text); break; }
                        if (rows != null) flush();
                        if (t.FieldType != WdFieldType.wdFieldTOC || t.Kind == TokKind.Text) { p.Append(t.Text); break; }
                        flush();
                        list.AddRange(toc.Select(e => new Block { Text = e.Key + " …… " + e.Value }));
                        break;
                    case TokKind.Para:
                        if (p.Length == 0 && rows == null) list.Add(new Block());
                        flush();
                        break;
                    case TokKind.Page: flush(); list.Add(new Block { Level = -1 }); break;
                    case TokKind.RowStart: if (p.Length > 0) flush(); row = new List<string>(); rows = rows ?? new List<List<string>>(); break;
                    case TokKind.CellStart: if (cell != null) row.Add(cell.ToString()); cell = new StringBuilder(); break;
                    case TokKind.RowEnd: row.Add(cell.ToString()); rows.Add(row); row = null; cell = null; break;
                }
            }
            flush();
            return list;
        }

        static bool HasToc(Document doc) { return doc.Toks.Any(t => t.Kind == TokKind.Field && t.FieldType == WdFieldType.wdFieldTOC); }

        /// <summary>Headings with the page each lands on (a trial PDF with the table of contents in place).</summary>
        internal static List<KeyValuePair<string, int>> TocEntries(Document doc)
        {
            var heads = Blocks(doc, new List<KeyValuePair<string, int>>()).Where(b => b.Level > 0)
                .Select(b => new KeyValuePair<string, int>(b.Text, 0)).ToList();
            return Render(new MemoryStream(), Blocks(doc, heads));
        }

        internal static void WritePdf(Document doc, string path)
        {
            var blocks = Blocks(doc, HasToc(doc) ? TocEntries(doc) : new List<KeyValuePair<string, int>>());
            using (var fs = new FileStream(path, FileMode.Create)) Render(fs, blocks);
        }

        internal static BaseFont CjkFont()
        {
            if (_font != null) return _font;
            string spec = Environment.GetEnvironmentVariable("PRILERIA_PDF_FONT");
            if (string.IsNullOrEmpty(spec)) spec = "/usr/share/fonts/truetype/wqy/wqy-microhei.ttc,0";
            string file = Regex.Replace(spec, @",\d+$", "");
            _font = File.Exists(file) ? BaseFont.CreateFont(spec, BaseFont.IDENTITY_H, BaseFont.EMBEDDED)
                : BaseFont.CreateFont("STSong-Light", "UniGB-UCS2-H", BaseFont.NOT_EMBEDDED);
            return _font;
        }

        static List<KeyValuePair<string, int>> Render(Stream s, List<Block> blocks)
        {
            var pdf = new PdfDocument(PageSize.A4, 56, 56, 56, 56);
            var pages = new HeadingPages();
            PdfWriter.GetInstance(pdf, s).PageEvent = pages;
            pdf.Open();
            Func<string, float, int, Phrase> text = (t, size, style) =>
            {
                var sel = new FontSelector();       // glyphs the CJK font lacks (☑, ☐) come from DejaVu Sans when present
                sel.AddFont(new PdfFont(CjkFont(), size, style));
                if (File.Exists(Symbols)) sel.AddFont(new PdfFont(_symbols ?? (_symbols = BaseFont.CreateFont(Symbols, BaseFont.IDENTITY_H, BaseFont.EMBEDDED)), size, style));
                return sel.Process(t.Length == 0 ? " " : t);
            };
            int added = 0;
            foreach (Block b in blocks)
            {
                if (b.Level == -1) { pdf.NewPage(); continue; }
                added++;
                if (b.Level == -2)
                {
                    int cols = b.Rows.Max(r => r.Count);
                    var table = new PdfPTable(cols) { WidthPercentage = 100 };
                    foreach (var r in b.Rows)
                        for (int c = 0; c < cols; c++) table.AddCell(text(c < r.Count ? r[c] : "", 10.5f, 0));
                    pdf.Add(table);
                    continue;
                }
                var phrase = text(b.Text, b.Level == 0 ? 10.5f : b.Level == 1 ? 16f : 13f, b.Level == 0 ? 0 : PdfFont.BOLD);
                if (b.Level > 0) ((Chunk)phrase[0]).SetGenericTag(pages.Add(b.Text));
                pdf.Add(new Paragraph(phrase));
            }
            if (added == 0) pdf.Add(new Paragraph(text(" ", 10.5f, 0)));
            pdf.Close();
            return pages.Heads.Select(h => new KeyValuePair<string, int>(h.Key, pages.Page[h.Value])).ToList();
        }

        /// <summary>Notes the page on which each heading is printed (through the heading's generic tag).</summary>
        class HeadingPages : PdfPageEventHelper
        {
            public readonly List<KeyValuePair<string, string>> Heads = new List<KeyValuePair<string, string>>();
            public readonly Dictionary<string, int> Page = new Dictionary<string, int>();
            public string Add(string title) { Heads.Add(new KeyValuePair<string, string>(title, "h" + Heads.Count)); return "h" + (Heads.Count - 1); }
            public override void OnGenericTag(PdfWriter writer, PdfDocument document, iTextSharp.text.Rectangle rect, string text)
            {
                if (!Page.ContainsKey(text)) Page[text] = writer.PageNumber;
            }
        }

        static string Enc(string s) { return s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;"); }

        internal static string Html(Document doc)
        {
            var sb = new StringBuilder("<html><head><meta charset=\"utf-8\"></head><body>\n");
            foreach (Block b in Blocks(doc, HasToc(doc) ? TocEntries(doc) : new List<KeyValuePair<string, int>>()))
            {
                if (b.Level == -1) sb.Append("<p style=\"page-break-before:always\"></p>\n");
                else if (b.Level == -2)
                    sb.Append("<table border=\"1\">\n" + string.Concat(b.Rows.Select(r => "<tr>" +
                        string.Concat(r.Select(c => "<td>" + Enc(c) + "</td>")) + "</tr>\n")) + "</table>\n");
                else
                {
                    string tag = b.Level == 0 ? "p" : "h" + Math.Min(b.Level, 6);
                    sb.Append("<" + tag + ">" + Enc(b.Text) + "</" + tag + ">\n");
                }
            }
            return sb.Append("</body></html>\n").ToString();
        }
    }
}
