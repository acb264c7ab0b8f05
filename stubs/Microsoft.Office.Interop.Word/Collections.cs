// Stand-in for Microsoft.Office.Interop.Word (Bookmarks, Fields, Tables, Rows, Cell, TablesOfContents): not the
// vendor's code; written from its callers. Collections are 1-based like Word's; enumerations work on a snapshot,
// so callers may delete content while they loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Word
{
    public class Bookmarks : IEnumerable<Bookmark>
    {
        readonly List<Bookmark> _items;
        internal Bookmarks(Document doc)
        {
            _items = doc.Toks.Where(t => t.Kind == TokKind.BmStart).Select(t => new Bookmark(doc, t)).ToList();
        }
        public int Count { get { return _items.Count; } }
        public IEnumerator<Bookmark> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class Bookmark
    {
        readonly Document _doc;
        readonly Tok _start;
        internal Bookmark(Document doc, Tok start) { _doc = doc; _start = start; }

        Tok End
        {
            get
            {
                int i = _doc.Toks.IndexOf(_start);
                return _doc.Toks.Skip(i + 1).FirstOrDefault(t => t.Kind == TokKind.BmEnd && t.Text == _start.Text) ?? _start;
            }
        }

        public string Name { get { return _start.Text; } }
        public Range Range { get { return new Range(_doc, _start, End); } }
        public void Select() { _doc.Application.Selection.Select(_doc, _start, End); }
    }

    public class Fields : IEnumerable<Field>
    {
        readonly List<Field> _items;
        internal Fields(Document doc)
        {
            _items = doc.Toks.Where(t => t.Kind == TokKind.Field).Select(t => new Field(doc, t)).ToList();
        }
        public int Count { get { return _items.Count; } }
        public IEnumerator<Field> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class Field
    {
        readonly Document _doc;
        readonly Tok _tok;
        internal Field(Document doc, Tok tok) { _doc = doc; _tok = tok; }
        public WdFieldType Type { get { return _tok.FieldType; } }
        public Range Result { get { return new Range(_doc, _tok, _tok, true); } }
    }

    public class Tables
    {
        readonly List<Table> _items;
        internal Tables(List<Table> items) { _items = items; }
        public int Count { get { return _items.Count; } }
        public Table this[int Index] { get { return At(_items, Index); } }

        internal static T At<T>(List<T> items, int index)
        {
            if (index < 1 || index > items.Count) throw new ArgumentOutOfRangeException("Index", "The requested member of the collection does not exist.");
            return items[index - 1];
        }
    }

    /// <summary>A table: consecutive rows, known by its first row.</summary>
    public class Table
    {
        readonly Document _doc;
        readonly Tok _first;
        internal Table(Document doc, Tok first) { _doc = doc; _first = first; }

        internal static List<Table> All(Document doc)
        {
            var list = new List<Table>();
            for (int i = 0; i < doc.Toks.Count; i++)
                if (doc.Toks[i].Kind == TokKind.RowStart)
                {
                    var t = new Table(doc, doc.Toks[i]);
                    list.Add(t);
                    i = t.EndIndex;
                }
            return list;
        }

        internal int StartIndex { get { return _doc.Toks.IndexOf(_first); } }
        internal int EndIndex { get { var rows = RowStarts(); return rows.Count == 0 ? -1 : _doc.RowEndOf(_doc.Toks.IndexOf(rows[rows.Count - 1])); } }

        List<Tok> RowStarts()
        {
            var rows = new List<Tok>();
            var toks = _doc.Toks;
            for (int i = StartIndex; i >= 0 && i < toks.Count && toks[i].Kind == TokKind.RowStart; )
            {
                rows.Add(toks[i]);
                i = _doc.RowEndOf(i) + 1;
                while (i < toks.Count && (toks[i].Kind == TokKind.BmStart || toks[i].Kind == TokKind.BmEnd)) i++;
            }
            return rows;
        }

        public Rows Rows { get { return new Rows(_doc, RowStarts()); } }

        public Cell Cell(int Row, int Column)
        {
            int rs = _doc.Toks.IndexOf(Tables.At(RowStarts(), Row)), re = _doc.RowEndOf(rs);
            var cells = _doc.Toks.Skip(rs).Take(re - rs).Where(t => t.Kind == TokKind.CellStart).ToList();
            Tok start = Tables.At(cells, Column);
            return new Cell(_doc, start, Column < cells.Count ? cells[Column] : _doc.Toks[re]);
        }
    }

    public class Rows
    {
        readonly Document _doc;
        readonly List<Tok> _starts;
        internal Rows(Document doc, List<Tok> starts) { _doc = doc; _starts = starts; }
        public int Count { get { return _starts.Count; } }
        public Row this[int Index] { get { return new Row(_doc, Tables.At(_starts, Index)); } }

        public void Delete()
        {
            foreach (Tok t in _starts)
            {
                int rs = _doc.Toks.IndexOf(t);
                if (rs >= 0) _doc.Toks.RemoveRange(rs, _doc.RowEndOf(rs) - rs + 1);
            }
        }
    }

    public class Row
    {
        readonly Document _doc;
        readonly Tok _start;
        internal Row(Document doc, Tok start) { _doc = doc; _start = start; }
        public void Select() { _doc.Application.Selection.Select(_doc, _start, _doc.Toks[_doc.RowEndOf(_doc.Toks.IndexOf(_start))]); }
    }

    public class Cell
    {
        readonly Document _doc;
        readonly Tok _start, _end;
        internal Cell(Document doc, Tok start, Tok end) { _doc = doc; _start = start; _end = end; }

        public Range Range { get { return new Range(_doc, _start, _end); } }
        public void Select() { _doc.Application.Selection.Select(_doc, _start, _end); }

        /// <summary>Merges MergeTo into this cell: its content moves to the end of this cell.</summary>
        public void Merge(Cell MergeTo)
        {
            int ia = _doc.Toks.IndexOf(MergeTo._start), ib = _doc.Toks.IndexOf(MergeTo._end);
            if (MergeTo._start == _start || ia < 0 || ib <= ia) return;
            var moved = _doc.Toks.GetRange(ia + 1, ib - ia - 1).Where(t => !t.IsStructure).ToList();
            _doc.Toks.RemoveAll(t => moved.Contains(t));
            _doc.Toks.InsertRange(_doc.Toks.IndexOf(_end), moved);
        }
    }

    public class TablesOfContents
    {
        readonly List<TableOfContents> _items;
        internal TablesOfContents(Document doc)
        {
            _items = doc.Toks.Where(t => t.Kind == TokKind.Field && t.FieldType == WdFieldType.wdFieldTOC)
                .Select(t => new TableOfContents()).ToList();
        }
        public int Count { get { return _items.Count; } }
        public TableOfContents this[int Index] { get { return Tables.At(_items, Index); } }
    }

    /// <summary>A table of contents. Its entries and page numbers are worked out whenever the TOC field is read or
    /// the document is written as PDF/HTML, so Update and UpdatePageNumbers have nothing left to do.</summary>
    public class TableOfContents
    {
        public void Update() { }
        public void UpdatePageNumbers() { }
    }
}
