// Stand-in for the commercial text control: reads the runs of formatted text out of the RichTextBox
// the stand-in TextControl is built on (Mono keeps them in its internal document; elsewhere the
// public selection members are walked character by character).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace TXTextControl
{
    /// <summary>
    /// Reads the text's formatting into runs of equal font, colour and background, and writes
    /// indents, margins and background colour, by reflecting into the RichTextBox's internal
    /// document, its lines and their chained tags. When every lookup that Ok checks is found, Runs
    /// walks the lines and each line's tags, cutting each tag to the line's text and joining a run
    /// to the one before over paragraph ends. Otherwise it selects one character at a time, reads
    /// the selection's font and colours, and then restores the old selection. Colours with zero
    /// alpha become the control's own colour. SetTopMargin, Recalc and SetIndent return without
    /// acting when a lookup they need is missing or the handle does not exist yet.
    /// </summary>
    internal class Run
    {
        public int Start;
        public string Text;
        public Font Font;
        public Color Color, Back;
    }

    internal static class MonoDoc
    {
        const BindingFlags F = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        static readonly Assembly Swf = typeof(TextBoxBase).Assembly;
        static readonly FieldInfo DocF = typeof(TextBoxBase).GetField("document", F);
        static readonly Type LineT = Swf.GetType("System.Windows.Forms.Line"), TagT = Swf.GetType("System.Windows.Forms.LineTag");
        static readonly FieldInfo LText = LineT?.GetField("text", F), LTags = LineT?.GetField("tags", F), LEnding = LineT?.GetField("ending", F),
            LIndent = LineT?.GetField("indent", F), LHanging = LineT?.GetField("hanging_indent", F), LRecalc = LineT?.GetField("recalc", F),
            TFont = TagT?.GetField("font", F), TColor = TagT?.GetField("color", F), TBack = TagT?.GetField("back_color", F),
            TStart = TagT?.GetField("start", F), TNext = TagT?.GetField("next", F);
        static readonly PropertyInfo TLength = TagT?.GetProperty("Length", F);
        static readonly MethodInfo GetLine = DocF?.FieldType.GetMethod("GetLine", F);
        static readonly PropertyInfo LinesP = DocF?.FieldType.GetProperty("Lines", F);

        static readonly FieldInfo SelStart = DocF?.FieldType.GetField("selection_start", F), SelEnd = DocF?.FieldType.GetField("selection_end", F);
        static readonly MethodInfo FormatText = DocF?.FieldType.GetMethods(F).FirstOrDefault(m => m.Name == "FormatText" && m.GetParameters().Length == 8);

        internal static bool Ok => GetLine != null && LText != null && TFont != null && TLength != null && LinesP != null && LIndent != null;

        static IEnumerable<object> Lines(TextBoxBase tb)
        {
            object doc = DocF.GetValue(tb);
            int n = (int)LinesP.GetValue(doc, null);
            for (int i = 1; i <= n; i++) yield return GetLine.Invoke(doc, new object[] { i });
        }

        /// <summary>The runs of equal format in document order; a run may go over paragraph ends.</summary>
        internal static List<Run> Runs(TextControl tc)
        {
            var runs = new List<Run>();
            int pos = 0;
            if (!Ok)
            {
                string t = tc.Text;
                int s0 = tc.SelectionStart, l0 = tc.SelectionLength;
                for (int i = 0; i < t.Length; i++)
                {
                    if (t[i] == '\n') continue;
                    tc.Select(i, 1);
                    Font f = tc.SelectionFont ?? tc.Font; Color c = Norm(tc.SelectionColor, tc.ForeColor), b = Norm(tc.SelectionBackColor, tc.BackColor);
                    Run last = runs.Count > 0 ? runs[runs.Count - 1] : null;
                    if (last != null && last.Start + last.Text.Length == i && Same(last.Font, f) && last.Color.ToArgb() == c.ToArgb() && last.Back.ToArgb() == b.ToArgb()) last.Text += t[i];
                    else runs.Add(new Run { Start = i, Text = t[i].ToString(), Font = f, Color = c, Back = b });
                }
                tc.Select(s0, l0);
                return runs;
            }
            string gap = "";    // paragraph ends since the last run: runs of the same format join over them
            foreach (object line in Lines(tc))
            {
                string text = LText.GetValue(line).ToString().TrimEnd('\r', '\n');  // Mono keeps the line end in the line's text
                for (object tag = LTags.GetValue(line); tag != null; tag = TNext.GetValue(tag))
                {
                    int st = (int)TStart.GetValue(tag) - 1, len = (int)TLength.GetValue(tag, null);
                    if (st >= text.Length) continue;
                    len = Math.Min(len, text.Length - st);
                    if (len <= 0) continue;
                    var r = new Run { Start = pos + st, Text = text.Substring(st, len), Font = (Font)TFont.GetValue(tag), Color = Norm((Color)TColor.GetValue(tag), tc.ForeColor), Back = Norm((Color)TBack.GetValue(tag), tc.BackColor) };
                    Run last = runs.Count > 0 ? runs[runs.Count - 1] : null;
                    if (last != null && last.Start + last.Text.Length + gap.Length == r.Start && Same(last.Font, r.Font) && last.Color.ToArgb() == r.Color.ToArgb() && last.Back.ToArgb() == r.Back.ToArgb()) last.Text += gap + r.Text;
                    else runs.Add(r);
                    gap = "";
                }
                pos += text.Length;
                if (Convert.ToInt32(LEnding.GetValue(line)) != 1) { pos++; gap += "\n"; } // 1 = a wrapped line goes on without a break
            }
            return runs;
        }

        /// <summary>Colours by value; no colour means the control's own.</summary>
        static Color Norm(Color c, Color dflt) { return Color.FromArgb((c.A == 0 ? dflt : c).ToArgb()); }

        static bool Same(Font a, Font b) { return a == b || a.Size == b.Size && a.Style == b.Style && TextControl.NameOf(a) == TextControl.NameOf(b); }

        /// <summary>Gives the selected text a background colour (Mono's RichTextBox does not keep SelectionBackColor).</summary>
        internal static void SetBackColor(TextBoxBase tb, Color c)
        {
            if (FormatText == null || SelStart == null) return;
            object doc = DocF.GetValue(tb), a = SelStart.GetValue(doc), b = SelEnd.GetValue(doc);
            FieldInfo line = a.GetType().GetField("line", F), pos = a.GetType().GetField("pos", F);
            FormatText.Invoke(doc, new object[] { line.GetValue(a), (int)pos.GetValue(a) + 1, line.GetValue(b), (int)pos.GetValue(b) + 1,
                null, Color.Empty, c, Enum.ToObject(FormatText.GetParameters()[7].ParameterType, 2) });
            tb.Invalidate();
        }

        /// <summary>Moves the text down by px pixels, below the header shown on top of it (Mono only).</summary>
        internal static void SetTopMargin(TextBoxBase tb, int px)
        {
            FieldInfo top = DocF?.FieldType.GetField("top_margin", F);
            if (top == null || !tb.IsHandleCreated) return;
            object doc = DocF.GetValue(tb);
            if ((int)top.GetValue(doc) == px) return;
            top.SetValue(doc, px);
            Recalc(tb);
        }

        static readonly MethodInfo RecalcDoc = DocF?.FieldType.GetMethod("RecalculateDocument", F, null, new[] { typeof(Graphics) }, null);

        /// <summary>Lays out all lines again.</summary>
        internal static void Recalc(TextBoxBase tb)
        {
            if (RecalcDoc == null || !Ok || !tb.IsHandleCreated) return;
            foreach (object line in Lines(tb)) LRecalc.SetValue(line, true);
            using (Graphics g = tb.CreateGraphics()) RecalcDoc.Invoke(DocF.GetValue(tb), new object[] { g });
            tb.Invalidate();
        }

        /// <summary>Shows the left indent (pixels) of paragraph number para (0-based) on screen (Mono only).</summary>
        internal static void SetIndent(TextBoxBase tb, int para, int px, int firstPx)
        {
            if (!Ok) return;
            int p = 0; bool first = true;
            foreach (object line in Lines(tb))
            {
                if (p == para)
                {
                    LIndent.SetValue(line, first ? firstPx : px);
                    LHanging?.SetValue(line, px);
                    LRecalc.SetValue(line, true);
                }
                first = Convert.ToInt32(LEnding.GetValue(line)) != 1;
                if (first) p++;
                if (p > para) break;
            }
        }
    }
}
