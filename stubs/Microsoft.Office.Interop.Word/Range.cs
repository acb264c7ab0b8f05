// Stand-in for Microsoft.Office.Interop.Word (Range, Font, Selection): not the vendor's code; written from its
// callers. A range is the content between two tokens of the document (see Document.cs), or one field's result.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Word
{
    public class Range
    {
        readonly Document _doc;
        readonly Tok _a, _b;
        readonly bool _field;
        Font _font;

        internal Range(Document doc, Tok a, Tok b, bool field = false) { _doc = doc; _a = a; _b = b; _field = field; }

        public string Text
        {
            get
            {
                if (_field) return _doc.FieldText(_a);
                int ia = _doc.Toks.IndexOf(_a), ib = _doc.Toks.IndexOf(_b);
                return ia < 0 || ib <= ia ? "" : _doc.TextBetween(ia, ib);
            }
            set
            {
                if (_field) { if (_a.FieldType != WdFieldType.wdFieldTOC) _a.Text = value ?? ""; return; }
                _doc.Clear(_a, _b);
                _doc.InsertText(_a, value);
            }
        }

        /// <summary>Character format of the range (kept on the range object; the plain document has no formatting).</summary>
        public Font Font { get { return _font ?? (_font = new Font()); } }

        /// <summary>Tables that the range touches; for a field, the first table after the field.</summary>
        public Tables Tables
        {
            get
            {
                int ia = _doc.Toks.IndexOf(_a), ib = _field ? ia : _doc.Toks.IndexOf(_b);
                var all = Table.All(_doc);
                if (ia < 0) return new Tables(new List<Table>());
                if (_field) return new Tables(all.Where(t => t.StartIndex > ia).Take(1).ToList());
                return new Tables(all.Where(t => t.StartIndex <= ib && t.EndIndex >= ia).ToList());
            }
        }

        /// <summary>Table rows that the range touches.</summary>
        public Rows Rows
        {
            get
            {
                int ia = _doc.Toks.IndexOf(_a), ib = _field ? ia : _doc.Toks.IndexOf(_b);
                var rows = new List<Tok>();
                for (int i = 0; ia >= 0 && i < _doc.Toks.Count; i++)
                    if (_doc.Toks[i].Kind == TokKind.RowStart && i <= ib && _doc.RowEndOf(i) >= ia) rows.Add(_doc.Toks[i]);
                return new Rows(_doc, rows);
            }
        }
    }

    public class Font
    {
        public WdColor Color { get; set; }
        public WdUnderline Underline { get; set; }
        public WdColor UnderlineColor { get; set; }
        public float Size { get; set; } = 10.5f;
    }

    /// <summary>The application's selection: either a caret (insert after token; null = start of the document) or a
    /// range between two tokens, set by Bookmark/Row/Cell.Select().</summary>
    public class Selection
    {
        readonly Application _app;
        Document _doc;
        Tok _a, _b;
        bool _caret = true;

        internal Selection(Application app) { _app = app; }

        internal void Caret(Document doc, Tok after) { _doc = doc; _a = _b = after; _caret = true; }

        internal void Select(Document doc, Tok a, Tok b) { _app.ActiveDocument = _doc = doc; _a = a; _b = b; _caret = false; }

        Document Doc { get { if (_app.ActiveDocument != _doc) Caret(_app.ActiveDocument, null); return _doc; } }

        public Range Range { get { return new Range(Doc, _a, _b); } }

        /// <summary>Deletes the selected content (and the bookmark around it); the selection becomes a caret.</summary>
        public int Delete(ref object Unit, ref object Count)
        {
            Document doc = Doc;
            if (_caret || doc == null) return 0;
            doc.Clear(_a, _b);
            int ia = doc.Toks.IndexOf(_a);
            if (_b.Kind == TokKind.BmEnd) doc.Toks.Remove(_b);
            if (_a.Kind == TokKind.BmStart) { doc.Toks.Remove(_a); ia--; }
            Caret(doc, ia >= 0 ? doc.Toks[ia] : null);
            return 1;
        }

        /// <summary>Moves the caret to the end of the document.</summary>
        public int EndKey(ref object Unit, ref object Extend)
        {
            Document doc = Doc;
            Caret(doc, doc == null || doc.Toks.Count == 0 ? null : doc.Toks[doc.Toks.Count - 1]);
            return 0;
        }

        /// <summary>wdSectionBreakNextPage starts a new page; wdSectionBreakContinuous only ends the paragraph.</summary>
        public void InsertBreak(ref object Type)
        {
            var toks = new List<Tok>();
            if (Doc != null && !_caret) Caret(_doc, _b);
            if (Convert.ToInt32(Type) == (int)WdBreakType.wdSectionBreakNextPage) toks.Add(new Tok(TokKind.Page));
            else if (_a != null && _a.Kind == TokKind.Text) toks.Add(new Tok(TokKind.Para));
            Insert(toks);
        }

        /// <summary>Inserts the content of another document at the caret.</summary>
        public void InsertFile(string FileName, ref object Range, ref object ConfirmConversions, ref object Link, ref object Attachment)
        {
            Insert(Document.Parse(DocumentText.Read(FileName)));
        }

        void Insert(List<Tok> toks)
        {
            Document doc = Doc;
            if (!_caret) Caret(doc, _b);
            doc.Toks.InsertRange(_a == null ? 0 : doc.Toks.IndexOf(_a) + 1, toks);
            if (toks.Count > 0) Caret(doc, toks[toks.Count - 1]);
        }

        /// <summary>Inserts empty rows (with as many cells) below the row of the selection.</summary>
        public void InsertRowsBelow(ref object NumRows)
        {
            Document doc = Doc;
            int rs = doc.RowAt(doc.Toks.IndexOf(_a));
            if (rs < 0) throw new InvalidOperationException("The selection is not in a table.");
            int re = doc.RowEndOf(rs), cells = doc.Toks.Skip(rs).Take(re - rs).Count(t => t.Kind == TokKind.CellStart);
            var add = new List<Tok>();
            for (int r = 0; r < Convert.ToInt32(NumRows); r++)
            {
                add.Add(new Tok(TokKind.RowStart));
                for (int c = 0; c < cells; c++) add.Add(new Tok(TokKind.CellStart));
                add.Add(new Tok(TokKind.RowEnd));
            }
            doc.Toks.InsertRange(re + 1, add);
        }
    }
}
