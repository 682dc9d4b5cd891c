// Stand-in for the commercial text control's built-in dialogs: plain modal windows that edit the
// object they name (font, paragraph, tabs, list, styles, table, picture) or insert a symbol.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TXTextControl
{
    public partial class TextControl
    {
        // hook for the objects part: where the table with that number (1-based, in text order) starts, or -1
        partial void FindTable(int number, ref int position);

        internal int TableStart(int number) { int pos = -1; FindTable(number, ref pos); return pos; }

        /// <summary>Font dialog; the chosen font and colour go to the selection.</summary>
        public DialogResult FontDialog()
        {
            Font f = SelFont();
            using (var dlg = new System.Windows.Forms.FontDialog { ShowColor = true, Color = SelectionColor, Font = new Font(NameOf(f), f.Size / Z, f.Style) })
            {
                DialogResult r = dlg.ShowDialog(FindForm());
                if (r == DialogResult.OK)
                {
                    Font n = dlg.Font;
                    ChangeFont(_ => new Font(NameOf(n), n.SizeInPoints * Z, n.Style));
                    SelectionColor = dlg.Color;
                    FormatChanged();
                }
                return r;
            }
        }

        public void ParagraphFormatDialog() { EditDialog("Absatz", new ParagraphFormat(this)); }
        public void TabDialog() { EditDialog("Tabulatoren", new TabSettings(this)); }
        public void ListFormatDialog() { EditDialog("Aufzählungen und Nummerierung", new ListFormat(this)); }
        public void FormattingStylesDialog() { EditDialog("Formatvorlagen", Selection); }

        public void TableFormatDialog()
        {
            Table t = Tables.GetItem();
            if (t == null) return;
            if (EditDialog("Tabelle formatieren", t.Columns.GetItem()) == DialogResult.OK) RaiseTableFormatChanged(t);
        }

        public void ImageAttributesDialog()
        {
            Image i = Images.GetItem();
            if (i != null) EditDialog("Bildattribute", i);
        }

        /// <summary>A window with a property grid on the object; the changes apply as they are made.</summary>
        internal DialogResult EditDialog(string title, object target)
        {
            using (var dlg = new Form { Text = title, Size = new Size(380, 440), StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false })
            {
                var grid = new PropertyGrid { SelectedObject = target, Dock = DockStyle.Fill, ToolbarVisible = false, HelpVisible = false };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                dlg.Controls.Add(grid);
                dlg.Controls.Add(ok);
                dlg.AcceptButton = ok;
                DialogResult r = dlg.ShowDialog(FindForm());
                FormatChanged();
                Invalidate();
                return r;
            }
        }

        /// <summary>Asks for the rows and columns of a new table; false on Cancel.</summary>
        internal bool TableSizeDialog(ref int rows, ref int cols)
        {
            using (var dlg = new Form { Text = "Tabelle einfügen", ClientSize = new Size(230, 110), StartPosition = FormStartPosition.CenterParent, FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false })
            {
                var r = new NumericUpDown { Minimum = 1, Maximum = 500, Value = rows, Location = new Point(110, 12), Width = 100 };
                var c = new NumericUpDown { Minimum = 1, Maximum = 50, Value = cols, Location = new Point(110, 42), Width = 100 };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(20, 76) };
                var cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(120, 76) };
                dlg.Controls.AddRange(new Control[] { new Label { Text = "Zeilen:", Location = new Point(12, 15) }, r, new Label { Text = "Spalten:", Location = new Point(12, 45) }, c, ok, cancel });
                dlg.AcceptButton = ok;
                dlg.CancelButton = cancel;
                if (dlg.ShowDialog(FindForm()) != DialogResult.OK) return false;
                rows = (int)r.Value;
                cols = (int)c.Value;
                return true;
            }
        }

        /// <summary>A table of characters; the one chosen is inserted at the caret.</summary>
        public void AddSymbolDialog()
        {
            using (var dlg = new Form { Text = "Symbol einfügen", Size = new Size(520, 420), StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false })
            {
                var font = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
                foreach (FontFamily ff in FontFamily.Families) font.Items.Add(ff.Name);
                font.SelectedItem = NameOf(SelFont());
                if (font.SelectedIndex < 0 && font.Items.Count > 0) font.SelectedIndex = 0;
                var grid = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
                string chosen = null;
                for (int c = 0x21; c < 0x2200; c++)
                {
                    if (c >= 0x7F && c < 0xA1 || char.IsControl((char)c) || char.IsSurrogate((char)c)) continue;
                    if (c == 0x250) c = 0x2010;
                    var b = new Button { Text = ((char)c).ToString(), Size = new Size(30, 30), Margin = new Padding(1), FlatStyle = FlatStyle.Flat };
                    b.Click += (s, e) => { chosen = ((Button)s).Text; dlg.DialogResult = DialogResult.OK; };
                    grid.Controls.Add(b);
                }
                font.SelectedIndexChanged += (s, e) => { var f = new Font((string)font.SelectedItem, 11f); foreach (Control k in grid.Controls) k.Font = f; };
                dlg.Controls.Add(grid);
                dlg.Controls.Add(font);
                if (dlg.ShowDialog(FindForm()) == DialogResult.OK && chosen != null)
                {
                    string name = (string)font.SelectedItem;
                    Selection.Text = chosen;
                    if (name != null && name != NameOf(SelFont()))
                    {
                        Select(SelectionStart - chosen.Length, chosen.Length);
                        Selection.FontName = name;
                        Select(SelectionStart + chosen.Length, 0);
                    }
                }
            }
        }
    }

    /// <summary>The tab stops of the TextControl, for its tab dialog.</summary>
    internal class TabSettings
    {
        readonly TextControl tc;
        internal TabSettings(TextControl tc) { this.tc = tc; }
        /// <summary>Tab positions in twips from the left margin; after the last one every half inch.</summary>
        public int[] TabStops { get { return tc.tabStops; } set { tc.tabStops = value ?? new int[0]; Array.Sort(tc.tabStops); tc.FormatChanged(); } }
    }
}
