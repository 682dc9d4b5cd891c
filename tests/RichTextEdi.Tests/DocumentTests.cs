/*
 * Drives the editor form through its menu and event handlers and checks what they do to tables,
 * header and footer, page layout and view, printing, the lists window and pictures. Each test
 * builds a form with the App helpers, calls a handler by name, and asserts on the text control's
 * text, tables, section format and images, or on the form's own fields. A modal window blocks the
 * call that opens it until the window closes. Dialog therefore polls on the same UI thread for
 * open modal forms and hands each one to a callback that fills it in and closes it. SaveAs,
 * AddTable and PrintClick are built on Dialog. Printing is checked by watching a PDF folder for a
 * new file and reading its letters back.
 */
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RichTextEdiN;
using TXTextControl;
using Xunit;

namespace RichTextEdiTests
{
    /// <summary>Tables, header and footer, page and view, printing, the lists window, pictures (J10-J13, J18, J19).</summary>
    public class DocumentTests
    {
        /// <summary>Runs the action; each modal window it opens (other than a message box) is handed to answer, which closes it.</summary>
        internal static void Dialog(Action action, Func<Form, bool> answer)
        {
            // Guards against re-entry: answer can run a nested message loop, for example by
            // clicking a button that raises a message box, and ticks keep firing inside it;
            // without the flag the same form would be handed to answer again while the first call
            // is still running.
            bool busy = false;
            // A Windows Forms timer ticks on the UI thread, so it keeps running inside the modal
            // loop that action enters; forms are polled every 100 ms.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                if (busy) return;
                busy = true;
                // ToArray takes a snapshot because answer closes forms and OpenForms changes while
                // it runs. Returning true ends this tick; a form answered false is passed over and
                // offered again on the next tick.
                foreach (Form d in Application.OpenForms.Cast<Form>().Where(d => d.Modal && d.Visible).ToArray())
                    if (answer(d)) break;
                busy = false;
            };
            timer.Start();
            // action returns only after the modal loops it opened have ended; the finally block
            // stops the polling even when action throws.
            try { action(); } finally { timer.Dispose(); }
        }

        /// <summary>
        /// Depth first, each control before its own children, so whole dialogs including nested
        /// group boxes can be searched.
        /// </summary>
        internal static System.Collections.Generic.IEnumerable<Control> All(Control c) =>
            c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(All(k)));

        /// <summary>
        /// Matches the exact Text, mnemonic ampersand included (as in "L&amp;andscape"); First
        /// throws when nothing matches, which fails the test.
        /// </summary>
        internal static T Find<T>(Control c, string text) where T : Control => All(c).OfType<T>().First(k => k.Text == text);

        /// <summary>
        /// Rows are the paragraphs split on '\n'; inside a table each row comes out as its cells
        /// joined by tabs, so "A\t" is a row of two cells with A in the first.
        /// </summary>
        static string Row(TextControl tx, int row) => tx.Text.Split('\n')[row];

        /// <summary>The header as shown once the editor has caught up with the caret's page.</summary>
        static string HeaderShown(TextControl tx)
        {
            // Pumps messages for half a second so the editor can update its header for the caret's
            // page before the header is read.
            for (var t = DateTime.Now; DateTime.Now - t < TimeSpan.FromMilliseconds(500);) Application.DoEvents();
            // The header is the first visible Label docked at the top inside the text control;
            // null means no header is shown, while "" means an empty header.
            return tx.Controls.OfType<Label>().Where(l => l.Dock == DockStyle.Top && l.Visible).Select(l => l.Text).FirstOrDefault();
        }

        /// <summary>Runs the action, types the name into its save dialog and returns the captions of the message boxes it shows.</summary>
        internal static string[] SaveAs(Action action, string name)
        {
            var seen = new System.Collections.Generic.List<string>();
            Dialog(action, d =>
            {
                // Message boxes are recognised by their form type name; their caption is kept and
                // they are closed with OK. Every other modal form is taken to be the save dialog.
                if (d.GetType().Name == "MessageBoxForm") { seen.Add(d.Text); d.DialogResult = DialogResult.OK; return true; }
                // The file name box is the first editable (DropDown style) combo box in the
                // dialog's control tree.
                All(d).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = name;
                Find<Button>(d, "Save").PerformClick();
                return true;
            });
            return seen.ToArray();
        }

        /// <summary>
        /// Saves into a string so tests can search the RTF for control words such as \header or
        /// \paperw.
        /// </summary>
        static string Rtf(TextControl tx) { tx.Save(out string s, StringStreamType.RichTextFormat); return s; }

        /// <summary>Tabelle einfügen…, its dialog answered with rows and columns (0 rows: Abbrechen).</summary>
        static void AddTable(RichTextEdi f, int rows, int cols) =>
            Dialog(() => App.Click(f, "tableToolStripMenuItem3_Click"), d =>
            {
                // The first two NumericUpDown controls in tree order are taken as rows, then
                // columns.
                var n = All(d).OfType<NumericUpDown>().ToArray();
                // With rows 0 the values are left alone and the dialog is cancelled instead.
                if (rows > 0) { n[0].Value = rows; n[1].Value = cols; }
                Find<Button>(d, rows > 0 ? "OK" : "Abbrechen").PerformClick();
                return true;
            });

        // ---------------- J10 tables ----------------

        [Fact]
        public void J10_TableCommandsChangeTheTableAtTheCaret()
        {
            var f = App.NewDocument("Anfang");
            var tx = App.Tx(f);
            // Caret at the end, so the table goes after "Anfang".
            tx.Select(tx.TextLength, 0);
            // Cleared first so the asserts can tell whether the insert sets the flag; the
            // cancelled insert must leave it false.
            App.Set(f, "AskSaveFile", false);
            AddTable(f, 0, 0);                                        // Abbrechen: no table, no change
            Assert.Equal("Anfang", tx.Text);
            Assert.False(App.Get<bool>(f, "AskSaveFile"));
            AddTable(f, 2, 4);
            // Two rows of four empty cells: three tabs and a newline per row.
            Assert.Equal("Anfang\n\t\t\t\n\t\t\t\n", tx.Text);
            Assert.True(App.Get<bool>(f, "AskSaveFile"));
            // Tab is sent through ProcessCmdKey by reflection; true means the key was handled.
            for (int i = 0; i < 4; i++) Assert.True((bool)App.Call(tx, "ProcessCmdKey", new Message(), Keys.Tab));
            // From the first cell at 7 (after "Anfang\n"), the four Tabs land on 8, 9, 10 and then
            // 11, the first cell of the second row.
            Assert.Equal(11, tx.SelectionStart);                     // Tab went cell by cell to the second row, adding none
            Assert.Equal("Anfang\n\t\t\t\n\t\t\t\n", tx.Text);
            // 7 is the first cell of the first table row, where "A" is typed.
            tx.Select(7, 0);
            tx.Selection.Text = "A";
            App.Click(f, "rowBelowToolStripMenuItem_Click");          // 3 rows
            App.Click(f, "columnToTheToolStripMenuItem_Click");       // 5 columns, the new one right of A
            // The row with A now has five cells, and the added row makes three table rows after
            // "Anfang".
            Assert.Equal(new[] { "Anfang", "A\t\t\t\t", "\t\t\t\t", "\t\t\t\t", "" }, tx.Text.Split('\n'));
            Assert.Equal(5, tx.Tables.GetItem().Columns.Count);

            App.Click(f, "rowToolStripMenuItem_Click");               // select the row, merge its cells
            App.Click(f, "mergeCellsToolStripMenuItem_Click");
            // After the merge the whole row is one cell holding A, so no tab is left.
            Assert.Equal("A", Row(tx, 1));
            App.Click(f, "cellsToolStripMenuItem1_Click");            // split the cell again
            Assert.Equal("A\t", Row(tx, 1));

            App.Click(f, "oFFToolStripMenuItem_Click");
            Assert.False(tx.Tables.GridLines);
            App.Click(f, "gridLinesToolStripMenuItem_Click");
            Assert.True(tx.Tables.GridLines);

            // The ruler unit is switched to inch first so that "2" below is read as inches.
            App.Click(f, "inchToolStripMenuItem_Click");
            App.Click(f, "actualColumnToolStripMenuItem_Click");
            Assert.True(App.Get<Panel>(f, "panelColumnwidth").Visible);
            App.Get<TextBox>(f, "TextBoxColumn").Text = "2";
            App.Click(f, "buttonColumnWidthOK_Click");
            // Worked through: 2 × 96 × 14.989 = 2877.888, cast to int gives 2877.
            Assert.Equal((int)(2 * 96f * 14.989f), tx.Tables.GetItem().Columns.GetItem().Width);
            // The text control is expected to be enabled after OK is handled.
            Assert.True(tx.Enabled);

            // saved and opened again it is the same table: rows, cells, column widths, and the commands act on it
            string rtf = App.TempFile(".rtf");
            tx.Save(rtf, StreamType.RichTextFormat);
            // App.Start opens the saved file in a second form, so both documents can be compared.
            var g = App.Start(rtf);
            var gx = App.Tx(g);
            Assert.Equal(tx.Text, gx.Text);
            // The caret goes into A's cell, so GetItem returns the table at the caret in the
            // reopened copy.
            gx.Select(gx.Text.IndexOf("\nA") + 1, 0);
            var (t, u) = (tx.Tables.GetItem(), gx.Tables.GetItem());
            Assert.Equal(5, u.Columns.Count);
            // Columns are indexed from 1.
            for (int i = 1; i <= 5; i++) Assert.Equal(t.Columns.GetItem(i).Width, u.Columns.GetItem(i).Width);
            App.Click(g, "rowBelowToolStripMenuItem_Click");
            App.Click(g, "tableToolStripMenuItem4_Click");
            // Selecting the table returns its rows without a trailing newline. The row added below
            // A has two cells, "\t", like the row above it.
            Assert.Equal("A\t\n\t\n\t\t\t\t\n\t\t\t\t", gx.Selection.Text);
            g.Dispose();

            string seen = null;
            // Only the dialog's caption is recorded; it is closed without changing anything.
            Dialog(() => App.Click(f, "formatToolStripMenuItem_Click"), d => { seen = d.Text; d.Close(); return true; });
            Assert.Equal("Tabelle formatieren", seen);

            App.Click(f, "tableToolStripMenuItem4_Click");            // select the table
            Assert.Equal("A\t\n\t\t\t\t\n\t\t\t\t", tx.Selection.Text);
            tx.Select(tx.Text.IndexOf("\nA") + 1, 0);
            App.Click(f, "tableBelowToolStripMenuItem_Click");        // split below the first row
            // The split leaves a one-row table with A, an empty paragraph, and a two-row table.
            Assert.Equal(new[] { "Anfang", "A\t", "", "\t\t\t\t", "\t\t\t\t", "" }, tx.Text.Split('\n'));
            tx.Select(tx.Text.IndexOf("\nA") + 1, 0);
            App.Click(f, "columnToolStripMenuItem1_Click");           // remove A's column
            // With A's column gone, the first table's row is a single empty cell.
            Assert.Equal("", Row(tx, 1));
            App.Click(f, "tableToolStripMenuItem5_Click");            // remove the table
            // Removing the table at the caret takes the one-row table and leaves the empty
            // paragraph and the second table.
            Assert.Equal(new[] { "Anfang", "", "\t\t\t\t", "\t\t\t\t", "" }, tx.Text.Split('\n'));
            f.Dispose();
        }

        [Fact]
        public void ColumnWidthThatIsNoNumberIsRefusedAndMillimetresRoundTrip()
        {
            var f = App.NewDocument();
            var tx = App.Tx(f);
            AddTable(f, 3, 3);
            // Centimetre unit: the column width box then works in millimetres.
            App.Click(f, "centimeterToolStripMenuItem_Click");
            var box = App.Get<TextBox>(f, "TextBoxColumn");
            int before = tx.Tables.GetItem().Columns.GetItem(1).Width;

            App.Click(f, "allColumnsToolStripMenuItem_Click");
            box.Text = "breit";
            // The click runs with its message boxes answered OK; exactly one is expected, and it
            // names Spaltenbreite.
            var boxes = App.Answer(() => App.Click(f, "buttonColumnWidthOK_Click"), DialogResult.OK);
            Assert.Contains("Spaltenbreite", Assert.Single(boxes));
            // Input that is not a number is cleared, the panel stays open, and the width keeps its
            // old value.
            Assert.Equal("", box.Text);
            Assert.True(App.Get<Panel>(f, "panelColumnwidth").Visible);
            Assert.Equal(before, tx.Tables.GetItem().Columns.GetItem(1).Width);

            box.Text = "26,46";                                       // comma as well as dot, for every column
            App.Click(f, "buttonColumnWidthOK_Click");
            var cols = tx.Tables.GetItem().Columns;
            // Every column from 1 to Count gets the same width, 1498.
            Assert.All(Enumerable.Range(1, cols.Count), i => Assert.Equal(1498, cols.GetItem(i).Width));
            App.Click(f, "actualColumnToolStripMenuItem_Click");      // shown again in mm
            // The box may show either decimal separator, so a comma is turned into a dot before
            // parsing; the range allows for rounding back from the stored width.
            Assert.InRange(double.Parse(box.Text.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture), 26.44, 26.46);
            f.Dispose();
        }

        [Fact]
        public void TableCommandsOutsideATableOrWithoutDocumentChangeNothing()
        {
            // A form with no document: inserting a table must leave no table behind.
            var f = App.Start();
            App.Click(f, "tableToolStripMenuItem3_Click");
            Assert.Null(App.Tx(f).Tables.GetItem());
            f.Dispose();

            f = App.NewDocument("Nur Text");
            var tx = App.Tx(f);
            // Table handlers run on plain text, where there is no table at the caret.
            foreach (string h in new[] { "rowAboveToolStripMenuItem_Click", "columnToTheLeftToolStripMenuItem_Click", "mergeCellsToolStripMenuItem_Click",
                                         "tableAboveToolStripMenuItem_Click", "tableToolStripMenuItem5_Click", "oFFToolStripMenuItem_Click", "actualColumnToolStripMenuItem_Click" })
                App.Click(f, h);
            Assert.Equal("Nur Text", tx.Text);
            // Grid lines stay on even after the OFF handler, because there was no table.
            Assert.True(tx.Tables.GridLines);
            Assert.False(App.Get<Panel>(f, "panelColumnwidth").Visible);
            f.Dispose();
        }

        // ---------------- J11 header and footer ----------------

        [Fact]
        public void J11_HeaderShowsPageNOfMInTheChosenNumberingAndRemoveTakesItAway()
        {
            // "\f" is a page break, so the document has two pages.
            var f = App.NewDocument("Seite eins\fSeite zwei");
            var tx = App.Tx(f);
            // Roman numbering is chosen before the page number is inserted.
            App.Click(f, "romanToolStripMenuItem_Click");
            App.Click(f, "insertPageNOfMPagesToolStripMenuItem_Click");
            // Caret on the second page, so the header shows page 2 of 2.
            tx.Select(tx.TextLength, 0);
            Assert.Equal("Seite II von II", HeaderShown(tx));
            // The header text is not part of the body text.
            Assert.Equal("Seite eins\fSeite zwei", tx.Text);

            App.Click(f, "headerToolStripMenuItem_Click");
            Assert.Null(HeaderShown(tx));
            // No \header group is left in the RTF once the header is removed.
            Assert.DoesNotContain("\\header", Rtf(tx));
            Assert.False(App.Get<bool>(f, "HeaderSet"));
            Assert.Equal("Seite eins\fSeite zwei", tx.Text);
            f.Dispose();
        }

        [Theory]
        [InlineData(null, "Seite 2 von 2")]
        [InlineData("arabicToolStripMenuItem_Click", "Seite 2 von 2")]
        [InlineData("romanToolStripMenuItem_Click", "Seite II von II")]
        public void PageNumberingIsArabicUntilRomanIsChosen(string numbering, string header)
        {
            var f = App.NewDocument("a\fb");
            // null skips the numbering choice, so the first row checks the default.
            if (numbering != null) App.Click(f, numbering);
            App.Click(f, "insertPageNOfMPagesToolStripMenuItem_Click");
            var tx = App.Tx(f);
            tx.Select(tx.TextLength, 0);
            Assert.Equal(header, HeaderShown(tx));
            f.Dispose();
        }

        [Fact]
        public void PageNumberGoesIntoTheExistingHeaderAndRemovingTheFooterKeepsIt()
        {
            var f = App.NewDocument("Text");
            var tx = App.Tx(f);
            App.Click(f, "AddOnlyHeader_Click");
            // An empty header exists (""), unlike no header (null).
            Assert.Equal("", HeaderShown(tx));
            // The top margin is at least 63 once the header is added.
            Assert.True(tx.PageMargins.Top >= 63);
            App.Click(f, "onlyHeaderPageNOfMPagesToolStripMenuItem_Click");
            // Only the page number "1" goes into the existing header, not "Seite N von M".
            Assert.Equal("1", HeaderShown(tx));
            App.Click(f, "footerToolStripMenuItem_Click");
            Assert.Equal("1", HeaderShown(tx));
            Assert.Equal("Text", tx.Text);
            f.Dispose();
        }

        // ---------------- J12 page and view ----------------

        [Fact]
        public void J12_PageSettingsAndViewChangeAsAsked()
        {
            var f = App.NewDocument("Text");
            var tx = App.Tx(f);
            // opening the submenu turns nothing; its Querformat item does
            App.Call(App.Get<ToolStripMenuItem>(f, "pageOrientationToolStripMenuItem"), "OnClick", EventArgs.Empty);
            Assert.False(tx.Landscape);
            App.Call(App.Get<ToolStripMenuItem>(f, "landscapeToolStripMenuItem"), "OnClick", EventArgs.Empty);
            Assert.True(tx.Landscape && tx.Selection.SectionFormat.Landscape);
            // The RTF paper size shows the turn: \paperw must be larger than \paperh in landscape.
            var paper = System.Text.RegularExpressions.Regex.Match(Rtf(tx), @"\\paperw(\d+)\\paperh(\d+)");
            Assert.True(int.Parse(paper.Groups[1].Value) > int.Parse(paper.Groups[2].Value));   // the page turned
            App.Click(f, "portraitToolStripMenuItem_Click");
            Assert.False(tx.Landscape || tx.Selection.SectionFormat.Landscape);
            Assert.True(tx.PageSize.Width < tx.PageSize.Height);

            // Page setup: the user sets the margins to 20 mm and landscape in the dialog.
            Dialog(() => App.Click(f, "pageSetupToolStripMenuItem_Click"), d =>
            {
                // All text boxes whose parent caption starts with "Margins" are set to 20.
                foreach (TextBox t in All(d).OfType<TextBox>().Where(t => t.Parent.Text.StartsWith("Margins"))) t.Text = "20";
                Find<RadioButton>(d, "L&andscape").Checked = true;
                Find<Button>(d, "OK").PerformClick();
                return true;
            });
            // Worked through: 20 / 25.4 = 0.787 inch, which is 78.7 hundredths, hence the range 78
            // to 79.
            Assert.InRange(tx.PageMargins.Left, 78, 79);                 // 20 mm in 1/100 inch
            Assert.InRange(tx.Selection.SectionFormat.PageMargins.Top, 78, 79);
            Assert.True(tx.Landscape);

            App.Get<ToolStripTextBox>(f, "ColumnsPerPageTextBox").Text = "2";
            // Return on KeyUp applies the typed column count.
            App.Call(App.Get<ToolStripTextBox>(f, "ColumnsPerPageTextBox"), "OnKeyUp", new KeyEventArgs(Keys.Return));
            Assert.Equal(2, tx.Selection.SectionFormat.Columns);
            App.Get<ToolStripTextBox>(f, "ColumnsPerPageTextBox").Text = "3";    // Mono's Return while the menu holds the keys
            App.Call(App.Get<ToolStripTextBox>(f, "ColumnsPerPageTextBox"), "OnKeyDown", new KeyEventArgs(Keys.Return));
            Assert.Equal(3, tx.Selection.SectionFormat.Columns);
            // This item sets six columns per page.
            App.Click(f, "toolStripMenuItem20_Click");
            Assert.Equal(6, tx.Selection.SectionFormat.Columns);

            App.Click(f, "pageViewToolStripMenuItem_Click");
            Assert.Equal(ViewMode.PageView, tx.ViewMode);
            App.Click(f, "normalToolStripMenuItem2_Click");
            Assert.Equal(ViewMode.Normal, tx.ViewMode);
            App.Click(f, "marginsONToolStripMenuItem_Click");
            Assert.True(App.Get<bool>(f, "Show_Margins_On"));
            // Turning margins on also switches to page view.
            Assert.Equal(ViewMode.PageView, tx.ViewMode);
            App.Click(f, "marginsOFFToolStripMenuItem_Click");
            Assert.False(App.Get<bool>(f, "Show_Margins_On"));

            App.Click(f, "centimeterToolStripMenuItem_Click");
            Assert.Equal(RulerBarScaleUnit.Centimeter, App.Get<RulerBar>(f, "rulerBar1").ScaleUnit);
            App.Click(f, "inchToolStripMenuItem_Click");
            Assert.Equal(RulerBarScaleUnit.Inch, App.Get<RulerBar>(f, "rulerBar1").ScaleUnit);

            // Plus goes from 200 to 210 and minus back to 200, so each step is 10. Every item is
            // passed as sender to the one shared zoom handler.
            foreach (var (item, zoom) in new[] { ("toolStripMenuItemZoom50", 50), ("toolStripMenuItemZoom200", 200), ("plusToolStripMenuItemZoom", 210),
                                                 ("minusToolStripMenuItemZoom", 200), ("toolStripMenuItemZoom100", 100) })
            {
                App.Call(f, "toolStripMenuItemZoom_Click", App.Get<ToolStripMenuItem>(f, item), EventArgs.Empty);
                Assert.Equal(zoom, tx.ZoomFactor);
            }
            f.Dispose();
        }

        [Fact]
        public void ColumnsPerPageAndZoomKeepTheirBounds()
        {
            var f = App.NewDocument("Text");
            var tx = App.Tx(f);
            var cols = App.Get<ToolStripTextBox>(f, "ColumnsPerPageTextBox");
            tx.Selection.SectionFormat.Columns = 3;
            cols.Text = "drei";                                         // not a number: the old value stays
            // The double click applies the box just as Return does.
            App.Click(f, "ColumnsPerPageTextBox_DoubleClick");
            Assert.Equal(3, tx.Selection.SectionFormat.Columns);
            cols.Text = "0";                                            // 0 columns means 1
            App.Click(f, "ColumnsPerPageTextBox_DoubleClick");
            Assert.Equal(1, tx.Selection.SectionFormat.Columns);

            // 995 plus one step of 10 would be 1005; the zoom stops at 1000.
            tx.ZoomFactor = 995;
            App.Call(f, "toolStripMenuItemZoom_Click", App.Get<ToolStripMenuItem>(f, "plusToolStripMenuItemZoom"), EventArgs.Empty);
            Assert.Equal(1000, tx.ZoomFactor);
            // 15 minus 10 would be 5; the zoom stops at 10.
            tx.ZoomFactor = 15;
            App.Call(f, "toolStripMenuItemZoom_Click", App.Get<ToolStripMenuItem>(f, "minusToolStripMenuItemZoom"), EventArgs.Empty);
            Assert.Equal(10, tx.ZoomFactor);
            f.Dispose();
        }

        // ---------------- J13 print and preview ----------------

        static readonly string PdfFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");

        /// <summary>Runs the print and returns the text of each page of the PDF the printer "PDF" made of it.</summary>
        static string[] Printed(Action print)
        {
            // Files already in the folder are noted so only the file this print adds is read.
            var before = Directory.Exists(PdfFolder) ? Directory.GetFiles(PdfFolder) : new string[0];
            print();
            // At most 300 tries 100 ms apart, about 30 seconds.
            for (int i = 0; i < 300; i++)
            {
                // Any file not there before counts as this print's output.
                string pdf = Directory.Exists(PdfFolder) ? Directory.GetFiles(PdfFolder).Except(before).FirstOrDefault() : null;
                if (pdf != null)
                    try
                    {
                        // Opening fails while the file is still being written; the catch below
                        // retries on the next pass.
                        using (var doc = UglyToad.PdfPig.PdfDocument.Open(pdf))
                            return doc.GetPages().Select(p => string.Concat(p.Letters.Select(l => l.Value))).ToArray();
                    }
                    catch (Exception) { }                              // still being written
                System.Threading.Thread.Sleep(100);
            }
            // On timeout the output of lpstat -t goes into the exception message to show the
            // printer queues.
            throw new TimeoutException("Kein Druckauftrag beim Drucker PDF angekommen: " + Process.Start(new ProcessStartInfo("lpstat", "-t") { RedirectStandardOutput = true, UseShellExecute = false }).StandardOutput.ReadToEnd());
        }

        static void PrintClick(RichTextEdi f, Func<Form, bool> answer) => Dialog(() => App.Click(f, "printToolStripMenuItem_Click"), answer);

        [Fact]
        public void J13_PreviewShowsThePagesAndPrintingReachesThePrinter()
        {
            var f = App.NewDocument("Erste Seite\fZweite Seite");
            int previewed = 0, ticks = 0;
            // Counts the pages the print document renders while the preview is open.
            App.Get<PrintDocument>(f, "printDocument1").PrintPage += (s, e) => previewed++;
            Dialog(() => App.Click(f, "printPreviewToolStripMenuItem_Click"), d =>
            {
                // Forms other than the preview are passed over. The preview stays open until two
                // pages are rendered or the preview has been polled 50 times, about five seconds.
                if (!(d is PrintPreviewDialog) || previewed < 2 && ++ticks < 50) return false;
                d.Close();
                return true;
            });
            Assert.Equal(2, previewed);

            var pages = Printed(() => PrintClick(f, d => { Find<Button>(d, "OK").PerformClick(); return true; }));
            // Spaces are stripped because the letters are joined as extracted, and spacing between
            // words is not compared.
            Assert.Equal(new[] { "ErsteSeite", "ZweiteSeite" }, pages.Select(p => p.Replace(" ", "")));
            f.Dispose();
        }

        [Fact]
        public void PrintingSomePagesOrTheSelectionPrintsOnlyThat()
        {
            var f = App.NewDocument("Erste Seite\fZweite Seite");
            var tx = App.Tx(f);
            // Caret on the second page.
            tx.Select(tx.TextLength, 0);
            // Mono's print dialog offers no "current page": the user asks for pages 2 to 2.
            var pages = Printed(() => PrintClick(f, d =>
            {
                Find<RadioButton>(d, "Pa&ges").Checked = true;
                // Both range boxes in "Print range" are set to 2.
                All(d).OfType<TextBox>().Where(t => t.Parent.Text == "Print range").ToList().ForEach(t => t.Text = "2");
                Find<Button>(d, "OK").PerformClick();
                return true;
            }));
            Assert.Equal("ZweiteSeite", Assert.Single(pages).Replace(" ", ""));

            // Selects "Erste", the first five characters.
            tx.Select(0, 5);
            pages = Printed(() => PrintClick(f, d =>
            {
                Find<RadioButton>(d, "&Selection").Checked = true;
                Find<Button>(d, "OK").PerformClick();
                return true;
            }));
            Assert.Equal("Erste", Assert.Single(pages).Trim());
            f.Dispose();
        }

        // ---------------- J18 lists window ----------------

        static PopUp_Win ListWindow(RichTextEdi f, string handler)
        {
            App.Click(f, handler);
            // The handler shows a list window; the last one open is the one it just made.
            return Application.OpenForms.OfType<PopUp_Win>().Last();
        }

        static void Activate(PopUp_Win w, ListView lv, ListViewItem item)
        {
            // Only the given item is selected, because the activate handler acts on the selection.
            lv.SelectedItems.Clear();
            item.Selected = true;
            // The handler name is built from the list view's name, for example
            // listViewTF_ItemActivate.
            App.Call(w, lv.Name + "_ItemActivate", lv, EventArgs.Empty);
        }

        [Fact]
        public void J18_ListsWindowListsSelectsRenamesAndRemovesEntries()
        {
            var f = App.NewDocument("Vorne ");
            var tx = App.Tx(f);
            tx.Select(tx.TextLength, 0);
            // Arguments are the field's text, then its name; true is expected back.
            Assert.True((bool)App.Call(f, "SetTextfieldAsSTF", "Feldinhalt", "Kundenname"));
            tx.Selection.Text = "Mitte ";
            Assert.True((bool)App.Call(f, "SetTextfieldAsHyperlink", "Verweis", "http://example.org/"));
            // Caret back to the end, after the hyperlink.
            tx.Select(tx.TextLength, 0);
            Assert.True((bool)App.Call(f, "SetTextfieldAsTCE", "Kapitel", "1"));

            var w = ListWindow(f, "textFieldsToolStripMenuItem_Click");
            var lv = App.Get<ListView>(w, "listViewTF");
            // Only the field set as STF is listed, shown as its name plus a space; the hyperlink
            // and the TCE field are not.
            Assert.Equal(new[] { "Kundenname " }, lv.Items.Cast<ListViewItem>().Select(i => i.Text));
            Activate(w, lv, lv.Items[0]);
            // Activating an entry selects the field's text in the document.
            Assert.Equal("Feldinhalt", tx.Selection.Text);

            App.Call(w, "renameToolStripMenuItem_Click", w, EventArgs.Empty);
            var panel = App.Get<Panel>(w, "panelFieldName");
            Assert.InRange(panel.Left, 0, w.ClientSize.Width - panel.Width);  // inside the window narrowed to its entries
            App.Get<TextBox>(w, "textBoxFieldName").Text = "Kunde";
            App.Call(w, "buttonFieldName_Click", w, EventArgs.Empty);
            // The item's IndentCount is passed to TextFields.GetItem to find the renamed field.
            Assert.Equal("Kunde", tx.TextFields.GetItem(lv.Items[0].IndentCount).Name);
            Assert.Equal("Kunde", lv.Items[0].Text);

            App.Call(w, "removeToolStripMenuItem_Click", w, EventArgs.Empty);
            Assert.Empty(lv.Items);
            // Removing the entry removes only that field; the hyperlink and the TCE field remain.
            Assert.Equal(2, tx.TextFields.Count);
            w.Close();

            w = ListWindow(f, "listOfHyperlinksToolStripMenuItem_Click");
            lv = App.Get<ListView>(w, "listViewHP");
            // Entries are matched by name plus the trailing space.
            Activate(w, lv, lv.Items.Cast<ListViewItem>().Single(i => i.Text == "Verweis "));
            Assert.Equal("Verweis", tx.Selection.Text);
            w.Close();

            w = ListWindow(f, "tableOfContentsToolStripMenuItem_Click");
            lv = App.Get<ListView>(w, "listViewTC");
            Activate(w, lv, lv.Items.Cast<ListViewItem>().Single(i => i.Text == "Kapitel "));
            Assert.Equal("Kapitel", tx.Selection.Text);
            w.Close();
            f.Dispose();
        }

        [Fact]
        public void ListsOfAnEmptyDocumentAndTooShortNamesAreHandled()
        {
            var f = App.NewDocument("Kein Feld");
            foreach (string h in new[] { "textFieldsToolStripMenuItem_Click", "tableOfContentsToolStripMenuItem_Click", "listOfHyperlinksToolStripMenuItem_Click" })
            {
                var w = ListWindow(f, h);
                // Exactly one of the three list views is visible, the one for this handler, and it
                // must be empty.
                Assert.Empty(new[] { "listViewTF", "listViewTC", "listViewHP" }.Select(n => App.Get<ListView>(w, n)).Single(l => l.Visible).Items);
                w.Close();
            }

            App.Tx(f).Select(App.Tx(f).TextLength, 0);
            App.Call(f, "SetTextfieldAsSTF", "Inhalt", "Feldname");
            var lw = ListWindow(f, "textFieldsToolStripMenuItem_Click");
            var lv = App.Get<ListView>(lw, "listViewTF");
            var boxes = App.Answer(() => App.Call(lw, "renameToolStripMenuItem_Click", lw, EventArgs.Empty), DialogResult.OK);
            // Renaming with nothing selected gives one message box.
            Assert.StartsWith("Rename Field Entry", Assert.Single(boxes)); // nothing selected
            lv.Items[0].Selected = true;
            App.Call(lw, "renameToolStripMenuItem_Click", lw, EventArgs.Empty);
            App.Get<TextBox>(lw, "textBoxFieldName").Text = "X";
            // A one-letter name gives one message box saying it is too short.
            boxes = App.Answer(() => App.Call(lw, "buttonFieldName_Click", lw, EventArgs.Empty), DialogResult.OK);
            Assert.Contains("too short", Assert.Single(boxes));
            // The field keeps its old name.
            Assert.Equal("Feldname", App.Tx(f).TextFields.GetItem(lv.Items[0].IndentCount).Name);
            lw.Close();
            f.Dispose();
        }

        // ---------------- J19 pictures ----------------

        static (RichTextEdi, TextControl, TXTextControl.Image) PictureDocument()
        {
            string png = App.TempFile(".png");
            // A 40 × 30 PNG with one red pixel.
            using (var bmp = new System.Drawing.Bitmap(40, 30)) { bmp.SetPixel(3, 3, System.Drawing.Color.Red); bmp.Save(png, System.Drawing.Imaging.ImageFormat.Png); }
            var f = App.NewDocument("Bild: ");
            var tx = App.Tx(f);
            var image = new TXTextControl.Image { FileName = png };
            // Position 6 is right after "Bild: ", which is six characters.
            tx.Images.Add(image, 6);
            tx.Select(6, 1);                                             // the picture clicked
            return (f, tx, image);
        }

        [Fact]
        public void J19_PictureAttributesChangeAndTheSavedPictureOpensAsAnImage()
        {
            var (f, tx, image) = PictureDocument();
            // Both the menu item and the double click open the picture dialog; each pass must
            // apply its change.
            foreach (string handler in new[] { "formatPictureToolStripMenuItem_Click", "richTextASCII_ImageDoubleClicked" })
            {
                // The width is read fresh each pass, so the second pass doubles the result of the
                // first.
                int w = image.Size.Width;
                Dialog(() => App.Call(f, handler, tx, null), d =>
                {
                    ((TXTextControl.Image)d.Controls.OfType<PropertyGrid>().Single().SelectedObject).Size = new System.Drawing.Size(w * 2, 60);
                    Find<Button>(d, "OK").PerformClick();
                    return true;
                });
                Assert.Equal(new System.Drawing.Size(w * 2, 60), image.Size);
            }

            // saved and opened again the picture comes back at its size
            string rtf = App.TempFile(".rtf");
            tx.Save(rtf, StreamType.RichTextFormat);
            var g = App.Start(rtf);
            // The picture appears in the text as the object replacement character.
            Assert.Equal("Bild: \uFFFC", App.Tx(g).Text);
            // The reopened picture has the size that was set before saving.
            Assert.Equal(image.Size, App.Tx(g).Images.GetItem(100000).Size);
            g.Dispose();

            // Save picture: the user types the file name into the save dialog; a .png then asks for the resolution in the panel.
            string saved = App.TempFile(".png");
            SaveAs(() => App.Click(f, "saveImageToolStripMenuItem_Click"), saved);
            // A .png name opens the resolution panel instead of writing at once.
            Assert.True(App.Get<Panel>(f, "SaveImagePanel").Visible);
            App.Click(f, "buttonSaveImageSettings_Click");
            // OK in the panel writes the file and hides the panel.
            Assert.False(App.Get<Panel>(f, "SaveImagePanel").Visible);
            using (var img = System.Drawing.Image.FromFile(saved))
            {
                Assert.Equal(System.Drawing.Imaging.ImageFormat.Png.Guid, img.RawFormat.Guid);
                // The saved file is a PNG 40 pixels wide, the width of the source bitmap.
                Assert.Equal(40, img.Width);
            }
            f.Dispose();
        }

        [Fact]
        public void SavingWithoutAPictureOrWithAResolutionThatIsNoNumberGivesTheProgramsMessage()
        {
            var (f, tx, image) = PictureDocument();
            // With no selection no picture is chosen, so saving gives the error box.
            tx.Select(0, 0);
            var boxes = App.Answer(() => App.Click(f, "saveImageToolStripMenuItem_Click"), DialogResult.OK);
            Assert.StartsWith("FEHLER: Kann Bild nicht speichern", Assert.Single(boxes));

            tx.Select(6, 1);
            // Opens the resolution panel directly for the selected picture.
            App.Call(f, "Start_ImageSaveQualityDialog", true);
            // Resolution that is not a number gives one message box that names Max Auflösung.
            App.Get<TextBox>(f, "textBox1").Text = "hoch";
            boxes = App.Answer(() => App.Click(f, "buttonSaveImageSettings_Click"), DialogResult.OK);
            Assert.Contains("Max Auflösung", Assert.Single(boxes));

            // a picture file that can't be written (a name too long for the file system)
            SaveAs(() => App.Click(f, "saveImageToolStripMenuItem_Click"), Path.Combine(Path.GetTempPath(), new string('x', 300) + ".bmp"));
            // The name is accepted in the dialog; the error comes when the panel's OK tries to
            // write the file.
            boxes = App.Answer(() => App.Click(f, "buttonSaveImageSettings_Click"), DialogResult.OK);
            Assert.StartsWith("FEHLER: Kann Bild nicht speichern", Assert.Single(boxes));
            f.Dispose();
        }
    }
}
