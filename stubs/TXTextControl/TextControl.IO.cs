// Stand-in for the commercial text control's Load and Save: RTF, plain text, HTML (with the CSS
// mode of SaveSettings), its own XML, its own internal format (its RTF as UTF-8 bytes), Word
// .docx through DocumentFormat.OpenXml and PDF through PdfPig. What it can't read throws.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using W = DocumentFormat.OpenXml.Wordprocessing;
using DocumentFormat.OpenXml.Packaging;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Writer;
using UglyToad.PdfPig.Fonts.Standard14Fonts;

namespace TXTextControl
{
    public partial class TextControl
    {
        static readonly Encoding Ansi = Encoding.GetEncoding(1252);

        public void Load(string file, StreamType type) { LoadBytes(File.ReadAllBytes(file), type); }

        public void Load(string rtf, StringStreamType type) { LoadRtf(rtf); }

        public void Load(byte[] data, BinaryStreamType type) { LoadBytes(data, StreamType.InternalFormat); }

        public void Save(string file, StreamType type) { SaveFile(file, type, null, false); }
        public void Save(string file, StreamType type, SaveSettings settings) { SaveFile(file, type, settings, false); }
        public void Save(out string rtf, StringStreamType type) { rtf = SaveRtf(false); }
        public void Save(out byte[] data, BinaryStreamType type) { data = Encoding.UTF8.GetBytes(SaveRtf(false)); }

        internal void LoadBytes(byte[] b, StreamType type)
        {
            if (type == StreamType.AllSupportedFormats) type = Detect(b);
            switch (type)
            {
                case StreamType.RichTextFormat: LoadRtf(Ansi.GetString(b)); break;
                case StreamType.InternalFormat:
                case StreamType.InternalUnicodeFormat: LoadRtf(Encoding.UTF8.GetString(b)); break;
                case StreamType.HTMLFormat: LoadRtf(HtmlToRtf(Decode(b))); break;
                case StreamType.XMLFormat: LoadXml(Decode(b)); break;
                case StreamType.MSWord:
                case StreamType.WordprocessingML: LoadDocx(b); break;
                case StreamType.AdobePDF:
                case StreamType.AdobePDFA: LoadPlain(PdfText(b)); break;
                default: LoadPlain(Decode(b)); break;
            }
        }

        static StreamType Detect(byte[] b)
        {
            string head = Ansi.GetString(b, 0, Math.Min(b.Length, 200)).TrimStart('\ufeff', ' ', '\r', '\n', '\t', 'ï', '»', '¿');
            if (head.StartsWith("{\\rtf")) return StreamType.RichTextFormat;
            if (head.StartsWith("PK")) return StreamType.WordprocessingML;
            if (head.StartsWith("%PDF")) return StreamType.AdobePDF;
            if (head.StartsWith("\u00d0\u00cf\u0011\u00e0")) return StreamType.MSWord;
            if (Regex.IsMatch(head, "^<(!doctype html|html)", RegexOptions.IgnoreCase)) return StreamType.HTMLFormat;
            if (head.StartsWith("<?xml")) return StreamType.XMLFormat;
            return StreamType.PlainText;
        }

        /// <summary>Text bytes: UTF-8/UTF-16 by their marks, UTF-8 when valid, else Windows-1252.</summary>
        static string Decode(byte[] b)
        {
            if (b.Length >= 2 && (b[0] == 0xFF && b[1] == 0xFE || b[0] == 0xFE && b[1] == 0xFF)) return new StreamReader(new MemoryStream(b), true).ReadToEnd();
            try { return new UTF8Encoding(false, true).GetString(b).TrimStart('\ufeff'); }
            catch (DecoderFallbackException) { return Ansi.GetString(b); }
        }

        void LoadPlain(string text)
        {
            ResetContents();
            busy++;
            Text = text.Replace("\r\n", "\n").Replace('\r', '\n');
            Select(0, TextLength);
            SelectionFont = new Font("Arial", 10f * Z);
            Select(0, 0);
            busy--;
            shadow = Text;
            paras = new List<Para>();
            for (int i = ParaOf(TextLength); i >= 0; i--) paras.Add(new Para());
            ShowParas();
            ClearUndo();
            Modified = false;
        }

        internal void SaveFile(string file, StreamType type, SaveSettings settings, bool selectionOnly)
        {
            byte[] data;
            switch (type)
            {
                case StreamType.PlainText: data = Encoding.UTF8.GetPreamble().Concat(Encoding.UTF8.GetBytes((selectionOnly ? SelectedText : Text).Replace("\n", "\r\n"))).ToArray(); break;
                case StreamType.HTMLFormat: data = Encoding.UTF8.GetBytes(SaveHtml(selectionOnly, settings, file)); break;
                case StreamType.XMLFormat: data = Encoding.UTF8.GetBytes(SaveXml(selectionOnly)); break;
                case StreamType.InternalFormat:
                case StreamType.InternalUnicodeFormat: data = Encoding.UTF8.GetBytes(SaveRtf(selectionOnly)); break;
                case StreamType.MSWord:
                case StreamType.WordprocessingML: data = SaveDocx(selectionOnly); break;
                case StreamType.AdobePDF:
                case StreamType.AdobePDFA: data = SavePdf(selectionOnly); break;
                default: data = Ansi.GetBytes(SaveRtf(selectionOnly)); break;
            }
            File.WriteAllBytes(file, data);
            if (settings != null) ExportImages(settings.ImageSavePath);
        }

        // ---------- HTML ----------

        static string HtmlToRtf(string html)
        {
            var m = Regex.Match(html, "<body[^>]*>(.*)</body>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            if (m.Success) html = m.Groups[1].Value;
            html = Regex.Replace(html, "<(script|style|head|title)[^>]*>.*?</\\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            html = Regex.Replace(html, "<!--.*?-->", "", RegexOptions.Singleline);
            var sb = new StringBuilder("{\\rtf1\\ansi{\\fonttbl{\\f0 Arial;}}\\fs20 ");
            bool start = true;
            foreach (Match t in Regex.Matches(html, "<(/?)([a-zA-Z0-9]+)([^>]*)>|([^<]+)"))
            {
                if (t.Groups[4].Success)
                {
                    string s = Regex.Replace(t.Groups[4].Value, "\\s+", " ");
                    if (start) s = s.TrimStart();
                    if (s.Length == 0) continue;
                    sb.Append(Escape(WebUtility.HtmlDecode(s)));
                    start = false;
                    continue;
                }
                bool close = t.Groups[1].Value == "/";
                string tag = t.Groups[2].Value.ToLowerInvariant(), attr = t.Groups[3].Value;
                switch (tag)
                {
                    case "b": case "strong": sb.Append(close ? "\\b0 " : "\\b "); break;
                    case "i": case "em": sb.Append(close ? "\\i0 " : "\\i "); break;
                    case "u": sb.Append(close ? "\\ulnone " : "\\ul "); break;
                    case "s": case "strike": case "del": sb.Append(close ? "\\strike0 " : "\\strike "); break;
                    case "br": sb.Append("\\line "); start = true; break;
                    case "td": case "th": if (close) sb.Append("\\tab "); break;
                    case "p": case "div": case "h1": case "h2": case "h3": case "h4": case "h5": case "h6": case "li": case "tr": case "table": case "ul": case "ol":
                        if (!start) { sb.Append("\\par "); start = true; }
                        if (!close)
                        {
                            var al = Regex.Match(attr, "(text-align:\\s*|align=\"?)(left|center|right|justify)", RegexOptions.IgnoreCase);
                            sb.Append(al.Success ? "\\pard\\q" + char.ToLowerInvariant(al.Groups[2].Value[0]) + " " : "\\pard ");
                            if (tag == "li") { sb.Append("\\u8226? "); start = false; }
                        }
                        break;
                }
            }
            return sb.Append("}").ToString();
        }

        string SaveHtml(bool selectionOnly, SaveSettings settings, string file)
        {
            string text = Text;
            int from = selectionOnly ? SelectionStart : 0, to = selectionOnly ? SelectionStart + SelectionLength : text.Length;
            var classes = new List<string>();
            CssSaveMode mode = settings?.CssSaveMode ?? CssSaveMode.None;
            Func<string, string> style = css =>
            {
                if (mode == CssSaveMode.CssStylesInline || css.Length == 0) return css.Length == 0 ? "" : " style=\"" + css + "\"";
                int k = classes.IndexOf(css);
                if (k < 0) { classes.Add(css); k = classes.Count - 1; }
                return " class=\"s" + k + "\"";
            };
            var body = new StringBuilder();
            int para = ParaOf(from);
            Func<int, string> open = i =>
            {
                Para p = i < paras.Count ? paras[i] : new Para();
                string css = (p.Align != HorizontalAlignment.Left ? "text-align:" + p.Align.ToString().ToLowerInvariant() + ";" : "")
                    + (p.LeftIndent + p.ListIndent > 0 ? "margin-left:" + (p.LeftIndent + p.ListIndent) / 20 + "pt;" : "");
                return "<p" + style(css) + ">";
            };
            body.Append(open(para));
            foreach (Run r in Pieces(from, to))
            {
                if (r.Text == "\n") { body.Append("</p>\r\n").Append(open(++para)); continue; }
                Font f = r.Font;
                string css = "font-family:'" + NameOf(f) + "';font-size:" + Math.Round(f.Size / Z, 1).ToString(System.Globalization.CultureInfo.InvariantCulture) + "pt;"
                    + (f.Bold ? "font-weight:bold;" : "") + (f.Italic ? "font-style:italic;" : "")
                    + (f.Underline || f.Strikeout ? "text-decoration:" + (f.Underline ? "underline " : "") + (f.Strikeout ? "line-through" : "") + ";" : "")
                    + (r.Color.ToArgb() != ForeColor.ToArgb() ? "color:" + ColorTranslator.ToHtml(r.Color) + ";" : "")
                    + (r.Back.ToArgb() != BackColor.ToArgb() ? "background-color:" + ColorTranslator.ToHtml(r.Back) + ";" : "");
                body.Append("<span").Append(style(css)).Append('>').Append(WebUtility.HtmlEncode(r.Text).Replace("\t", "&emsp;").Replace("\f", "<br style=\"page-break-before:always\">")).Append("</span>");
            }
            body.Append("</p>\r\n");
            string head = "";
            if (classes.Count > 0)
            {
                string css = string.Join("\r\n", classes.Select((c, k) => ".s" + k + " { " + c + " }"));
                if (mode == CssSaveMode.CssStylesLinked && file != null && !string.IsNullOrEmpty(settings.CssFileName))
                {
                    File.WriteAllText(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(file)), Path.GetFileName(settings.CssFileName)), css);
                    head = "<link rel=\"stylesheet\" type=\"text/css\" href=\"" + WebUtility.HtmlEncode(Path.GetFileName(settings.CssFileName)) + "\">";
                }
                else head = "<style type=\"text/css\">\r\n" + css + "\r\n</style>";
            }
            return "<!DOCTYPE html>\r\n<html>\r\n<head>\r\n<meta charset=\"utf-8\">\r\n" + head + "\r\n</head>\r\n<body>\r\n" + body + "</body>\r\n</html>\r\n";
        }

        // ---------- XML: <document><p align="...">text</p>...</document> ----------

        string SaveXml(bool selectionOnly)
        {
            string t = selectionOnly ? SelectedText : Text;
            int first = ParaOf(selectionOnly ? SelectionStart : 0);
            var doc = new XElement("document", t.Split('\n').Select((p, i) =>
                new XElement("p", new XAttribute("align", (first + i < paras.Count ? paras[first + i] : new Para()).Align),
                    p.Split('\f').Select((part, k) => k == 0 ? (object)part : new object[] { new XElement("pagebreak"), part }))));
            return new XDocument(new XDeclaration("1.0", "utf-8", null), doc).Declaration + "\r\n" + doc;
        }

        void LoadXml(string xml)
        {
            XElement root;
            try { root = XDocument.Parse(xml).Root; } catch (System.Xml.XmlException) { LoadPlain(xml); return; }
            if (root.Name != "document") { LoadPlain(xml); return; }
            var ps = root.Elements("p").ToList();
            LoadPlain(string.Join("\n", ps.Select(p => string.Concat(p.Nodes().Select(n => n is XElement e && e.Name == "pagebreak" ? "\f" : n is XText x ? x.Value : ((XElement)n).Value)))));
            for (int i = 0; i < ps.Count && i < paras.Count; i++)
            {
                HorizontalAlignment a;
                if (Enum.TryParse((string)ps[i].Attribute("align") ?? "", out a)) paras[i].Align = a;
            }
            ShowParas();
        }

        // ---------- Word .docx ----------

        void LoadDocx(byte[] b)
        {
            if (b.Length < 2 || b[0] != 'P' || b[1] != 'K') throw new NotSupportedException("Nur Word-Dokumente im Format .docx können gelesen werden.");
            var rtf = new StringBuilder("{\\rtf1\\ansi{\\fonttbl{\\f0 Arial;}}\\fs20 ");
            var fonts = new List<string> { "Arial" };
            var colors = new List<string>();
            var body = new StringBuilder();
            using (var ms = new MemoryStream(b))
            using (var doc = WordprocessingDocument.Open(ms, false))
            {
                bool firstPara = true;
                foreach (var p in doc.MainDocumentPart.Document.Body.Descendants<W.Paragraph>())
                {
                    if (!firstPara) body.Append("\\par\r\n");
                    firstPara = false;
                    var jc = p.ParagraphProperties?.Justification?.Val;
                    string q = jc == null ? "\\ql" : jc.Value == W.JustificationValues.Center ? "\\qc" : jc.Value == W.JustificationValues.Right ? "\\qr" : jc.Value == W.JustificationValues.Both ? "\\qj" : "\\ql";
                    body.Append("\\pard").Append(q).Append(' ');
                    foreach (var r in p.Descendants<W.Run>())
                    {
                        var rp = r.RunProperties;
                        body.Append("{\\plain");
                        string font = rp?.RunFonts?.Ascii?.Value;
                        if (font != null) { int fi = fonts.IndexOf(font); if (fi < 0) { fonts.Add(font); fi = fonts.Count - 1; } body.Append("\\f").Append(fi); }
                        body.Append("\\fs").Append(rp?.FontSize?.Val?.Value ?? "20");
                        if (rp?.Bold != null && (rp.Bold.Val == null || rp.Bold.Val.Value)) body.Append("\\b");
                        if (rp?.Italic != null && (rp.Italic.Val == null || rp.Italic.Val.Value)) body.Append("\\i");
                        if (rp?.Underline?.Val != null && rp.Underline.Val.Value != W.UnderlineValues.None) body.Append("\\ul");
                        if (rp?.Strike != null && (rp.Strike.Val == null || rp.Strike.Val.Value)) body.Append("\\strike");
                        string col = rp?.Color?.Val?.Value;
                        if (col != null && col.Length == 6) { int ci = colors.IndexOf(col); if (ci < 0) { colors.Add(col); ci = colors.Count - 1; } body.Append("\\cf").Append(ci + 1); }
                        body.Append(' ');
                        foreach (var c in r.ChildElements)
                        {
                            if (c is W.Text tx) body.Append(Escape(tx.Text));
                            else if (c is W.TabChar) body.Append("\\tab ");
                            else if (c is W.Break br) body.Append(br.Type != null && br.Type.Value == W.BreakValues.Page ? "\\page " : "\\line ");
                        }
                        body.Append('}');
                    }
                }
            }
            rtf.Clear().Append("{\\rtf1\\ansi{\\fonttbl");
            for (int i = 0; i < fonts.Count; i++) rtf.Append("{\\f").Append(i).Append(' ').Append(fonts[i]).Append(";}");
            rtf.Append("}{\\colortbl;");
            foreach (string c in colors) rtf.Append("\\red").Append(Convert.ToInt32(c.Substring(0, 2), 16)).Append("\\green").Append(Convert.ToInt32(c.Substring(2, 2), 16)).Append("\\blue").Append(Convert.ToInt32(c.Substring(4, 2), 16)).Append(';');
            LoadRtf(rtf.Append('}').Append(body).Append("\\par}").ToString());
        }

        byte[] SaveDocx(bool selectionOnly)
        {
            string text = Text;
            int from = selectionOnly ? SelectionStart : 0, to = selectionOnly ? SelectionStart + SelectionLength : text.Length;
            var body = new W.Body();
            int para = ParaOf(from);
            Func<int, W.Paragraph> newPara = i =>
            {
                Para p = i < paras.Count ? paras[i] : new Para();
                var jc = p.Align == HorizontalAlignment.Center ? W.JustificationValues.Center : p.Align == HorizontalAlignment.Right ? W.JustificationValues.Right : p.Align == HorizontalAlignment.Justify ? W.JustificationValues.Both : W.JustificationValues.Left;
                var pp = new W.ParagraphProperties(new W.Justification { Val = jc });
                if (p.LeftIndent + p.ListIndent > 0) pp.Append(new W.Indentation { Left = (p.LeftIndent + p.ListIndent).ToString() });
                return new W.Paragraph(pp);
            };
            W.Paragraph cur = newPara(para);
            body.Append(cur);
            foreach (Run r in Pieces(from, to))
            {
                if (r.Text == "\n") { cur = newPara(++para); body.Append(cur); continue; }
                Font f = r.Font;
                var rp = new W.RunProperties(new W.RunFonts { Ascii = NameOf(f), HighAnsi = NameOf(f) });
                if (f.Bold) rp.Append(new W.Bold());
                if (f.Italic) rp.Append(new W.Italic());
                if (f.Strikeout) rp.Append(new W.Strike());
                rp.Append(new W.Color { Val = (r.Color.ToArgb() & 0xFFFFFF).ToString("X6") });
                rp.Append(new W.FontSize { Val = ((int)Math.Round(f.Size / Z * 2)).ToString() });
                if (f.Underline) rp.Append(new W.Underline { Val = W.UnderlineValues.Single });
                var run = new W.Run(rp);
                foreach (string part in Regex.Split(r.Text, "([\t\f])"))
                {
                    if (part == "\t") run.Append(new W.TabChar());
                    else if (part == "\f") run.Append(new W.Break { Type = W.BreakValues.Page });
                    else if (part.Length > 0) run.Append(new W.Text(part) { Space = DocumentFormat.OpenXml.SpaceProcessingModeValues.Preserve });
                }
                cur.Append(run);
            }
            using (var ms = new MemoryStream())
            {
                using (var doc = WordprocessingDocument.Create(ms, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
                {
                    var main = doc.AddMainDocumentPart();
                    body.Append(new W.SectionProperties(
                        new W.PageSize { Width = (uint)Tw(PageSize.Width), Height = (uint)Tw(PageSize.Height), Orient = Landscape ? W.PageOrientationValues.Landscape : W.PageOrientationValues.Portrait },
                        new W.PageMargin { Left = (uint)Tw(PageMargins.Left), Right = (uint)Tw(PageMargins.Right), Top = Tw(PageMargins.Top), Bottom = Tw(PageMargins.Bottom) }));
                    main.Document = new W.Document(body);
                    main.Document.Save();
                }
                return ms.ToArray();
            }
        }

        // ---------- PDF ----------

        static string PdfText(byte[] b)
        {
            var sb = new StringBuilder();
            using (var doc = PdfDocument.Open(b))
            {
                foreach (var page in doc.GetPages())
                {
                    if (sb.Length > 0) sb.Append('\f');
                    var line = new List<UglyToad.PdfPig.Content.Word>();
                    double y = double.NaN, size = 0;
                    Action flush = () => { if (line.Count > 0) sb.Append(string.Join(" ", line.OrderBy(x => x.BoundingBox.Left).Select(x => x.Text))).Append('\n'); line.Clear(); };
                    foreach (var w in page.GetWords().OrderByDescending(w => w.BoundingBox.Bottom))
                    {
                        if (!double.IsNaN(y) && Math.Abs(w.BoundingBox.Bottom - y) > Math.Max(size, w.Letters[0].PointSize) / 2) flush();
                        if (line.Count == 0) { y = w.BoundingBox.Bottom; size = 0; }
                        size = Math.Max(size, w.Letters[0].PointSize);
                        line.Add(w);
                    }
                    flush();
                    if (sb.Length > 0 && sb[sb.Length - 1] == '\n') sb.Length--;
                }
            }
            return sb.ToString();
        }

        byte[] SavePdf(bool selectionOnly)
        {
            var builder = new PdfDocumentBuilder();
            var fonts = new Dictionary<FontStyle, PdfDocumentBuilder.AddedFont>
            {
                [FontStyle.Regular] = builder.AddStandard14Font(Standard14Font.Helvetica),
                [FontStyle.Bold] = builder.AddStandard14Font(Standard14Font.HelveticaBold),
                [FontStyle.Italic] = builder.AddStandard14Font(Standard14Font.HelveticaOblique),
                [FontStyle.Bold | FontStyle.Italic] = builder.AddStandard14Font(Standard14Font.HelveticaBoldOblique),
            };
            double w = PageSize.Width * 0.72, h = PageSize.Height * 0.72;
            float left = (float)PageMargins.Left * 0.72f, top = (float)PageMargins.Top * 0.72f;
            List<List<PLine>> pages;
            using (var bmp = new Bitmap(1, 1))
            using (var g = Graphics.FromImage(bmp))
            {
                g.PageUnit = GraphicsUnit.Point;
                pages = PageLayout(g, (float)(w - left - PageMargins.Right * 0.72), (float)(h - top - PageMargins.Bottom * 0.72),
                    selectionOnly ? SelectionStart : 0, selectionOnly ? SelectionStart + SelectionLength : TextLength);
            }
            foreach (var lines in pages)
            {
                var page = builder.AddPage(w, h);
                foreach (PLine l in lines)
                {
                    double cursor = 0, layoutEnd = -1;
                    foreach (Item it in l.Items)
                    {
                        // pieces that touch in the layout touch in the PDF too (its fonts are measured differently)
                        double x = Math.Abs(it.X - layoutEnd) < 0.5 ? cursor : left + it.X;
                        layoutEnd = it.X + it.W;
                        string s = new string(it.Text.Select(c => c < 256 && c >= 32 ? c : '?').ToArray());
                        if (s.Trim().Length == 0) { cursor = x; continue; }
                        page.SetTextAndFillColor(it.Color.R, it.Color.G, it.Color.B);
                        var letters = page.AddText(s, it.Font.SizeInPoints, new UglyToad.PdfPig.Core.PdfPoint(x, h - (top + l.Y + l.H * 0.8 + it.Dy)), fonts[it.Font.Style & (FontStyle.Bold | FontStyle.Italic)]);
                        cursor = letters.Count > 0 ? letters[letters.Count - 1].EndBaseLine.X : x;
                    }
                }
            }
            return builder.Build();
        }
    }
}
