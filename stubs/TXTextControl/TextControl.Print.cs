// Stand-in for the commercial text control's page layout and printing: breaks the document into
// pages of the set page size and margins (form feeds start a new page), counts the pages, and
// prints or previews them with header and footer.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TXTextControl
{
    public partial class TextControl
    {
        internal class Item { public float X, W; public string Text; public Font Font; public Color Color, Back; public float Dy; }
        internal class PLine { public int Start; public float Y, H; public List<Item> Items = new List<Item>(); }

        internal int[] tabStops = new int[0];
        List<List<PLine>> layoutCache;
        string layoutText;
        int layoutKey;

        /// <summary>The number of pages of the document.</summary>
        public int Pages => PageLayout().Count;

        internal int PageOf(int pos)
        {
            var pages = PageLayout();
            for (int p = pages.Count - 1; p > 0; p--) if (pages[p].Count > 0 && pages[p][0].Start <= pos) return p + 1;
            return 1;
        }

        internal int PageStart(int page)
        {
            var pages = PageLayout();
            page = Math.Max(1, Math.Min(page, pages.Count));
            return pages[page - 1].Count > 0 ? pages[page - 1][0].Start : TextLength;
        }

        /// <summary>
        /// Every page gets one column of text here, and Selection.SectionFormat.Columns is never
        /// read, unlike the real TextControl, which flows the text of a multi-column section into
        /// its columns.
        /// </summary>
        List<List<PLine>> PageLayout()
        {
            string t = Text;
            int key = (int)(PageSize.Width * 7 + PageSize.Height * 13 + PageMargins.Left * 17 + PageMargins.Right * 19 + PageMargins.Top * 23 + PageMargins.Bottom * 29) ^ formatVersion;
            if (layoutCache != null && t == layoutText && key == layoutKey) return layoutCache;
            using (var bmp = new Bitmap(1, 1))
            using (var g = Graphics.FromImage(bmp))
            {
                g.PageUnit = GraphicsUnit.Point;
                layoutCache = PageLayout(g, (float)(PageSize.Width - PageMargins.Left - PageMargins.Right) * 0.72f,
                    (float)(PageSize.Height - PageMargins.Top - PageMargins.Bottom) * 0.72f, 0, t.Length);
            }
            layoutText = t; layoutKey = key;
            return layoutCache;
        }

        int formatVersion;
        internal void FormatChanged() { formatVersion++; }

        /// <summary>Lays out the text from..to on pages width x height (points).</summary>
        internal List<List<PLine>> PageLayout(Graphics g, float width, float height, int from, int to)
        {
            var pages = new List<List<PLine>> { new List<PLine>() };
            var fmt = StringFormat.GenericTypographic;
            fmt.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
            float y = 0;
            int para = ParaOf(from);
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
            foreach (Run r in Pieces(from, to))
            {
                if (r.Text == "\n") { endLine(true); para++; startLine(r.Start + 1); continue; }
                Font f = new Font(NameOf(r.Font), r.Font.Size / Z, r.Font.Style, GraphicsUnit.Point);
                // one word with its trailing blanks, a tab or a page break at a time
                foreach (Match m in Regex.Matches(r.Text, "\t|\f|[^ \t\f]+ *| +"))
                {
                    if (m.Value == "\f") { endLine(true); pages.Add(new List<PLine>()); y = 0; startLine(r.Start + m.Index + 1); continue; }
                    line.H = Math.Max(line.H, f.GetHeight(g));
                    if (m.Value == "\t")
                    {
                        float next = (float)Math.Floor(x / 36f + 1) * 36f;
                        foreach (int ts in tabStops) if (ts / 20f > x + 0.5f) { next = ts / 20f; break; }
                        x = next;
                        continue;
                    }
                    string word = m.Value, bare = word.TrimEnd(' ');
                    float w = g.MeasureString(word, f, PointF.Empty, fmt).Width;
                    if (line.Items.Count > 0 && x + (bare.Length == word.Length ? w : g.MeasureString(bare, f, PointF.Empty, fmt).Width) > width)
                    {
                        endLine(false); startLine(r.Start + m.Index);
                        line.H = f.GetHeight(g);
                    }
                    line.Items.Add(new Item { X = x, W = w, Text = word, Font = f, Color = r.Color, Back = r.Back, Dy = -BaselineAt(r.Start) / 20f });
                    x += w;
                }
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

        PrintDocument hooked;
        PrintEventHandler onBegin;
        PrintPageEventHandler onPage;

        /// <summary>Lets pd print this document (the handlers of an earlier call are taken off).</summary>
        void Hook(PrintDocument pd)
        {
            if (hooked != null) { hooked.BeginPrint -= onBegin; hooked.PrintPage -= onPage; }
            hooked = pd;
            List<List<PLine>> pages = null;
            int page = 0, last = 0;
            pd.BeginPrint += onBegin = (s, e) =>
            {
                pages = null;
                page = pd.PrinterSettings.PrintRange == PrintRange.SomePages ? Math.Max(0, pd.PrinterSettings.FromPage - 1) : 0;
                last = pd.PrinterSettings.PrintRange == PrintRange.SomePages ? pd.PrinterSettings.ToPage : int.MaxValue;
            };
            pd.PrintPage += onPage = (s, e) =>
            {
                Graphics g = e.Graphics;
                g.PageUnit = GraphicsUnit.Point;
                float left = (float)PageMargins.Left * 0.72f, top = (float)PageMargins.Top * 0.72f;
                float width = e.PageBounds.Width * 0.72f - left - (float)PageMargins.Right * 0.72f;
                float height = e.PageBounds.Height * 0.72f - top - (float)PageMargins.Bottom * 0.72f;
                if (pages == null) pages = PageLayout(g, width, height, 0, TextLength);
                if (page < pages.Count) DrawPage(g, pages[page], left, top);
                using (var f = new Font("Arial", 10f, GraphicsUnit.Point))
                using (var b = new SolidBrush(ForeColor))
                {
                    var centre = new StringFormat { Alignment = StringAlignment.Center };
                    // In this stub the header and footer print as one line of plain text, centred
                    // in 10 pt Arial with newlines turned into spaces, unlike the real
                    // TextControl, which lays out their own formatted text.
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
