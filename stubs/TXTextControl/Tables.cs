// Stand-in for the commercial text control's tables: Tables, Table, TableColumn, the rows, columns and
// cells with their collections, and TableEventArgs. A table is a run of whole lines of the text: each line
// a row, its cells split by tabs; the column widths (twips) are kept beside it, grid lines drawn over it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TXTextControl
{
    public class Tables
    {
        internal readonly TextControl tx;
        internal readonly List<Table> list = new List<Table>();
        readonly List<Panel> lines = new List<Panel>();     // grid lines on screen
        bool gridLines = true;

        internal Tables(TextControl tx) { this.tx = tx; }

        public bool GridLines { get { return gridLines; } set { gridLines = value; tx.ShowObjects(); } }

        /// <summary>Asks for the rows and columns and puts the table on lines of its own at the caret (not inside a table); false on Cancel.</summary>
        public bool Add()
        {
            if (GetItem() != null) return false;
            int rows = 3, cols = 3;
            if (!tx.TableSizeDialog(ref rows, ref cols)) return false;
            int c = tx.SelectionStart;
            string text = tx.Text, row = new string('\t', cols - 1), body = row;
            for (int i = 1; i < rows; i++) body += "\n" + row;
            string pre = c > 0 && text[c - 1] != '\n' ? "\n" : "";
            string post = c < text.Length && text[c] == '\n' ? "" : "\n";
            tx.ObjEdit(c, 0, pre + body + post);
            var t = new Table(this, c + pre.Length, body.Length);
            for (int i = 0; i < cols; i++) t.widths.Add(8640 / cols);
            list.Add(t);
            tx.Select(t.pos, 0);
            tx.RaiseTableCreated(t);
            return true;
        }

        /// <summary>The table at the caret, or null.</summary>
        public Table GetItem()
        {
            tx.SyncObjects();
            int c = tx.SelectionStart;
            return list.Find(t => t.pos <= c && c <= t.pos + t.len);
        }

        /// <summary>Removes the table at the caret.</summary>
        public bool Remove()
        {
            Table t = GetItem();
            if (t == null) return false;
            t.Remove();
            return true;
        }

        /// <summary>Tab in a table: the caret goes to the next cell (the next row's first; in the last cell it stays); false outside a table.</summary>
        internal bool NextCell()
        {
            Table t = GetItem();
            if (t == null) return false;
            List<int[]> rows = t.RowSpans();
            int c = tx.SelectionStart, r = Table.RowAt(rows, c), cell = t.CellAt(rows[r], c) + 1;
            if (cell == t.CellSpans(rows[r]).Count) { if (r == rows.Count - 1) return true; r++; cell = 0; }
            t.CaretTo(r, cell, 0);
            return true;
        }

        internal void Show()
        {
            int n = 0;
            if (gridLines) foreach (Table t in list) n = t.Grid(lines, n);
            for (int i = n; i < lines.Count; i++) lines[i].Visible = false;
        }
    }

    public class Table
    {
        internal readonly Tables owner;
        internal int pos, len;                              // 0-based place of the rows in the text
        internal readonly List<int> widths = new List<int>();

        internal Table(Tables owner, int pos, int len) { this.owner = owner; this.pos = pos; this.len = len; }

        TextControl tx { get { return owner.tx; } }

        public TableRowCollection Rows { get { return new TableRowCollection(this); } }
        public TableColumnCollection Columns { get { return new TableColumnCollection(this); } }
        public TableCellCollection Cells { get { return new TableCellCollection(this); } }

        public void Select() { tx.SyncObjects(); tx.Select(pos, len); }

        /// <summary>True when the selection lies in this table and covers more than one cell of a row.</summary>
        public bool CanMergeCells
        {
            get
            {
                tx.SyncObjects();
                int a = tx.SelectionStart, b = a + tx.SelectionLength;
                return b > a && a >= pos && b <= pos + len && tx.Text.IndexOf('\t', a, b - a) >= 0;
            }
        }

        /// <summary>Splits the table with an empty paragraph above (Before) or below (After) the caret's row.</summary>
        public bool Split(TableAddPosition position)
        {
            List<int[]> rows = RowSpans();
            int r = RowAt(rows, tx.SelectionStart), start = pos, end = pos + len;
            bool before = position == TableAddPosition.Before;
            if (before ? r == 0 : r == rows.Count - 1)
            {   // at the table's edge: only a paragraph before or after it
                Edit(before ? start : end, 0, "\n");
                pos = before ? start + 1 : start;
                len = end - start;
                tx.Select(before ? start : end + 1, 0);
                return true;
            }
            int at = before ? rows[r][0] : rows[r][1];
            Edit(at, 0, "\n");
            int lower = before ? at + 1 : at + 2;
            pos = start;
            len = (before ? at - 1 : at) - start;
            var t = new Table(owner, lower, end + 1 - lower);
            t.widths.AddRange(widths);
            owner.list.Add(t);
            tx.Select(before ? at : at + 1, 0);
            return true;
        }

        /// <summary>Splits the cell at the caret in two: an empty cell follows it.</summary>
        public bool SplitCells()
        {
            List<int[]> rows = RowSpans();
            int c = tx.SelectionStart, r = RowAt(rows, c);
            List<int[]> cells = CellSpans(rows[r]);
            Edit(cells[CellAt(rows[r], c)][1], 0, "\t");
            tx.Select(c, 0);
            return true;
        }

        /// <summary>Merges the selected cells of each row into one; their texts are kept, split by a blank.</summary>
        public bool MergeCells()
        {
            if (!CanMergeCells) return false;
            List<int[]> rows = RowSpans();
            int a = tx.SelectionStart, b = a + tx.SelectionLength, ra = RowAt(rows, a), rb = RowAt(rows, b), first = CellAt(rows[ra], a);
            for (int i = rb; i >= ra; i--)
            {
                List<int[]> cells = CellSpans(rows[i]);
                int c1 = i == ra ? CellAt(rows[i], a) : 0, c2 = i == rb ? CellAt(rows[i], b) : cells.Count - 1;
                bool right = false;
                for (int k = c2; k > c1; k--)
                {
                    right |= cells[k][1] > cells[k][0];
                    bool left = cells[k - 1][1] > cells[k - 1][0];
                    Edit(cells[k][0] - 1, 1, left && right ? " " : "");
                }
            }
            CaretTo(ra, first, 0);
            return true;
        }

        /// <summary>Edits the text for a member of the table: the table stays even when all its text goes.</summary>
        internal void Edit(int at, int count, string s)
        {
            tx.objHold = this;
            tx.ObjEdit(at, count, s);
            tx.objHold = null;
        }

        /// <summary>Removes the table's rows and the line break after them.</summary>
        internal void Remove()
        {
            tx.SyncObjects();
            owner.list.Remove(this);
            if (pos + len < tx.TextLength) tx.ObjEdit(pos, len + 1, "");
            else if (pos > 0) tx.ObjEdit(pos - 1, len + 1, "");
            else tx.ObjEdit(pos, len, "");
            tx.RaiseTableDeleted(this);
        }

        // ----- the rows and cells as they stand in the text -----

        /// <summary>[start, end) of each row.</summary>
        internal List<int[]> RowSpans()
        {
            tx.SyncObjects();
            string t = tx.Text;
            var l = new List<int[]>();
            int s = pos, end = pos + len;
            while (true)
            {
                int e = s < end ? t.IndexOf('\n', s, end - s) : -1;
                if (e < 0) { l.Add(new[] { s, end }); return l; }
                l.Add(new[] { s, e });
                s = e + 1;
            }
        }

        /// <summary>[start, end) of each cell of a row.</summary>
        internal List<int[]> CellSpans(int[] row)
        {
            string t = tx.Text;
            var l = new List<int[]>();
            int s = row[0];
            while (true)
            {
                int e = s < row[1] ? t.IndexOf('\t', s, row[1] - s) : -1;
                if (e < 0) { l.Add(new[] { s, row[1] }); return l; }
                l.Add(new[] { s, e });
                s = e + 1;
            }
        }

        internal static int RowAt(List<int[]> rows, int i)
        {
            for (int k = 0; k < rows.Count; k++) if (i <= rows[k][1]) return k;
            return rows.Count - 1;
        }

        internal int CellAt(int[] row, int i)
        {
            string t = tx.Text;
            int n = 0;
            for (int k = row[0]; k < Math.Min(i, row[1]); k++) if (t[k] == '\t') n++;
            return n;
        }

        internal int ColumnCount
        {
            get { int n = 0; foreach (int[] r in RowSpans()) n = Math.Max(n, CellSpans(r).Count); return n; }
        }

        /// <summary>Width of column col (0-based) in twips; columns that came by splitting cells take the last width.</summary>
        internal int Width(int col)
        {
            while (widths.Count <= col) widths.Add(widths.Count > 0 ? widths[widths.Count - 1] : 1440);
            return widths[col];
        }

        internal void CaretTo(int row, int cell, int offset)
        {
            List<int[]> rows = RowSpans();
            List<int[]> cells = CellSpans(rows[Math.Min(row, rows.Count - 1)]);
            int[] c = cells[Math.Max(0, Math.Min(cell, cells.Count - 1))];
            tx.Select(Math.Min(c[0] + offset, c[1]), 0);
        }

        /// <summary>Places grid lines around the cells, taken from the pool from index n on; returns the next free index.</summary>
        internal int Grid(List<Panel> pool, int n)
        {
            List<int[]> rows = RowSpans();
            int left = int.MaxValue, right = 0;
            var tops = new int[rows.Count + 1];
            for (int i = 0; i < rows.Count; i++)
            {
                Point a = tx.GetPositionFromCharIndex(rows[i][0]);
                tops[i] = a.Y;
                left = Math.Min(left, a.X);
                right = Math.Max(right, tx.GetPositionFromCharIndex(rows[i][1]).X);
            }
            int last = tops[rows.Count - 1], below = pos + len + 1 < tx.TextLength ? tx.GetPositionFromCharIndex(pos + len + 1).Y : 0;
            tops[rows.Count] = below > last ? below : last + tx.Font.Height;
            left -= 3;
            right += 24;
            for (int i = 0; i <= rows.Count; i++) Line(pool, n++, left, tops[i], right - left + 1, 1);
            for (int i = 0; i < rows.Count; i++)
            {
                int h = tops[i + 1] - tops[i];
                Line(pool, n++, left, tops[i], 1, h);
                Line(pool, n++, right, tops[i], 1, h);
                List<int[]> cells = CellSpans(rows[i]);
                for (int k = 1; k < cells.Count; k++) Line(pool, n++, tx.GetPositionFromCharIndex(cells[k][0]).X - 3, tops[i], 1, h);
            }
            return n;
        }

        void Line(List<Panel> pool, int i, int x, int y, int w, int h)
        {
            if (i == pool.Count)
            {
                pool.Add(new Panel { BackColor = Color.Silver, Enabled = false });
                tx.Controls.Add(pool[i]);
            }
            var r = new Rectangle(x, y, w, h);
            if (pool[i].Bounds != r) pool[i].Bounds = r;
            pool[i].Visible = r.Bottom > 0 && r.Top < tx.ClientSize.Height;
        }
    }

    public class TableRow
    {
        readonly Table t;
        readonly int row;
        internal TableRow(Table t, int row) { this.t = t; this.row = row; }
        public void Select() { int[] r = t.RowSpans()[row]; t.owner.tx.Select(r[0], r[1] - r[0]); }
    }

    public class TableColumn
    {
        readonly Table t;
        readonly int col;       // 1-based
        internal TableColumn(Table t, int col) { this.t = t; this.col = col; }

        /// <summary>Width in twips.</summary>
        public int Width
        {
            get { return t.Width(col - 1); }
            set { t.Width(col - 1); t.widths[col - 1] = value; }
        }

        /// <summary>Selects the column's cells from the first row to the last.</summary>
        public void Select()
        {
            List<int[]> rows = t.RowSpans();
            List<int[]> first = t.CellSpans(rows[0]), last = t.CellSpans(rows[rows.Count - 1]);
            int a = first[Math.Min(col - 1, first.Count - 1)][0], b = last[Math.Min(col - 1, last.Count - 1)][1];
            t.owner.tx.Select(a, b - a);
        }
    }

    public class TableCell
    {
        readonly Table t;
        readonly int row, col;
        internal TableCell(Table t, int row, int col) { this.t = t; this.row = row; this.col = col; }
        public void Select() { int[] c = t.CellSpans(t.RowSpans()[row])[col]; t.owner.tx.Select(c[0], c[1] - c[0]); }
    }

    public class TableRowCollection
    {
        readonly Table t;
        internal TableRowCollection(Table t) { this.t = t; }
        TextControl tx { get { return t.owner.tx; } }

        /// <summary>Adds count rows, each with as many cells as the caret's row, above or below it.</summary>
        public bool Add(TableAddPosition position, int count)
        {
            List<int[]> rows = t.RowSpans();
            int c = tx.SelectionStart, r = Table.RowAt(rows, c);
            string one = new string('\t', t.CellSpans(rows[r]).Count - 1), add = "";
            for (int i = 0; i < count; i++) add += "\n" + one;
            if (position == TableAddPosition.Before)
            {
                t.Edit(rows[r][0], 0, add.Substring(1) + "\n");
                tx.Select(c + add.Length, 0);
            }
            else
            {
                t.Edit(rows[r][1], 0, add);
                tx.Select(c, 0);
            }
            return true;
        }

        public TableRow GetItem() { return new TableRow(t, Table.RowAt(t.RowSpans(), tx.SelectionStart)); }

        /// <summary>Removes the selected rows (the caret's row); with all rows the table goes.</summary>
        public bool Remove()
        {
            List<int[]> rows = t.RowSpans();
            int a = Table.RowAt(rows, tx.SelectionStart), b = Table.RowAt(rows, tx.SelectionStart + tx.SelectionLength);
            if (a == 0 && b == rows.Count - 1) t.Remove();
            else if (b < rows.Count - 1) t.Edit(rows[a][0], rows[b + 1][0] - rows[a][0], "");
            else t.Edit(rows[a - 1][1], rows[b][1] - rows[a - 1][1], "");
            return true;
        }
    }

    public class TableColumnCollection
    {
        readonly Table t;
        internal TableColumnCollection(Table t) { this.t = t; }
        TextControl tx { get { return t.owner.tx; } }

        public int Count { get { return t.ColumnCount; } }

        /// <summary>The column of the caret's cell.</summary>
        public TableColumn GetItem()
        {
            List<int[]> rows = t.RowSpans();
            int c = tx.SelectionStart;
            return new TableColumn(t, t.CellAt(rows[Table.RowAt(rows, c)], c) + 1);
        }

        /// <summary>Column by its 1-based number, or null.</summary>
        public TableColumn GetItem(int index) { return index >= 1 && index <= Count ? new TableColumn(t, index) : null; }

        /// <summary>Adds an empty column left (Before) or right (After) of the caret's cell, as wide as that one.</summary>
        public bool Add(TableAddPosition position)
        {
            List<int[]> rows = t.RowSpans();
            int c = tx.SelectionStart, r = Table.RowAt(rows, c), cell = t.CellAt(rows[r], c);
            int offset = c - t.CellSpans(rows[r])[cell][0];
            int col = cell + (position == TableAddPosition.After ? 1 : 0);
            int w = t.Width(cell);
            t.widths.Insert(col, w);
            for (int i = rows.Count - 1; i >= 0; i--)
            {
                List<int[]> cells = t.CellSpans(rows[i]);
                t.Edit(col < cells.Count ? cells[col][0] : rows[i][1], 0, "\t");
            }
            t.CaretTo(r, position == TableAddPosition.Before ? cell + 1 : cell, offset);
            return true;
        }

        /// <summary>Removes the caret's column from every row; with the last column the table goes.</summary>
        public bool Remove()
        {
            List<int[]> rows = t.RowSpans();
            int c = tx.SelectionStart, r = Table.RowAt(rows, c), col = t.CellAt(rows[r], c);
            if (Count <= 1) { t.Remove(); return true; }
            for (int i = rows.Count - 1; i >= 0; i--)
            {
                List<int[]> cells = t.CellSpans(rows[i]);
                if (col >= cells.Count) continue;
                if (cells.Count == 1) t.Edit(cells[0][0], cells[0][1] - cells[0][0], "");
                else if (col < cells.Count - 1) t.Edit(cells[col][0], cells[col + 1][0] - cells[col][0], "");
                else t.Edit(cells[col - 1][1], cells[col][1] - cells[col - 1][1], "");
            }
            if (col < t.widths.Count) t.widths.RemoveAt(col);
            t.CaretTo(r, col, 0);
            return true;
        }
    }

    public class TableCellCollection
    {
        readonly Table t;
        internal TableCellCollection(Table t) { this.t = t; }
        TextControl tx { get { return t.owner.tx; } }

        public TableCell GetItem()
        {
            List<int[]> rows = t.RowSpans();
            int c = tx.SelectionStart, r = Table.RowAt(rows, c);
            return new TableCell(t, r, t.CellAt(rows[r], c));
        }

        /// <summary>Removes the selected cells of the caret's row (the cells after them move left); a row left without cells goes.</summary>
        public bool Remove()
        {
            List<int[]> rows = t.RowSpans();
            int a = tx.SelectionStart, b = a + tx.SelectionLength, r = Table.RowAt(rows, a);
            List<int[]> cells = t.CellSpans(rows[r]);
            int c1 = t.CellAt(rows[r], a), c2 = Table.RowAt(rows, b) == r ? t.CellAt(rows[r], b) : cells.Count - 1;
            if (c1 == 0 && c2 == cells.Count - 1) { tx.Select(rows[r][0], 0); return t.Rows.Remove(); }
            if (c2 < cells.Count - 1) t.Edit(cells[c1][0], cells[c2 + 1][0] - cells[c1][0], "");
            else t.Edit(cells[c1 - 1][1], cells[c2][1] - cells[c1 - 1][1], "");
            return true;
        }
    }

    public class TableEventArgs : EventArgs
    {
        internal TableEventArgs(Table table) { Table = table; }
        public Table Table { get; }
    }
}
