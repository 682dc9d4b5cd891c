/*
 * Drives the editor window's edit, format, paragraph, insert, hyperlink and search commands by
 * calling its event handlers by name through the App helper. It then checks the text control's
 * text, its selection format, and the toolbar and panel state that results. Each test builds a
 * fresh window, either from App.NewDocument with a given text or from App.Start, and takes its
 * text control with App.Tx. It sets the selection or caret before each command, because the
 * handlers act there, and disposes the window at the end. Dialogs are handled in one of three
 * ways: by setting the open dialog's file name and calling its FileOk handler, by answering
 * message boxes through App.Answer, or with a timer that clicks inside a modal window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RichTextEdiN;
using TXTextControl;
using Xunit;

namespace RichTextEdiTests
{
    public class EditTests
    {
        /// <summary>
        /// Inserts a file at the caret the way the program's insert commands do. With PasteFile
        /// set, the FileOk handler takes the chosen file for inserting instead of opening it in
        /// place of the document. The how argument picks CopyContents for "file" and
        /// InsertImageToTxt for anything else. PasteFile is cleared again afterwards, so a later
        /// FileOk opens files as usual.
        /// </summary>
        static void Insert(RichTextEdi f, string path, string how)
        {
            App.Set(f, "PasteFile", true);
            App.Get<OpenFileDialog>(f, "openFileDialog1").FileName = path;
            App.Call(f, "openFileDialog1_FileOk", f, new CancelEventArgs());
            if (how == "file") App.Call(f, "CopyContents", false); else App.Call(f, "InsertImageToTxt");
            App.Set(f, "PasteFile", false);
        }

        /// <summary>
        /// Clicks the button of a sidebar that carries the given caption; First throws if the
        /// sidebar has no such button, which fails the test.
        /// </summary>
        static void Press(Control bar, string button) =>
            ((Button)bar.Controls.Cast<Control>().First(k => k is Button && k.Text == button)).PerformClick();

        [Fact]
        public void J6_EditCommandsActOnTheSelectionAndUndoRedoStepThrough()
        {
            var f = App.NewDocument("Eins Zwei Drei");
            var tx = App.Tx(f);
            // On Eins Zwei Drei, start 5 and length 5 select Zwei with its following space, so
            // cutting leaves Eins Drei and pasting at the start gives back Zwei Eins Drei.
            tx.Select(5, 5);
            App.Click(f, "cutToolStripMenuItem_Click");
            Assert.Equal("Eins Drei", tx.Text);
            tx.Select(0, 0);
            App.Click(f, "pasteToolStripMenuItem_Click");
            Assert.Equal("Zwei Eins Drei", tx.Text);
            // Undo and redo step over the paste alone; the cut stays done.
            App.Click(f, "undoToolStripMenuItem_Click");
            Assert.Equal("Eins Drei", tx.Text);
            App.Click(f, "redoToolStripMenuItem_Click");
            Assert.Equal("Zwei Eins Drei", tx.Text);

            // Select(5, 4) now covers Eins; after copy and delete, the caret sits between the two
            // spaces that are left.
            tx.Select(5, 4);
            App.Click(f, "copyToolStripMenuItem_Click");
            App.Click(f, "deleteToolStripMenuItem1_Click");
            Assert.Equal("Zwei  Drei", tx.Text);
            // The text-only paste and the second paste each put Eins at the caret and leave the
            // caret after it, so the two copies end up side by side.
            App.Click(f, "onlyTextToolStripMenuItem_Click");
            App.Click(f, "pasteToolStripMenuItem2_Click");
            Assert.Equal("Zwei EinsEins Drei", tx.Text);
            tx.Select(tx.TextLength, 0);                              // pasted at the end, the caret goes after the text
            App.Click(f, "pasteToolStripMenuItem_Click");
            // The typed # lands right after the pasted text, which shows where the paste left the
            // caret.
            App.Type(f, "#");
            Assert.Equal("Zwei EinsEins DreiEins#", tx.Text);

            tx.Select(0, 4);                                          // typing over bold text, then undo: bold again
            // Bold is set first, so the undo of the typed X must bring back the format as well as
            // the word.
            App.Click(f, "boldToolStripMenuItem_Click");
            tx.Select(0, 4);
            App.Type(f, "X");
            App.Click(f, "undoToolStripMenuItem_Click");
            tx.Select(0, 4);
            Assert.True(tx.Selection.Text == "Zwei" && tx.Selection.Bold);
            // Select all must cover the whole text, so the selection text equals the text.
            App.Click(f, "selectAllToolStripMenuItem_Click");
            Assert.Equal(tx.Text, tx.Selection.Text);
            f.Dispose();
        }

        [Fact]
        public void J7_SelectionTakesTheCharacterFormatAndTheToolbarShowsIt()
        {
            var f = App.NewDocument("Hallo Welt");
            var tx = App.Tx(f);
            // The font family list and the size box are the toolbar fields that the test both sets
            // and reads back.
            var family = App.Get<ToolStripComboBox>(f, "toolStripComboBoxFontFamily");
            var size = App.Get<ToolStripTextBox>(f, "TextBoxSize");
            tx.Select(0, 5);
            // Each handler acts on the selection Hallo; the colour handler's result is checked
            // below as a blue fore colour.
            foreach (string h in new[] { "boldToolStripMenuItem_Click", "italicToolStripMenuItem_Click", "strikeoutToolStripMenuItem_Click", "blueOnWhiteToolStripMenuItem_Click" })
                App.Click(f, h);
            tx.Select(0, 5);
            // The selection is set again before underline, which is reached through the menu
            // item's own OnClick rather than a handler name.
            App.Call(App.Get<ToolStripMenuItem>(f, "underlineToolStripMenuItem"), "OnClick", EventArgs.Empty);
            Assert.True(tx.Selection.Bold && tx.Selection.Italic && tx.Selection.Strikeout);
            Assert.Equal(FontUnderlineStyle.Single, tx.Selection.Underline);
            Assert.Equal(Color.Blue.ToArgb(), tx.Selection.ForeColor.ToArgb());

            // Uses the last family in the list; the later click into Welt expects that word not to
            // show it.
            int pick = family.Items.Count - 1;
            Assert.True(family.Enabled && size.Enabled);
            // The drop-down handler runs before the pick, as opening the list would, and setting
            // SelectedIndex then applies the family to the selection.
            App.Click(f, "toolStripComboBoxFontFamily_DropDown");
            family.SelectedIndex = pick;
            Assert.Equal(family.Items[pick], tx.Selection.FontName);

            // The double-click applies 13 from the size box, and the plus button then raises it to
            // 13.5, the size that the box shows again at the end of the test.
            size.Text = "13";
            App.Click(f, "TextBoxSize_DoubleClick");
            App.Click(f, "toolStripButtonPlus_Click");
            int twips = tx.Selection.FontSize;
            Assert.InRange(twips, 263, 264);   // (13.5 * 1.29 + 0.2) * 14.989

            // Superscript lifts the baseline and shrinks the font; normal resets the baseline and
            // must give back the size stored before.
            App.Click(f, "superToolStripMenuItem_Click");
            Assert.True(tx.Selection.Baseline > 0 && tx.Selection.FontSize < twips);
            App.Click(f, "normToolStripMenuItem_Click");
            Assert.Equal(0, tx.Selection.Baseline);
            App.Click(f, "subToolStripMenuItem_Click");
            Assert.True(tx.Selection.Baseline < 0);
            App.Click(f, "normToolStripMenuItem_Click");
            Assert.Equal(twips, tx.Selection.FontSize);
            App.Click(f, "superToolStripMenuItem_Click");             // "normal" on another word keeps its own size
            // Hallo stays superscript, while Welt, never raised, is set to normal.
            tx.Select(6, 4);
            int other = tx.Selection.FontSize;
            App.Click(f, "normToolStripMenuItem_Click");
            Assert.Equal(other, tx.Selection.FontSize);
            // Back on Hallo, normal still restores the size it had before superscript.
            tx.Select(0, 5);
            App.Click(f, "normToolStripMenuItem_Click");
            Assert.Equal(twips, tx.Selection.FontSize);

            // a click into the text: the toolbar shows the family and size there
            tx.Select(8, 0);
            // With the caret at 8 inside Welt, the click handler reads the format there, so the
            // toolbar must show neither the picked family nor 13.5.
            App.Click(f, "richTextASCII_Click", new MouseEventArgs(MouseButtons.Left, 1, 60, 10, 0));
            Assert.NotEqual(family.Items[pick], family.SelectedItem);
            Assert.NotEqual(13.5, double.Parse(size.Text));
            tx.Select(0, 5);
            // With Hallo selected, the same handler shows the picked family and 13.5, compared to
            // one decimal place.
            App.Click(f, "richTextASCII_Click", new MouseEventArgs(MouseButtons.Left, 1, 20, 10, 0));
            Assert.Equal(family.Items[pick], family.SelectedItem);
            Assert.Equal(13.5, double.Parse(size.Text), 1);
            f.Dispose();
        }

        /// <summary>
        /// Runs once for each handler that reads the size box: double-click, plus and minus.
        /// </summary>
        [Theory]
        [InlineData("TextBoxSize_DoubleClick")]
        [InlineData("toolStripButtonPlus_Click")]
        [InlineData("toolStripButtonMinus_Click")]
        public void FontSizeThatIsNotANumberGivesTheProgramsMessage(string handler)
        {
            var f = App.NewDocument("Hallo");
            var tx = App.Tx(f);
            // All text is selected and its size kept, to check that a failed parse changes
            // nothing.
            tx.SelectAll();
            int before = tx.Selection.FontSize;
            App.Get<ToolStripTextBox>(f, "TextBoxSize").Text = "zwölf";
            // Each message box is answered with OK; exactly one must appear, and it must carry the
            // program's font-size error text.
            var boxes = App.Answer(() => App.Click(f, handler), DialogResult.OK);
            Assert.Contains("Falscher Eintrag für Schriftgröße", Assert.Single(boxes));
            Assert.Equal(before, tx.Selection.FontSize);
            f.Dispose();
        }

        [Fact]
        public void J8_ParagraphsTakeTheFormatAndKeepTheirOwnAlignmentAfterAnOpenAndAClick()
        {
            var f = App.NewDocument("Erster Absatz\nZweiter Absatz\nDritter Absatz");
            var tx = App.Tx(f);
            tx.Select(0, 0);
            // Paragraph commands act on the paragraph at the caret, so no selection length is
            // needed.
            App.Click(f, "justifyToolStripMenuItem_Click");
            Assert.Equal(TXTextControl.HorizontalAlignment.Justify, tx.Selection.ParagraphFormat.Alignment);
            // Indent followed by dedent must bring the left indent back to exactly 0.
            App.Click(f, "ButtonIndent_Click");
            Assert.True(tx.Selection.ParagraphFormat.LeftIndent > 0);
            App.Click(f, "ButtonDedent_Click");
            Assert.Equal(0, tx.Selection.ParagraphFormat.LeftIndent);
            App.Click(f, "bulletToolStripMenuItem_Click");
            Assert.Equal(ListType.Bulleted, tx.Selection.ListFormat.Type);

            tx.Select(tx.Text.IndexOf("Zweiter"), 0);
            App.Click(f, "iIIToolStripMenuItem1_Click");
            Assert.Equal(ListType.Numbered, tx.Selection.ListFormat.Type);
            Assert.Equal(NumberFormat.CapitalRomanNumbers, tx.Selection.ListFormat.NumberFormat);

            tx.Select(tx.Text.IndexOf("Dritter"), 0);
            // toolStripMenuItem14_Click makes a structured list, and after one indent that list
            // stands at level 2.
            App.Click(f, "toolStripMenuItem14_Click");
            App.Click(f, "ButtonIndent_Click");
            Assert.Equal(ListType.Structured, tx.Selection.ListFormat.Type);
            Assert.Equal(2, tx.Selection.ListFormat.Level);

            // An opened or clicked-into paragraph keeps its own alignment, and the menu shows it.
            App.Get<OpenFileDialog>(f, "openFileDialog1").FileName = App.TempFile(".rtf", "{\\rtf1\\ansi\\pard\\qc Mitte\\par\\pard\\qr Rechts\\par}");
            App.Call(f, "openFileDialog1_FileOk", f, new CancelEventArgs());
            // After opening, the caret is in the centered paragraph and the center menu item is
            // checked.
            Assert.Equal(TXTextControl.HorizontalAlignment.Center, tx.Selection.ParagraphFormat.Alignment);
            Assert.True(App.Get<ToolStripMenuItem>(f, "centerToolStripMenuItem").Checked);
            tx.Select(tx.Text.IndexOf("Rechts"), 0);
            // richTextASCII_mo_up_and_click updates the alignment menu from the paragraph at the
            // caret.
            App.Call(f, "richTextASCII_mo_up_and_click");
            Assert.True(App.Get<ToolStripMenuItem>(f, "rightToolStripMenuItem").Checked);
            // Going back to the first paragraph must not carry the right alignment over; each
            // paragraph keeps its own.
            tx.Select(0, 0);
            App.Call(f, "richTextASCII_mo_up_and_click");
            Assert.Equal(TXTextControl.HorizontalAlignment.Center, tx.Selection.ParagraphFormat.Alignment);
            tx.Select(tx.Text.IndexOf("Rechts"), 0);
            Assert.Equal(TXTextControl.HorizontalAlignment.Right, tx.Selection.ParagraphFormat.Alignment);
            f.Dispose();
        }

        [Fact]
        public void J9_InsertedItemsAppearAtTheCaret()
        {
            // An empty text file is started as the document, so the file-name commands have a path
            // to insert.
            string path = App.TempFile(".txt", "");
            var f = App.Start(path);
            var tx = App.Tx(f);
            // Each insert is checked on an emptied text, so the whole text is what was inserted.
            App.Click(f, "fileNamePathToolStripMenuItem_Click");
            Assert.Equal(path, tx.Text);
            tx.Text = "";
            App.Click(f, "fileNameToolStripMenuItem1_Click");
            Assert.Equal(Path.GetFileName(path), tx.Text);
            tx.Text = "";
            App.Click(f, "SetDateToolStripMenuItem_Click");
            // The inserted date must parse as a date within a minute of now.
            Assert.True(DateTime.Now - DateTime.Parse(tx.Text) < TimeSpan.FromMinutes(1));
            // the format list is filled when it opens; a format picked twice is inserted twice
            tx.Text = "";
            var formats = App.Get<ToolStripComboBox>(f, "RTDateCombobox");
            for (int i = 0; i < 2; i++)
            {
                // OnDropDown fills the list before each pick, as opening it would.
                App.Call(formats, "OnDropDown", EventArgs.Empty);
                formats.SelectedIndex = 0;
            }
            Assert.Equal(formats.Items[0].ToString() + formats.Items[0], tx.Text);

            // In the text control a page break is the form feed \f, so breaking at 1 in AB gives
            // A\fB and two pages.
            tx.Text = "AB";
            tx.Select(1, 0);
            App.Click(f, "pageBreakToolStripMenuItem_Click");
            Assert.Equal("A\fB", tx.Text);
            Assert.Equal(2, tx.Pages);

            // The file text goes in at the caret, after A and before the page break.
            tx.Select(1, 0);
            Insert(f, App.TempFile(".txt", "Eingefügt"), "file");
            Assert.Equal("AEingefügt\fB", tx.Text);

            string png = App.TempFile(".png");
            // An 8 by 8 bitmap saved as PNG is enough for one image in the document.
            using (var bmp = new Bitmap(8, 8)) bmp.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            Insert(f, png, "picture");
            Assert.Equal(1, tx.Images.Count);

            // Symbol_Click shows a modal window, so the timer, ticking on the UI thread every 100
            // ms while that window runs, finds the window by its title and clicks its § button.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The null-conditional chain makes ticks before the window is open do nothing.
                var dlg = Application.OpenForms.Cast<Form>().FirstOrDefault(d => d.Text == "Symbol einfügen");
                var flow = dlg?.Controls.OfType<FlowLayoutPanel>().First();
                ((Button)flow?.Controls.Cast<Control>().First(b => b.Text == "§"))?.PerformClick();
            };
            tx.Select(0, 0);
            timer.Start();
            App.Click(f, "Symbol_Click");
            // The timer is disposed once Symbol_Click returns, so it ticks no more.
            timer.Dispose();
            // The § went in at the caret, before A.
            Assert.StartsWith("§A", tx.Text);
            f.Dispose();
        }

        [Fact]
        public void J9_HyperlinkFromThePanelAndTypedInTheText()
        {
            var f = App.NewDocument("Mehr dazu hier.");
            var tx = App.Tx(f);
            // Select(10, 4) covers hier in the text, and the panel offers it as the link text.
            tx.Select(10, 4);
            App.Click(f, "hyperlinkToolStripMenuItem_Click");
            Assert.True(App.Get<Panel>(f, "panelHyperlink").Visible);
            Assert.Equal("hier", App.Get<TextBox>(f, "textBoxHyperlink_Text").Text);
            App.Get<TextBox>(f, "textBoxHyperlink_Hyperlink").Text = "https://example.org";
            App.Click(f, "buttonHyperlinkPanel_OK_Click");
            Assert.False(App.Get<Panel>(f, "panelHyperlink").Visible);
            Assert.True(tx.Focused);                                    // typing goes on in the text
            // The link is a text field with id 100000; its Start counts from 1, so Start - 1 is
            // its index in Text.
            var field = tx.TextFields.GetItem(100000);
            Assert.Equal("https://example.org", field.Name);
            Assert.Equal("hier", tx.Text.Substring(field.Start - 1, field.Length));

            // A web address typed at the end becomes a second field with the next id, 100001.
            tx.Select(tx.Text.Length, 0);
            App.Type(f, " Siehe www.Beispiel.de/Seite und mehr");
            Assert.Equal(2, tx.TextFields.Count);
            field = tx.TextFields.GetItem(100001);
            Assert.Equal("www.Beispiel.de/Seite", field.Name);                 // the path as typed
            Assert.Equal("www.Beispiel.de/Seite", tx.Text.Substring(field.Start - 1, field.Length));
            f.Dispose();
        }

        [Fact]
        public void J14_SearchReplaceAndGoToPage()
        {
            var f = App.NewDocument("Alpha Beta Alpha\fSeite zwei\fSeite drei");
            var tx = App.Tx(f);
            // Search starts from the caret at 0.
            tx.Select(0, 0);
            App.Click(f, "searchToolStripMenuItem_Click");
            var search = App.Get<Control>(f, "sidebar2");
            Assert.True(search.Visible);
            // The lower-case term still finds Beta at 6, so the search ignores case.
            search.Controls.OfType<TextBox>().First().Text = "beta";
            Press(search, "Weitersuchen");
            Assert.Equal(6, tx.Selection.Start);
            Assert.Equal("Beta", tx.Selection.Text);

            App.Click(f, "replaceToolStripMenuItem1_Click");
            var replace = App.Get<Control>(f, "sidebar1");
            // Opening the replace sidebar hides the search sidebar.
            Assert.True(replace.Visible && !search.Visible);
            // The first text box holds the search term and the second the replacement.
            var boxes = replace.Controls.OfType<TextBox>().ToArray();
            boxes[0].Text = "Alpha";
            boxes[1].Text = "Omega";
            // Replace all must change both Alpha, not only the next one.
            Press(replace, "Alle ersetzen");
            Assert.StartsWith("Omega Beta Omega\f", tx.Text);

            App.Click(f, "goToPageToolStripMenuItem_Click");
            Assert.True(App.Get<Panel>(f, "panelPagNr").Visible);
            // The page panel opens showing the caret's page, 1.
            Assert.Equal("1", App.Get<TextBox>(f, "textBoxPagNr").Text);
            App.Get<TextBox>(f, "textBoxPagNr").Text = "3";
            App.Click(f, "buttonPagNr_Click");
            // Page 3 means the caret has moved past both form feeds.
            Assert.Equal(3, tx.InputPosition.Page);

            App.Click(f, "goToLineAndTable_Click");
            var go = App.Get<Control>(f, "sidebar3");
            Assert.True(go.Visible);
            // The last text box of the go-to sidebar takes the page number.
            go.Controls.OfType<TextBox>().Last().Text = "2";
            Press(go, "Gehe zu");
            Assert.Equal(2, tx.InputPosition.Page);
            f.Dispose();
        }

        /// <summary>
        /// The caret starts on page 2: a word leaves it there, 0 ends on the first page, and 99
        /// ends on the last page, 3.
        /// </summary>
        [Theory]
        [InlineData("zwei", 2)]
        [InlineData("0", 1)]
        [InlineData("99", 3)]
        public void PageNumberNotANumberOrOutOfRangeIsRefused(string asked, int page)
        {
            var f = App.NewDocument("Eins\fZwei\fDrei");
            var tx = App.Tx(f);
            tx.Select(tx.Text.IndexOf("Zwei"), 0);
            App.Click(f, "goToPageToolStripMenuItem_Click");
            App.Get<TextBox>(f, "textBoxPagNr").Text = asked;
            App.Click(f, "buttonPagNr_Click");
            Assert.Equal(page, tx.InputPosition.Page);
            f.Dispose();
        }

        [Fact]
        public void CommandsWithNoDocumentChangeNothing()
        {
            // Started with no file, the window has no document.
            var f = App.Start();
            var tx = App.Tx(f);
            // The clipboard holds text, so the paste commands have something they could insert.
            Clipboard.SetText("Zwischenablage");
            foreach (string h in new[] { "pasteToolStripMenuItem_Click", "onlyTextToolStripMenuItem_Click", "boldToolStripMenuItem_Click",
                "justifyToolStripMenuItem_Click", "bulletToolStripMenuItem_Click", "SetDateToolStripMenuItem_Click",
                "pageBreakToolStripMenuItem_Click", "hyperlinkToolStripMenuItem_Click", "searchToolStripMenuItem_Click", "goToPageToolStripMenuItem_Click" })
                App.Click(f, h);
            Assert.Equal("", tx.Text);
            Assert.False(tx.Selection.Bold);
            Assert.Equal(TXTextControl.HorizontalAlignment.Left, tx.Selection.ParagraphFormat.Alignment);
            Assert.Equal(ListType.None, tx.Selection.ListFormat.Type);
            // None of the commands may open its panel or sidebar.
            foreach (string panel in new[] { "panelHyperlink", "sidebar2", "panelPagNr" })
                Assert.False(App.Get<Control>(f, panel).Visible, panel);
            f.Dispose();
        }
    }
}
