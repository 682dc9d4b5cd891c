// Stand-in for the commercial text control's RTF filter: writes and reads the document as RTF with
// the version group {\*\txInfo{\txVer 31.0.822.500}} after the RTF header, the header and footer
// groups kept as their own parts, page settings, paragraph format with tab stops, character format,
// tables (\trowd rows), pictures (PNG \pict at their shown size) and fields; a text field keeps its ID,
// flags and Name in {\*\txfield ID flags name}, a hyperlink its address in the HYPERLINK instruction.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace TXTextControl
{
    public partial class TextControl
    {
        internal const string TxInfo = "{\\info{\\*\\txInfo{\\txVer 31.0.822.500}}}";

        /// <summary>The document (or the selection) as RTF.</summary>
        internal string SaveRtf(bool selectionOnly, bool headerFooter = true)
        {
            string text = Text;
            int from = selectionOnly ? SelectionStart : 0, to = selectionOnly ? SelectionStart + SelectionLength : text.Length;
            var fonts = new List<string> { "Arial" };
            var colors = new List<Color> { Color.Black };
            Func<Color, int> ci = c => { c = Color.FromArgb(255, c); int i = colors.IndexOf(c); if (i < 0) { colors.Add(c); i = colors.Count - 1; } return i + 1; };
            var body = new StringBuilder();
            int para = ParaOf(from);
            SyncObjects();
            // fields of one paragraph go as \field groups, the others as their text
            List<TextField> fields = textFields == null ? new List<TextField>() : textFields.list.FindAll(tf => tf.len > 0 && tf.pos >= from && tf.pos + tf.len <= to && text.IndexOf('\n', tf.pos, tf.len) < 0);
            string row = RowRtf(from, text);
            body.Append(row).Append(ParaRtf(para, row.Length > 0));
            foreach (Run r in Pieces(from, to))
            {
                if (r.Text == "\n")
                {
                    body.Append(TableAt(r.Start) != null ? "\\cell\\row\r\n" : "\\par\r\n");
                    row = RowRtf(r.Start + 1, text);
                    body.Append(row).Append(ParaRtf(++para, row.Length > 0));
                    continue;
                }
                Font f = r.Font;
                int fi = fonts.IndexOf(NameOf(f)), bl = BaselineAt(r.Start);
                if (fi < 0) { fonts.Add(NameOf(f)); fi = fonts.Count - 1; }
                for (int a = r.Start, e = a + r.Text.Length, b; a < e; a = b)
                {   // the piece is cut where fields start or end
                    b = e;
                    foreach (TextField tf in fields) { if (tf.pos > a && tf.pos < b) b = tf.pos; if (tf.pos + tf.len > a && tf.pos + tf.len < b) b = tf.pos + tf.len; }
                    TextField open = fields.Find(tf => tf.pos == a);
                    if (open != null) body.Append(FieldRtf(open));
                    body.Append("{\\f").Append(fi).Append("\\fs").Append((int)Math.Round(f.Size / Z * 2));
                    if (f.Bold) body.Append("\\b");
                    if (f.Italic) body.Append("\\i");
                    if (f.Underline) body.Append("\\ul");
                    if (f.Strikeout) body.Append("\\strike");
                    if (r.Color.ToArgb() != ForeColor.ToArgb()) body.Append("\\cf").Append(ci(r.Color));
                    if (r.Back.ToArgb() != BackColor.ToArgb()) body.Append("\\highlight").Append(ci(r.Back));
                    if (bl > 0) body.Append("\\up").Append(bl / 10);
                    if (bl < 0) body.Append("\\dn").Append(-bl / 10);
                    body.Append(' ').Append(ObjRtf(a, text.Substring(a, b - a))).Append('}');
                    if (fields.Exists(tf => tf.pos + tf.len == b)) body.Append("}}");
                }
            }
            body.Append(TableAt(to) != null && !selectionOnly ? "\\cell\\row\r\n}" : "\\par\r\n}");
            var sb = new StringBuilder("{\\rtf1\\ansi\\ansicpg1252\\deff0{\\fonttbl");
            for (int i = 0; i < fonts.Count; i++) sb.Append("{\\f").Append(i).Append("\\fnil ").Append(fonts[i]).Append(";}");
            sb.Append("}{\\colortbl;");
            foreach (Color c in colors) sb.Append("\\red").Append(c.R).Append("\\green").Append(c.G).Append("\\blue").Append(c.B).Append(';');
            sb.Append('}').Append(TxInfo);
            if (header != null && headerFooter) sb.Append(header);
            if (footer != null && headerFooter) sb.Append(footer);
            sb.AppendFormat(CultureInfo.InvariantCulture, "\\paperw{0}\\paperh{1}\\margl{2}\\margt{3}\\margr{4}\\margb{5}\\cols{6}{7}\r\n",
                Tw(PageSize.Width), Tw(PageSize.Height), Tw(PageMargins.Left), Tw(PageMargins.Top), Tw(PageMargins.Right), Tw(PageMargins.Bottom),
                Selection.SectionFormat.Columns, Landscape ? "\\landscape" : "");
            return sb.Append(body).ToString();
        }

        static int Tw(double hundredthInch) { return (int)Math.Round(hundredthInch * 14.4); }

        string ParaRtf(int i, bool inTable)
        {
            Para p = i < paras.Count ? paras[i] : new Para();
            string s = "\\pard" + (p.Align == HorizontalAlignment.Center ? "\\qc" : p.Align == HorizontalAlignment.Right ? "\\qr" : p.Align == HorizontalAlignment.Justify ? "\\qj" : "\\ql");
            if (p.LeftIndent + p.ListIndent > 0) s += "\\li" + (p.LeftIndent + p.ListIndent);
            foreach (int t in tabStops) s += "\\tx" + t;
            s += inTable ? "\\intbl " : " ";
            if (p.List != ListType.None)
                s += "{\\*\\txlist " + string.Join(",", (int)p.List, p.Level, (int)p.Format, p.FirstNumber, (int)p.CharAfter, (int)p.FormatChar, p.MarkerLen, p.ListIndent, p.LeftIndent)
                    + " " + Escape(p.Before) + "\\tab " + Escape(p.After) + "}";
            return s;
        }

        /// <summary>The table whose rows hold text position p, or null.</summary>
        Table TableAt(int p) { return tables?.list.Find(t => t.pos <= p && p <= t.pos + t.len); }

        /// <summary>Where a table row starts at p: \trowd with a \cellx per cell at the right edge of its column (twips).</summary>
        string RowRtf(int p, string text)
        {
            Table t = TableAt(p);
            if (t == null) return "";
            int end = text.IndexOf('\n', p), x = 0;
            var sb = new StringBuilder("\\trowd");
            for (int k = 0, n = text.Substring(p, (end < 0 ? text.Length : end) - p).Count(c => c == '\t'); k <= n; k++) sb.Append("\\cellx").Append(x += t.Width(k));
            return sb.ToString();
        }

        /// <summary>Text at position a: a tab in a table row ends a cell, a picture's mark is the picture.</summary>
        string ObjRtf(int a, string s)
        {
            bool row = TableAt(a) != null;
            var sb = new StringBuilder();
            for (int k = 0, done = 0; k <= s.Length; k++)
            {
                Image im = k < s.Length && s[k] == Images.Mark && images != null ? images.At(a + k) : null;
                if (k < s.Length && im == null && !(row && s[k] == '\t')) continue;
                sb.Append(Escape(s.Substring(done, k - done)));
                if (im != null) sb.Append(PictRtf(im));
                else if (k < s.Length) sb.Append("\\cell ");
                done = k + 1;
            }
            return sb.ToString();
        }

        /// <summary>The picture as PNG at its shown size (twips, 15 to the pixel).</summary>
        static string PictRtf(Image im)
        {
            using (var ms = new MemoryStream())
            {
                im.picture.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                return "{\\pict\\pngblip\\picw" + im.picture.Width + "\\pich" + im.picture.Height + "\\picwgoal" + im.shown.Width * 15 + "\\pichgoal" + im.shown.Height * 15
                    + "\r\n" + BitConverter.ToString(ms.ToArray()).Replace("-", "") + "}";
            }
        }

        /// <summary>The start of a field group up to its result: {\*\txfield ID flags name} keeps the field, a hyperlink's
        /// address (its Name) goes in the HYPERLINK instruction. Flags: 1 editable, 2 deleteable.</summary>
        static string FieldRtf(TextField f)
        {
            bool link = f.ID >= 100000 && f.ID < 2000000;
            return "{\\field{\\*\\txfield " + f.ID + " " + ((f.Editable ? 1 : 0) + (f.Deleteable ? 2 : 0)) + (link ? "" : " " + Escape(f.Name))
                + "}{\\*\\fldinst" + (link ? " HYPERLINK \"" + Escape(f.Name) + "\"" : "") + "}{\\fldrslt ";
        }

        internal static string Escape(string s)
        {
            var sb = new StringBuilder();
            foreach (char c in s)
            {
                if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
                else if (c == '\t') sb.Append("\\tab ");
                else if (c == '\f') sb.Append("\\page ");
                else if (c == '\n') sb.Append("\\par ");
                else if (c > 127) sb.Append("\\u").Append((int)(short)c).Append('?');
                else sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>Replaces the document with the given RTF.</summary>
        internal void LoadRtf(string rtf, bool pageSettings = true)
        {
            var d = new RtfReader(this).Read(rtf);
            busy++;
            Select(0, 0);           // Mono fails to paint when the text is cleared under a selection
            base.Clear();
            SelectionFont = new Font("Arial", 10f * Z);
            // Mono's own RTF reader lays out lines of mixed fonts right, its format changes afterwards don't
            string text = d.Text.ToString();
            var fonts = new List<string>();
            var colors = new List<Color>();
            var sb = new StringBuilder();
            foreach (var r in d.Runs)
            {
                if (!fonts.Contains(r.Font)) fonts.Add(r.Font);
                sb.Append("{\\f").Append(fonts.IndexOf(r.Font)).Append("\\fs").Append(r.Size);
                if ((r.Style & FontStyle.Bold) != 0) sb.Append("\\b");
                if ((r.Style & FontStyle.Italic) != 0) sb.Append("\\i");
                if ((r.Style & FontStyle.Underline) != 0) sb.Append("\\ul");
                if ((r.Style & FontStyle.Strikeout) != 0) sb.Append("\\strike");
                if (!r.Color.IsEmpty) { if (!colors.Contains(r.Color)) colors.Add(r.Color); sb.Append("\\cf").Append(colors.IndexOf(r.Color) + 1); }
                sb.Append(' ').Append(Escape(text.Substring(r.Start, r.Length))).Append('}');
            }
            Rtf = "{\\rtf1\\ansi{\\fonttbl" + string.Concat(fonts.Select((f, i) => "{\\f" + i + " " + f + ";}")) + "}{\\colortbl;"
                + string.Concat(colors.Select(c => "\\red" + c.R + "\\green" + c.G + "\\blue" + c.B + ";")) + "}" + sb + "}";
            if (Text != text)
            {   // what Mono's reader can't take is put in by hand
                Select(0, 0);
                base.Clear();
                Text = text;
                foreach (var r in d.Runs)
                {
                    Select(r.Start, r.Length);
                    SelectionFont = MakeFont(r.Font, r.Size / 2f * Z, r.Style);
                    if (!r.Color.IsEmpty) SelectionColor = r.Color;
                }
            }
            else
                foreach (var r in d.Runs)
                    if (r.Size % 2 != 0 || Z != 1f)
                    {   // Mono's reader takes whole points only
                        Select(r.Start, r.Length);
                        SelectionFont = MakeFont(r.Font, r.Size / 2f * Z, r.Style);
                    }
            foreach (var r in d.Runs) if (!r.Back.IsEmpty) { Select(r.Start, r.Length); MonoDoc.SetBackColor(this, r.Back); }
            Select(0, 0);
            busy--;
            shadow = Text;
            paras = d.Paras;
            while (paras.Count < ParaOf(TextLength) + 1) paras.Add(new Para());
            baselines = d.Baselines;
            header = d.Header;
            footer = d.Footer;
            if (pageSettings)
            {
                if (d.PaperW > 0 && d.PaperH > 0) PageSize = new PageSize(d.PaperW / 14.4, d.PaperH / 14.4);
                if (d.Margins != null) PageMargins = new PageMargins(d.Margins[0] / 14.4, d.Margins[1] / 14.4, d.Margins[2] / 14.4, d.Margins[3] / 14.4);
                Landscape = d.Landscape;
                Selection.SectionFormat.Columns = d.Columns;
            }
            tabStops = d.TabStops.OrderBy(t => t).ToArray();
            ShowParas();
            ShowHeaderFooter();
            ClearObjects();
            if (d.Tables.Count + d.Fields.Count + d.Pictures.Count > 0)
            {   // the objects found in the file
                Tables.list.AddRange(d.Tables);
                foreach (TextField f in d.Fields) { f.owner = textFields; textFields.list.Add(f); }
                foreach (Image im in d.Pictures) images.Place(im);
                ShowObjects();
            }
            ClearUndo();
            Modified = false;
        }

        static Font MakeFont(string name, float size, FontStyle style)
        {
            try { return new Font(name, size, style); } catch (ArgumentException) { return new Font("Arial", size, style); }
        }

        /// <summary>The plain text of a header or footer group, its PAGE and NUMPAGES fields filled in for the given page.</summary>
        internal string HeaderText(string group, int page)
        {
            string t = new RtfReader(this) { Page = page }.Plain(group);
            return t.TrimEnd('\n').Replace('\n', ' ');
        }
    }

    /// <summary>A small RTF reader: text, character runs, paragraphs, page settings, header and footer.</summary>
    internal class RtfReader
    {
        internal class CharRun { public int Start, Length, Size; public string Font; public FontStyle Style; public Color Color, Back; }
        class St
        {
            public int F, Fs = 20, Cf, Cb, Up, Uc = 1;
            public FontStyle Style;
            public St Clone() { return (St)MemberwiseClone(); }
        }

        readonly TextControl tc;
        internal int Page;                          // > 0: fill in page fields
        internal StringBuilder Text = new StringBuilder();
        internal List<CharRun> Runs = new List<CharRun>();
        internal List<Para> Paras = new List<Para> { new Para() };
        internal List<int[]> Baselines = new List<int[]>();
        internal string Header, Footer;
        internal int PaperW, PaperH, Columns = 1;
        internal int[] Margins;
        internal bool Landscape;
        internal List<int> TabStops = new List<int>();
        internal List<Table> Tables = new List<Table>();
        internal List<TextField> Fields = new List<TextField>();
        internal List<Image> Pictures = new List<Image>();
        int rowX, cellEnd = -1;                     // the table row being read: its last \cellx, where its last \cell ended
        List<int> rowWidths;
        readonly Dictionary<int, string> fonts = new Dictionary<int, string>();
        readonly List<Color> colors = new List<Color>();
        Encoding enc = Encoding.GetEncoding(1252);

        internal RtfReader(TextControl tc) { this.tc = tc; }

        internal RtfReader Read(string rtf)
        {
            if (rtf == null || !rtf.TrimStart().StartsWith("{\\rtf")) throw new FormatException("Kein RTF-Dokument.");
            int i = 0;
            Group(rtf, ref i, new St(), "");
            if (Text.Length > 0 && Text[Text.Length - 1] == '\n')
            {   // the last paragraph end closes the document, it adds no paragraph
                Text.Length--;
                if (Paras.Count > 1) Paras.RemoveAt(Paras.Count - 1);
                CharRun last = Runs[Runs.Count - 1];
                if (--last.Length == 0) Runs.Remove(last);
            }
            return this;
        }

        static int MatchingBrace(string s, int i)
        {
            int depth = 0;
            for (; i < s.Length; i++)
            {
                if (s[i] == '\\') { i++; continue; }
                if (s[i] == '{') depth++;
                else if (s[i] == '}' && --depth == 0) return i;
            }
            return s.Length - 1;
        }

        /// <summary>Reads the group that starts at s[i] == '{'; i ends after its closing brace.</summary>
        void Group(string s, ref int i, St st, string dest)
        {
            int start = i;
            i++;
            string fieldInst = null, fieldData = null;
            int fontNo = -1; var fontName = new StringBuilder();
            int r = 0, g = 0, b = 0;
            while (i < s.Length)
            {
                char c = s[i];
                if (c == '}') { i++; break; }
                if (c == '{')
                {
                    int save = i;
                    string w = PeekWord(s, i + 1);
                    // A \stylesheet group is skipped here and none of its styles are read, unlike
                    // the real TextControl, which loads the document's paragraph and character
                    // styles.
                    if (w == "\\*" || w == "\\header" || w == "\\footer" || w == "\\fldinst" || w == "\\fldrslt" || w == "\\pict" || w == "\\stylesheet" || w == "\\info" || w == "\\fonttbl" || w == "\\colortbl")
                    {
                        int end = MatchingBrace(s, i);
                        string grp = s.Substring(i, end - i + 1);
                        string w2 = w == "\\*" ? PeekWord(s, i + 3) : w;
                        if (w == "\\header") Header = grp;
                        else if (w == "\\footer") Footer = grp;
                        else if (w2 == "\\fldinst") fieldInst = new RtfReader(tc).Plain(grp);
                        else if (w2 == "\\txlist") ListData(grp);
                        else if (w2 == "\\txfield") fieldData = new RtfReader(tc).Plain(grp);
                        else if (w == "\\pict") Picture(grp, st);
                        else if (w == "\\fldrslt")
                        {
                            string v = Page > 0 ? FieldValue(fieldInst) : null;
                            int from = Text.Length;
                            if (v != null) Append(v, st);
                            else { int k = i; Group(s, ref k, st.Clone(), "fldrslt"); }
                            if (fieldData != null) Field(fieldData, fieldInst, from);
                        }
                        else if (w == "\\fonttbl" || w == "\\colortbl") { int k = i; Group(s, ref k, st.Clone(), w); }
                        i = end + 1;
                        continue;
                    }
                    Group(s, ref i, st.Clone(), dest == "\\fonttbl" ? "\\fonttbl" : "");
                    continue;
                }
                if (c == '\\')
                {
                    int j = i + 1;
                    if (j >= s.Length) break;
                    char n = s[j];
                    if (!char.IsLetter(n))
                    {
                        i = j + 1;
                        if (n == '\'') { int v = Convert.ToInt32(s.Substring(j + 1, 2), 16); i = j + 3; if (dest == "\\fonttbl") fontName.Append(enc.GetString(new[] { (byte)v })); else Append(enc.GetString(new[] { (byte)v }), st); }
                        else if (n == '\\' || n == '{' || n == '}') { if (dest == "\\fonttbl") fontName.Append(n); else Append(n.ToString(), st); }
                        else if (n == '~') Append("\u00a0", st);
                        else if (n == '_') Append("-", st);
                        else if (n == '*') { }
                        continue;
                    }
                    while (j < s.Length && char.IsLetter(s[j])) j++;
                    string word = s.Substring(i + 1, j - i - 1);
                    int p0 = j; bool has = false; int par = 0;
                    if (j < s.Length && (s[j] == '-' || char.IsDigit(s[j]))) { j++; while (j < s.Length && char.IsDigit(s[j])) j++; par = int.Parse(s.Substring(p0, j - p0)); has = true; }
                    if (j < s.Length && s[j] == ' ') j++;
                    i = j;
                    if (dest == "\\fonttbl") { if (word == "f") fontNo = par; continue; }
                    if (dest == "\\colortbl") { if (word == "red") r = par; else if (word == "green") g = par; else if (word == "blue") b = par; continue; }
                    Control(word, has, par, st, s, ref i);
                    continue;
                }
                if (c == '\r' || c == '\n') { i++; continue; }
                if (dest == "\\fonttbl")
                {
                    if (c == ';') { if (fontNo >= 0) fonts[fontNo] = fontName.ToString().Trim(); fontName.Clear(); }
                    else fontName.Append(c);
                    i++; continue;
                }
                if (dest == "\\colortbl")
                {
                    if (c == ';') { colors.Add(colors.Count == 0 && r + g + b == 0 && s.Substring(start, i - start).IndexOf("\\red", StringComparison.Ordinal) < 0 ? Color.Empty : Color.FromArgb(r, g, b)); r = g = b = 0; }
                    i++; continue;
                }
                int e2 = i;
                while (e2 < s.Length && s[e2] != '\\' && s[e2] != '{' && s[e2] != '}' && s[e2] != '\r' && s[e2] != '\n') e2++;
                Append(s.Substring(i, e2 - i), st);
                i = e2;
            }
            if (dest == "\\fonttbl" && fontNo >= 0 && fontName.Length > 0) fonts[fontNo] = fontName.ToString().Trim().TrimEnd(';');
        }

        static string PeekWord(string s, int i)
        {
            if (i >= s.Length || s[i] != '\\') return "";
            int j = i + 1;
            if (j < s.Length && s[j] == '*') return "\\*";
            while (j < s.Length && char.IsLetter(s[j])) j++;
            return s.Substring(i, j - i);
        }

        int ucSkip;

        void Control(string w, bool has, int p, St st, string s, ref int i)
        {
            Para para = Paras[Paras.Count - 1];
            switch (w)
            {
                case "par": case "line": case "sect": Append("\n", st); break;
                case "page": Append("\f", st); break;
                case "tab": Append("\t", st); break;
                case "trowd": rowX = 0; rowWidths = new List<int>(); break;
                case "cellx": if (rowWidths != null) { rowWidths.Add(Math.Max(1, p - rowX)); rowX = p; } break;
                case "cell": Append("\t", st); cellEnd = Text.Length; break;
                case "row": Row(st); break;
                case "tx": if (!TabStops.Contains(p)) TabStops.Add(p); break;
                case "bullet": Append("\u2022", st); break;
                case "emdash": Append("\u2014", st); break;
                case "endash": Append("\u2013", st); break;
                case "lquote": Append("\u2018", st); break;
                case "rquote": Append("\u2019", st); break;
                case "ldblquote": Append("\u201c", st); break;
                case "rdblquote": Append("\u201d", st); break;
                case "u": Append(((char)(p < 0 ? p + 65536 : p)).ToString(), st); ucSkip = st.Uc; break;
                case "uc": st.Uc = p; break;
                case "ansicpg": try { enc = Encoding.GetEncoding(p); } catch (Exception) { } break;
                case "pard": para.Align = HorizontalAlignment.Left; para.LeftIndent = 0; break;
                case "ql": para.Align = HorizontalAlignment.Left; break;
                case "qc": para.Align = HorizontalAlignment.Center; break;
                case "qr": para.Align = HorizontalAlignment.Right; break;
                case "qj": para.Align = HorizontalAlignment.Justify; break;
                case "li": para.LeftIndent = Math.Max(0, p - para.ListIndent); break;
                case "plain": st.F = 0; st.Fs = 20; st.Style = 0; st.Cf = 0; st.Cb = 0; st.Up = 0; break;
                case "f": st.F = p; break;
                case "fs": st.Fs = p; break;
                case "b": st.Style = On(st.Style, FontStyle.Bold, has, p); break;
                case "i": st.Style = On(st.Style, FontStyle.Italic, has, p); break;
                case "strike": st.Style = On(st.Style, FontStyle.Strikeout, has, p); break;
                case "ul": case "uld": case "uldash": case "uldb": case "ulw": case "ulth": st.Style = On(st.Style, FontStyle.Underline, has, p); break;
                case "ulnone": st.Style &= ~FontStyle.Underline; break;
                case "cf": st.Cf = p; break;
                case "cb": case "highlight": st.Cb = p; break;
                case "up": st.Up = has ? p * 10 : 60; break;
                case "dn": st.Up = -(has ? p * 10 : 60); break;
                case "super": st.Up = 60; break;
                case "sub": st.Up = -60; break;
                case "nosupersub": st.Up = 0; break;
                case "paperw": PaperW = p; break;
                case "paperh": PaperH = p; break;
                case "margl": Marg(0, p); break;
                case "margt": Marg(1, p); break;
                case "margr": Marg(2, p); break;
                case "margb": Marg(3, p); break;
                case "landscape": Landscape = true; break;
                case "cols": Columns = Math.Max(1, p); break;
                case "bin": i += p; break;
            }
        }

        static FontStyle On(FontStyle s, FontStyle f, bool has, int p) { return has && p == 0 ? s & ~f : s | f; }
        void Marg(int k, int v) { if (Margins == null) Margins = new[] { 1440, 1440, 1440, 1440 }; Margins[k] = v; }

        void Append(string t, St st)
        {
            if (t.Length == 0) return;
            if (ucSkip > 0 && t != "\n" && !(t.Length == 1 && char.IsSurrogate(t[0])))
            {   // the fallback characters after \u are dropped
                int k = Math.Min(ucSkip, t.Length);
                ucSkip -= k; t = t.Substring(k);
                if (t.Length == 0) return;
            }
            int start = Text.Length;
            foreach (char c in t)
            {
                Text.Append(c);
                if (c == '\n') { var np = Paras[Paras.Count - 1].Clone(); np.MarkerLen = 0; np.List = ListType.None; Paras.Add(np); }
            }
            string font = fonts.TryGetValue(st.F, out string fn) ? fn : fonts.Count > 0 ? fonts.Values.First() : "Arial";
            Color fore = st.Cf > 0 && st.Cf < colors.Count ? colors[st.Cf] : Color.Empty, back = st.Cb > 0 && st.Cb < colors.Count ? colors[st.Cb] : Color.Empty;
            CharRun last = Runs.Count > 0 ? Runs[Runs.Count - 1] : null;
            if (last != null && last.Start + last.Length == start && last.Font == font && last.Size == st.Fs && last.Style == st.Style && last.Color == fore && last.Back == back) last.Length += t.Length;
            else Runs.Add(new CharRun { Start = start, Length = t.Length, Font = font, Size = st.Fs, Style = st.Style, Color = fore, Back = back });
            if (st.Up != 0)
            {
                int[] lb = Baselines.Count > 0 ? Baselines[Baselines.Count - 1] : null;
                if (lb != null && lb[0] + lb[1] == start && lb[2] == st.Up) lb[1] += t.Length;
                else Baselines.Add(new[] { start, t.Length, st.Up });
            }
        }

        /// <summary>The end of a table row (its line): it joins the table whose last row ends right before it, or starts a table.</summary>
        void Row(St st)
        {
            if (Text.Length == cellEnd)
            {   // the last cell's end is the row's end
                Text.Length--;
                CharRun last = Runs[Runs.Count - 1];
                if (--last.Length == 0) Runs.Remove(last);
            }
            int start = Text.Length;
            while (start > 0 && Text[start - 1] != '\n') start--;
            Table t = Tables.Count > 0 ? Tables[Tables.Count - 1] : null;
            if (t == null || t.pos + t.len + 1 != start) Tables.Add(t = new Table(tc.Tables, start, 0));
            t.len = Text.Length - t.pos;
            for (int k = t.widths.Count; rowWidths != null && k < rowWidths.Count; k++) t.widths.Add(rowWidths[k]);
            Append("\n", st);
        }

        /// <summary>A picture: its mark goes into the text, the picture at its shown size (\picwgoal, \pichgoal) to Pictures.</summary>
        void Picture(string grp, St st)
        {
            string inner = Regex.Replace(grp.Substring(1, grp.Length - 2), "\\{[^{}]*\\}", "");
            Match w = Regex.Match(inner, "\\\\picwgoal(\\d+)"), h = Regex.Match(inner, "\\\\pichgoal(\\d+)");
            string hex = Regex.Replace(inner, "\\\\[a-z]+-?\\d* ?|\\s", "");
            var im = new Image();
            try
            {
                var data = new byte[hex.Length / 2];
                for (int k = 0; k < data.Length; k++) data[k] = Convert.ToByte(hex.Substring(2 * k, 2), 16);
                im.picture = System.Drawing.Image.FromStream(new MemoryStream(data));
            }
            catch (Exception) { return; }       // a picture that can't be read is left out
            im.shown = w.Success && h.Success ? new Size(int.Parse(w.Groups[1].Value) / 15, int.Parse(h.Groups[1].Value) / 15) : Images.Natural(im.picture);
            Append(Images.Mark.ToString(), st);
            im.pos = Text.Length - 1;
            Pictures.Add(im);
        }

        /// <summary>A text field read from {\*\txfield ID flags name} and the text since from; a HYPERLINK's address is its Name.</summary>
        void Field(string data, string inst, int from)
        {
            string[] v = data.Split(new[] { ' ' }, 3);
            int id, flags;
            if (v.Length < 2 || !int.TryParse(v[0], out id) || !int.TryParse(v[1], out flags) || Text.Length <= from) return;
            inst = (inst ?? "").Trim();
            Fields.Add(new TextField(Text.ToString(from, Text.Length - from))
            {
                ID = id, Name = inst.StartsWith("HYPERLINK") ? inst.Substring(9).Trim().Trim('"') : v.Length > 2 ? v[2] : "",
                Editable = (flags & 1) != 0, Deleteable = (flags & 2) != 0, pos = from, len = Text.Length - from
            });
        }

        void ListData(string grp)
        {
            // {\*\txlist type,level,format,first,charAfter,formatChar,markerLen,listIndent,leftIndent before\tab after}
            string inner = grp.Substring(grp.IndexOf("txlist", StringComparison.Ordinal) + 7).TrimEnd('}');
            int sp = inner.IndexOf(' ');
            string[] v = (sp < 0 ? inner : inner.Substring(0, sp)).Split(',');
            string rest = sp < 0 ? "" : new RtfReader(tc).Plain("{" + inner.Substring(sp + 1) + "}");
            string[] ba = rest.Split('\t');
            Para p = Paras[Paras.Count - 1];
            try
            {
                p.List = (ListType)int.Parse(v[0]); p.Level = int.Parse(v[1]); p.Format = (NumberFormat)int.Parse(v[2]); p.FirstNumber = int.Parse(v[3]);
                p.CharAfter = (char)int.Parse(v[4]); p.FormatChar = (ListFormatCharacter)int.Parse(v[5]); p.MarkerLen = int.Parse(v[6]);
                p.ListIndent = int.Parse(v[7]); p.LeftIndent = int.Parse(v[8]);
                p.Before = ba[0]; p.After = ba.Length > 1 ? ba[1] : "";
            }
            catch (Exception) { p.List = ListType.None; }
        }

        /// <summary>The text of a group, without formatting.</summary>
        internal string Plain(string grp)
        {
            int i = 0;
            Group(grp, ref i, new St(), "");
            return Text.ToString();
        }

        /// <summary>The value of a PAGE or NUMPAGES field, in its number format.</summary>
        string FieldValue(string inst)
        {
            if (inst == null) return null;
            string[] w = inst.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) return null;
            int n;
            if (w[0] == "PAGE") n = Page;
            else if (w[0] == "NUMPAGES") n = tc.Pages;
            else return null;
            bool roman = inst.IndexOf("ROMAN", StringComparison.OrdinalIgnoreCase) >= 0;
            return roman ? (inst.Contains("roman") ? TextControl.Roman(n).ToLowerInvariant() : TextControl.Roman(n)) : n.ToString();
        }
    }
}
