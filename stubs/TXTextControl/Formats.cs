// Stand-in for the commercial text control's format objects: Selection, ParagraphFormat, ListFormat,
// InputFormat, SectionFormat, InputPosition, PageSize, PageMargins, SaveSettings, DisplayColors.
// They are handed out live: reading and setting a member acts on the control's current selection.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace TXTextControl
{
    public class Selection
    {
        readonly TextControl tc;
        internal Selection(TextControl tc) { this.tc = tc; }

        public int Start { get { return tc.SelectionStart; } set { tc.Select(value, 0); } }
        public int Length { get { return tc.SelectionLength; } set { tc.Select(tc.SelectionStart, value); } }

        /// <summary>The selected text; setting it replaces the selection and leaves the caret after it.</summary>
        public string Text
        {
            get { return tc.SelectedText; }
            set { tc.SelectedText = value ?? ""; tc.Select(tc.SelectionStart + tc.SelectionLength, 0); }
        }

        public bool Bold { get { return tc.SelFont().Bold; } set { tc.SetStyle(FontStyle.Bold, value); } }
        public bool Italic { get { return tc.SelFont().Italic; } set { tc.SetStyle(FontStyle.Italic, value); } }
        public bool Strikeout { get { return tc.SelFont().Strikeout; } set { tc.SetStyle(FontStyle.Strikeout, value); } }

        /// <summary>None and AutomaticColor both mean no underline.</summary>
        public FontUnderlineStyle Underline
        {
            get { return tc.SelFont().Underline ? tc.underlineStyle : FontUnderlineStyle.None; }
            set
            {
                bool on = value != FontUnderlineStyle.None && value != FontUnderlineStyle.AutomaticColor;
                if (on) tc.underlineStyle = value;
                tc.SetStyle(FontStyle.Underline, on);
            }
        }

        public string FontName
        {
            get { return TextControl.NameOf(tc.SelFont()); }
            set { if (!string.IsNullOrEmpty(value)) tc.ChangeFont(f => new Font(value, f.Size, f.Style)); }
        }

        /// <summary>Font size in twips (1/20 point).</summary>
        public int FontSize
        {
            get { return (int)Math.Round(tc.SelFont().Size / tc.Z * 20); }
            set { if (value > 0) tc.ChangeFont(f => new Font(TextControl.NameOf(f), value / 20f * tc.Z, f.Style)); }
        }

        /// <summary>Raised (positive) or lowered (negative) text, in twips.</summary>
        public int Baseline
        {
            get { return tc.BaselineAt(tc.SelectionStart); }
            set { tc.SetBaseline(value); }
        }

        public Color ForeColor { get { return tc.SelectionColor; } set { tc.SelectionColor = value; } }
        public Color TextBackColor { get { return tc.SelBack(); } set { tc.SetBackColor(value); } }
        public CultureInfo Culture { get { return tc.culture; } set { tc.culture = value ?? CultureInfo.CurrentCulture; } }

        public ParagraphFormat ParagraphFormat
        {
            get { return new ParagraphFormat(tc); }
            set { var p = new ParagraphFormat(tc); p.Alignment = value.Alignment; p.LeftIndent = value.LeftIndent; }
        }
        public ListFormat ListFormat => new ListFormat(tc);
        public SectionFormat SectionFormat => tc.section ?? (tc.section = new SectionFormat(tc));

        public void IncreaseIndent() { foreach (int i in tc.SelectedParas()) tc.paras[i].LeftIndent += 360; tc.ShowParas(); }
        public void DecreaseIndent() { foreach (int i in tc.SelectedParas()) tc.paras[i].LeftIndent = Math.Max(0, tc.paras[i].LeftIndent - 360); tc.ShowParas(); }

        public void Save(out string rtf, StringStreamType type) { rtf = tc.SaveRtf(true); }
        public void Save(string file, StreamType type) { tc.SaveFile(file, type, null, true); }
    }

    /// <summary>The paragraph format of the selected paragraphs.</summary>
    public class ParagraphFormat
    {
        readonly TextControl tc;
        internal ParagraphFormat(TextControl tc) { this.tc = tc; }
        Para First => tc.paras[tc.SelectedParas().First()];

        public HorizontalAlignment Alignment
        {
            get { return First.Align; }
            set { foreach (int i in tc.SelectedParas()) tc.paras[i].Align = value; tc.ShowParas(); }
        }

        /// <summary>Left indent in twips.</summary>
        public int LeftIndent
        {
            get { return First.LeftIndent; }
            set { foreach (int i in tc.SelectedParas()) tc.paras[i].LeftIndent = Math.Max(0, value); tc.ShowParas(); }
        }
    }

    /// <summary>The list format of the selected paragraphs; the markers are written into the text.</summary>
    public class ListFormat
    {
        readonly TextControl tc;
        internal ListFormat(TextControl tc) { this.tc = tc; }
        Para First => tc.paras[tc.SelectedParas().First()];

        void Set(Action<Para> a)
        {
            foreach (int i in tc.SelectedParas().ToList()) a(tc.paras[i]);
            tc.Renumber();
            tc.ShowParas();
        }

        public ListType Type { get { return First.List; } set { Set(p => p.List = value); } }
        public int Level { get { return First.Level; } set { Set(p => { p.Level = Math.Max(1, Math.Min(9, value)); p.ListIndent = (p.Level - 1) * 360; }); } }
        public int LeftIndent { get { return First.LeftIndent; } set { Set(p => p.LeftIndent = Math.Max(0, value)); } }
        public int FirstNumber { get { return First.FirstNumber; } set { Set(p => p.FirstNumber = value); } }
        public NumberFormat NumberFormat { get { return First.Format; } set { Set(p => p.Format = value); } }
        public string TextBeforeNumber { get { return First.Before; } set { Set(p => p.Before = value ?? ""); } }
        public string TextAfterNumber { get { return First.After; } set { Set(p => p.After = value ?? ""); } }
        public char CharAfterNumber { get { return First.CharAfter; } set { Set(p => p.CharAfter = value); } }
        public ListFormatCharacter FormatCharacter { get { return First.FormatChar; } set { Set(p => p.FormatChar = value); } }
    }

    /// <summary>The format used for the next input at the caret and for the selection.</summary>
    public class InputFormat
    {
        readonly TextControl tc;
        internal InputFormat(TextControl tc) { this.tc = tc; }
        ListFormat LF => new ListFormat(tc);

        public bool? Bold { get { return tc.SelFont().Bold; } set { if (value.HasValue) tc.SetStyle(FontStyle.Bold, value.Value); } }
        public bool? Italic { get { return tc.SelFont().Italic; } set { if (value.HasValue) tc.SetStyle(FontStyle.Italic, value.Value); } }
        public bool? Superscript { get { return tc.BaselineAt(tc.SelectionStart) > 0; } set { } }
        public bool? Subscript { get { return tc.BaselineAt(tc.SelectionStart) < 0; } set { } }
        public string FontFamily { get { return TextControl.NameOf(tc.SelFont()); } set { tc.Selection.FontName = value; } }
        public FontUnderlineStyle UnderlineStyle { get { return tc.Selection.Underline; } set { tc.Selection.Underline = value; } }

        bool? Is(ListType t) { return LF.Type == t; }
        void SetList(ListType t, bool? on)
        {
            if (on == true) LF.Type = t;
            else if (on == false && LF.Type == t) LF.Type = ListType.None;
        }
        public bool? BulletedList { get { return Is(ListType.Bulleted); } set { SetList(ListType.Bulleted, value); } }
        public bool? NumberedList { get { return Is(ListType.Numbered); } set { SetList(ListType.Numbered, value); } }
        public bool? StructuredList { get { return Is(ListType.Structured); } set { SetList(ListType.Structured, value); } }
        public NumberFormat StructuredListFormat { get { return LF.NumberFormat; } set { LF.NumberFormat = value; } }
    }

    /// <summary>Page settings of the document (the stand-in has one section).</summary>
    public class SectionFormat
    {
        readonly TextControl tc;
        int columns = 1;
        internal SectionFormat(TextControl tc) { this.tc = tc; }
        public PageMargins PageMargins { get { return tc.PageMargins; } set { tc.PageMargins = value; } }
        public PageSize PageSize { get { return tc.PageSize; } set { tc.PageSize = value; } }
        public bool Landscape { get { return tc.Landscape; } set { tc.Landscape = value; } }
        public int Columns { get { return columns; } set { columns = Math.Max(1, value); tc.Invalidate(); } }
    }

    /// <summary>A position in the text: 0-based TextPosition, page, line and column.</summary>
    public class InputPosition
    {
        readonly TextControl tc;
        readonly int page, line, column;
        public InputPosition(int textPosition) { TextPosition = textPosition; }
        public InputPosition(int page, int line, int column) { this.page = page; this.line = line; this.column = column; }
        internal InputPosition(TextControl tc, int pos) { this.tc = tc; TextPosition = pos; }

        public int TextPosition { get; }
        internal bool ByPage => tc == null && page > 0;
        public int Page => tc == null ? page : tc.PageOf(TextPosition);
        public int Line => tc == null ? line : tc.GetLineFromCharIndex(TextPosition) + 1;
        public int Column => tc == null ? column : TextPosition - tc.GetFirstCharIndexFromLine(Line - 1);

        /// <summary>Where the position lies in the document, in twips.</summary>
        public Point Location
        {
            get
            {
                if (tc == null) return Point.Empty;
                Point p = tc.GetPositionFromCharIndex(TextPosition), p0 = tc.GetPositionFromCharIndex(0);
                return new Point((int)((p.X - p0.X) * 15 / tc.Z), (int)((p.Y - p0.Y) * 15 / tc.Z));
            }
        }
    }

    /// <summary>Page size in 1/100 inch.</summary>
    public class PageSize
    {
        public PageSize(double width, double height) { Width = width; Height = height; }
        public double Width { get; set; }
        public double Height { get; set; }
    }

    /// <summary>Page margins in 1/100 inch.</summary>
    public class PageMargins
    {
        public PageMargins(double left, double top, double right, double bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
    }

    public class SaveSettings
    {
        public CssSaveMode CssSaveMode { get; set; }
        public string CssFileName { get; set; } = "";
        public string ImageSavePath { get; set; }
        public int ImageExportFilterIndex { get; set; }
        public ImageSaveMode ImageSaveMode { get; set; }
        public int ImageMaxResolution { get; set; }
        public int ImageCompressionQuality { get; set; }
    }

    public class DisplayColors
    {
        public Color BackColor { get; set; } = SystemColors.Control;
        public Color ForeColor { get; set; } = SystemColors.ControlText;
        public Color GradientBackColor { get; set; } = SystemColors.Control;
        public Color RulerColor { get; set; } = SystemColors.Window;
        public Color SeparatorColorLight { get; set; } = SystemColors.ControlLight;
        public Color BackColorTop { get; set; } = SystemColors.Control;
        public Color BackColorMiddle { get; set; } = SystemColors.Control;
        public Color BackColorBottom { get; set; } = SystemColors.Control;
        public Color DarkShadowColor { get; set; } = SystemColors.ControlDark;
        public Color LightShadowColor { get; set; } = SystemColors.ControlLight;
        public Color DesktopColor { get; set; } = SystemColors.AppWorkspace;
        public Color HeaderFooterLabelColor { get; set; } = SystemColors.Control;
        public Color HeaderFooterLineColor { get; set; } = SystemColors.ControlDark;
    }
}
