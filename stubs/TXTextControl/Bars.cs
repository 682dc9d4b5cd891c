// Stand-in for the commercial text control's bars: RulerBar, StatusBar, ButtonBar and the Sidebar
// (find, replace and go-to panel). Plain controls that act on the TextControl on the same form.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TXTextControl
{
    internal static class Bars
    {
        /// <summary>The first TextControl on the form that holds c.</summary>
        internal static TextControl Find(Control c)
        {
            // In this stub, each bar and the Sidebar act on the first visible TextControl found by
            // a depth-first search of the form that holds them, or of their parent when they are
            // on no form; if none is found, they do nothing. In the library, a bar is instead
            // linked to a TextControl by setting that control's ButtonBar, RulerBar or StatusBar
            // property.
            Control top = c.FindForm() ?? c.Parent;
            return top == null ? null : Search(top);
        }

        static TextControl Search(Control c)
        {
            foreach (Control k in c.Controls)
            {
                if (k is TextControl t && t.Visible) return t;
                var r = Search(k);
                if (r != null) return r;
            }
            return null;
        }
    }

    /// <summary>A ruler in centimetres or inches; vertical when it is higher than wide.</summary>
    public class RulerBar : Control
    {
        RulerBarScaleUnit unit = RulerBarScaleUnit.Centimeter;
        public RulerBar() { DoubleBuffered = true; Size = new Size(200, 25); }
        public DisplayColors DisplayColors { get; } = new DisplayColors();
        public RulerBarFormulaMode FormulaMode { get; set; }
        public RulerBarScaleUnit ScaleUnit { get { return unit; } set { unit = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            bool vertical = Height > Width;
            g.Clear(DisplayColors.BackColor);
            TextControl tc = Bars.Find(this);
            float zoom = tc == null ? 1f : tc.Z;
            float step = (unit == RulerBarScaleUnit.Inch ? g.DpiX : g.DpiX / 2.54f) * zoom; // one unit in pixels
            int len = vertical ? Height : Width, depth = vertical ? Width : Height;
            using (var ruler = new SolidBrush(DisplayColors.RulerColor)) g.FillRectangle(ruler, vertical ? new Rectangle(3, 0, depth - 6, len) : new Rectangle(0, 3, len, depth - 6));
            using (var pen = new Pen(DisplayColors.ForeColor))
            using (var brush = new SolidBrush(DisplayColors.ForeColor))
            using (var font = new Font(Font.FontFamily, 6.5f))
            {
                for (int i = 0; i * step / 4 < len; i++)
                {
                    float p = i * step / 4;
                    int tick = i % 4 == 0 ? depth / 2 : i % 2 == 0 ? depth / 3 : depth / 5;
                    if (vertical) g.DrawLine(pen, depth - tick, p, depth, p); else g.DrawLine(pen, p, depth - tick, p, depth);
                    if (i % 4 == 0 && i > 0)
                    {
                        if (vertical) g.DrawString((i / 4).ToString(), font, brush, 1, p + 1);
                        else g.DrawString((i / 4).ToString(), font, brush, p + 1, 1);
                    }
                }
            }
            using (var sep = new Pen(DisplayColors.SeparatorColorLight))
                if (vertical) g.DrawLine(sep, Width - 1, 0, Width - 1, Height); else g.DrawLine(sep, 0, Height - 1, Width, Height - 1);
        }
    }

    /// <summary>Shows page, line, column and zoom of the TextControl on the same form.</summary>
    public class StatusBar : Control
    {
        public StatusBar() { DoubleBuffered = true; Size = new Size(400, 22); }
        public DisplayColors DisplayColors { get; } = new DisplayColors();

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            var r = ClientRectangle;
            if (r.Width <= 0 || r.Height <= 0) return;
            using (var b = new System.Drawing.Drawing2D.LinearGradientBrush(r, DisplayColors.BackColorTop, DisplayColors.BackColorBottom, 90f))
            {
                b.InterpolationColors = new System.Drawing.Drawing2D.ColorBlend
                {
                    Colors = new[] { DisplayColors.BackColorTop, DisplayColors.BackColorMiddle, DisplayColors.BackColorBottom },
                    Positions = new[] { 0f, 0.5f, 1f }
                };
                g.FillRectangle(b, r);
            }
            TextControl tc = Bars.Find(this);
            if (tc == null) return;
            InputPosition ip = tc.InputPosition;
            string s = "Seite " + ip.Page + " von " + tc.Pages + "    Zeile " + ip.Line + "    Spalte " + (ip.Column + 1) + "    Zoom " + tc.ZoomFactor + " %";
            using (var brush = new SolidBrush(DisplayColors.ForeColor))
                g.DrawString(s, Font, brush, 6, (Height - Font.Height) / 2);
        }
    }

    /// <summary>Buttons for bold, italic, underline and the paragraph alignment of the TextControl on the same form.</summary>
    public class ButtonBar : FlowLayoutPanel
    {
        public ButtonBar()
        {
            Size = new Size(200, 26);
            Add("F", "Fett", t => t.Selection.Bold = !t.Selection.Bold);
            Add("K", "Kursiv", t => t.Selection.Italic = !t.Selection.Italic);
            Add("U", "Unterstrichen", t => t.Selection.Underline = t.Selection.Underline == FontUnderlineStyle.None ? FontUnderlineStyle.Single : FontUnderlineStyle.None);
            Add("\u2261<", "Linksbündig", t => t.Selection.ParagraphFormat.Alignment = HorizontalAlignment.Left);
            Add("\u2261", "Zentriert", t => t.Selection.ParagraphFormat.Alignment = HorizontalAlignment.Center);
            Add(">\u2261", "Rechtsbündig", t => t.Selection.ParagraphFormat.Alignment = HorizontalAlignment.Right);
            Add("\u2261\u2261", "Blocksatz", t => t.Selection.ParagraphFormat.Alignment = HorizontalAlignment.Justify);
        }

        void Add(string text, string tip, Action<TextControl> act)
        {
            var b = new Button { Text = text, Width = 28, Height = 22, Margin = new Padding(1), FlatStyle = FlatStyle.Flat, TabStop = false };
            new ToolTip().SetToolTip(b, tip);
            b.Click += (s, e) => { TextControl t = Bars.Find(this); if (t != null) { act(t); t.Focus(); } };
            b.MouseUp += (s, e) => OnMouseUp(e);
            Controls.Add(b);
        }
    }
}

namespace TXTextControl.Windows.Forms
{
    /// <summary>Find, replace and go to (page, line) for the TextControl on the same form.</summary>
    public class Sidebar : Panel
    {
        readonly TextBox find = new TextBox(), replace = new TextBox(), number = new TextBox();
        readonly CheckBox matchCase = new CheckBox { Text = "Groß-/Kleinschreibung", AutoSize = true };
        readonly ListBox gotoList = new ListBox { Height = 48, IntegralHeight = false };
        readonly Label info = new Label { AutoSize = false, Height = 32 };

        public Sidebar()
        {
            Size = new Size(240, 330);
            BorderStyle = BorderStyle.FixedSingle;
            gotoList.Items.AddRange(new object[] { "Seite", "Zeile", "Tabelle" });
            int y = 6;
            Action<Control> put = c => { c.Location = new Point(6, y); if (c.Width > 226 || c is TextBox || c is ListBox || c is Label) c.Width = 226; Controls.Add(c); y += c.Height + 4; };
            put(new Label { Text = "Suchen nach:", AutoSize = true });
            put(find);
            put(matchCase);
            put(Btn("Weitersuchen", (s, e) => FindNext()));
            put(new Label { Text = "Ersetzen durch:", AutoSize = true });
            put(replace);
            put(Btn("Ersetzen", (s, e) => Replace()));
            put(Btn("Alle ersetzen", (s, e) => ReplaceAll()));
            put(new Label { Text = "Gehe zu:", AutoSize = true });
            put(gotoList);
            put(number);
            put(Btn("Gehe zu", (s, e) => GoTo()));
            put(info);
            foreach (Control c in Controls) if (c is Label) { c.DoubleClick += (s, e) => OnDoubleClick(e); c.MouseDown += (s, e) => OnMouseDown(e); }
        }

        Button Btn(string text, EventHandler h)
        {
            var b = new Button { Text = text, Width = 110, Height = 24 };
            b.Click += h;
            return b;
        }

        /// <summary>The list that offers the go-to targets.</summary>
        public ListBox FindItem(GotoItem item)
        {
            return gotoList;
        }

        TextControl Tc => Bars.Find(this);
        StringComparison Cmp => matchCase.Checked ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;

        bool FindNext()
        {
            TextControl tc = Tc;
            if (tc == null || find.Text.Length == 0) return false;
            string t = tc.Text;
            int from = tc.SelectionStart + tc.SelectionLength;
            int i = from <= t.Length ? t.IndexOf(find.Text, from, Cmp) : -1;
            if (i < 0) i = t.IndexOf(find.Text, 0, Cmp);
            if (i < 0) { info.Text = "\"" + find.Text + "\" wurde nicht gefunden."; return false; }
            info.Text = "";
            tc.Select(i, find.Text.Length);
            tc.ScrollToCaret();
            return true;
        }

        void Replace()
        {
            TextControl tc = Tc;
            if (tc == null) return;
            if (tc.SelectionLength > 0 && string.Equals(tc.SelectedText, find.Text, Cmp)) tc.Selection.Text = replace.Text;
            FindNext();
        }

        void ReplaceAll()
        {
            TextControl tc = Tc;
            if (tc == null || find.Text.Length == 0) return;
            int n = 0, pos = 0;
            for (int i; (i = tc.Text.IndexOf(find.Text, pos, Cmp)) >= 0; n++)
            {
                tc.Select(i, find.Text.Length);
                tc.Selection.Text = replace.Text;
                pos = i + replace.Text.Length;
            }
            info.Text = n + " Stelle(n) ersetzt.";
        }

        void GoTo()
        {
            TextControl tc = Tc;
            int n;
            if (tc == null || !int.TryParse(number.Text.Trim(), out n) || n < 1) { info.Text = "Bitte eine Zahl ab 1 eingeben."; return; }
            info.Text = "";
            if (gotoList.SelectedIndex == 1)
                tc.Select(tc.GetFirstCharIndexFromLine(Math.Min(n, tc.GetLineFromCharIndex(tc.TextLength) + 1) - 1), 0);
            else if (gotoList.SelectedIndex == 2)
            {
                int pos = tc.TableStart(n);
                if (pos < 0) { info.Text = "Tabelle " + n + " gibt es nicht."; return; }
                tc.Select(pos, 0);
            }
            else tc.InputPosition = new InputPosition(Math.Min(n, tc.Pages), 1, 0);
            tc.ScrollToCaret();
            tc.Focus();
        }
    }
}
