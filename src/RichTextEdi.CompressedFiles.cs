/*
 * Handles the editor form's menu, toolbar and panel events: pasting, showing control characters,
 * jumping to a page or table, inserting file names, and saving and opening compressed files. Most
 * handlers first check Module1.DispMode and, in FLogo mode, only play a five-tone beep sequence
 * and return. The page jump works as a pair: goToPageToolStripMenuItem_Click disables the main
 * controls and shows panelPagNr, and buttonPagNr_Click or button_CancelPagNum_Click enables them
 * again. Compressed files go through TEdiDeCompress, which undoes three stages in turn, each
 * described by a trailer at the end of its buffer. Both file handlers switch the culture to
 * MainProgramLangCult while their dialogs run and set it back to AvailableCultures[CultureIndex]
 * afterwards.
 */
using Microsoft.VisualBasic;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using TXTextControl;
using Button = System.Windows.Forms.Button;
using Color = System.Drawing.Color;
using Control = System.Windows.Forms.Control;
using DataFormats = System.Windows.Forms.DataFormats;
using DataObject = System.Windows.Forms.DataObject;
using Label = System.Windows.Forms.Label;
using ListBox = System.Windows.Forms.ListBox;
using ListView = System.Windows.Forms.ListView;
using Panel = System.Windows.Forms.Panel;
using Point = System.Drawing.Point;
using TextBox = System.Windows.Forms.TextBox;
using ToolStripButton = System.Windows.Forms.ToolStripButton;
using ToolStripComboBox = System.Windows.Forms.ToolStripComboBox;
using ToolStripControlHost = System.Windows.Forms.ToolStripControlHost;
using ToolStripItem = System.Windows.Forms.ToolStripItem;
using ToolStripLabel = System.Windows.Forms.ToolStripLabel;
using ToolStripMenuItem = System.Windows.Forms.ToolStripMenuItem;
using ToolStripTextBox = System.Windows.Forms.ToolStripTextBox;
using Timer = System.Windows.Forms.Timer;

namespace RichTextEdiN
{
    public partial class RichTextEdi : System.Windows.Forms.Form
    {
        /// <summary>
        /// Turns off control-character display and swaps which of the two menu items is enabled, so
        /// the menu only offers the opposite action.
        /// </summary>
        private void hideControlCharsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // FLogo is the mode the failed-open path further down sets while it hides the editor;
            // in that mode this handler only plays the tone sequence and leaves the editor
            // untouched.
            if (DisplayMode.FLogo == Module1.DispMode)
            {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
                // GC.KeepAlive keeps the form reachable by the garbage collector up to this call
                // and has no other effect.
                GC.KeepAlive(this);
                return;
            }
            richTextASCII.ControlChars = false;
            hideControlCharsToolStripMenuItem.Enabled = false;
            // controlCharsToolStripMenuItem is enabled again so the user can turn the display back
            // on.
            controlCharsToolStripMenuItem.Enabled = true;
            GC.KeepAlive(this);
        }

        private void controlCharsButton_Click(object sender, System.EventArgs e)
        {
            if (DisplayMode.FLogo == Module1.DispMode)
            {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
                GC.KeepAlive(this);
                return;
            }
            // Toggles by forwarding to the show or hide menu handler according to the editor's
            // current ControlChars state.
            if (!richTextASCII.ControlChars)
            {
                controlCharsToolStripMenuItem_Click(sender, e);
            }
            else
            {
                hideControlCharsToolStripMenuItem_Click(sender, e);
            }
        }

        private void pasteToolStripMenuItem2_Click(object sender, System.EventArgs e)
        {
            if (DisplayMode.FLogo == Module1.DispMode)
            {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
                GC.KeepAlive(this);
                return;
            }
            // Pastes the clipboard in plain text format; onlyTextToolStripMenuItem_Click uses the
            // UnicodeText format instead.
            richTextASCII.Paste(ClipboardFormat.Text);
            GC.KeepAlive(this);
        }

        private void onlyTextToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (DisplayMode.FLogo == Module1.DispMode)
            {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
                GC.KeepAlive(this);
                return;
            }
            richTextASCII.Paste(ClipboardFormat.UnicodeText);
            GC.KeepAlive(this);
        }

        private void columnsPerPageToolStripMenuItem_DropDownOpened(object sender, System.EventArgs e)
        {
            // The condition is reversed here: in FLogo mode nothing happens at all and no tones
            // are played.
            if (DisplayMode.FLogo != Module1.DispMode)
            {
                Forbid_Deactivation_Main();
                // Reads the column count of the section that holds the current selection, so the
                // text box opens showing that value.
                int columns = richTextASCII.Selection.SectionFormat.Columns;
                ColumnsPerPageTextBox.Text = columns.ToString();
                GC.KeepAlive(this);
            }
        }

        private void richTextASCII_TableCreated(object sender, TableEventArgs e)
        {
            // Any table change marks the document as unsaved; the three table handlers share this
            // one effect.
            AskSaveFile = true;
        }

        private void richTextASCII_TableDeleted(object sender, TableEventArgs e)
        {
            AskSaveFile = true;
        }

        private void richTextASCII_TableFormatChanged(object sender, TableEventArgs e)
        {
            AskSaveFile = true;
        }

        private void saveInlineToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Only plays the five-tone sequence; the image-saving handlers below do the same.
            Console.Beep(1000, 70);
            Console.Beep(1500, 50);
            Console.Beep(500, 50);
            Console.Beep(1500, 50);
            Console.Beep(1000, 70);
            GC.KeepAlive(this);
        }

        private void saveAsPNGToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Console.Beep(1000, 70);
            Console.Beep(1500, 50);
            Console.Beep(500, 50);
            Console.Beep(1500, 50);
            Console.Beep(1000, 70);
            GC.KeepAlive(this);
        }

        private void saveAsJPGToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Console.Beep(1000, 70);
            Console.Beep(1500, 50);
            Console.Beep(500, 50);
            Console.Beep(1500, 50);
            Console.Beep(1000, 70);
            GC.KeepAlive(this);
        }

        private void panelHyperlink_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Control.MousePosition is in screen coordinates and is boxed into a ValueType
                // field; HYPERDragStarted marks that a left-button drag of the hyperlink panel has
                // begun.
                HYPERMousePositionStart = Control.MousePosition;
                HYPERDragStarted = true;
            }
        }

        private void buttonPagNr_Click(object sender, EventArgs e)
        {
            // Enables the same controls that goToPageToolStripMenuItem_Click disabled; both lists
            // must stay in step, or a control would stay locked after the jump.
            panelPagNr.Visible = false;
            richTextASCII.Enabled = true;
            menuStrip1.Enabled = true;
            toolStrip1.Enabled = true;
            rulerBar1.Enabled = true;
            rulerBar2.Enabled = true;
            Button_Info.Enabled = true;
            buttonBarStyles.Enabled = true;
            richTextASCII.Focus();

            // If the text box cannot be parsed, the current page is kept as the target.
            int nr = richTextASCII.InputPosition.Page;
            Point NewPos;


            try
            {
                // Convert.ToInt16 throws on text that is not a number or is outside the Int16
                // range, and the empty catch then keeps the earlier value.
                nr = Convert.ToInt16(textBoxPagNr.Text);
            }
            catch (Exception)
            {
            }
            // Clamps the page to the range 1 to Pages; with 12 pages, an entry of 40 becomes 12
            // and an entry of 0 or -3 becomes 1.
            if (0 >= nr)
            {
                nr = 1;
            }
            else if (richTextASCII.Pages < nr)
            {
                nr = richTextASCII.Pages;
            }
            try
            {
                richTextASCII.InputPosition = new InputPosition(nr, 1, 0);
                NewPos = richTextASCII.InputPosition.Location;
                richTextASCII.ScrollLocation = NewPos;
            }
            catch (Exception)
            {
            }
            // Sets DoDeactivate to true unless DisableDeactivation is set, in which case
            // DoDeactivate keeps its value; the same expression closes most handlers in this file.
            Module1.DoDeactivate = (Module1.DisableDeactivation ? Module1.DoDeactivate : true);
            GC.KeepAlive(this);
        }
        private void goToPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DisplayMode.FLogo == Module1.DispMode)
            {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
                GC.KeepAlive(this);
                return;
            }
            Forbid_Deactivation_Main();

            int nr = richTextASCII.InputPosition.Page;

            // Prefills the panel with the current page number before it is shown.
            textBoxPagNr.Text = nr.ToString();
            panelPagNr.Visible = true;
            // Locks the editor, menus, toolbar, rulers and buttons so that only panelPagNr takes
            // input until OK or Cancel enables them again.
            richTextASCII.Enabled = false;
            menuStrip1.Enabled = false;
            toolStrip1.Enabled = false;
            rulerBar1.Enabled = false;
            rulerBar2.Enabled = false;
            Button_Info.Enabled = false;
            buttonBarStyles.Enabled = false;
            panelPagNr.BringToFront();
            textBoxPagNr.Focus();
            GC.KeepAlive(this);
        }
        private void goToLineAndTable_Click(object sender, EventArgs e)
        {
            if (DisplayMode.FLogo == Module1.DispMode)
            {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
                GC.KeepAlive(this);
                return;
            }
            Forbid_Deactivation_Main();

            // Places sidebar3 near the top-left corner of the form, then brings it to the front
            // and gives it focus.
            var pt = new Point(15, 25);

            sidebar3.Location = pt;
            sidebar3.Show();
            sidebar3.BringToFront();
            sidebar3.Focus();

            // Selects entry 0 in the item that FindItem returns for GotoItem.Table, so the sidebar
            // opens on the first table.
            sidebar3.FindItem(GotoItem.Table).SetSelected(0, true);
            GC.KeepAlive(this);
        }

        private void button_CancelPagNum_Click(object sender, EventArgs e)
        {
            // Enables the same controls as buttonPagNr_Click but does not move the caret.
            panelPagNr.Visible = false;
            richTextASCII.Enabled = true;
            menuStrip1.Enabled = true;
            toolStrip1.Enabled = true;
            rulerBar1.Enabled = true;
            rulerBar2.Enabled = true;
            Button_Info.Enabled = true;
            buttonBarStyles.Enabled = true;
            richTextASCII.Focus();
            Module1.DoDeactivate = (Module1.DisableDeactivation ? Module1.DoDeactivate : true);
            GC.KeepAlive(this);
        }

        private void deleteToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (DisplayMode.FLogo == Module1.DispMode)
            {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
                GC.KeepAlive(this);
                return;
            }
            // After the FLogo check, calls Clear on the editor.
            richTextASCII.Clear();
            GC.KeepAlive(this);
        }

        private void toolStripTextBox1_Click(object sender, EventArgs e)
        {
            // Inverted guard: outside FHtml mode it plays the tones and closes the Configure
            // drop-down; in FHtml mode the click has no effect here.
            if (DisplayMode.FHtml != Module1.DispMode)
            {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
                configureToolStripMenuItem.DropDown.Close();
                GC.KeepAlive(this);
            }
        }

        private void fileNameToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (DisplayMode.FLogo == Module1.DispMode)
            {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
                GC.KeepAlive(this);
                return;
            }
            // Replaces the current selection with the bare file name;
            // fileNamePathToolStripMenuItem_Click inserts FileNameString instead.
            richTextASCII.Selection.Text = OnlyFileName;
            GC.KeepAlive(this);
        }

        private void fileNamePathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DisplayMode.FLogo == Module1.DispMode)
            {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
                GC.KeepAlive(this);
                return;
            }
            richTextASCII.Selection.Text = FileNameString;
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Like the other one-line handlers in this group, it only plays the five-tone sequence.
        /// </summary>
        private void openEncodedToolStripMenuItem_Click(object sender, EventArgs e) { Console.Beep(1000, 70); Console.Beep(1500, 50); Console.Beep(500, 50); Console.Beep(1500, 50); Console.Beep(1000, 70); GC.KeepAlive(this); }

        private void EncodeEditorContents(string PassPassW)
        {
            Console.Beep(1000, 70);
            Console.Beep(1500, 50);
            Console.Beep(500, 50);
            Console.Beep(1500, 50);
            Console.Beep(1000, 70);
            GC.KeepAlive(this);
        }
        private void saveEncodedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Console.Beep(1000, 70);
            Console.Beep(1500, 50);
            Console.Beep(500, 50);
            Console.Beep(1500, 50);
            Console.Beep(1000, 70);
            GC.KeepAlive(this);
        }
        private void AES_as_Rijndael()
        {
            Console.Beep(1000, 70);
            Console.Beep(1500, 50);
            Console.Beep(500, 50);
            Console.Beep(1500, 50);
            Console.Beep(1000, 70);
            GC.KeepAlive(this);
        }
        private byte[] RSAEncrypt(byte[] DataToEncrypt, bool DoOAEPPadding)
        {
            Console.Beep(1000, 70);
            Console.Beep(1500, 50);
            Console.Beep(500, 50);
            Console.Beep(1500, 50);
            Console.Beep(1000, 70);
            GC.KeepAlive(this);
            return null;
        }
        private bool RSADecrypt_Start(byte[] DataToDecrypt, bool DoOAEPPadding, EncypherModes EnType)
        {
            Console.Beep(1000, 70);
            Console.Beep(1500, 50);
            Console.Beep(500, 50);
            Console.Beep(1500, 50);
            Console.Beep(1000, 70);
            GC.KeepAlive(this);
            return false;
        }
        private bool RSADecrypt_End(bool DoOAEPPadding, uint chunks) { Console.Beep(1000, 70); Console.Beep(1500, 50); Console.Beep(500, 50); Console.Beep(1500, 50); Console.Beep(1000, 70); GC.KeepAlive(this); return false; }
        private void saveEncodedPWToolStripMenuItem_Click(object sender, EventArgs e) { Console.Beep(1000, 70); Console.Beep(1500, 50); Console.Beep(500, 50); Console.Beep(1500, 50); Console.Beep(1000, 70); GC.KeepAlive(this); }
        private void button1_Click(object sender, EventArgs e) { Console.Beep(1000, 70); Console.Beep(1500, 50); Console.Beep(500, 50); Console.Beep(1500, 50); Console.Beep(1000, 70); GC.KeepAlive(this); }

        private void compressFileToolStripMenuItem_Click(object sender, EventArgs e) { Console.Beep(1000, 70); Console.Beep(1500, 50); Console.Beep(500, 50); Console.Beep(1500, 50); Console.Beep(1000, 70); GC.KeepAlive(this); }

        private void decompressFileToolStripMenuItem_Click(object sender, EventArgs e) { Console.Beep(1000, 70); Console.Beep(1500, 50); Console.Beep(500, 50); Console.Beep(1500, 50); Console.Beep(1000, 70); GC.KeepAlive(this); }

        /// <summary>
        /// Undoes three stages in turn (Huffman, then LZ, then FS_UnCompressF1). Each stage reads a
        /// little-endian size from the trailer at the end of its input; a size of zero means the
        /// stage is skipped and only the trailer is cut off. The last trailer also holds the stored
        /// file name, which is written to InsertFileName. Any failure returns a one-byte array.
        /// </summary>
        private byte[] TEdiDeCompress(byte[] ArrayToDeCompress)
        {
            byte i;
            uint XX, TEdiHeaderLen, TEdiPadLen;
            byte[] LZ_Array, Output;
            byte Inpt;
            Exception XH = null;

            LZ_Array = null;
            Output = null;
            try
            {
                // The last four bytes of the input are the first trailer; XX becomes the length of
                // the data before it.
                XX = (uint)ArrayToDeCompress.Length;
                TEdiPadLen = 0;
                TEdiHeaderLen = XX - 4;
                XX = TEdiHeaderLen;
                // Adds byte i shifted left by 8*i, so the trailer bytes 10 27 00 00 (hex) give
                // 0x2710, which is 10000.
                for (i = 0; i < 4; i++)
                {
                    TEdiPadLen = TEdiPadLen + ((uint)ArrayToDeCompress[TEdiHeaderLen] << i * 8);
                    TEdiHeaderLen = TEdiHeaderLen + 1;
                }

                // A nonzero size is the length of the Huffman output, and the output buffer is
                // allocated at exactly that size.
                if (0 < TEdiPadLen) //If we had pad mode creates size of pad buffer
                {
                    Output = new byte[TEdiPadLen];
                    // Passes the input length without the trailer and the expected output size;
                    // the returned count of produced bytes replaces XX.
                    XX = Module1.Huffman_Uncompress(ArrayToDeCompress, Output, XX, TEdiPadLen);

                    // A zero count is turned into an exception so the catch block builds the
                    // failure result.
                    if (0 == XX)
                    {
                        throw new SEHException();
                    }
                }
                else
                {
                    // Array.Resize allocates a new array, so the caller's buffer keeps its trailer
                    // while Output holds only the first XX bytes.
                    Output = ArrayToDeCompress;
                    Array.Resize(ref Output, (int)XX);
                }

                TEdiPadLen = 0;
                TEdiHeaderLen = XX - 4;
                XX = TEdiHeaderLen;
                // The LZ trailer is read at XX-4, the end of the valid bytes from stage one, not
                // at the end of the Output array.
                for (i = 0; i < 4; i++)
                {
                    TEdiPadLen = TEdiPadLen + ((uint)Output[TEdiHeaderLen] << i * 8);
                    TEdiHeaderLen = TEdiHeaderLen + 1;
                }

                if (0 < TEdiPadLen) //If we had pad mode creates size of pad buffer
                {
                    LZ_Array = new byte[TEdiPadLen];
                    // LZ_Uncompress gets the input length but not the output size; LZ_Array is
                    // sized from the trailer alone.
                    XX = Module1.LZ_Uncompress(Output, LZ_Array, XX);

                    if (0 == XX)
                    {
                        throw new SEHException();
                    }
                }
                else
                {
                    LZ_Array = Output;
                    Array.Resize(ref LZ_Array, (int)XX);
                }

                TEdiPadLen = 0;
                // The final trailer is 44 bytes: a four-byte size followed by a 40-byte file name
                // field.
                TEdiHeaderLen = XX - 44;
                XX = TEdiHeaderLen;
                for (i = 0; i < 4; i++)
                {
                    TEdiPadLen = TEdiPadLen + ((uint)LZ_Array[TEdiHeaderLen] << i * 8);
                    TEdiHeaderLen = TEdiHeaderLen + 1;
                }

                InsertFileName = "";
                // Reads at most 40 bytes and stops at the first zero byte, so a name of exactly 40
                // bytes has no terminator.
                for (i = 0; i < 40; i++)
                {
                    Inpt = LZ_Array[i + TEdiHeaderLen];
                    if (0 == Inpt)
                    {
                        break;
                    }
                    else
                    {
                        // Each byte becomes one char with the same code, so no text encoding is
                        // applied to the name.
                        InsertFileName = InsertFileName + (char)Inpt;
                    }
                }
                if (0 < TEdiPadLen) //If we had pad mode creates size of pad buffer
                {
                    // Resizing to 1 first means only the first byte of the old contents is copied
                    // into the new buffer of size+4 bytes.
                    Array.Resize(ref Output, 1);
                    Array.Resize(ref Output, (int)TEdiPadLen + 4);
                    // Decodes the first XX bytes of LZ_Array, which leaves out the 44-byte
                    // trailer.
                    XX = Module1.FS_UnCompressF1(LZ_Array, Output, XX);
                    // The buffer is cut to the produced length before the zero check; a zero
                    // result becomes an empty array and then throws.
                    Array.Resize(ref Output, (int)XX);
                    if (0 == XX)
                    {
                        throw new SEHException();
                    }
                }
                else
                {
                    Output = LZ_Array;
                    Array.Resize(ref Output, (int)XX);
                }
            }
            catch (Exception e)
            {
                // Array.Resize creates a new array when given null, so every failure, including an
                // input shorter than the trailer, returns exactly one byte; callers treat a length
                // of 1 or less as failure.
                XH = e;
                Array.Resize(ref Output, 1);
            }
            Module1.DoDeactivate = (Module1.DisableDeactivation ? Module1.DoDeactivate : true);
            LZ_Array = null;
            GC.KeepAlive(this);

            return Output;

        }

        /// <summary>
        /// Saves the editor contents in the internal format, compressed by TEdiCompress, to a .rtfq
        /// file next to the current file, then updates the status line and the recent-files list.
        /// </summary>
        private void saveCompressedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            byte[] Z_Buff = null;
            string TmpWSt, HeaderStr, Zust, extension;
            Exception XH = null;
            DateTime TmpDT = DateTime.Now;


            Z_Buff = null;

            Zust = null;
            HeaderStr = null;
            TmpWSt = null;
            if (DisplayMode.FLogo == Module1.DispMode)
            {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
                GC.KeepAlive(this);
                return;
            }

            // The dialog runs under MainProgramLangCult; the user's culture is set back after the
            // save, whether it succeeded, failed or was cancelled.
            System.Windows.Forms.Application.CurrentCulture = MainProgramLangCult;

            MainThread.CurrentCulture = MainProgramLangCult;
            MainThread.CurrentUICulture = MainProgramLangCult;
            // HeaderStr starts as the current status text, so after a cancel or an error the
            // status bar shows what it showed before.
            HeaderStr = StatusBar.Text;
            saveFileDialog1.DefaultExt = "rtfq";
            extension = "rtfq";
            saveFileDialog1.Filter = "RichTextEdi komprimierte Dateien " + "Schnellspeichern " + "(*." + extension + ")|*." + extension;
            saveFileDialog1.Title = "Speichern unter ----> Rich Text komprimiert: " + "Schnellspeichern " + " [ Windows Oberfläche ]";
            saveFileDialog1.FilterIndex = 0;
            saveFileDialog1.InitialDirectory = PathNameString;
            saveFileDialog1.FileName = OnlyFileName;
            Forbid_Deactivation_Main();
            if (DialogResult.OK == saveFileDialog1.ShowDialog())
            {
                try
                {
                    Zust = StatusBar.Text;
                    StatusBar.Text = "Speichere...    ";
                    StatusBar.Refresh();
                    // Serializes the whole document into Z_Buff in the editor's internal binary
                    // format before compressing it.
                    richTextASCII.Save(out Z_Buff, BinaryStreamType.InternalFormat);
                    Z_Buff = TEdiCompress(Z_Buff, OnlyFileName, false);

                    // A result of one byte or less is treated as a failed compression and reported
                    // through the catch.
                    if (1 < Z_Buff.Length)
                    {
                        SetFileStrings();
                        // The name's FileType part is replaced, so "report.rtf" with FileType
                        // ".rtf" is saved as "report.rtfq" in PathNameString.
                        TmpWSt = PathNameString + @"\" + OnlyFileName.Replace(FileType, "." + "rtfq" + "");
                        File.WriteAllBytes(TmpWSt, Z_Buff);
                    }
                    else
                    {
                        throw new IOException("Komprimieren war nicht erfolgreich: " + OnlyFileName);
                    }

                    // Zust is the status text from before the save; if it already contained the
                    // target path, only the last-saved time is added, otherwise the file is added
                    // to the recent list and the header is rewritten.
                    Zust = Zust.ToLower();
                    if (Zust.Contains(TmpWSt.ToLower()))//was genau wie befor
                    {
                        HeaderStr = HeaderString + " |> " + " Zuletzt gespeichert: " + TmpDT;
                    }
                    else
                    {
                        SetFileListElement(true, TmpWSt);
                        SetStreamTypeToLoadAndHeader();
                        HeaderStr = HeaderString.Replace("Öffne als ", "Gespeichert als: ");
                    }

                    AskSaveFile = false;
                    OtherFormat = false;
                }
                catch (Exception ex)
                {
                    XH = ex;
                    // Shows the exception text; AskSaveFile stays unchanged so the document still
                    // counts as unsaved.
                    MessageBox.Show(this, XH.Message, "Speichern unter " + "Schnellspeichern ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }

            System.Windows.Forms.Application.CurrentCulture = AvailableCultures[CultureIndex];
            MainThread.CurrentCulture = AvailableCultures[CultureIndex];
            MainThread.CurrentUICulture = AvailableCultures[CultureIndex];
            SetStatusBar(HeaderStr);
            Module1.DoDeactivate = (Module1.DisableDeactivation ? Module1.DoDeactivate : true);
        }

        /// <summary>
        /// Asks for a .rtfq file, decompresses it with TEdiDeCompress and loads it into the editor;
        /// on any failure it resets the window to the FLogo start state.
        /// </summary>
        private void openCompressedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            byte[] Buffer;
            string extension, info2;
            byte[] mem;
            Exception XH = null;


            mem = null;
            Buffer = null;
            DialogResult closeResult;
            DateTime TmpDT = DateTime.Now;
            info2 = null;

            openFileDialog1.DefaultExt = "rtfq";
            extension = "rtfq";
            openFileDialog1.Filter = "RichTextEdi komprimierte Dateien " + "Schnellspeichern " + "(*." + extension + ")|*." + extension;
            openFileDialog1.Title = "Zu dekomprimierende Datei auswählen: " + "Schnellspeichern " + " [ Windows Oberfläche ]";
            openFileDialog1.InitialDirectory = PathNameString;
            openFileDialog1.FilterIndex = 0;
            Forbid_Deactivation_Main();
            if (DisplayMode.FLogo != Module1.DispMode)
            {

                // With unsaved changes the close handler runs first, and its outcome is read back
                // from GetResultFromVoidFunctions.
                if (AskSaveFile)
                {
                    openFileDialog1.FileName = OnlyFileName;

                    closeToolButton_Click(sender, e);
                    closeResult = GetResultFromVoidFunctions;
                    // Returns before the culture switch and before EncodedOpen is set, so there is
                    // nothing to restore on this path.
                    if (DialogResult.Abort == closeResult || DialogResult.Cancel == closeResult)
                    {
                        if (!Module1.DisableDeactivation)
                        {
                            Module1.DoDeactivate = true;
                        }
                        return;
                    }
                }
                else
                {
                    // Without unsaved changes the editor is emptied directly and the column-width
                    // and hyperlink panels are hidden.
                    richTextASCII.ResetParagraphFormat();
                    richTextASCII.ResetContents();
                    TextBoxColumn.Visible = false;
                    ColumnWidth.Visible = false;
                    ColWidthUnit.Visible = false;
                    buttonColumnWidthClose.Visible = false;
                    buttonColumnWidthOK.Visible = false;
                    panelColumnwidth.Visible = false;
                    richTextASCII.Enabled = true;
                    LabelTextHyperlink.Visible = false;
                    Label_Hyperlink.Visible = false;
                    panelHyperlink.Visible = false;
                }
            }
            else
            {
                // In FLogo mode no document is open, so the dialog starts with an empty file name.
                openFileDialog1.FileName = "";
            }
            //set in flags to ambiguous state
            Forbid_Deactivation_Main();
            PasteFile = false;
            // EncodedOpen stays true only while this open runs and is cleared on every path after
            // the dialog.
            EncodedOpen = true;
            System.Windows.Forms.Application.CurrentCulture = MainProgramLangCult;

            MainThread.CurrentCulture = MainProgramLangCult;
            MainThread.CurrentUICulture = MainProgramLangCult;
            if (DialogResult.OK == openFileDialog1.ShowDialog())
            {
                try
                {
                    extension = "." + "rtfq" + "";
                    SetFileStrings();
                    // FileType comes from SetFileStrings; a name not ending in .rtfq shows a
                    // message and throws, and the catch adds no second message.
                    if (0 != string.Compare(FileType.ToLower(), extension.ToLower()))//wrong file type
                    {
                        MessageBox.Show(this, "FEHLER: Konnte Datei nicht öffnen! ", "Datei laden", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        throw new SEHException();
                    }

                    //NOW we have acceptable file extension.

                    StartRichTextEditor();
                    Buffer = File.ReadAllBytes(FileNameString);

                    // A one-byte result from TEdiDeCompress means decompression failed.
                    mem = TEdiDeCompress(Buffer);

                    if (1 < mem.Length)
                    {
                        // Loads the decompressed bytes in the same internal format that
                        // saveCompressedToolStripMenuItem_Click writes.
                        richTextASCII.Load(mem, BinaryStreamType.InternalFormat);
                        LoadTimer.Enabled = true;
                        LoadTimer.Start();
                        AskSaveFile = false;
                        SetTextAndRichBoxColors();
                        Initialize_FontSize_Controls();
                        richTextASCII.ClearUndo();
                        richTextASCII.AllowUndo = true;
                        buttonBarStyles.Enabled = true;
                        HeaderString = "Öffne als komprimierte RichText Datei: " + FileNameString + " > " + "\r\n" + TmpDT.ToLongDateString() + " " + TmpDT.ToLongTimeString() + ":";
                        // DispMode is switched before the status and file list are updated.
                        Module1.DispMode = DisplayMode.DEVELOPMENT_Enterprise;//first this then next no deactivation
                        Module1.ActualSafetyMode = SafetyMode.Compressed;
                        StreamTypeToLoad = StreamType.InternalFormat;
                        SetStatusBar(HeaderString);
                        SetFileListElement(true, FileNameString);
                        OtherFormat = false;
                    }
                    else//wrong file
                    {
                        MessageBox.Show(this, "Es war nicht möglich die dekomprimierte Datei in den Editor zu laden!", "FEHLER Datei in Editor laden ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        throw new SEHException();
                        //throw brings to error return
                    }
                }
                catch (Exception ex)
                {
                    // Any failure leaves no document open: the editor is hidden, DispMode becomes
                    // FLogo and the tool controls are disabled or hidden.
                    XH = ex;
                    FileLoaded = false;
                    Setup_Language();
                    richTextASCII.Visible = false;
                    SetStatusBar("");
                    Text = "QuariRia RichTextEdi " + "    ";
                    Module1.DispMode = DisplayMode.FLogo;
                    Initialize_FontSize_Controls();
                    Button_Info.Visible = false;
                    rulerBar1.Visible = false;
                    rulerBar2.Visible = false;
                    statusBar1.Visible = false;
                    Tracker_Info.Visible = false;
                    // Resets the trackbar resolution and position for the empty start state.
                    TRB_resolution = 20;
                    trackBar1.Visible = true;
                    SetTrackerbar = true;
                    Adapt_Trackerbar();
                    trackBar1.Value = 0;
                    Show_Margins_On = false;
                    OtherFormat = false;
                    toolStripComboBoxFontFamily.Enabled = false;
                    TextBoxSize.Enabled = false;
                    buttonBarStyles.Enabled = false;
                    sidebar1.Visible = false;
                    sidebar2.Visible = false;
                    sidebar3.Visible = false;//make everything invisible
                    Module1.DoDeactivate = (Module1.DisableDeactivation ? Module1.DoDeactivate : true);
                }//fall through if error to return
            }//if was canceld by user
            //Return If success or any type of failure
            System.Windows.Forms.Application.CurrentCulture = AvailableCultures[CultureIndex];
            MainThread.CurrentCulture = AvailableCultures[CultureIndex];
            MainThread.CurrentUICulture = AvailableCultures[CultureIndex];
            Module1.DoDeactivate = (Module1.DisableDeactivation ? Module1.DoDeactivate : true);
            // Cleared on success, failure and cancel alike, because all three paths reach this
            // point.
            EncodedOpen = false;
        }

        private byte[] OpenFileCipher() { Console.Beep(1000, 70); Console.Beep(1500, 50); Console.Beep(500, 50); Console.Beep(1500, 50); Console.Beep(1000, 70); GC.KeepAlive(this); return null; }

        private void cipherFileToolStripMenuItem_Click(object sender, EventArgs e) { Console.Beep(1000, 70); Console.Beep(1500, 50); Console.Beep(500, 50); Console.Beep(1500, 50); Console.Beep(1000, 70); GC.KeepAlive(this); }

        private void cypherFilePWToolStripMenuItem_Click(object sender, EventArgs e) { Console.Beep(1000, 70); Console.Beep(1500, 50); Console.Beep(500, 50); Console.Beep(1500, 50); Console.Beep(1000, 70); GC.KeepAlive(this); }

        private void decypherFileToolStripMenuItem_Click(object sender, EventArgs e) { Console.Beep(1000, 70); Console.Beep(1500, 50); Console.Beep(500, 50); Console.Beep(1500, 50); Console.Beep(1000, 70); GC.KeepAlive(this); }

        private void addDigitalSignatureToolStripMenuItem_Click(object sender, EventArgs e) { }

        private void checkDigitalSignatureToolStripMenuItem_Click(object sender, EventArgs e) { }

        private void openSecureToolStripMenuItem_Click(object sender, EventArgs e) { Console.Beep(1000, 70); Console.Beep(1500, 50); Console.Beep(500, 50); Console.Beep(1500, 50); Console.Beep(1000, 70); GC.KeepAlive(this); }

        private void saveSecureToolStripMenuItem_Click(object sender, EventArgs e) { Console.Beep(1000, 70);  Console.Beep(1500, 50); Console.Beep(500, 50); Console.Beep(1500, 50);  Console.Beep(1000, 70);  GC.KeepAlive(this); }

        private void openSecurePWToolStripMenuItem_Click(object sender, EventArgs e) { }
    }
}
