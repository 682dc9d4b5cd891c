// Stand-in for the commercial text control's page layout and printing: breaks the document into
// pages of the set page size and margins (form feeds start a new page), counts the pages, and
// prints or previews them with header and footer.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace TXTextControl
{
    public partial class TextControl
    {
        internal class Item { public float X, W; public string Text; public Font Font; public Color Color, Back; public float Dy; }
        internal class PLine { public int Start; public float Y, H; public List<Item> Items = new List<Item>(); }

        List<List<PLine>> layoutCache;
        string layoutText;
        int layoutKey;

        /// <summary>The number of pages of the document.</summary>
        public int Pages => Layout().Count;

        internal int PageOf(int pos)
        {
            var pages = Layout();
            for (int p = pages.Count - 1; p > 0; p--) if (pages[p].Count > 0 && pages[p][0].Start <= pos) return p + 1;
            return 1;
        }

        internal int PageStart(int page)
        {
            var pages = Layout();
            page = Math.Max(1, Math.Min(page, pages.Count));
            return pages[page - 1].Count > 0 ? pages[page - 1][0].Start : TextLength;
        }

        List<List<PLine>> Layout()
        {
            string t = Text;
            int key = (int)(PageSize.Width * 7 + PageSize.Height * 13 + PageMargins.Left * 17 + PageMargins.Right * 19 + PageMargins.Top * 23 + PageMargins.Bottom * 29) ^ FormatKey();
            if (layoutCache != null && t == layoutText && key == layoutKey) return layoutCache;
            using (var bmp = new Bitmap(1, 1))
            using (var g = Graphics.FromImage(bmp))
            {
                g.PageUnit = GraphicsUnit.Point;
                layoutCache = Layout(g, (float)(PageSize.Width - PageMargins.Left - PageMargins.Right) * 0.72f,
                    (float)(PageSize.Height - PageMargins.Top - PageMargins.Bottom) * 0.72f, 0, t.Length);
            }
            layoutText = t; layoutKey = key;
            return layoutCache;
        }

        int formatVersion;
        int FormatKey() { return formatVersion; }
        internal void FormatChanged() { formatVersion++; }

        /// <summary>Lays out the text from..to on pages width x height (points).</summary>
        internal List<List<PLine>> Layout(Graphics g, float width, float height, int from, int to)
        {
            string text = Text;
            var runs = MonoDoc.Runs(this);
            var pages = new List<List<PLine>> { new List<PLine>() };
            var fmt = StringFormat.GenericTypographic;
            fmt.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            float y = 0;
            int ri = 0, para = ParaOf(from);
            PLine line = null;
            float x = 0, indent = 0;
            Para pa = null;
            Action<bool> endLine = lastOfPara =>
            {
                if (line == null) return;
                if (line.H == 0) line.H = Font.GetHeight(g) / Z;
                float used = x - indent, free = width - indent - used;
                if (line.Items.Count > 0 && free > 0)
                {
                    if (pa.Align == HorizontalAlignment.Center || pa.Align == HorizontalAlignment.Right)
                        foreach (Item it in line.Items) it.X += pa.Align == HorizontalAlignment.Center ? free / 2 : free;
                    else if (pa.Align == HorizontalAlignment.Justify && !lastOfPara && line.Items.Count > 1)
                        for (int k = 1; k < line.Items.Count; k++) line.Items[k].X += free * k / (line.Items.Count - 1);
                }
                if (y + line.H > height && pages[pages.Count - 1].Count > 0) { pages.Add(new List<PLine>()); y = 0; }
                line.Y = y; y += line.H;
                pages[pages.Count - 1].Add(line);
                line = null;
            };
            Action<int> startLine = pos =>
            {
                pa = para < paras.Count ? paras[para] : new Para();
                line = new PLine { Start = pos };
                x = indent = (pa.LeftIndent + pa.ListIndent) / 20f;
            };
            startLine(from);
            for (int pos = from; pos < to;)
            {
                char c = text[pos];
                if (c == '\n') { endLine(true); para++; pos++; startLine(pos); continue; }
                if (c == '\f') { endLine(true); pages.Add(new List<PLine>()); y = 0; pos++; startLine(pos); continue; }
                while (ri < runs.Count && runs[ri].Start + runs[ri].Text.Length <= pos) ri++;
                Run r = ri < runs.Count && runs[ri].Start <= pos ? runs[ri] : null;
                int end = r == null ? pos + 1 : Math.Min(to, r.Start + r.Text.Length);
                // one word (with its trailing blanks) or one tab at a time
                int e = pos;
                if (c == '\t') e = pos + 1;
                else
                {
                    while (e < end && text[e] != ' ' && text[e] != '\t' && text[e] != '\n' && text[e] != '\f') e++;
                    while (e < end && text[e] == ' ') e++;
                }
                if (e == pos) e = pos + 1;
                Font df = r?.Font ?? Font;
                Font f = new Font(NameOf(df), df.Size / Z, df.Style, GraphicsUnit.Point);
                line.H = Math.Max(line.H, f.GetHeight(g));
                if (c == '\t') { x = (float)Math.Floor(x / 36f + 1) * 36f; pos = e; continue; }
                string word = text.Substring(pos, e - pos);
                float w = g.MeasureString(word, f, PointF.Empty, fmt).Width;
                string bare = word.TrimEnd(' ');
                if (line.Items.Count > 0 && x + (bare.Length == word.Length ? w : g.MeasureString(bare, f, PointF.Empty, fmt).Width) > width)
                {
                    endLine(false); startLine(pos);
                    line.H = f.GetHeight(g);
                }
                line.Items.Add(new Item { X = x, W = w, Text = word, Font = f, Color = r == null || r.Color.A == 0 ? ForeColor : r.Color, Back = r?.Back ?? Color.Empty, Dy = -BaselineAt(pos) / 20f });
                x += w;
                pos = e;
            }
            endLine(true);
            return pages;
        }

        /// <summary>Prints the document, or the pages asked for in the printer settings.</summary>
        public void Print(PrintDocument pd)
        {
            Hook(pd);
            pd.Print();
        }

        /// <summary>Shows the print preview of the document.</summary>
        public void PrintPreview(PrintDocument pd)
        {
            Hook(pd);
            using (var dlg = new PrintPreviewDialog { Document = pd, Width = 800, Height = 700, Text = "Seitenansicht" })
                dlg.ShowDialog(FindForm());
        }

        void Hook(PrintDocument pd)
        {
            List<List<PLine>> pages = null;
            int page = 0, last = 0;
            pd.BeginPrint += (s, e) =>
            {
                pages = null;
                page = pd.PrinterSettings.PrintRange == PrintRange.SomePages ? Math.Max(0, pd.PrinterSettings.FromPage - 1) : 0;
                last = pd.PrinterSettings.PrintRange == PrintRange.SomePages ? pd.PrinterSettings.ToPage : int.MaxValue;
            };
            pd.PrintPage += (s, e) =>
            {
                Graphics g = e.Graphics;
                g.PageUnit = GraphicsUnit.Point;
                float left = (float)PageMargins.Left * 0.72f, top = (float)PageMargins.Top * 0.72f;
                float width = e.PageBounds.Width * 0.72f - left - (float)PageMargins.Right * 0.72f;
                float height = e.PageBounds.Height * 0.72f - top - (float)PageMargins.Bottom * 0.72f;
                if (pages == null) pages = Layout(g, width, height, 0, TextLength);
                if (page < pages.Count) DrawPage(g, pages[page], left, top);
                using (var f = new Font("Arial", 10f, GraphicsUnit.Point))
                using (var b = new SolidBrush(ForeColor))
                {
                    var centre = new StringFormat { Alignment = StringAlignment.Center };
                    if (header != null) g.DrawString(HeaderText(header, page + 1), f, b, new RectangleF(left, top / 2 - f.GetHeight(g) / 2, width, f.GetHeight(g) * 2), centre);
                    if (footer != null) g.DrawString(HeaderText(footer, page + 1), f, b, new RectangleF(left, top + height + (float)PageMargins.Bottom * 0.36f - f.GetHeight(g) / 2, width, f.GetHeight(g) * 2), centre);
                }
                page++;
                e.HasMorePages = page < pages.Count && page < last;
            };
        }

        static void DrawPage(Graphics g, List<PLine> lines, float left, float top)
        {
            var fmt = StringFormat.GenericTypographic;
            foreach (PLine l in lines)
                foreach (Item it in l.Items)
                {
                    float asc = it.Font.GetHeight(g);
                    if (it.Back.A != 0 && it.Back.ToArgb() != Color.White.ToArgb())
                        using (var bb = new SolidBrush(it.Back)) g.FillRectangle(bb, left + it.X, top + l.Y + l.H - asc, g.MeasureString(it.Text, it.Font, PointF.Empty, fmt).Width, asc);
                    using (var b = new SolidBrush(it.Color))
                        g.DrawString(it.Text, it.Font, b, left + it.X, top + l.Y + l.H - asc + it.Dy, fmt);
                }
        }
    }
}
