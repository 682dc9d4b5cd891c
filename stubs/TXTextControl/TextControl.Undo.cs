// Stand-in for the commercial text control's undo and redo. Mono's RichTextBox undo loses text, so
// the control keeps its own history of text edits (what was replaced where, with the format of the
// text replaced), one step per word typed or per other edit; list markers that an edit brings along
// belong to the same step.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TXTextControl
{
    public partial class TextControl
    {
        class Edit { public int Pos; public string Old, New; public List<Run> Format; }

        readonly List<List<Edit>> undoSteps = new List<List<Edit>>(), redoSteps = new List<List<Edit>>();
        bool undoing;
        List<Run> keptFormat;       // the format of the selection about to be replaced
        int keptAt;
        string keptText;

        public new bool CanUndo => undoSteps.Count > 0;
        public new bool CanRedo => redoSteps.Count > 0;

        public new void ClearUndo()
        {
            undoSteps.Clear();
            redoSteps.Clear();
            base.ClearUndo();
        }

        public new void Undo() { Replay(undoSteps, redoSteps); }
        public new void Redo() { Replay(redoSteps, undoSteps); }

        /// <summary>Takes back the newest step of from and files it in to.</summary>
        void Replay(List<List<Edit>> from, List<List<Edit>> to)
        {
            if (from.Count == 0 || ReadOnly) return;
            List<Edit> step = from[from.Count - 1];
            from.RemoveAt(from.Count - 1);
            var back = new List<Edit>();
            undoing = true;
            try
            {
                for (int i = step.Count - 1; i >= 0; i--)
                {
                    Edit e = step[i];
                    List<Run> now = FormatOf(e.Pos, e.New.Length);
                    Select(e.Pos, e.New.Length);
                    SelectedText = e.Old;
                    if (e.Format != null) RestoreFormat(e.Pos, e.Old.Length, e.Format);
                    back.Insert(0, new Edit { Pos = e.Pos, Old = e.New, New = e.Old, Format = now });
                }
            }
            finally { undoing = false; }
            to.Add(back);
        }

        /// <summary>Files an edit of the text; joinStep: it belongs to the newest step (list markers).</summary>
        internal void RecordEdit(int pos, string old, string now, bool joinStep)
        {
            if (undoing || !AllowUndo) return;
            redoSteps.Clear();
            List<Run> format = keptText != null && old.Length > 0 && pos >= keptAt && pos + old.Length <= keptAt + keptText.Length
                && string.CompareOrdinal(keptText, pos - keptAt, old, 0, old.Length) == 0 ? keptFormat : null;
            keptText = null;
            List<Edit> last = undoSteps.Count > 0 ? undoSteps[undoSteps.Count - 1] : null;
            Edit prev = last?[last.Count - 1];
            if (joinStep && last != null) { last.Add(new Edit { Pos = pos, Old = old, New = now, Format = format }); return; }
            // typing goes on the same word: one step
            if (prev != null && old.Length == 0 && now.Length == 1 && !char.IsWhiteSpace(now[0]) && prev.Old.Length == 0
                && prev.Pos + prev.New.Length == pos && prev.New.Length > 0 && !char.IsWhiteSpace(prev.New[prev.New.Length - 1]) && last.Count == 1)
            {
                prev.New += now;
                return;
            }
            undoSteps.Add(new List<Edit> { new Edit { Pos = pos, Old = old, New = now, Format = format } });
            if (undoSteps.Count > 500) undoSteps.RemoveAt(0);
        }

        /// <summary>Notes the format of the selection before it is replaced, for undo.</summary>
        void KeepFormat()
        {
            if (busy > 0 || undoing || !AllowUndo || SelectionLength == 0) return;
            keptAt = SelectionStart;
            keptText = SelectedText;
            keptFormat = FormatOf(keptAt, keptText.Length);
        }

        /// <summary>The runs over pos..pos+len, their fonts unzoomed.</summary>
        List<Run> FormatOf(int pos, int len)
        {
            List<Run> l = MonoDoc.Runs(this).FindAll(r => r.Start < pos + len && r.Start + r.Text.Length > pos);
            foreach (Run r in l) r.Font = new Font(NameOf(r.Font), r.Font.Size / Z, r.Font.Style);
            return l;
        }

        /// <summary>Gives the text at pos..pos+len back the format of the runs; the caret goes after it.</summary>
        void RestoreFormat(int pos, int len, List<Run> runs)
        {
            foreach (Run r in runs)
            {
                int a = Math.Max(pos, r.Start), b = Math.Min(pos + len, r.Start + r.Text.Length);
                if (a >= b) continue;
                Select(a, b - a);
                SelectionFont = new Font(NameOf(r.Font), r.Font.Size * Z, r.Font.Style);
                SelectionColor = r.Color;
                if (r.Back.ToArgb() != BackColor.ToArgb()) MonoDoc.SetBackColor(this, r.Back);
            }
            Select(pos + len, 0);
        }

        public override string SelectedText
        {
            get { return base.SelectedText; }
            set { KeepFormat(); base.SelectedText = value; }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            KeepFormat();
            base.OnKeyDown(e);
        }

        /// <summary>Pastes the clipboard; the caret goes after the pasted text (Mono's paste at the end leaves it one short).</summary>
        public new void Paste()
        {
            if (ReadOnly) return;
            KeepFormat();
            int s = SelectionStart, rest = TextLength - SelectionLength;
            base.Paste();
            Select(Math.Min(TextLength, s + TextLength - rest), 0);
        }

        /// <summary>Copies the selection as text and as RTF (without the paragraph end Mono would add when pasting).</summary>
        public new void Copy()
        {
            if (SelectionLength == 0) return;
            string rtf = SaveRtf(true, false);
            int end = rtf.LastIndexOf("\\par", StringComparison.Ordinal);
            var d = new DataObject();
            d.SetData(DataFormats.Rtf, rtf.Remove(end, 4));
            d.SetData(DataFormats.UnicodeText, SelectedText.Replace("\n", "\r\n"));
            Clipboard.SetDataObject(d, true);
        }

        public new void Cut()
        {
            Copy();
            if (!ReadOnly && SelectionLength > 0) SelectedText = "";
        }

        /// <summary>Ctrl+Z, Ctrl+Y, Ctrl+C, Ctrl+X and Ctrl+V use these members too; Tab in a table goes to the next cell.</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // KeyPress comes first with the control character of Ctrl+Z, Ctrl+Y, Ctrl+X and Ctrl+V, as for any character key
            Keys key = keyData & ~Keys.Control;
            if ((keyData & Keys.Modifiers) == Keys.Control && (key == Keys.Z || key == Keys.Y || key == Keys.X || key == Keys.V))
                OnKeyPress(new KeyPressEventArgs((char)(key - Keys.A + 1)));
            if (keyData == (Keys.Control | Keys.Z)) { Undo(); return true; }
            if (keyData == (Keys.Control | Keys.Y)) { Redo(); return true; }
            if (keyData == (Keys.Control | Keys.C)) { Copy(); return true; }
            if (keyData == (Keys.Control | Keys.X)) { Cut(); return true; }
            if (keyData == (Keys.Control | Keys.V) || keyData == (Keys.Shift | Keys.Insert)) { Paste(); return true; }
            if (keyData == Keys.Tab && Tables.NextCell()) return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
