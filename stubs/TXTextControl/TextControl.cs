// Stand-in for the commercial text control's TextControl: the editor itself, built on the
// WinForms RichTextBox. The RichTextBox holds the text and the character format; this class keeps
// beside it what Mono's RichTextBox lacks: paragraph data (alignment incl. justify, indent, lists
// with their markers written into the text), raised/lowered text, header and footer, zoom, pages.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace TXTextControl
{
    /// <summary>
    /// Keeps paragraph data beside a WinForms RichTextBox: paras holds one Para per line of Text,
    /// split at '\n', and baselines holds raised or lowered ranges as {start, length, twips}. Every
    /// text change made while busy is zero goes to Track, which compares Text with the shadow copy
    /// to find the edited span, splits or joins Para entries to match, and shifts the baseline
    /// ranges. Track then schedules AfterEdit, which renumbers list markers when needed and calls
    /// ShowParas. ShowParas and Renumber push alignment, indent and markers into the RichTextBox
    /// with busy raised and then restore the selection, so their own edits are not tracked again;
    /// Renumber also resets shadow itself for that reason. Changing the zoom rescales every run's
    /// font by the ratio of the new to the old zoom, and a 300 ms timer restarted by each edit or
    /// caret move checks for a page change and refreshes the header and footer labels.
    /// </summary>
    internal class Para
    {
        public HorizontalAlignment Align;
        public int LeftIndent;                  // twips
        public ListType List;
        public int Level = 1, FirstNumber = 1, ListIndent;
        public NumberFormat Format;
        public string Before = "", After = "";
        public char CharAfter = '.';
        public ListFormatCharacter FormatChar = ListFormatCharacter.Space;
        public int MarkerLen;                   // length of the list marker at the paragraph start
        public HorizontalAlignment ShownAlign;  // what the RichTextBox shows now
        public int ShownIndent;
        public Para Clone() { return (Para)MemberwiseClone(); }
    }

    public partial class TextControl : RichTextBox
    {
        internal List<Para> paras = new List<Para> { new Para() };
        internal List<int[]> baselines = new List<int[]>();    // {start, length, twips}
        internal string header, footer;                         // RTF groups, kept as their own parts
        string shadow = "";
        int busy, zoom = 100;
        internal FontUnderlineStyle underlineStyle = FontUnderlineStyle.Single;
        internal CultureInfo culture = CultureInfo.CurrentCulture;
        readonly Label headerLabel = new Label { Dock = DockStyle.Top, Visible = false, AutoSize = false, Height = 20, BackColor = SystemColors.Control };
        readonly Label footerLabel = new Label { Dock = DockStyle.Bottom, Visible = false, AutoSize = false, Height = 20, BackColor = SystemColors.Control };
        EditMode editMode = EditMode.Edit;
        ViewMode viewMode = ViewMode.Normal;
        int lastPage = 1;

        public TextControl()
        {
            Selection = new Selection(this);
            InputFormat = new InputFormat(this);
            DisplayColors = new DisplayColors();
            base.Font = new Font("Arial", 10f);
            HideSelection = false;
            AcceptsTab = true;
            Controls.Add(headerLabel);
            Controls.Add(footerLabel);
        }

        public event EventHandler Zoomed, PageChanged, ParagraphFormatChanged;

        public Selection Selection { get; }
        public InputFormat InputFormat { get; }
        public DisplayColors DisplayColors { get; }
        public PageSize PageSize { get; set; } = new PageSize(827, 1169);
        public PageMargins PageMargins { get; set; } = new PageMargins(100, 100, 100, 100);
        internal SectionFormat section;
        bool landscape;

        /// <summary>Turning the page swaps its sides.</summary>
        public bool Landscape
        {
            get { return landscape; }
            set
            {
                if (value != landscape && value == PageSize.Width < PageSize.Height) PageSize = new PageSize(PageSize.Height, PageSize.Width);
                landscape = value;
            }
        }
        public bool ControlChars { get; set; }
        public bool AllowUndo { get; set; } = true;
        public bool IsLanguageDetectionEnabled { get; set; }

        public EditMode EditMode
        {
            get { return editMode; }
            set { editMode = value; ReadOnly = value != EditMode.Edit; }
        }

        public ViewMode ViewMode
        {
            get { return viewMode; }
            set { viewMode = value; Invalidate(); }
        }

        /// <summary>Zoom in percent; the document's fonts are shown scaled by it.</summary>
        public new int ZoomFactor
        {
            get { return zoom; }
            set
            {
                if (value == zoom || value < 10) return;
                int s = SelectionStart, l = SelectionLength;
                float k = value / (float)zoom;
                bool mod = Modified;
                zoom = value;
                busy++;
                Select(0, TextLength);
                ChangeFont(f => new Font(NameOf(f), f.Size * k, f.Style));
                busy--;
                Select(s, l);
                Modified = mod;
                ShowParas();
                RefreshBars();
                Zoomed?.Invoke(this, EventArgs.Empty);
            }
        }
        internal float Z => zoom / 100f;

        /// <summary>Mono counts one too many when the selection ends at a line end; the selected text is right.</summary>
        public override int SelectionLength
        {
            get { return base.SelectionLength == 0 ? 0 : SelectedText.Length; }
            set { base.SelectionLength = value; }
        }

        /// <summary>Deletes the selected text only.</summary>
        public new void Clear() { if (SelectionLength > 0) SelectedText = ""; }

        public void Paste(ClipboardFormat format)
        {
            // This stub reads only plain text from the clipboard: every format other than Text
            // reads Unicode text, and line breaks become "\n". The library's Paste inserts the
            // content in the requested format, formatting included.
            string t = Clipboard.GetText(format == ClipboardFormat.Text ? TextDataFormat.Text : TextDataFormat.UnicodeText);
            if (!ReadOnly && !string.IsNullOrEmpty(t)) SelectedText = t.Replace("\r\n", "\n");
        }

        public void ResetContents()
        {
            busy++;
            Select(0, 0);           // Mono fails to paint when the text is cleared under a selection
            base.Clear();
            SelectionFont = new Font("Arial", 10f * Z);
            SelectionColor = ForeColor;
            SelectionBackColor = BackColor;
            busy--;
            shadow = "";
            paras = new List<Para> { new Para() };
            baselines.Clear();
            header = footer = null;
            ShowHeaderFooter();
            ClearObjects();
            ClearUndo();
            Modified = false;
        }

        public void ResetParagraphFormat()
        {
            foreach (int i in SelectedParas()) { paras[i].Align = HorizontalAlignment.Left; paras[i].LeftIndent = 0; }
            ShowParas();
        }

        // ---------- edit tracking: keeps the paragraph data and the raised text in step with the text ----------

        protected override void OnTextChanged(EventArgs e)
        {
            SyncObjects();
            if (busy == 0) Track();
            base.OnTextChanged(e);
        }

        internal void Track()
        {
            string t = Text, o = shadow;
            shadow = t;
            int p = 0, max = Math.Min(t.Length, o.Length);
            while (p < max && t[p] == o[p]) p++;
            int s = 0;
            while (s < max - p && t[t.Length - 1 - s] == o[o.Length - 1 - s]) s++;
            int removed = o.Length - p - s, inserted = t.Length - p - s;
            if (removed == 0 && inserted == 0) return;
            RecordEdit(p, o.Substring(p, removed), t.Substring(p, inserted), false);
            caretFontPos = -1;
            int pi = Count(o, 0, p), rn = Count(o, p, removed), inN = Count(t, p, inserted);
            while (paras.Count <= pi + rn) paras.Add(new Para());
            Para cur = paras[pi];
            int paraStart = p == 0 ? 0 : o.LastIndexOf('\n', p - 1) + 1;
            if (cur.List != ListType.None && p < paraStart + cur.MarkerLen && (removed > 0 || p > paraStart))
            {   // an edit inside the marker ends the list for that paragraph
                cur.List = ListType.None; cur.MarkerLen = 0;
            }
            paras.RemoveRange(pi + 1, rn);
            for (int k = 0; k < inN; k++) { var c = cur.Clone(); c.MarkerLen = 0; c.ShownIndent = -1; c.ShownAlign = (HorizontalAlignment)(-1); paras.Insert(pi + 1, c); }
            // raised/lowered runs move with the text
            for (int i = baselines.Count - 1; i >= 0; i--)
            {
                int[] b = baselines[i];
                if (b[0] >= p + removed) b[0] += inserted - removed;
                else if (b[0] + b[1] > p) { b[1] = Math.Max(0, Math.Min(b[1], p - b[0]) + Math.Max(0, b[0] + b[1] - p - removed)); if (b[0] > p) b[0] = p; }
                if (b[1] == 0) baselines.RemoveAt(i);
            }
            if (inN > 0 || rn > 0)
            {
                // new list paragraphs get their markers, new paragraphs their look, once the edit is through
                renumberDue |= inN > 0 && cur.List != ListType.None && !undoing;
                if (!afterEditDue && IsHandleCreated) { afterEditDue = true; BeginInvoke((Action)AfterEdit); }
                else if (!IsHandleCreated) AfterEdit();
            }
            CheckPage();
        }

        bool renumberDue, afterEditDue;

        void AfterEdit()
        {
            afterEditDue = false;
            if (renumberDue) { renumberDue = false; Renumber(); }
            ShowParas();
        }

        static int Count(string s, int start, int len)
        {
            int n = 0;
            for (int i = start; i < start + len && i < s.Length; i++) if (s[i] == '\n') n++;
            return n;
        }

        internal int ParaOf(int pos)
        {
            string t = Text;
            return Count(t, 0, Math.Min(pos, t.Length));
        }

        internal IEnumerable<int> SelectedParas()
        {
            int a = ParaOf(SelectionStart), b = SelectionLength > 0 ? Math.Max(a, ParaOf(SelectionStart + SelectionLength - 1)) : a;
            while (paras.Count <= b) paras.Add(new Para());
            for (int i = a; i <= b; i++) yield return i;
        }

        /// <summary>Shows the paragraph data on screen: alignment (justify shows as left) and indent.</summary>
        internal void ShowParas()
        {
            busy++;
            int s = SelectionStart, l = SelectionLength;
            string t = Text;
            int pos = 0;
            for (int i = 0; i < paras.Count && pos <= t.Length; i++)
            {
                var pa = paras[i];
                int end = t.IndexOf('\n', pos);
                if (end < 0) end = t.Length;
                var show = pa.Align == HorizontalAlignment.Justify ? HorizontalAlignment.Left : pa.Align;
                if (show != pa.ShownAlign)
                {
                    Select(pos, 0);
                    SelectionAlignment = show == HorizontalAlignment.Center ? System.Windows.Forms.HorizontalAlignment.Center
                        : show == HorizontalAlignment.Right ? System.Windows.Forms.HorizontalAlignment.Right : System.Windows.Forms.HorizontalAlignment.Left;
                    pa.ShownAlign = show;
                }
                int px = (int)((pa.LeftIndent + pa.ListIndent) / 15f * Z);
                if (px != pa.ShownIndent) { MonoDoc.SetIndent(this, i, px, px); pa.ShownIndent = px; }
                pos = end + 1;
            }
            Select(s, l);
            busy--;
            FormatChanged();
            Invalidate();
            ParagraphFormatChanged?.Invoke(this, EventArgs.Empty);
        }

        // ---------- lists: the markers are written into the text ----------

        internal void Renumber()
        {
            busy++;
            int s = SelectionStart, l = SelectionLength;
            var counters = new int[10];
            ListType prev = ListType.None;
            int pos = 0;
            string t = Text;
            for (int i = 0; i < paras.Count; i++)
            {
                var pa = paras[i];
                if (pa.List == ListType.None) { prev = ListType.None; counters = new int[10]; }
                string marker = "";
                if (pa.List != ListType.None)
                {
                    int lv = Math.Max(1, Math.Min(9, pa.Level));
                    if (prev != pa.List) { counters = new int[10]; }
                    counters[lv] = counters[lv] == 0 ? pa.FirstNumber : counters[lv] + 1;
                    for (int k = lv + 1; k < 10; k++) counters[k] = 0;
                    string sep = pa.After.Length > 0 ? pa.After : pa.FormatChar == ListFormatCharacter.Tab ? "\t" : pa.FormatChar == ListFormatCharacter.Space ? " " : "";
                    if (pa.List == ListType.Bulleted) marker = "\u2022" + sep;
                    else
                    {
                        string num = FormatNumber(counters[lv], pa.Format);
                        if (pa.List == ListType.Structured)
                            for (int k = lv - 1; k >= 1; k--) num = FormatNumber(Math.Max(1, counters[k]), pa.Format) + "." + num;
                        marker = pa.Before + num + pa.CharAfter + sep;
                    }
                    prev = pa.List;
                }
                int old = pa.MarkerLen;
                if (old > 0 || marker.Length > 0)
                {
                    if (old == 0 || t.Substring(pos, old) != marker)
                    {
                        RecordEdit(pos, t.Substring(pos, old), marker, true);
                        Select(pos, old);
                        SelectedText = marker;
                        if (s >= pos) s = Math.Max(pos + marker.Length, s + marker.Length - old);
                        t = Text;
                    }
                    pa.MarkerLen = marker.Length;
                }
                int end = t.IndexOf('\n', pos);
                if (end < 0) break;
                pos = end + 1;
            }
            shadow = Text;
            Select(Math.Min(s, TextLength), l);
            busy--;
        }

        internal static string FormatNumber(int n, NumberFormat f)
        {
            switch (f)
            {
                case NumberFormat.Letters: return Letters(n).ToLowerInvariant();
                case NumberFormat.CapitalLetters: return Letters(n);
                case NumberFormat.RomanNumbers: return Roman(n).ToLowerInvariant();
                case NumberFormat.CapitalRomanNumbers: return Roman(n);
                default: return n.ToString();
            }
        }

        static string Letters(int n)
        {
            string s = "";
            for (; n > 0; n = (n - 1) / 26) s = (char)('A' + (n - 1) % 26) + s;
            return s;
        }

        internal static string Roman(int n)
        {
            string[] r = { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };
            int[] v = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };
            string s = "";
            for (int i = 0; i < v.Length; i++) while (n >= v[i]) { s += r[i]; n -= v[i]; }
            return s;
        }

        /// <summary>The document from..to in order: paragraph ends (Text "\n") and pieces of one format
        /// (font, colours, raised/lowered) within a paragraph.</summary>
        internal IEnumerable<Run> Pieces(int from, int to)
        {
            string text = Text;
            var runs = MonoDoc.Runs(this);
            int ri = 0;
            for (int pos = from; pos < to;)
            {
                if (text[pos] == '\n') { yield return new Run { Start = pos, Text = "\n" }; pos++; continue; }
                while (ri < runs.Count && runs[ri].Start + runs[ri].Text.Length <= pos) ri++;
                Run r = ri < runs.Count && runs[ri].Start <= pos ? runs[ri] : null;
                int end = r == null ? pos + 1 : Math.Min(to, r.Start + r.Text.Length);
                int nl = text.IndexOf('\n', pos, end - pos);
                if (nl >= 0) end = nl;
                int bl = BaselineAt(pos);
                for (int k = pos + 1; k < end; k++) if (BaselineAt(k) != bl) { end = k; break; }
                yield return new Run { Start = pos, Text = text.Substring(pos, end - pos), Font = r?.Font ?? Font, Color = r?.Color ?? ForeColor, Back = r?.Back ?? BackColor };
                pos = end;
            }
        }

        // ---------- character format over the selection ----------

        /// <summary>The font of the first character of the selection (at the caret when nothing is selected), unzoomed size kept.</summary>
        internal Font SelFont()
        {
            if (SelectionLength == 0 && caretFontPos == SelectionStart && caretFont != null) return caretFont;
            if (SelectionLength == 0 || !MonoDoc.Ok) return SelectionFont ?? Font;
            int s = SelectionStart;
            foreach (Run r in MonoDoc.Runs(this)) if (r.Start + r.Text.Length > s) return r.Font;
            return SelectionFont ?? Font;
        }

        internal Color SelBack()
        {
            int s = SelectionStart;
            if (MonoDoc.Ok) foreach (Run r in MonoDoc.Runs(this)) if (r.Start + r.Text.Length > s) return r.Back.IsEmpty ? BackColor : r.Back;
            return SelectionBackColor;
        }

        internal void SetBackColor(Color c)
        {
            SelectionBackColor = c;
            if (SelectionLength > 0) MonoDoc.SetBackColor(this, c);
        }

        Font caretFont;
        int caretFontPos = -1;

        internal static string NameOf(Font f) { return string.IsNullOrEmpty(f.OriginalFontName) ? f.Name : f.OriginalFontName; }

        /// <summary>Changes the font of every run in the selection (or the caret's input font).</summary>
        internal void ChangeFont(Func<Font, Font> change)
        {
            int s = SelectionStart, l = SelectionLength;
            FormatChanged();
            if (l == 0)
            {   // the font for the next input at the caret
                caretFont = change(SelFont());
                SelectionFont = caretFont;
                caretFontPos = s;
                return;
            }
            busy++;
            foreach (Run r in MonoDoc.Runs(this))
            {
                int a = Math.Max(s, r.Start), b = Math.Min(s + l, r.Start + r.Text.Length);
                if (a >= b) continue;
                Select(a, b - a);
                SelectionFont = change(r.Font);
            }
            Select(s, l);
            busy--;
        }

        internal void SetStyle(FontStyle st, bool on)
        {
            ChangeFont(f => new Font(NameOf(f), f.Size, on ? f.Style | st : f.Style & ~st));
        }

        internal void SetBaseline(int twips)
        {
            int s = SelectionStart, l = SelectionLength;
            if (l == 0) return;
            foreach (var b in baselines)
            {   // cut the selected part out of older runs
                if (b[0] < s + l && b[0] + b[1] > s)
                {
                    if (b[0] >= s) { int e = b[0] + b[1]; b[0] = Math.Min(e, s + l); b[1] = e - b[0]; }
                    else b[1] = s - b[0];
                }
            }
            baselines.RemoveAll(b => b[1] <= 0);
            if (twips != 0) baselines.Add(new[] { s, l, twips });
        }

        internal int BaselineAt(int pos)
        {
            foreach (var b in baselines) if (pos >= b[0] && pos < b[0] + b[1]) return b[2];
            return 0;
        }

        // ---------- caret, pages, scrolling ----------

        public InputPosition InputPosition
        {
            get { return new InputPosition(this, SelectionStart + SelectionLength); }
            set
            {
                int pos = value.TextPosition;
                if (value.ByPage) pos = PageStart(value.Page);
                Select(Math.Max(0, Math.Min(pos, TextLength)), 0);
                ScrollToCaret();
            }
        }

        /// <summary>The top left corner of the visible part of the document, in twips.</summary>
        public Point ScrollLocation
        {
            get
            {
                Point p = GetPositionFromCharIndex(0);
                return new Point((int)(-p.X * 15 / Z), (int)(-(p.Y - (headerLabel.Visible ? headerLabel.Height : 0)) * 15 / Z));
            }
            set
            {
                int y = (int)(value.Y / 15f * Z) + (headerLabel.Visible ? headerLabel.Height : 0);
                Point p0 = GetPositionFromCharIndex(0);
                int idx = GetCharIndexFromPosition(new Point(1, y + p0.Y));
                int s = SelectionStart, l = SelectionLength;
                Select(TextLength, 0); ScrollToCaret();
                Select(idx, 0); ScrollToCaret();
                Select(s, l);
            }
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            if (busy == 0) CheckPage();
        }

        /// <summary>The status bars and rulers of the form show the caret and the zoom.</summary>
        void RefreshBars()
        {
            if (Parent != null) foreach (Control c in (FindForm() ?? Parent).Controls) if ((c is StatusBar || c is RulerBar) && c.Visible) c.Invalidate();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ShowHeaderFooter();
        }

        Timer pageTimer;

        /// <summary>Looks for a new page of the caret once the typing pauses.</summary>
        void CheckPage()
        {
            if (pageTimer == null)
            {
                pageTimer = new Timer { Interval = 300 };
                pageTimer.Tick += (s, e) =>
                {
                    pageTimer.Stop();
                    RefreshBars();
                    int pg = PageOf(SelectionStart);
                    if (pg == lastPage) return;
                    lastPage = pg;
                    PageChanged?.Invoke(this, EventArgs.Empty);
                    if (header != null || footer != null) ShowHeaderFooter();
                };
            }
            pageTimer.Stop();
            pageTimer.Start();
        }

        /// <summary>Click comes with the mouse arguments only, as the caller expects.</summary>
        protected override void OnClick(EventArgs e)
        {
            if (e is MouseEventArgs) base.OnClick(e);
        }

        // ---------- header and footer ----------

        internal void ShowHeaderFooter()
        {
            headerLabel.Visible = header != null;
            footerLabel.Visible = footer != null;
            if (header != null) headerLabel.Text = HeaderText(header, PageOf(SelectionStart));
            if (footer != null) footerLabel.Text = HeaderText(footer, PageOf(SelectionStart));
            headerLabel.TextAlign = footerLabel.TextAlign = ContentAlignment.MiddleCenter;
            headerLabel.ForeColor = footerLabel.ForeColor = ForeColor;
            headerLabel.BackColor = footerLabel.BackColor = DisplayColors.HeaderFooterLabelColor;
            MonoDoc.SetTopMargin(this, header != null ? headerLabel.Height + 2 : 1);
        }
    }
}
