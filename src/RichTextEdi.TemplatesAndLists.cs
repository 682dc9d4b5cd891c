/*
 * Handles the editor form's template and list commands. It loads a chosen template from the
 * grouped list view as a new document, renames or deletes templates and themes inside the
 * TList.rtx and TLst.rtx list files, sizes that list view, and opens pop-up lists of text fields,
 * table-of-contents entries and hyperlinks. Many handlers follow one modal pattern:
 * Forbid_Deactivation_Main is called, a panel is shown, and the text control, menus, toolbar,
 * rulers and buttons are disabled; the matching OK or cancel handler re-enables them and restores
 * Module1.DoDeactivate. The rename commands leave the old name in TempEntry and a layout choice in
 * IsTemplate, which buttonRenameTG_Click reads. Several commands answer only with a fixed
 * five-tone beep.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TXTextControl;
using Encoding = System.Text.Encoding;

namespace RichTextEdiN
{
    public partial class RichTextEdi : Form
    {
        /// <summary>
        /// Closes the password panel after clearing the typed password and the PWSet and PWValue
        /// state. When IsDecipher is set and IsFileCiph is not, the editor is also put back into
        /// the empty no-document state (DispMode FLogo, text control and rulers hidden, trackbar
        /// reset to 0). In every case the controls that the panel disabled are enabled again and
        /// PanelPW is hidden.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            PWSet = false;
            textBoxPW.Text = "";
            PWValue = null;
            PWValue = null;
            if (this.IsDecipher && !this.IsFileCiph)
            {
                this.FileLoaded = false;
                this.Setup_Language();
                this.richTextASCII.Visible = false;
                this.SetStatusBar("");
                base.Text = string.Concat("QuariRia RichTextEdi ", "    ");
                Module1.DispMode = DisplayMode.FLogo;
                this.Initialize_FontSize_Controls();
                this.Button_Info.Visible = false;
                this.rulerBar1.Visible = false;
                this.rulerBar2.Visible = false;
                this.statusBar1.Visible = false;
                this.Tracker_Info.Visible = false;
                // TRB_resolution and SetTrackerbar are set before Adapt_Trackerbar is called, and
                // the trackbar value is zeroed only after that call.
                this.TRB_resolution = 20.0;
                this.trackBar1.Visible = true;
                this.SetTrackerbar = true;
                this.Adapt_Trackerbar();
                this.trackBar1.Value = 0;
                this.Show_Margins_On = false;
                this.OtherFormat = false;
                this.toolStripComboBoxFontFamily.Enabled = false;
                this.TextBoxSize.Enabled = false;
                this.buttonBarStyles.Enabled = false;
                this.sidebar1.Visible = false;
                this.sidebar2.Visible = false;
                this.sidebar3.Visible = false;
                // DoDeactivate becomes true unless Module1.DisableDeactivation is set, in which
                // case its current value stays. Every handler that ends a modal step in this class
                // uses the same expression.
                Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;
            }
            // These lines run whether or not the reset above ran, so leaving the password panel
            // always gives input back to the editor.
            this.richTextASCII.Enabled = true;
            this.menuStrip1.Enabled = true;
            this.toolStrip1.Enabled = true;
            this.rulerBar1.Enabled = true;
            this.rulerBar2.Enabled = true;
            this.Button_Info.Enabled = true;
            this.buttonBarStyles.Enabled = true;
            this.PanelPW.Visible = false;
            // GC.KeepAlive keeps the form reachable up to this point of the handler; the same call
            // closes almost every handler here.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Answers only with a sequence of five beeps (1000, 1500, 500, 1500 and 1000 Hz, 50 to 70
        /// ms each). No document or file is touched.
        /// </summary>
        private void encryptToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Console.Beep(1000, 70);
            Console.Beep(1500, 50);
            Console.Beep(500, 50);
            Console.Beep(1500, 50);
            Console.Beep(1000, 70);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Gives the same five-tone beep as the encrypt menu item and changes no state.
        /// </summary>
        private void buttonPK_Click(object sender, EventArgs e)
        {
            Console.Beep(1000, 70);
            Console.Beep(1500, 50);
            Console.Beep(500, 50);
            Console.Beep(1500, 50);
            Console.Beep(1000, 70);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Clears the key text box so the typed key is not shown again when the panel next opens,
        /// re-enables the controls, hides panelPK and restores DoDeactivate.
        /// </summary>
        private void buttonCancelPK_Click(object sender, EventArgs e)
        {
            this.textBoxPK.Text = "";
            this.richTextASCII.Enabled = true;
            this.menuStrip1.Enabled = true;
            this.toolStrip1.Enabled = true;
            this.rulerBar1.Enabled = true;
            this.rulerBar2.Enabled = true;
            this.Button_Info.Enabled = true;
            this.buttonBarStyles.Enabled = true;
            this.panelPK.Visible = false;
            Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Gives the same five-tone beep and changes no state.
        /// </summary>
        private void saveEncryptedPKToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Console.Beep(1000, 70);
            Console.Beep(1500, 50);
            Console.Beep(500, 50);
            Console.Beep(1500, 50);
            Console.Beep(1000, 70);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Shows the template list view on top of the editor, with its context menu enabled so the
        /// delete and rename commands below can act on a selected entry. TemplateList_Init is
        /// called first. CheckBoxTemplate_ItemActivate loads a template from this list.
        /// </summary>
        private void startWithTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Forbid_Deactivation_Main();
            this.TemplateList_Init();
            this.CheckBoxTemplate.Show();
            this.contextMenuTemplates.Enabled = true;
            this.CheckBoxTemplate.BringToFront();
            this.CheckBoxTemplate.Focus();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Saving as a template needs an open document. With no document open, the handler only
        /// beeps.
        /// </summary>
        private void saveAsTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Module1.DispMode == DisplayMode.FLogo)
            {
                // DispMode FLogo is the empty no-document state, so there is nothing to save and
                // the handler returns after the beep.
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
                GC.KeepAlive(this);
            }
            else
            {
                // With a document open, the template-name panel is shown at (10, 70) with an empty
                // name box. The rest of the window is disabled so that only the panel takes input
                // until it is confirmed or cancelled.
                Forbid_Deactivation_Main();
                this.TemplateList_Init();
                this.textBoxTemplate.Text = "";
                this.PanelTemplate.Location = new Point(10, 70);
                this.PanelTemplate.Visible = true;
                this.PanelTemplate.BringToFront();
                // These are the same controls that buttonCancelTemplate_Click enables again, so
                // the two lists must be kept in step.
                this.richTextASCII.Enabled = false;
                this.menuStrip1.Enabled = false;
                this.toolStrip1.Enabled = false;
                this.rulerBar1.Enabled = false;
                this.rulerBar2.Enabled = false;
                this.Button_Info.Enabled = false;
                this.buttonBarStyles.Enabled = false;
                this.textBoxTemplateG.Enabled = true;
                // The panel gets focus first and the text box second, so the caret ends up in the
                // name box.
                this.PanelTemplate.Focus();
                this.textBoxTemplate.Focus();
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Leaves the save-as-template step: closes and hides the context menu, hides
        /// PanelTemplate, and gives focus back to the text control after re-enabling it and the
        /// other disabled controls.
        /// </summary>
        private void buttonCancelTemplate_Click(object sender, EventArgs e)
        {
            this.contextMenuTemplates.Close();
            this.contextMenuTemplates.Visible = false;
            this.PanelTemplate.Visible = false;
            this.richTextASCII.Enabled = true;
            this.richTextASCII.Focus();
            this.menuStrip1.Enabled = true;
            this.toolStrip1.Enabled = true;
            this.rulerBar1.Enabled = true;
            this.rulerBar2.Enabled = true;
            this.Button_Info.Enabled = true;
            this.buttonBarStyles.Enabled = true;
            Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Sizes the template list view from its content. The width comes from the longest item
        /// text at 9 pixels per character. The height comes from the template count plus 1.5 rows
        /// per group, with 19 pixels per row. Only the first NumTemplates items are measured. When
        /// NumTemplates is 0, the longest entry stays 0 and the width becomes the 260-pixel
        /// minimum.
        /// </summary>
        private void CheckBoxTemplate_Resize()
        {
            int index;
            int longestEntry = 0;
            index = 0;
            if (index < this.NumTemplates)
            {
                do
                {
                    if (longestEntry < this.CheckBoxTemplate.Items[index].Text.Length)
                    {
                        longestEntry = this.CheckBoxTemplate.Items[index].Text.Length;
                    }

                    index = index + 1;
                } while (index < this.NumTemplates);
            }

            // The width is clamped to the 260 to 420 range. For example, a longest text of 35
            // characters gives 315 pixels, inside the range. A text of 50 characters would give
            // 450, which is cut to 420.
            this.CheckBoxTemplate.Width = longestEntry * 9;
            if (this.CheckBoxTemplate.Width > 420)
            {
                this.CheckBoxTemplate.Width = 420;
            }
            else
            {
                if (this.CheckBoxTemplate.Width < 260)
                {
                    this.CheckBoxTemplate.Width = 260;
                }
            }

            int groupRows;
            // Tiles are one 19-pixel row high and 9 pixels narrower than the list itself.
            this.CheckBoxTemplate.TileSize = new Size(this.CheckBoxTemplate.Width - 9, 19);
            // Each group header is counted as one and a half rows, rounded up over all groups. For
            // example, 3 groups give ceil(4.5) = 5 rows, and with 12 templates the height is (12 +
            // 5) * 19 = 323 pixels.
            groupRows = (int)Math.Ceiling((double)this.CheckBoxTemplate.Groups.Count * 1.5);
            this.CheckBoxTemplate.Height = (this.NumTemplates + groupRows) * 19;
            // The height is clamped to 100 to 400 pixels. When it is cut to 400, the list also
            // grows 20 pixels wider.
            if (this.CheckBoxTemplate.Height > 400)
            {
                this.CheckBoxTemplate.Height = 400;
                this.CheckBoxTemplate.Width = this.CheckBoxTemplate.Width + 20;
            }
            else
            {
                if (this.CheckBoxTemplate.Height < 100)
                {
                    this.CheckBoxTemplate.Height = 100;
                }
            }

            GC.KeepAlive(this);
        }

        /// <summary>
        /// Loads the selected template as a new, unnamed document. The template's file is
        /// RT_Templ\TData&lt;ImageKey&gt;.rtt under PathToSave, so an item's ImageKey carries its
        /// file number. The file is decompressed by TEdiDeCompress and loaded into richTextASCII in
        /// the internal Unicode format. If anything fails, the catch block returns the editor to
        /// the empty state.
        /// </summary>
        private void CheckBoxTemplate_ItemActivate(object sender, EventArgs e)
        {
            byte[] templateData;
            string slash, templateFileName, templatePath;
            byte[] packeddata;
            templatePath = null;
            templateFileName = null;
            packeddata = null;
            templateData = null;
            // The list is hidden before the selection check, so activating it with zero or several
            // items selected just closes it.
            this.CheckBoxTemplate.Visible = false;
            if (this.CheckBoxTemplate.SelectedIndices.Count != 1)
            {
                GC.KeepAlive(this);
                return;
            }

            this.contextMenuTemplates.Close();
            this.contextMenuTemplates.Visible = false;
            this.contextMenuTemplates.Enabled = false;
            // An open document must be dealt with first. When AskSaveFile is set, the normal close
            // path runs and may ask to save. Otherwise the contents and paragraph format are reset
            // and the column-width and hyperlink panels are hidden.
            if (Module1.DispMode != DisplayMode.FLogo)
            {
                if (this.AskSaveFile)
                {
                    this.openFileDialog1.FileName = OnlyFileName;
                    this.closeToolButton_Click(sender, e);
                    // closeToolButton_Click returns nothing, so its outcome is read back from
                    // GetResultFromVoidFunctions. Abort or Cancel means the user kept the current
                    // document: the handler returns at once and loads no template.
                    DialogResult closeResult = GetResultFromVoidFunctions;
                    if (closeResult == DialogResult.Abort || closeResult == DialogResult.Cancel)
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
                    this.richTextASCII.ResetParagraphFormat();
                    this.richTextASCII.ResetContents();
                    this.TextBoxColumn.Visible = false;
                    this.ColumnWidth.Visible = false;
                    this.ColWidthUnit.Visible = false;
                    this.buttonColumnWidthClose.Visible = false;
                    this.buttonColumnWidthOK.Visible = false;
                    this.panelColumnwidth.Visible = false;
                    this.richTextASCII.Enabled = true;
                    this.LabelTextHyperlink.Visible = false;
                    this.Label_Hyperlink.Visible = false;
                    this.panelHyperlink.Visible = false;
                }
            }

            try
            {
                this.OtherFormat = false;
                // These settings mark the new document as coming from a template. They must be in
                // place before StartRichTextEditor is called. The file name is the fixed "Neue
                // Rich Text Datei" until the user saves.
                Module1.DispMode = DisplayMode.isTemplate;
                Module1.ActualSafetyMode = SafetyMode.selfHealing;
                this.StreamTypeToLoad = StreamType.InternalUnicodeFormat;
                OnlyFileName = "Neue Rich Text Datei";
                FileNameString = "Neue Rich Text Datei";
                this.SetStatusBar("Neue Rich Text Datei: ");
                this.FileLoaded = true;
                this.StartRichTextEditor();
                // TemplateLoad is true only while the template is being read in; it is set back to
                // false after the try/catch, on success and on failure alike.
                this.TemplateLoad = true;
                // For example, ImageKey "7" gives the name TData7.rtt, read from
                // PathToSave\RT_Templ\TData7.rtt.
                templateFileName = string.Concat(string.Concat(
                    string.Concat("TData", this.CheckBoxTemplate.SelectedItems[0].ImageKey), "."), "rtt");
                slash = "\\";
                templatePath = string.Concat(
                    string.Concat(string.Concat(string.Concat(this.PathToSave, slash), "RT_Templ"), slash), templateFileName);
                // A missing or unreadable file makes ReadAllBytes throw, which lands in the catch
                // block and resets the editor.
                packeddata = File.ReadAllBytes(templatePath);
                templateData = TEdiDeCompress(packeddata);
                // A decompressed result of zero or one byte is treated as a failed decompression.
                // After the message box, the thrown exception sends control into the same catch
                // block as any other error.
                if (1 >= templateData.Length)
                {
                    MessageBox.Show(this,
                        "Es war nicht möglich die dekomprimierte Datei in den Editor zu laden!",
                        "FEHLER Datei in Editor laden ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    throw new SEHException();
                }

                // The template must be decompressed before this call, because the control expects
                // the internal Unicode format in uncompressed form.
                this.richTextASCII.Load(templateData, BinaryStreamType.InternalUnicodeFormat);
                this.LoadTimer.Enabled = true;
                this.LoadTimer.Start();
                // AskSaveFile is cleared so that a template that has only been loaded is not
                // counted as unsaved.
                this.AskSaveFile = false;
                this.SetTextAndRichBoxColors();
                this.Initialize_FontSize_Controls();
                // The undo history is cleared after loading, so the loaded template itself cannot
                // be undone away; undo is then switched on for the user's edits.
                this.richTextASCII.ClearUndo();
                this.richTextASCII.AllowUndo = true;
                this.buttonBarStyles.Enabled = true;
            }
            catch (Exception)
            {
                // This mirrors the reset in button1_Click_1 and leaves the editor in the empty
                // no-document state (DispMode FLogo).
                this.FileLoaded = false;
                this.Setup_Language();
                this.richTextASCII.Visible = false;
                this.SetStatusBar("");
                base.Text = string.Concat("QuariRia RichTextEdi ", "    ");
                Module1.DispMode = DisplayMode.FLogo;
                this.Initialize_FontSize_Controls();
                this.Button_Info.Visible = false;
                this.rulerBar1.Visible = false;
                this.rulerBar2.Visible = false;
                this.statusBar1.Visible = false;
                this.Tracker_Info.Visible = false;
                this.TRB_resolution = 20.0;
                this.trackBar1.Visible = true;
                this.SetTrackerbar = true;
                this.Adapt_Trackerbar();
                this.trackBar1.Value = 0;
                this.Show_Margins_On = false;
                this.OtherFormat = false;
                this.toolStripComboBoxFontFamily.Enabled = false;
                this.TextBoxSize.Enabled = false;
                this.buttonBarStyles.Enabled = false;
                this.sidebar1.Visible = false;
                this.sidebar2.Visible = false;
                this.sidebar3.Visible = false;
                Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;
            }

            // These steps run after success and failure alike. They close the template context
            // menu and bring the text control to the front.
            this.EncodedOpen = false;
            this.TemplateLoad = false;
            this.richTextASCII.BringToFront();
            this.contextMenuTemplates.Close();
            this.contextMenuTemplates.Visible = false;
            Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Deletes the selected item's whole theme (group) from the TLst.rtx list file. Each record
        /// starts with a three-byte group key, followed by data bytes. A 255 byte separates records
        /// and a 0 byte ends the list. Stored bytes are characters shifted down by 19, so 19 is
        /// added back when reading. The theme's templates go too (RemoveTemplates).
        /// </summary>
        private void MenuDeleteTGroup_Click(object sender, EventArgs e)
        {
            int index;
            byte[] thebytes = null;
            byte smallvar;
            int startofentry;
            string theentry, groupKey;
            bool found;
            int removedLength, l, neu;
            string xhead, xlink, xslash, xname;
            found = false;
            // Exactly one item must be selected. Its group's Name is the three-character key
            // stored in TLst.rtx, and its Header is the theme name shown to the user.
            if (this.CheckBoxTemplate.SelectedIndices.Count != 1)
            {
                GC.KeepAlive(this);
                return;
            }

            xname = this.CheckBoxTemplate.SelectedItems[0].Group.Name;
            xhead = this.CheckBoxTemplate.SelectedItems[0].Group.Header;
            this.Forbid_Deactivation_Main();
            // Nothing is read or changed unless the user confirms with OK. The closing steps after
            // this block run either way.
            if (MessageBox.Show(this, "Soll " + xhead + " gelöscht werden?", "Gewähltes Thema löschen ",
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                theentry = "";
                try
                {
                    xslash = "\\";
                    // The theme list is PathToSave\RT_Templ\TLst.rtx. This is the same file that
                    // buttonRenameTG_Click edits for themes.
                    xlink = string.Concat(
                        string.Concat(
                            string.Concat(string.Concat(string.Concat(string.Concat(this.PathToSave, xslash), "RT_Templ"),
                                xslash), "TLst"), "."),
                        "rtx");
                    thebytes = File.ReadAllBytes(xlink);
                    groupKey = "";
                    startofentry = 0;
                    smallvar = thebytes[0];
                    bool removed = false;
                    // A first byte of 0 means the list is empty. Nothing is searched, removed
                    // stays false, and the "not found" message is shown.
                    if (smallvar != 0)
                    {
                        index = 0;
                        // At the top of each pass, smallvar holds the record's first key byte and
                        // index points at it. The three key bytes are decoded by adding 19 to
                        // each, and index moves past them.
                        while (index < thebytes.Length)
                        {
                            groupKey = string.Concat(groupKey, (char)(smallvar + 19));
                            index = index + 1;
                            groupKey = string.Concat(groupKey, (char)(thebytes[index] + 19));
                            index = index + 1;
                            groupKey = string.Concat(groupKey, (char)(thebytes[index] + 19));
                            index = index + 1;
                            // Only an exact, case-sensitive match of the decoded key with the
                            // group's Name marks the record as found.
                            if (xname.Equals(groupKey))
                            {
                                found = true;
                            }

                            smallvar = thebytes[index];
                            // Skips the record's data bytes until index rests on a 255 separator
                            // or on the 0 end mark.
                            while (smallvar != 255 && index < thebytes.Length)
                            {
                                if (smallvar == 0)
                                {
                                    break;
                                }

                                index = index + 1;
                                smallvar = thebytes[index];
                            }

                            // A 0 byte ends the list. If the found record is the last one, index
                            // is left on the 0, which the block below uses.
                            if (smallvar == 0)
                            {
                                break;
                            }

                            if (smallvar == 255)
                            {
                                // For a found record that is not last, index moves past its 255
                                // separator. The removed range then covers the record and its
                                // separator, and the next record slides into its place.
                                if (found)
                                {
                                    index = index + 1;
                                    break;
                                }

                                // For a record that does not match, startofentry points at the
                                // next record's first key byte. The index increment at the end of
                                // the loop moves index to the same place.
                                startofentry = index + 1;
                                groupKey = "";
                                smallvar = thebytes[startofentry];
                            }
                            else
                            {
                                // Leaving the scan loop with neither a 255 nor a 0 after a match
                                // counts as a damaged list, and it is reported through the catch
                                // block.
                                if (found)
                                {
                                    theentry = string.Concat(theentry, " Falsches Format in Vorlagen Liste");
                                    throw new SEHException();
                                }
                            }

                            index = index + 1;
                        }

                        if (found)
                        {
                            // When the found record is last, the 255 before it is removed as well,
                            // so the 0 end mark follows the previous record directly. For example,
                            // in the bytes A B C x 255 D E F y 0, deleting D E F moves
                            // startofentry from 5 to 4. The 5 bytes from 4 to 8 are removed,
                            // leaving A B C x 0. When the record is the only one, no 255 precedes
                            // it and startofentry stays 0.
                            if (thebytes[index] == 0)
                            {
                                neu = startofentry - 1;
                                startofentry = neu < 0 || thebytes[neu] != 255 ? startofentry : neu;
                            }

                            // removedLength is the length of the removed range. For example, with
                            // startofentry 10 and index 25, 15 bytes are shifted left and the
                            // array shrinks by 15.
                            removedLength = index - startofentry;
                            index = startofentry;
                            // Shifts every byte after the removed range left over it, then cuts
                            // the array by the removed length before the file is rewritten.
                            while (index < thebytes.Length - removedLength)
                            {
                                thebytes[index] = thebytes[removedLength + index];
                                index = index + 1;
                            }

                            Array.Resize(ref thebytes, thebytes.Length - removedLength);
                            File.WriteAllBytes(xlink, thebytes);
                            // Group names must be numeric strings here; a name that is not numeric
                            // makes Convert.ToInt32 throw, and the catch block reports it.
                            int deletedKey = Convert.ToInt32(xname);
                            // Mono's list view fails to lay out a group removed with its items: take them out first.
                            ListViewGroup group = this.CheckBoxTemplate.SelectedItems[0].Group;
                            ListViewItem[] items = new ListViewItem[group.Items.Count];
                            group.Items.CopyTo(items, 0);
                            foreach (ListViewItem item in items)
                                this.CheckBoxTemplate.Items.Remove(item);
                            this.CheckBoxTemplate.Groups.Remove(group);
                            // LastGrpIndex drops by one only when the deleted key is at or above
                            // it. For example, with LastGrpIndex 7, deleting key 7 leaves 6, while
                            // deleting key 3 leaves 7.
                            l = this.LastGrpIndex;
                            if (deletedKey >= l)
                            {
                                this.LastGrpIndex = l - 1;
                            }

                            removed = true;
                            this.RemoveTemplates(0, xname);
                        }
                    }

                    // The removed flag is set only after both the file and the list view have been
                    // updated. An empty list, or a key that is not in the file, ends in the "not
                    // found" message.
                    if (!removed)
                    {
                        theentry = string.Concat(theentry, " Konnte das Element nicht in der Datei finden! ");
                        throw new SEHException();
                    }
                }
                catch (Exception ex)
                {
                    theentry = string.Concat(theentry, ex.Message);
                    MessageBox.Show(this, "Versuche zu löschen: " + theentry,
                        string.Concat("Initialisierung der Vorlagen Liste", "        "), MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                }
            }

            this.contextMenuTemplates.Close();
            this.contextMenuTemplates.Visible = false;
            this.CheckBoxTemplate.BringToFront();
            this.CheckBoxTemplate.Focus();
            Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Closes the template list and its context menu without loading anything, and gives input
        /// back to the editor.
        /// </summary>
        private void MenuCancelTemplate_Click(object sender, EventArgs e)
        {
            this.CheckBoxTemplate.Visible = false;
            this.contextMenuTemplates.Close();
            this.contextMenuTemplates.Visible = false;
            this.richTextASCII.Enabled = true;
            this.menuStrip1.Enabled = true;
            this.toolStrip1.Enabled = true;
            this.rulerBar1.Enabled = true;
            this.rulerBar2.Enabled = true;
            this.Button_Info.Enabled = true;
            this.buttonBarStyles.Enabled = true;
            this.richTextASCII.BringToFront();
            Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Starts renaming the selected template. Item texts carry one trailing space, which is cut
        /// off here and added back when buttonRenameTG_Click stores the new name. The old name is
        /// kept in TempEntry, and IsTemplate = true makes the OK handler edit TList.rtx.
        /// </summary>
        private void renameTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.CheckBoxTemplate.SelectedIndices.Count != 1)
            {
                GC.KeepAlive(this);
                return;
            }

            this.contextMenuTemplates.Close();
            this.contextMenuTemplates.Visible = false;
            string selectedItem = this.CheckBoxTemplate.SelectedItems[0].Text;
            this.TempEntry = selectedItem;
            this.TempEntry = this.TempEntry.Remove(selectedItem.Length - 1);
            this.Forbid_Deactivation_Main();
            this.textBoxRenameTG.Text = this.TempEntry;
            this.IsTemplate = true;
            Point loc = this.CheckBoxTemplate.Location;
            // The rename panel is placed 10 pixels to the right of the template list, at height
            // 90. buttonRenameTG_Click repeats this placement when it rejects an input.
            this.panelRenameTG.Location = new Point(this.CheckBoxTemplate.Width + loc.X + 10, 90);
            this.panelRenameTG.Visible = true;
            this.panelRenameTG.BringToFront();
            this.richTextASCII.Enabled = false;
            this.menuStrip1.Enabled = false;
            this.toolStrip1.Enabled = false;
            this.rulerBar1.Enabled = false;
            this.rulerBar2.Enabled = false;
            this.Button_Info.Enabled = false;
            this.buttonBarStyles.Enabled = false;
            this.panelRenameTG.Focus();
            this.textBoxRenameTG.Focus();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Starts renaming the theme of the selected item. The group's Header goes into TempEntry
        /// unchanged, and IsTemplate = false makes the OK handler edit TLst.rtx.
        /// </summary>
        private void renameThemeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.CheckBoxTemplate.SelectedIndices.Count != 1)
            {
                GC.KeepAlive(this);
                return;
            }

            this.contextMenuTemplates.Close();
            this.contextMenuTemplates.Visible = false;
            this.TempEntry = this.CheckBoxTemplate.SelectedItems[0].Group.Header;
            this.Forbid_Deactivation_Main();
            this.textBoxRenameTG.Text = this.TempEntry;
            this.IsTemplate = false;
            Point loc = this.CheckBoxTemplate.Location;
            this.panelRenameTG.Location = new Point(this.CheckBoxTemplate.Width + loc.X + 10, 90);
            this.panelRenameTG.Visible = true;
            this.panelRenameTG.BringToFront();
            this.richTextASCII.Enabled = false;
            this.menuStrip1.Enabled = false;
            this.toolStrip1.Enabled = false;
            this.rulerBar1.Enabled = false;
            this.rulerBar2.Enabled = false;
            this.Button_Info.Enabled = false;
            this.buttonBarStyles.Enabled = false;
            this.panelRenameTG.Focus();
            this.textBoxRenameTG.Focus();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Applies a rename from panelRenameTG to the list file that IsTemplate selects. It finds
        /// the record whose stored name equals TempEntry, ignoring case. The stored name is
        /// replaced with the new one, shifted down by 19, and the bytes after it are moved to fit.
        /// The list view and, for themes, the TemplateThemes list are then updated.
        /// </summary>
        private void buttonRenameTG_Click(object sender, EventArgs e)
        {
            int matchLength = 0;
            int index;
            int minLength;
            byte[] thebytes = null;
            byte smallvar;
            int startentry;
            string theentry = null;
            string entryText, newName;
            int lenset, a, l2;
            byte[] temparray;
            string thepath, slash, caption;
            int Anfangshalbwert;
            bool found = false;
            // Template names need at least 3 characters and theme names at least 1.
            // Anfangshalbwert is the number of bytes skipped after each 255 separator before a
            // record's name begins: 5 in the template list, 3 in the theme list.
            if (this.IsTemplate)
            {
                minLength = 3;
                caption = string.Concat("FEHLER: Vorlage", "        ");
                slash = "\\";
                thepath = string.Concat(
                    string.Concat(
                        string.Concat(
                            string.Concat(string.Concat(string.Concat(this.PathToSave, slash), "RT_Templ"),
                                slash), "TList"), "."),
                    "rtx");
                Anfangshalbwert = 5;
            }
            else
            {
                minLength = 1;
                caption = string.Concat("FEHLER: Thema / Gruppe", "        ");
                slash = "\\";
                thepath = string.Concat(
                    string.Concat(
                        string.Concat(
                            string.Concat(string.Concat(string.Concat(this.PathToSave, slash), "RT_Templ"),
                                slash), "TLst"), "."),
                    "rtx");
                Anfangshalbwert = 3;
            }

            // A name that is too short reopens the panel with the old name and disables the window
            // again. The handler returns before any file access, so the rename step stays open.
            if (this.textBoxRenameTG.Text.Length < minLength)
            {
                this.Forbid_Deactivation_Main();
                MessageBox.Show(this, "Die Länge der Eingabe war falsch!", caption, MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
                this.textBoxRenameTG.Text = this.TempEntry;
                Point loc = this.CheckBoxTemplate.Location;
                this.panelRenameTG.Location = new Point(this.CheckBoxTemplate.Width + loc.X + 10, 90);
                this.panelRenameTG.Visible = true;
                this.panelRenameTG.BringToFront();
                this.richTextASCII.Enabled = false;
                this.menuStrip1.Enabled = false;
                this.toolStrip1.Enabled = false;
                this.rulerBar1.Enabled = false;
                this.rulerBar2.Enabled = false;
                this.Button_Info.Enabled = false;
                this.buttonBarStyles.Enabled = false;
                this.panelRenameTG.Focus();
                this.textBoxRenameTG.Focus();
                GC.KeepAlive(this);
                return;
            }

            newName = this.textBoxRenameTG.Text;
            lenset = newName.Length;
            // TempEntry is lowered once here, and each stored name is lowered before comparing, so
            // "Brief" matches "brief".
            this.TempEntry = this.TempEntry.ToLower();
            try
            {
                thebytes = File.ReadAllBytes(thepath);
                entryText = "";
                // In both lists, the first record's name is read from offset 3.
                startentry = 3;
                smallvar = thebytes[0];
                bool renamed = false;
                if (smallvar != 0)
                {
                    smallvar = thebytes[3];
                    index = 3;
                    while (index < thebytes.Length)
                    {
                        while (smallvar != 255 && index < thebytes.Length && smallvar != 0)
                        {
                            // Adding 19 undoes the shift applied when names are stored. Decoding
                            // stops at a 255 separator or a 0 end mark.
                            smallvar = (byte)(smallvar + 19U);
                            entryText = string.Concat(entryText, (char)smallvar);
                            index = index + 1;
                            smallvar = thebytes[index];
                        }

                        if (this.TempEntry.Equals(entryText.ToLower()))
                        {
                            matchLength = entryText.Length;
                            found = true;
                        }

                        // A 0 ends the list. If the match was the last record, its name is
                        // followed by the 0 instead of a 255, and the rename still goes ahead.
                        if (smallvar == 0)
                        {
                            break;
                        }

                        if (smallvar == 255)
                        {
                            if (found)
                            {
                                break;
                            }

                            // For example, with the separator at 40 in the theme list, index
                            // becomes 43 and startentry 44, so the next name begins 4 bytes after
                            // the separator. In the template list it would begin at 46.
                            index = index + Anfangshalbwert;
                            startentry = index + 1;
                            entryText = "";
                            smallvar = thebytes[startentry];
                        }
                        else
                        {
                            if (found)
                            {
                                theentry = " Falsches Format in Vorlagen Liste";
                                throw new SEHException();
                            }
                        }

                        index = index + 1;
                    }

                    if (found)
                    {
                        // a counts the bytes after the old name. For example, a file of 30 bytes
                        // with the name "Brief" at startentry 8 gives a = 30 - 5 - 8 = 17, taken
                        // from offsets 13 to 29.
                        a = thebytes.Length - matchLength - startentry;
                        temparray = new byte[a];
                        matchLength = matchLength + startentry;
                        index = 0;
                        while (index < a)
                        {
                            temparray[index] = thebytes[matchLength + index];
                            index = index + 1;
                        }

                        // The tail is copied out first because the resize may shorten the array
                        // and would cut it off, and because a longer name would overwrite it. In
                        // the example, the new name "Briefe" gives a length of 8 + 6 + 17 = 31.
                        Array.Resize(ref thebytes, a + startentry + lenset);
                        index = 0;
                        while (index < lenset)
                        {
                            // Each character is shifted down by 19 to match the stored form.
                            // Convert.ToByte throws on characters above 255, which ends in the
                            // error message without any write to the file.
                            l2 = (byte)(Convert.ToByte(newName[index]) - 19U);
                            thebytes[startentry + index] = (byte)l2;
                            index = index + 1;
                        }

                        startentry = startentry + index;
                        index = 0;
                        while (index < a)
                        {
                            thebytes[startentry + index] = temparray[index];
                            index = index + 1;
                        }

                        temparray = null;
                        File.WriteAllBytes(thepath, thebytes);
                        // The list view changes only after the file has been written, so a failed
                        // write leaves the displayed names unchanged.
                        if (this.IsTemplate)
                        {
                            this.CheckBoxTemplate.SelectedItems[0].Text = string.Concat(newName, " ");
                            this.CheckBoxTemplate.SelectedItems[0].ToolTipText = string.Concat(newName, " ");
                        }
                        else
                        {
                            this.CheckBoxTemplate.SelectedItems[0].Group.Header = newName;
                            // entryText holds the name in its stored casing, so that is the text
                            // removed from TemplateThemes before the new name is added.
                            this.TemplateThemes.Items.Remove(entryText);
                            this.TemplateThemes.Items.Add(newName);
                        }

                        renamed = true;
                    }
                }

                // A list with no match, or an empty list, ends in the "not found" message, and the
                // file is not rewritten.
                if (!renamed)
                {
                    theentry = " Konnte das Element nicht in der Datei finden! ";
                    throw new SEHException();
                }
            }
            catch (Exception ex)
            {
                theentry = string.Concat(theentry, ex.Message);
                MessageBox.Show(this, "Umbenennen: " + theentry, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            if (thebytes != null)
            {
                thebytes = null;
            }

            this.richTextASCII.Enabled = true;
            this.menuStrip1.Enabled = true;
            this.toolStrip1.Enabled = true;
            this.rulerBar1.Enabled = true;
            this.rulerBar2.Enabled = true;
            this.Button_Info.Enabled = true;
            this.buttonBarStyles.Enabled = true;
            this.richTextASCII.BringToFront();
            this.panelRenameTG.Visible = false;
            // The list is resized after a rename because its width follows the longest item text.
            this.CheckBoxTemplate_Resize();
            this.CheckBoxTemplate.Refresh();
            this.CheckBoxTemplate.Focus();
            Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Empties the recent-files list in memory and shrinks its drop-down to 56 by 40 pixels.
        /// The shown code writes nothing to disk.
        /// </summary>
        private void deleteListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LastFilesOpened.Items.Clear();
            this.LastFilesOpened.DropDownWidth = 56;
            this.LastFilesOpened.DropDownHeight = 40;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Leaves the rename step without changes: hides the panel, re-enables the editor controls
        /// and gives focus back to the template list.
        /// </summary>
        private void buttonRenTGCancel_Click(object sender, EventArgs e)
        {
            this.panelRenameTG.Visible = false;
            this.richTextASCII.Enabled = true;
            this.menuStrip1.Enabled = true;
            this.toolStrip1.Enabled = true;
            this.rulerBar1.Enabled = true;
            this.rulerBar2.Enabled = true;
            this.Button_Info.Enabled = true;
            this.buttonBarStyles.Enabled = true;
            this.richTextASCII.BringToFront();
            this.panelRenameTG.Visible = false;
            this.CheckBoxTemplate.Refresh();
            this.CheckBoxTemplate.Focus();
            Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Opens a PopUp_Win owned by this form and built from this form's size and location. It
        /// works on the same richTextASCII control through its tx field and starts in its
        /// text-field view.
        /// </summary>
        private void textFieldsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Forbid_Deactivation_Main();
            PopUp_Win popUpWin = new PopUp_Win(this.Size, this.Location);
            popUpWin.tx = this.richTextASCII;
            popUpWin.listViewTF_Activate();
            popUpWin.Show(this);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Same pop-up as for text fields, started in its table-of-contents view.
        /// </summary>
        private void tableOfContentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Forbid_Deactivation_Main();
            PopUp_Win popUpWin = new PopUp_Win(this.Size, this.Location);
            popUpWin.tx = this.richTextASCII;
            popUpWin.listViewTC_Activate();
            popUpWin.Show(this);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Same pop-up as for text fields, started in its hyperlink view.
        /// </summary>
        private void listOfHyperlinksToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Forbid_Deactivation_Main();
            PopUp_Win popUpWin = new PopUp_Win(this.Size, this.Location);
            popUpWin.tx = this.richTextASCII;
            popUpWin.listViewHP_Activate();
            popUpWin.Show(this);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Gives only the five-tone beep and changes no state.
        /// </summary>
        private void textFieldToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Console.Beep(1000, 70);
            Console.Beep(1500, 50);
            Console.Beep(500, 50);
            Console.Beep(1500, 50);
            Console.Beep(1000, 70);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The level menu items pass levels 1 to 6 to SetTableContentsLine; level 2 comes from this
        /// one.
        /// </summary>
        private void level2ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SetTableContentsLine(2);
        }

        /// <summary>
        /// Ignores the level and answers with the five-tone beep.
        /// </summary>
        private void SetTableContentsLine(byte level)
        {
            Console.Beep(1000, 70);
            Console.Beep(1500, 50);
            Console.Beep(500, 50);
            Console.Beep(1500, 50);
            Console.Beep(1000, 70);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Like SetTableContentsLine, ignores the level and only beeps.
        /// </summary>
        private void SetTableContentsFont(byte level)
        {
            Console.Beep(1000, 70);
            Console.Beep(1500, 50);
            Console.Beep(500, 50);
            Console.Beep(1500, 50);
            Console.Beep(1000, 70);
            GC.KeepAlive(this);
        }

        private void level1UpperToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SetTableContentsLine(1);
        }

        private void level3ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SetTableContentsLine(3);
        }

        private void level4ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SetTableContentsLine(4);
        }

        private void level5ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SetTableContentsLine(5);
        }

        private void level6LowestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SetTableContentsLine(6);
        }
    }
}
