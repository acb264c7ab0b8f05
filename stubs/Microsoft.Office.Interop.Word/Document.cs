// Stand-in for Microsoft.Office.Interop.Word.Document: not the vendor's code; written from its callers.
//
// Document format of this stand-in (what Documents.Open reads and SaveAs(wdFormatDocument) writes):
// a UTF-8 text file, one paragraph per line.
//   # Title / ## Title           heading (level 1/2); the table of contents lists the headings
//   | cell | cell | cell |      table row; consecutive rows form one table (Tables[1] is the first one)
//   {{TOC}}                      table-of-contents field (wdFieldTOC); its Result.Text is "title\tpage\r" per heading
//   {{FIELD:text}}               form text field (wdFieldFormTextInput) whose Result.Text is "text"
//   {{EMBED:text}}               embedded-object field (wdFieldEmbed); Result.Tables[1] is the next table after it;
//                                not printed in PDF/HTML
//   [[BM:name]]...[[/BM:name]]   bookmark; it may cover part of a line or cell, several lines or whole table rows
//   [[PAGE]]                     page break (what InsertBreak(wdSectionBreakNextPage) writes)
// Range.Text reads paragraphs ending in "\r" and cells separated by "\t". Selection.EndKey moves to the end of the
// document. PDF pages are A4; the TOC page numbers are those of a trial PDF of the same document.
// A line that holds only bookmark or page markers adds no paragraph, so markers on their own lines around table rows
// keep those rows in one table. Other files are read as text: .docx (word/document.xml paragraphs), HTML (tags
// stripped) and binary .doc (UTF-16 text runs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Word
{
    internal enum TokKind { Text, Para, Page, BmStart, BmEnd, Field, RowStart, CellStart, RowEnd }

    /// <summary>One piece of the document: text, a paragraph end, a marker or a table boundary.</summary>
    internal class Tok
    {
        public TokKind Kind;
        public string Text;
        public WdFieldType FieldType;
        public Tok(TokKind kind, string text = null) { Kind = kind; Text = text; }
        public bool IsStructure { get { return Kind == TokKind.RowStart || Kind == TokKind.CellStart || Kind == TokKind.RowEnd; } }
    }

    public class Document
    {
        static readonly Regex Marker = new Regex(@"\[\[(/?)BM:(.*?)\]\]|\{\{(FIELD|EMBED):(.*?)\}\}|\{\{TOC\}\}|\[\[PAGE\]\]");
        internal readonly List<Tok> Toks;
        readonly Application _app;

        internal Document(Application app, string path)
        {
            _app = app;
            Toks = Parse(DocumentText.Read(path));
        }

        public Application Application { get { return _app; } }
        public Window ActiveWindow { get; } = new Window();
        public Bookmarks Bookmarks { get { return new Bookmarks(this); } }
        public Fields Fields { get { return new Fields(this); } }
        public Tables Tables { get { return new Tables(Table.All(this)); } }
        public TablesOfContents TablesOfContents { get { return new TablesOfContents(this); } }

        public void Activate() { _app.ActiveDocument = this; _app.Selection.Caret(this, null); }

        public void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password,
            ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts,
            ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding,
            ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks)
        {
            SaveAs(FileName, FileFormat);
        }

        public void SaveAs(object FileName, object FileFormat)
        {
            string path = Convert.ToString(FileName);
            int format = FileFormat == null || FileFormat is System.Reflection.Missing ? 0 : Convert.ToInt32(FileFormat);
            if (format == (int)WdSaveFormat.wdFormatPDF)
                DocumentOutput.WritePdf(this, path);
            else if (format == (int)WdSaveFormat.wdFormatFilteredHTML)
                File.WriteAllText(path, DocumentOutput.Html(this), new UTF8Encoding(false));
            else
                File.WriteAllText(path, Serialize(), new UTF8Encoding(false));
        }

        public void ExportAsFixedFormat(string OutputFileName, WdExportFormat ExportFormat, bool OpenAfterExport,
            WdExportOptimizeFor OptimizeFor, WdExportRange Range, int From, int To, WdExportItem Item, bool IncludeDocProps,
            bool KeepIRM, WdExportCreateBookmarks CreateBookmarks, bool DocStructureTags, bool BitmapMissingFonts,
            bool UseISO19005_1, ref object FixedFormatExtClassPtr)
        {
            DocumentOutput.WritePdf(this, OutputFileName);
        }

        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            if (_app.ActiveDocument == this) _app.ActiveDocument = null;
        }

        #region format
        internal static List<Tok> Parse(string content)
        {
            var toks = new List<Tok>();
            if (content.Length == 0) return toks;
            foreach (string line in content.Replace("\r\n", "\n").Replace('\r', '\n').TrimEnd('\n').Split('\n'))
            {
                if (line.Trim().StartsWith("|"))
                {
                    string body = line.Trim().Substring(1);
                    if (body.EndsWith("|")) body = body.Substring(0, body.Length - 1);
                    toks.Add(new Tok(TokKind.RowStart));
                    foreach (string cell in body.Split('|'))
                    {
                        toks.Add(new Tok(TokKind.CellStart));
                        ParseInline(cell.Trim(), toks);
                    }
                    toks.Add(new Tok(TokKind.RowEnd));
                }
                else if (ParseInline(line, toks) || line.Length == 0)
                    toks.Add(new Tok(TokKind.Para));
            }
            return toks;
        }

        /// <summary>Adds the tokens of one line; true when the line has more than bookmark/page markers.</summary>
        internal static bool ParseInline(string s, List<Tok> toks)
        {
            bool content = false;
            int pos = 0;
            foreach (Match m in Marker.Matches(s))
            {
                if (m.Index > pos) { toks.Add(new Tok(TokKind.Text, s.Substring(pos, m.Index - pos))); content = true; }
                pos = m.Index + m.Length;
                if (m.Groups[2].Success)
                    toks.Add(new Tok(m.Groups[1].Value == "/" ? TokKind.BmEnd : TokKind.BmStart, m.Groups[2].Value));
                else if (m.Value == "[[PAGE]]")
                    toks.Add(new Tok(TokKind.Page));
                else
                {
                    var f = new Tok(TokKind.Field, m.Groups[4].Value);
                    f.FieldType = m.Value == "{{TOC}}" ? WdFieldType.wdFieldTOC
                        : m.Groups[3].Value == "EMBED" ? WdFieldType.wdFieldEmbed : WdFieldType.wdFieldFormTextInput;
                    toks.Add(f);
                    content = true;
                }
            }
            if (pos < s.Length) { toks.Add(new Tok(TokKind.Text, s.Substring(pos))); content = true; }
            return content;
        }

        internal string Serialize()
        {
            var sb = new StringBuilder();
            bool inRow = false;
            Action newLine = () => { if (sb.Length > 0 && sb[sb.Length - 1] != '\n') sb.Append('\n'); };
            foreach (Tok t in Toks)
            {
                string text = inRow ? (t.Text ?? "").Replace('|', '｜').Replace('\r', ' ').Replace('\n', ' ') : t.Text;
                switch (t.Kind)
                {
                    case TokKind.Text: sb.Append(text); break;
                    case TokKind.Para: sb.Append('\n'); break;
                    case TokKind.Page: newLine(); sb.Append("[[PAGE]]\n"); break;
                    case TokKind.BmStart: sb.Append("[[BM:" + t.Text + "]]"); break;
                    case TokKind.BmEnd: sb.Append("[[/BM:" + t.Text + "]]"); break;
                    case TokKind.Field:
                        sb.Append(t.FieldType == WdFieldType.wdFieldTOC ? "{{TOC}}"
                            : (t.FieldType == WdFieldType.wdFieldEmbed ? "{{EMBED:" : "{{FIELD:") + text + "}}");
                        break;
                    case TokKind.RowStart: newLine(); sb.Append('|'); inRow = true; break;
                    case TokKind.CellStart: sb.Append(sb[sb.Length - 1] == '|' ? " " : " | "); break;
                    case TokKind.RowEnd: sb.Append(" |\n"); inRow = false; break;
                }
            }
            return sb.ToString();
        }
        #endregion

        #region helpers used by Range, Selection and the collections
        /// <summary>Index of the RowStart of the row that holds index i, or -1.</summary>
        internal int RowAt(int i)
        {
            for (int k = i; k >= 0; k--)
            {
                if (Toks[k].Kind == TokKind.RowStart) return k;
                if (k != i && (Toks[k].Kind == TokKind.RowEnd || Toks[k].Kind == TokKind.Para)) return -1;
            }
            return -1;
        }

        internal int RowEndOf(int rowStart) { return Toks.FindIndex(rowStart, t => t.Kind == TokKind.RowEnd); }

        /// <summary>Removes the content between the tokens a and b (exclusive): whole table rows inside, then the rest
        /// except table boundaries, so a partly covered table keeps its shape.</summary>
        internal void Clear(Tok a, Tok b)
        {
            int ia = Toks.IndexOf(a), ib = Toks.IndexOf(b);
            if (ia < 0 || ib < 0) return;
            for (int i = ib - 1; i > ia; i--)
            {
                if (Toks[i].Kind != TokKind.RowEnd) continue;
                int rs = RowAt(i);
                if (rs > ia) { Toks.RemoveRange(rs, i - rs + 1); ib -= i - rs + 1; i = rs; }
            }
            for (int i = ib - 1; i > ia; i--)
                if (!Toks[i].IsStructure) Toks.RemoveAt(i);
        }

        /// <summary>Inserts text (paragraph marks become paragraphs; in a table cell, spaces) after token a.</summary>
        internal void InsertText(Tok a, string text)
        {
            int ia = Toks.IndexOf(a);
            if (ia < 0 || string.IsNullOrEmpty(text)) return;
            string[] parts = text.Replace("\r\n", "\r").Split('\r', '\n', '\v');
            if (RowAt(ia) >= 0) parts = new[] { string.Join(" ", parts) };
            var add = new List<Tok>();
            for (int i = 0; i < parts.Length; i++)
            {
                if (i > 0) add.Add(new Tok(TokKind.Para));
                if (parts[i].Length > 0) add.Add(new Tok(TokKind.Text, parts[i]));
            }
            Toks.InsertRange(ia + 1, add);
        }

        /// <summary>Text of the document between two indexes (exclusive), as Word shows it in Range.Text.</summary>
        internal string TextBetween(int ia, int ib)
        {
            var sb = new StringBuilder();
            for (int i = ia + 1; i < ib; i++)
            {
                Tok t = Toks[i];
                if (t.Kind == TokKind.Text) sb.Append(t.Text);
                else if (t.Kind == TokKind.Field) sb.Append(FieldText(t));
                else if (t.Kind == TokKind.Para || t.Kind == TokKind.RowEnd) sb.Append('\r');
                else if (t.Kind == TokKind.CellStart && Toks[i - 1].Kind != TokKind.RowStart) sb.Append('\t');
            }
            return sb.ToString();
        }

        internal string FieldText(Tok f)
        {
            if (f.FieldType != WdFieldType.wdFieldTOC) return f.Text;
            var sb = new StringBuilder();
            foreach (var e in DocumentOutput.TocEntries(this)) sb.Append(e.Key + "\t" + e.Value + "\r");
            return sb.ToString();
        }
        #endregion
    }
}
