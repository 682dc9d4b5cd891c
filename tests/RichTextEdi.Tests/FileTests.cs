/*
 * Checks opening, saving, recent-file handling and closing of the editor window across text, RTF,
 * HTML, XML, Word, PDF and the compressed rtfq format. Files are made as temporary files, or built
 * with the Open XML SDK and PdfPig. They are opened either at start through App.Start or through
 * the open dialog's FileOk handler. Saved files are checked by starting a second window on the
 * same path. The program's message boxes are answered and read through App.Answer and
 * DocumentTests.SaveAs.
 */
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using RichTextEdiN;
using TXTextControl;
using UglyToad.PdfPig.Writer;
using Xunit;

namespace RichTextEdiTests
{
    public class FileTests
    {
        /// <summary>
        /// Opens a file in place of the current document by setting the dialog's file name and
        /// running its FileOk handler, with no dialog shown.
        /// </summary>
        static RichTextEdi Open(RichTextEdi f, string path)
        {
            App.Get<OpenFileDialog>(f, "openFileDialog1").FileName = path;
            App.Call(f, "openFileDialog1_FileOk", f, new CancelEventArgs());
            return f;
        }

        /// <summary>
        /// Writes a minimal Word document whose body is one paragraph with one run holding the
        /// text.
        /// </summary>
        static string Docx(string text)
        {
            string docx = App.TempFile(".docx");
            using (var w = WordprocessingDocument.Create(docx, DocumentFormat.OpenXml.WordprocessingDocumentType.Document))
                w.AddMainDocumentPart().Document = new Document(new Body(new Paragraph(new Run(new Text(text)))));
            return docx;
        }

        [Fact]
        public void J2_NewDocumentIsAnEmptyRichTextReadyForTyping()
        {
            var f = App.Start();
            App.Click(f, "richTextToolStripMenuItem_Click");
            var tx = App.Tx(f);
            // The rich-text command sets the global display mode to Normal and shows an empty,
            // enabled text control.
            Assert.Equal(DisplayMode.Normal, Module1.DispMode);
            Assert.True(tx.Visible && tx.Enabled);
            Assert.Equal("", tx.Text);
            tx.Selection.Text = "Erste Zeile";
            Assert.Equal("Erste Zeile", tx.Text);
            f.Dispose();
        }

        [Fact]
        public void J3_OpenShowsTextHeaderAndRecentEntryForEveryFormat()
        {
            string docx = Docx("Aus Word");
            string pdf = App.TempFile(".pdf");
            var b = new PdfDocumentBuilder();
            // One A4 page with the text in 12-point Helvetica at 50, 700.
            b.AddPage(UglyToad.PdfPig.Content.PageSize.A4).AddText("Aus PDF", 12, new UglyToad.PdfPig.Core.PdfPoint(50, 700), b.AddStandard14Font(UglyToad.PdfPig.Fonts.Standard14Fonts.Standard14Font.Helvetica));
            File.WriteAllBytes(pdf, b.Build());
            var files = new[] {
                (App.TempFile(".txt", "Aus Text"), "Aus Text"),
                (App.TempFile(".rtf", @"{\rtf1\ansi {\fonttbl{\f0 Arial;}}\f0 Aus \b RTF\b0\par}"), "Aus RTF"),
                (App.TempFile(".htm", "<html><body><p>Aus HTML</p></body></html>"), "Aus HTML"),
                (App.TempFile(".xml", "<doc><p>Aus XML</p></doc>"), "Aus XML"),
                (docx, "Aus Word"), (pdf, "Aus PDF") };
            var f = App.Start();
            // All files open one after another in the same window, so each open must replace the
            // text, name the file in the status bar and add its path to the recent list.
            foreach (var (path, text) in files)
            {
                Open(f, path);
                Assert.Contains(text, App.Tx(f).Text);
                Assert.Contains(Path.GetFileName(path), App.Get<Label>(f, "StatusBar").Text);
                Assert.Contains(path, App.Get<ToolStripComboBox>(f, "LastFilesOpened").Items.Cast<string>());
            }
            f.Dispose();
        }

        [Fact]
        public void J3_MissingFileGivesTheProgramsMessage()
        {
            string missing = App.TempFile(".rtf");
            RichTextEdi f = null;
            // The not-found message appears while the window starts, and the window is still
            // returned for the steps below.
            var boxes = App.Answer(() => f = App.Start(missing), DialogResult.OK);
            Assert.Contains("Datei nicht gefunden", Assert.Single(boxes));

            // Picked from the recent list, a file that is gone leaves the list, also as its only entry.
            App.Click(f, "deleteListToolStripMenuItem_Click");
            string gone = App.TempFile(".txt", "weg");
            Open(f, gone);
            File.Delete(gone);
            var list = App.Get<ToolStripComboBox>(f, "LastFilesOpened");
            // Picking the entry tries to open the deleted file, which takes it out of the list.
            list.SelectedItem = gone;
            Assert.Empty(list.Items);
            f.Dispose();
        }

        [Theory]
        [InlineData(".rtf")]
        [InlineData(".txt")]
        [InlineData(".htm")]
        [InlineData(".docx")]
        public void J4_SaveWritesTheDocumentInTheFormatOfItsExtension(string ext)
        {
            // Docx gets a Word file, .rtf a minimal RTF, and the rest the plain text Alt, so each
            // starts with content in its own format.
            string path = ext == ".docx" ? Docx("Alt") : App.TempFile(ext, ext == ".rtf" ? @"{\rtf1 Alt\par}" : "Alt");
            var f = App.Start(path);
            App.Tx(f).Text = "Gespeicherter Inhalt";
            App.Click(f, "saveButton_Click");
            // After saving, the window no longer holds unsaved changes.
            Assert.False(App.Get<bool>(f, "AskSaveFile"));
            f.Dispose();

            // A new window on the same path must read the saved text back in that format.
            var g = App.Start(path);
            Assert.Contains("Gespeicherter Inhalt", App.Tx(g).Text);
            g.Dispose();
        }

        [Fact]
        public void J4_SaveSelectionWritesOnlyTheSelectionAndAFailedWriteGivesTheProgramsMessage()
        {
            var f = App.NewDocument("Erster Teil. Zweiter Teil.");
            // Erster Teil. with its space is 13 characters, so start 13 and length 13 select
            // Zweiter Teil.
            App.Tx(f).Select(13, 13);
            string txt = App.TempFile(".txt");
            // No message box appears when the save succeeds.
            Assert.Empty(DocumentTests.SaveAs(() => App.Click(f, "saveSelectionAsToolStripMenuItem_Click"), txt));
            Assert.Equal("Zweiter Teil.", File.ReadAllText(txt));
            // A file name of 300 characters makes the write fail, which must give exactly one box
            // with the program's error text.
            string refused = Path.Combine(Path.GetTempPath(), new string('x', 300) + ".txt");
            var boxes = DocumentTests.SaveAs(() => App.Click(f, "saveSelectionAsToolStripMenuItem_Click"), refused);
            Assert.StartsWith("FEHLER: Auswahl speichern", Assert.Single(boxes));
            f.Dispose();
        }

        [Fact]
        public void J4_ReturnInTheCssNameBoxLinksTheStylesheetOfTheSavedHtml()
        {
            string path = App.TempFile(".htm", "<html><body><p>Alt</p></body></html>");
            var f = App.Start(path);
            var box = App.Get<ToolStripTextBox>(f, "toolStripTextBox1");
            // The name typed in the box, confirmed with Return, is linked as meinstil.css in the
            // saved HTML.
            box.Text = "meinstil";
            App.Call(box, "OnKeyDown", new KeyEventArgs(Keys.Return));    // Mono's Return while the menu holds the keys
            App.Click(f, "saveButton_Click");
            f.Dispose();
            Assert.Contains("href=\"meinstil.css\"", File.ReadAllText(path));
        }

        [Fact]
        public void J5_UnsavedChangesAskAndCancelKeepsTheDocument()
        {
            var f = App.NewDocument();
            App.Type(f, "Ungesichert");
            // Typing marks the document as changed.
            Assert.True(App.Get<bool>(f, "AskSaveFile"));
            // Cancel in the save question keeps the window and its text.
            var boxes = App.Answer(() => App.Click(f, "closeToolButton_Click"), DialogResult.Cancel);
            Assert.Contains("speichern", Assert.Single(boxes));
            Assert.Equal("Ungesichert", App.Tx(f).Text);

            // Yes, then the save dialog is cancelled: the window stays and keeps its text.
            var closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
            // Two message boxes are answered with Yes, and the handler sets Cancel so the window
            // is not closed.
            boxes = App.Answer(() => App.Call(f, "MainWin_FormClosing", f, closing), DialogResult.Yes);
            Assert.Equal(2, boxes.Length);
            Assert.True(closing.Cancel);
            Assert.Equal("Ungesichert", App.Tx(f).Text);

            // No discards the changes and empties the text.
            App.Answer(() => App.Click(f, "closeToolButton_Click"), DialogResult.No);
            Assert.Equal("", App.Tx(f).Text);
            f.Dispose();

            // Ctrl+V reaches the program's KeyPress as the control's keys do: the paste is a change to save
            var g = App.Start(App.TempFile(".txt", "Wort"));
            Assert.False(App.Get<bool>(g, "AskSaveFile"));
            App.Tx(g).SelectAll();
            App.Tx(g).Copy();
            App.Tx(g).Select(4, 0);
            // The key goes through ProcessCmdKey as Ctrl+V, and the copy of Wort is pasted at 4.
            App.Call(App.Tx(g), "ProcessCmdKey", new Message(), Keys.Control | Keys.V);
            Assert.Equal("WortWort", App.Tx(g).Text);
            Assert.True(App.Get<bool>(g, "AskSaveFile"));
            g.Dispose();
        }

        [Fact]
        public void J16_CompressedFileIsSmallerAndOpensAndSavesAgain()
        {
            // Thirty copies of one sentence are repetitive enough that the compressed file is
            // smaller than the text's character count.
            string prose = string.Concat(Enumerable.Repeat("Der Editor speichert diesen Absatz komprimiert, und er kommt unverändert wieder. ", 30));
            var f = App.NewDocument(prose);
            // The document is saved in the control's internal format and compressed by the
            // program's TEdiCompress, reached by name.
            App.Tx(f).Save(out byte[] doc, BinaryStreamType.InternalFormat);
            string rtfq = App.TempFile(".rtfq");
            File.WriteAllBytes(rtfq, (byte[])App.Call(f, "TEdiCompress", doc, "Absatz", false));
            f.Dispose();
            Assert.True(new FileInfo(rtfq).Length < prose.Length);

            // Starting on the rtfq must decompress it back to the same text, and a save must write
            // it again in a form that opens.
            var g = App.Start(rtfq);
            Assert.Equal(prose, App.Tx(g).Text);
            App.Tx(g).Text = "Neu gespeichert";
            App.Click(g, "saveButton_Click");
            g.Dispose();
            var h = App.Start(rtfq);
            Assert.Equal("Neu gespeichert", App.Tx(h).Text);
            h.Dispose();
        }

        [Fact]
        public void DamagedCompressedFileIsRefusedWithTheProgramsMessage()
        {
            // Plain text with the rtfq extension is not a compressed document; starting on it
            // shows one not-found message and still returns the window.
            string rtfq = App.TempFile(".rtfq", "kein komprimiertes Dokument");
            RichTextEdi f = null;
            var boxes = App.Answer(() => f = App.Start(rtfq), DialogResult.OK);
            Assert.Contains("Datei nicht gefunden", Assert.Single(boxes));
            f.Dispose();
        }
    }
}
