/*
 * Form handlers for the richTextASCII editor that insert file contents, manage hyperlinks on text
 * fields and images, set up the context menu, open table and tab dialogs, and add RTF page headers
 * with page numbers. Link handling shares state across handlers: image clicks set PictureLink and
 * LinkImage, entering a text field sets NewTextfield and IsHyperlinkEdit, and the context menu,
 * menu items and hyperlink panel read these to choose between adding and editing. An image link is
 * kept as the image Name prefixed with the L___LINK___L marker. Headers are added by saving the
 * document to RTF in ShowFileString, splicing a header group into that text and loading it back.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace RichTextEdiN
{
    public partial class RichTextEdi : Form
    {
        /// <summary>
        /// Inserts the file at InsertFileLink into richTextASCII through the clipboard and returns
        /// true when the caller may treat the insert as done. Image types go to InsertImageToTxt
        /// only when drag is true. Other files are loaded into the helper control RtAsc_Print with
        /// the stream type from GetStreamTypeToLoad, copied, and pasted at the cursor. The finally
        /// block restores Module1.DoDeactivate on every exit, including the early returns.
        /// </summary>
        private bool CopyContents(bool drag)
        {
            try
            {
                // PasteFileStrings runs before the type check, so it is called for image and
                // non-image files alike.
                PasteFileStrings();

                // InsertFileType is matched as a substring of this filter text, not against a list
                // of entries, so any piece of the string, such as "*.png" or ".jpg", selects the
                // image branch.
                if ("(*.bmp, *.png, *.jpg, *.jpeg, *.tiff, *.gif, *.wmf, *.emf, *.svg)|*.bmp; *.png; *.jpg; *.jpeg; *.tiff; *.gif; *.wmf; *.emf; *.svg".Contains(InsertFileType))
                {
                    // Bild Datei, also kommmt Einfügen des Bildes mit Bildmethode
                    if (drag)
                    {  // wurde per drag Aktion von Dateien ausgewählt
                        // The result of InsertImageToTxt is passed straight through as this
                        // method's result.
                        return InsertImageToTxt();
                    }
                    else
                    {
                        // durch Bild einfügendes Menü aufgerufen => Fehler anzeigen
                        Forbid_Deactivation_Main();
                        // Shown between Forbid_Deactivation_Main and the DoDeactivate line below,
                        // so deactivation handling is held back while the modal box is open.
                        MessageBox.Show(this, "Bitte für Bild Datei (" + InsertFileType + ") BILD EINFÜGEN verwenden ",
                            "FEHLER: Inhalt Einfügen", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // Sets DoDeactivate to true unless DisableDeactivation is set, in which
                        // case DoDeactivate keeps its current value. The same expression follows
                        // the modal steps throughout this file.
                        Module1.DoDeactivate = (!Module1.DisableDeactivation) || Module1.DoDeactivate;
                        return false;
                    }
                }
                else
                {
                    // Datei, die in string geladen werden soll
                    try
                    {
                        // The helper is shown and focused before Load, SelectAll and Copy, then
                        // hidden again, so the whole loaded file reaches the clipboard in the
                        // loaded format.
                        RtAsc_Print.Visible = true;
                        RtAsc_Print.Load(InsertFileLink, GetStreamTypeToLoad());

                        RtAsc_Print.Focus();
                        RtAsc_Print.SelectAll();
                        RtAsc_Print.Copy();
                        // die Zwischenklammer löschen
                        RtAsc_Print.ResetContents();
                        RtAsc_Print.Visible = false;
                    }
                    catch (Exception ex)
                    {
                        // On a load failure the helper is hidden first. The user then chooses
                        // whether to insert the raw file text instead.
                        RtAsc_Print.Visible = false;
                        Forbid_Deactivation_Main();
                        if (System.Windows.Forms.DialogResult.Yes == MessageBox.Show(this, "Kann den Inhalt dieses Dateityps nicht einfügen " + InsertFileType + "\r\n" +
                            "Datei trotzdem als Text einfügen? " + InsertFileType, "FEHLER: Inhalt Einfügen", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
                        {
                            try
                            {
                                // Replaces the clipboard with the file's plain text. On success,
                                // execution leaves the catch and falls through to the paste below,
                                // so answering Yes ends in the same paste as a successful load.
                                Clipboard.SetText(File.ReadAllText(InsertFileLink));
                            }
                            catch (Exception es)
                            {
                                Module1.DoDeactivate = (!Module1.DisableDeactivation) || Module1.DoDeactivate;
                                // If the plain-text read fails, the method returns false and
                                // nothing is pasted.
                                return false;
                            }
                        }
                        else
                        {
                            Module1.DoDeactivate = (!Module1.DisableDeactivation) || Module1.DoDeactivate;
                            // Answering No returns true without pasting, so the caller sees the
                            // same result as a completed insert.
                            return true;
                        }
                    }
                    // Focus moves to the editor before Paste. Clipboard.Clear afterwards drops the
                    // copied contents from the clipboard.
                    richTextASCII.Focus();
                    richTextASCII.Paste();
                    Clipboard.Clear();
                    return true;
                }
            }
            catch (Exception e)
            {
                // Any other exception, including one from PasteFileStrings or InsertImageToTxt,
                // ends as false.
                return false;
            }
            finally
            {
                Module1.DoDeactivate = (!Module1.DisableDeactivation) || Module1.DoDeactivate;
                // GC.KeepAlive(this) keeps the form reachable until this point. Most handlers in
                // this file end the same way.
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Double-clicking an image opens the control's image attributes dialog, with deactivation
        /// held back while the dialog is open.
        /// </summary>
        private void richTextASCII_ImageDoubleClicked(object sender, TXTextControl.ImageEventArgs e)
        {
            Forbid_Deactivation_Main();
            richTextASCII.ImageAttributesDialog();
            Module1.DoDeactivate = (!Module1.DisableDeactivation) || Module1.DoDeactivate;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Fills the hyperlink panel's two text boxes from the current link state and shows the
        /// panel over the editor. The OK and close buttons then apply or discard the edit.
        /// </summary>
        private void hyperlinkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // With no document open (FLogo), hyperlinks cannot be edited. The beep pattern is the only
            // feedback.
            if (DisplayMode.FLogo == Module1.DispMode)
            {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
                GC.KeepAlive(this);
            }
            else
            {
                Forbid_Deactivation_Main();
                // Hides both hover labels and re-enables the display text box; the picture branch
                // below disables it again.
                Label_Hyperlink.Visible = false;
                LabelTextHyperlink.Visible = false;
                textBoxHyperlink_Text.Enabled = true;
                // Places the panel 10 pixels right of and below the editor's top-left corner. For
                // example, an editor at (20, 40) puts the panel at (30, 50).
                panelHyperlink.Location = new Point(richTextASCII.Location.X + 10, richTextASCII.Location.Y + 10);
                // There are three cases. An image, with PictureLink set by image clicks. An
                // existing text-field link, with IsHyperlinkEdit and NewTextfield set by
                // richTextASCII_TextFieldEntered. Otherwise, a new link built from the current
                // selection.
                if (PictureLink)
                {
                    // An image link has no display text, so the text box gets a fixed caption and
                    // is disabled below; only the target can be typed.
                    textBoxHyperlink_Text.Text = "BILD LINK";

                    if (IsHyperlinkEdit)
                    {
                        // The stored image name is the marker followed by the target, so removing
                        // the marker leaves the target. For example, "L___LINK___Lpage" shows
                        // "page".
                        textBoxHyperlink_Hyperlink.Text = LinkImage.Name.Replace("L___LINK___L", "");
                    }
                    else
                    {
                        textBoxHyperlink_Hyperlink.Text = "";
                    }
                    textBoxHyperlink_Text.DeselectAll();
                    textBoxHyperlink_Text.Enabled = false;
                    panelHyperlink.Show();
                    panelHyperlink.Focus();
                    panelHyperlink.BringToFront();
                    textBoxHyperlink_Hyperlink.SelectAll();
                    textBoxHyperlink_Hyperlink.Focus();
                }
                else if (IsHyperlinkEdit)
                {
                    // For a text-field link, the display text is the field's Text and the target
                    // is kept in its Name.
                    textBoxHyperlink_Text.Text = NewTextfield.Text;
                    textBoxHyperlink_Hyperlink.Text = NewTextfield.Name;
                    panelHyperlink.Show();
                    panelHyperlink.Focus();
                    panelHyperlink.BringToFront();
                    textBoxHyperlink_Hyperlink.SelectAll();
                    textBoxHyperlink_Hyperlink.Focus();
                }
                else
                {
                    // With a selection, both boxes start with the selected text, so the selection
                    // becomes both the visible text and the target unless the user edits them.
                    if (richTextASCII.Selection.Length != 0)
                    {
                        textBoxHyperlink_Text.Text = richTextASCII.Selection.Text;
                        textBoxHyperlink_Hyperlink.Text = richTextASCII.Selection.Text;
                    }
                    else
                    {
                        textBoxHyperlink_Text.Text = "";
                        textBoxHyperlink_Hyperlink.Text = "";
                    }
                    panelHyperlink.Show();
                    panelHyperlink.Focus();
                    panelHyperlink.BringToFront();
                    textBoxHyperlink_Text.Focus();
                }
                Module1.DoDeactivate = (!Module1.DisableDeactivation) || Module1.DoDeactivate;
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Clears PictureLink and IsHyperlinkEdit, so the next menu or panel action starts from the
        /// selection case. The OK handler calls this after applying its change.
        /// </summary>
        private void buttonHyperlinkpanel_close_Click(object sender, EventArgs e)
        {
            PictureLink = false;
            IsHyperlinkEdit = false;
            panelHyperlink.Visible = false; 
            richTextASCII.Focus();
            GC.KeepAlive(this);
        }

        // OK of the hyperlink panel: a picture link keeps its target in the image Name, a text
        // link in the text field's Name; a new link replaces the selection.
        private void buttonHyperlinkPanel_OK_Click(object sender, EventArgs e)
        {
            if (PictureLink)
                LinkImage.Name = "L___LINK___L" + textBoxHyperlink_Hyperlink.Text;
            else if (IsHyperlinkEdit)
            {
                NewTextfield.Text = textBoxHyperlink_Text.Text;
                NewTextfield.Name = textBoxHyperlink_Hyperlink.Text;
            }
            else
                SetTextfieldAsHyperlink(textBoxHyperlink_Text.Text, textBoxHyperlink_Hyperlink.Text);
            // AskSaveFile is set in all three cases, even when the text boxes were left unchanged.
            AskSaveFile = true;
            buttonHyperlinkpanel_close_Click(sender, e);
        }

        /// <summary>
        /// Entering any text field makes it the current NewTextfield and clears PictureLink. Only
        /// fields with an ID from 100000 up to below 2000000 count as links: ID 150000 sets
        /// IsHyperlinkEdit and shows the target label, while ID 50 shows nothing and leaves
        /// IsHyperlinkEdit as it was.
        /// </summary>
        private void richTextASCII_TextFieldEntered(object sender, TXTextControl.TextFieldEventArgs e)
        {
            Forbid_Deactivation_Main();
            TXTextControl.TextField textProp = e.TextField;
            NewTextfield = textProp;
            PictureLink = false;
            if (textProp.ID < 2000000 && NewTextfield.ID >= 100000)
            {   
                IsHyperlinkEdit = true;
                LabelTextHyperlink.Text = NewTextfield.Name;
                // The label is placed near the mouse in form coordinates. For example, a mouse at
                // (500, 300) with the form at (100, 50) and trackBar1 at X 20 puts the label at
                // (380, 237).
                LabelTextHyperlink.Location = new Point((int)(MousePosition.X - Location.X - trackBar1.Location.X + 0.5f),
                        (int)(MousePosition.Y - Location.Y - 13f));
                Label_Hyperlink.Visible = false;
                LabelTextHyperlink.Show();
                LabelTextHyperlink.BringToFront();
            }
            GC.KeepAlive(this);
        }

        private void richTextASCII_TextFieldLeft(object sender, TXTextControl.TextFieldEventArgs e)
        {
            // Leaving a text field ends edit mode and hides the target label, and input returns to
            // the editor.
            IsHyperlinkEdit = false;
            LabelTextHyperlink.Visible = false;
            richTextASCII.Focus();
            Module1.DoDeactivate = (!Module1.DisableDeactivation) || Module1.DoDeactivate;
            GC.KeepAlive(this);
        }


        /// <summary>
        /// A left click on an image enables the picture formatting items, sets PictureLink, and
        /// stores the image in LinkImage. The panel and Label_Hyperlink_Click both read LinkImage.
        /// </summary>
        private void richTextASCII_ImageClicked(object sender, TXTextControl.ImageEventArgs e)
        {
            formatPictureToolStripMenuItem.Enabled = true;
            pictureToolStripMenuItem1.Enabled = true;
            Forbid_Deactivation_Main();
            PictureLink = true;
            LabelTextHyperlink.Visible = false;
            LinkImage = e.Image;
            if (e.Image.Name.StartsWith("L___LINK___L"))
            {
                // präsentiere Link, der bei Anklicken geöffnet wird
                if (Label_Hyperlink.Visible)
                {
                    // A second click on a linked image while its label is showing hides the label,
                    // so repeated clicks toggle it.
                    Label_Hyperlink.Visible = false;
                }
                else
                {
                    // The label shows the stored name with the marker swapped for the prompt text.
                    // For example, "L___LINK___Lpage" becomes "Klick zum Öffnen: page".
                    Label_Hyperlink.Text = e.Image.Name;
                    Label_Hyperlink.Text = Label_Hyperlink.Text.Replace("L___LINK___L", "Klick zum Öffnen: ");
                    // Example: form X 100, trackBar1 X 20 and TextBarDiff 5 give an XOffset of
                    // -134, so a mouse X of 500 puts the label at X 366.
                    int XOffset = (-9 - Location.X - trackBar1.Location.X - TextBarDiff);

                    Label_Hyperlink.Location = new Point((int)(MousePosition.X + XOffset + 0.5f),
                            (int)(MousePosition.Y - Location.Y - 13f));
                    Label_Hyperlink.Show();
                    Label_Hyperlink.BringToFront();
                }
                // Set for every linked image, whether the label was just shown or hidden, so the
                // context menu and panel treat the image as an edit.
                IsHyperlinkEdit = true;
            }
            else
            {
                // An image without the marker is not a link: the label is hidden and edit mode is
                // off. PictureLink stays true, so the panel can add a link to the image.
                Label_Hyperlink.Visible = false;
                IsHyperlinkEdit = false;
            }
            Module1.DoDeactivate = (!Module1.DisableDeactivation) || Module1.DoDeactivate;
        }

        /// <summary>
        /// Menu entry for adding or editing a link. It acts only when one of the add or edit items
        /// is enabled, which contextMenuStrip1_Opened decides. It then disables all four add and
        /// edit items until the context menu opens again and recomputes them.
        /// </summary>
        private void addHyperlinkToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DisplayMode.FLogo == Module1.DispMode)
            {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
                GC.KeepAlive(this);
            }
            else
            {
                if (addHyperlinkToolStripMenuItem.Enabled ||
                    editHyperlinkToolStripMenuItem.Enabled)
                {
                    Forbid_Deactivation_Main();
                    addHyperlinkToolStripMenuItem.Enabled = false;
                    hyperlinkToolStripMenuItem.Enabled = false;
                    editHyperlinkToolStripMenuItem.Enabled = false;
                    editHyperlinkToolStripMenuItem1.Enabled = false;
                    // labelDeleteHPL is shown only when an existing link is being edited.
                    if (!IsHyperlinkEdit)
                    {
                        labelDeleteHPL.Visible = false;
                    }
                    else
                    {
                        labelDeleteHPL.Visible = true;
                    }
                    // Unlike hyperlinkToolStripMenuItem_Click, this handler does not fill the text
                    // boxes; they keep what contextMenuStrip1_Opened put in them.
                    panelHyperlink.Location = new Point(richTextASCII.Location.X + 10, richTextASCII.Location.Y + 10);
                    panelHyperlink.Show();
                    textBoxHyperlink_Text.DeselectAll();
                    // For an image, the display text box is disabled so only the target can
                    // change.
                    if (PictureLink)
                    {
                        textBoxHyperlink_Text.DeselectAll();
                        textBoxHyperlink_Text.Enabled = false;
                    }
                    panelHyperlink.Focus();
                    panelHyperlink.BringToFront();
                    textBoxHyperlink_Hyperlink.SelectAll();
                    textBoxHyperlink_Hyperlink.Focus();
                }
                GC.KeepAlive(this);
            }
        }

        /*Diese Funktion sorgt dafür, dass bei jedem Rechtsklick das korrekte Kontextmenü erscheint.*/
        private void contextMenuStrip1_Opened(object sender, EventArgs e)
        {
            // Recomputes which link items are enabled and fills the panel's text boxes from the
            // current state, so the add and edit entries act on what was right-clicked.
            Forbid_Deactivation_Main();
            Label_Hyperlink.Visible = false;
            textBoxHyperlink_Text.Enabled = true;
            if (PictureLink)  // Hyperlink kann das auch setzen, darum kommt Abfrage erst nach picturelink 
            {                    // da das sonst überschreiben wird
                textBoxHyperlink_Text.Text = "BILD LINK";
                // The marker prefix decides between editing the image's existing link and adding a
                // new one.
                if (LinkImage.Name.StartsWith("L___LINK___L"))
                {
                    textBoxHyperlink_Hyperlink.Text = LinkImage.Name.Replace("L___LINK___L", "");
                    addHyperlinkToolStripMenuItem.Enabled = false;
                    hyperlinkToolStripMenuItem.Enabled = false;
                    editHyperlinkToolStripMenuItem.Enabled = true;
                    editHyperlinkToolStripMenuItem1.Enabled = true;
                }
                else
                {
                    textBoxHyperlink_Hyperlink.Text = "";
                    addHyperlinkToolStripMenuItem.Enabled = true;
                    hyperlinkToolStripMenuItem.Enabled = true;
                    editHyperlinkToolStripMenuItem.Enabled = false;
                    editHyperlinkToolStripMenuItem1.Enabled = false;
                }
            }
            else if (IsHyperlinkEdit)
            {
                // For a link text field, the boxes get its Text and Name, and only the edit items
                // are enabled.
                textBoxHyperlink_Text.Text = NewTextfield.Text;
                textBoxHyperlink_Hyperlink.Text = NewTextfield.Name;
                addHyperlinkToolStripMenuItem.Enabled = false;
                hyperlinkToolStripMenuItem.Enabled = false;
                editHyperlinkToolStripMenuItem.Enabled = true;
                editHyperlinkToolStripMenuItem1.Enabled = true;
            }
            else if (richTextASCII.Selection.Length > 0)
            {
                // Plain text with a selection can become a new link. Both boxes start with the
                // selected text, and only the add items are enabled.
                textBoxHyperlink_Text.Text = richTextASCII.Selection.Text;
                textBoxHyperlink_Hyperlink.Text = richTextASCII.Selection.Text;
                addHyperlinkToolStripMenuItem.Enabled = true;
                hyperlinkToolStripMenuItem.Enabled = true;
                editHyperlinkToolStripMenuItem.Enabled = false;
                editHyperlinkToolStripMenuItem1.Enabled = false;
            }
            else
            {
                // With no image, no link field and no selection, all link items are disabled and
                // both boxes are cleared.
                addHyperlinkToolStripMenuItem.Enabled = false;
                hyperlinkToolStripMenuItem.Enabled = false;
                editHyperlinkToolStripMenuItem.Enabled = false;
                editHyperlinkToolStripMenuItem1.Enabled = false;
                textBoxHyperlink_Text.Text = "";
                textBoxHyperlink_Hyperlink.Text = "";
            }

            // These two items are hidden on every opening of the menu.
            createTextFieldToolStripMenuItem.Visible = false;
            addToIndexToolStripMenuItem.Visible = false;
            // A null result hides all three table items. Otherwise the properties and insert items
            // are shown, and merge is shown only when the table reports CanMergeCells.
            TXTextControl.Table table = richTextASCII.Tables.GetItem();
            if (null != table)
            {
                ContextMenTableProp.Visible = true;
                ContextMenTableInsert.Visible = true;
                if (table.CanMergeCells)
                {
                    ContextMenTableMergeCells.Visible = true;
                }
                else
                {
                    ContextMenTableMergeCells.Visible = false;
                }
            }
            else
            {
                ContextMenTableProp.Visible = false;
                ContextMenTableInsert.Visible = false;
                ContextMenTableMergeCells.Visible = false;
            }

            GC.KeepAlive(this);
        }

        /// <summary>
        /// A right click on an image prepares state for the context menu that follows: PictureLink
        /// and LinkImage are set. IsHyperlinkEdit becomes true when the name contains the marker
        /// anywhere, whereas left clicks test only the start of the name.
        /// </summary>
        private void richTextASCII_ImageRightClicked(object sender, TXTextControl.ImageEventArgs e)
        {
            PictureLink = true;
            TXTextControl.Image linkImage = e.Image;
            LinkImage = linkImage;
            if (linkImage.Name.Contains("L___LINK___L"))
            {
                IsHyperlinkEdit = true;
            }
            else
            {
                IsHyperlinkEdit = false;
            }
            Label_Hyperlink.Visible = false;
            formatPictureToolStripMenuItem.Enabled = true;
            pictureToolStripMenuItem1.Enabled = true;
            Forbid_Deactivation_Main();
        }

        /// <summary>
        /// ContextItemClicked is set by contextMenuStrip1_ItemClicked. If the menu closes without a
        /// chosen item, the image and link state is dropped. Otherwise the flag is reset for the
        /// next opening, and the state is left to the item's handler.
        /// </summary>
        private void contextMenuStrip1_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            if (!ContextItemClicked)
            {
                PictureLink = false;
                IsHyperlinkEdit = false;
            }
            else
            {
                ContextItemClicked = false;
            }
            Module1.DoDeactivate = (!Module1.DisableDeactivation) || Module1.DoDeactivate;
        }

        /// <summary>
        /// Items are compared by Name. Only the add and edit hyperlink items keep PictureLink and
        /// IsHyperlinkEdit, because their handlers read them after the menu closes.
        /// </summary>
        private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ContextItemClicked = true;
            if (addHyperlinkToolStripMenuItem.Name != e.ClickedItem.Name && 
                editHyperlinkToolStripMenuItem.Name != e.ClickedItem.Name )
            {
                PictureLink = false;
                IsHyperlinkEdit = false;
            }
        }

        private void formatPictureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DisplayMode.FLogo == Module1.DispMode)
            {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
                GC.KeepAlive(this);
            }
            else
            {
                // In HTML mode a warning is shown first; the image attributes dialog opens in
                // either mode.
                if (DisplayMode.FHtml == Module1.DispMode)
                {
                    MessageBox.Show(this, "Nur <In Line> wird für HTML unterstützt. Ergebnis für andere Varianten selbst testen!",
                        "Warnung: HTML kann nicht jede Umbruchart für Bilder speichern" + "        ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                try
                {
                    Forbid_Deactivation_Main();
                    // If the dialog throws, the catch restores DoDeactivate too, so both paths
                    // leave it in the same state.
                    richTextASCII.ImageAttributesDialog();
                    Module1.DoDeactivate = (!Module1.DisableDeactivation) || Module1.DoDeactivate;
                } catch (Exception){ Module1.DoDeactivate = (!Module1.DisableDeactivation) || Module1.DoDeactivate; } // Fehler verschlucken (hier: Bildbereich nicht ganz angeklickt)
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Opens the target of the current LinkImage through the shell and hides the label. A
        /// target that fails IsOpenableLink is ignored without a message. An exception from
        /// Process.Start is shown together with its message.
        /// </summary>
        private void Label_Hyperlink_Click(object sender, EventArgs e)
        {
            // http://de.txtextcontrol.com/forum/f3/t197.htm
            string occ = "";
            try
            {
                Forbid_Deactivation_Main();
                // LinkImage is the image from the last left or right click. Removing the marker
                // leaves the stored target.
                string link = LinkImage.Name.Replace("L___LINK___L", "");
                if (IsOpenableLink(link))
                {
                    // occ is kept only to build the error text in the catch block. A browser that
                    // is already running takes the link and gives no new process.
                    using (System.Diagnostics.Process started = System.Diagnostics.Process.Start(link))
                        occ = started == null ? "" : started.StartInfo.Verb;// open
                    // The label is hidden only when the start call did not throw.
                    Label_Hyperlink.Visible = false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Kann den Hyperlink nicht öffnen: " + occ + " -> " + ex.Message, "FEHLER: Hyperlink" + "        ",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            Module1.DoDeactivate = (!Module1.DisableDeactivation) || Module1.DoDeactivate;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Accepts only absolute URIs with the http, https or mailto scheme. A relative path like
        /// page.htm fails TryCreate with UriKind.Absolute, and an absolute file URI fails the
        /// scheme test.
        /// </summary>
        private static bool IsOpenableLink(string link)
        {
            Uri uri;
            return Uri.TryCreate(link, UriKind.Absolute, out uri) &&
                (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeMailto);
        }

        /// <summary>
        /// Asks the control to insert a table. AskSaveFile is set only when Tables.Add reports
        /// success, so a refused insert leaves the save prompt unchanged.
        /// </summary>
        private void tableToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            if (DisplayMode.FLogo == Module1.DispMode)
            {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
                GC.KeepAlive(this);
            }
            else
            {
                Forbid_Deactivation_Main();
                if (richTextASCII.Tables.Add())
                {
                    AskSaveFile = true;
                }
                Module1.DoDeactivate = (!Module1.DisableDeactivation) || Module1.DoDeactivate;
            }
        }

        private void pageOrientationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DisplayMode.FLogo == Module1.DispMode)
            {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
                GC.KeepAlive(this);
            }
            else
            {
                // Sets landscape on both the control and the current selection's section. Nothing
                // here switches back to portrait.
                richTextASCII.Landscape = true;
                richTextASCII.Selection.SectionFormat.Landscape = true;
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Sets the header and footer menu items from the HeaderSet and FooterSet flags, not from
        /// the document. AddHeaderAndFooter is only ever disabled here.
        /// removeHeaderToolStripMenuItem is disabled only when neither flag is set.
        /// headerAndFooterToolStripMenuItem2 ends enabled whenever a footer exists, because the
        /// footer branch runs after the header branch.
        /// </summary>
        private void headerAndFooterToolStripMenuItem_DropDownOpened(object sender, EventArgs e)
        {
            if (HeaderSet)
            {
                AddHeaderAndFooter.Enabled = false;
                AddOnlyHeader.Enabled = false;
                headerToolStripMenuItem.Enabled = true;
                removeHeaderToolStripMenuItem.Enabled = true;
            }
            else
            {
                AddOnlyHeader.Enabled = true;
                headerToolStripMenuItem.Enabled = false;
                headerAndFooterToolStripMenuItem2.Enabled = false;
            }
            if (FooterSet)
            {
                AddHeaderAndFooter.Enabled = false;
                AddOnlyFooter.Enabled = false;
                headerAndFooterToolStripMenuItem2.Enabled = true;
                footerToolStripMenuItem.Enabled = true;
                removeHeaderToolStripMenuItem.Enabled = true;
            }
            else
            {
                AddOnlyFooter.Enabled = true;
                footerToolStripMenuItem.Enabled = false;
                if (!HeaderSet) { removeHeaderToolStripMenuItem.Enabled = false; }
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Opens the control's tab dialog, with deactivation held back while it is open.
        /// </summary>
        private void tabsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DisplayMode.FLogo == Module1.DispMode)
            {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
                GC.KeepAlive(this);
            }
            else
            {
                Forbid_Deactivation_Main();
                richTextASCII.TabDialog();
                Module1.DoDeactivate = (!Module1.DisableDeactivation) || Module1.DoDeactivate;
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Adds an empty header by editing the document's RTF text. It needs the txInfo group to
        /// find the insert point. After a successful reload it sets HeaderSet and raises the top
        /// margin to 63 when it was lower.
        /// </summary>
        private void AddOnlyHeader_Click(object sender, EventArgs e)
        {
            int Pos;
            System.Exception ex = null;

            TXTextControl.PageMargins OldMargins;

            // Margins are read before the save and reload, so the test below compares against the
            // margins from before the header existed.
            OldMargins = richTextASCII.Selection.SectionFormat.PageMargins;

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

            if (HeaderSet)
            {
                // When HeaderSet is already true, nothing is changed.
                return;
            }

            try
            {
                // The document is saved to RTF into ShowFileString. The
                // header is then spliced into that text and loaded back.
                richTextASCII.Save(out ShowFileString, TXTextControl.StringStreamType.RichTextFormat);

                Pos = ShowFileString.IndexOf("{\\*\\txInfo{\\txVer ", 0);

                // Without a txInfo group, or with one at index 0, the method returns silently: the
                // document is unchanged and HeaderSet stays false.
                if (Pos <= 0)
                {
                    return;
                }

                // Moves Pos past the whole txInfo group (the "}}}" after its version, whatever
                // the version), so the header group goes in right after it.
                Pos = ShowFileString.IndexOf("}}}", Pos) + "}}}".Length;

                // The inserted text is a complete {\header ... \par} group with one empty
                // paragraph. The page number handlers later find it by its "{\header\" start and
                // the "\par}" after it.
                ShowFileString = ShowFileString.Insert(Pos,
                    "{\\header\\pard\\ltrpar\\s17\\itap0\\widctlpar\\qc\\li0\\ri0\\lin0\\rin0\\tqc\\tx4536\\tqr\\tx9605\\plain\\rtlch\\af1\\afs22\\alang0\\ltrch\\f0\\fs22\\lang0\\langnp0\\langfe0\\langfenp0 " +
                    "\\par}");

                // Loading the edited string replaces the whole document content with the spliced
                // version.
                richTextASCII.Load(ShowFileString, TXTextControl.StringStreamType.RichTextFormat);

                // Example: an old top margin of 40 becomes 63 on both the control and the
                // selection's section; a margin of 63 or more is left as it was.
                if (OldMargins.Top < 63)
                {
                    richTextASCII.PageMargins.Top = 63;
                    richTextASCII.Selection.SectionFormat.PageMargins.Top = 63;
                }
                HeaderSet = true;

            }
            catch (Exception exi)
            {
                ex = exi;
                Forbid_Deactivation_Main();
                MessageBox.Show(this, "Kopfzeile konnte nicht eingefügt werden: " + ex.Message, "FEHLER: Kopfzeile" + "        ",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Module1.DoDeactivate = (!Module1.DisableDeactivation) || Module1.DoDeactivate;
            }
        }

        /// <summary>
        /// Puts a page number field into the header. If the saved RTF already has a header group,
        /// the field goes before the first "\par}" after the group's start. Otherwise a new header
        /// group containing the field is inserted after txInfo, as in AddOnlyHeader. HeaderSet ends
        /// up true in both branches once the insert succeeds.
        /// </summary>
        private void onlyHeaderPageNOfMPagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Int32 Pos;
            System.Exception ex = null;

            TXTextControl.PageMargins OldMargins;

            OldMargins = richTextASCII.Selection.SectionFormat.PageMargins;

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

            // Arabic numbering until Roman is chosen.
            if (FormattedNumberToSet == null) arabicToolStripMenuItem_Click(sender, e);
            try
            {
                richTextASCII.Save(out ShowFileString, TXTextControl.StringStreamType.RichTextFormat);

                // Pos > 0 means a header group exists in the saved text. Its paragraph end is the
                // insert point, so the number follows any text already in the header.
                Pos = ShowFileString.IndexOf("{\\header\\", 0);

                if (Pos > 0)
                {
                    Pos = ShowFileString.IndexOf("\\par}", Pos);

                    if (Pos <= 0)
                    {
                        return;
                    }

                    ShowFileString = ShowFileString.Insert(Pos, FormattedNumberToSet);
                    HeaderSet = true;
                }
                else
                {
                    // No header group was found, so a HeaderSet flag that is still true is cleared
                    // before the group is built again.
                    if (HeaderSet) HeaderSet = false;

                    Pos = ShowFileString.IndexOf("{\\*\\txInfo{\\txVer ", 0);

                    if (Pos <= 0)
                    {
                        return;
                    }
                    Pos = ShowFileString.IndexOf("}}}", Pos) + "}}}".Length;

                    ShowFileString = ShowFileString.Insert(Pos,
                    "{\\header\\pard\\ltrpar\\s17\\itap0\\widctlpar\\qc\\li0\\ri0\\lin0\\rin0\\tqc\\tx4536\\tqr\\tx9605\\plain\\rtlch\\af1\\afs22\\alang0\\ltrch\\f0\\fs22\\lang0\\langnp0\\langfe0\\langfenp0 " +
                    FormattedNumberToSet +
                    "\\par}");

                    HeaderSet = true;
                }

                // Both branches reload the edited string here. An early return above skips the
                // reload and the margin change.
                richTextASCII.Load(ShowFileString, TXTextControl.StringStreamType.RichTextFormat);
                if (OldMargins.Top < 63)
                {
                    richTextASCII.PageMargins.Top = 63;
                    richTextASCII.Selection.SectionFormat.PageMargins.Top = 63;
                }
            }
            catch (Exception exi)
            {
                ex = exi;
                Forbid_Deactivation_Main();
                MessageBox.Show(this, "Kopfzeile konnte nicht eingefügt werden: " + ex.Message, "FEHLER: Kopfzeile" + "        ",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Module1.DoDeactivate = (!Module1.DisableDeactivation) || Module1.DoDeactivate;
            }

            GC.KeepAlive(this);
        }

        /// <summary>
        /// Works like onlyHeaderPageNOfMPagesToolStripMenuItem_Click, but inserts the text "Seite",
        /// the page field, "von" and the page count field.
        /// </summary>
        private void insertPageNOfMPagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Int32 Pos;
            System.Exception ex = null;

            TXTextControl.PageMargins OldMargins;

            OldMargins = richTextASCII.Selection.SectionFormat.PageMargins;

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

            // Arabic numbering until Roman is chosen.
            if (FormattedNumberToSet == null) arabicToolStripMenuItem_Click(sender, e);
            try
            {
                richTextASCII.Save(out ShowFileString, TXTextControl.StringStreamType.RichTextFormat);

                Pos = ShowFileString.IndexOf("{\\header\\", 0);

                if (Pos > 0)
                {
                    Pos = ShowFileString.IndexOf("\\par}", Pos);

                    if (Pos <= 0)
                    {
                        return;
                    }
                    // Builds "Seite <page field> von <page count field>". Both fields come from
                    // FormattedNumberToSet and FormattedPagesToSet (Arabic unless Roman was chosen).
                    ShowFileString = ShowFileString.Insert(Pos, "Seite " + FormattedNumberToSet + " von " + FormattedPagesToSet);
                    HeaderSet = true;
                }
                else
                {
                    // Unlike the page-number-only handler, this one stops without any change when
                    // HeaderSet is true but the RTF has no header group.
                    if (HeaderSet) return;

                    Pos = ShowFileString.IndexOf("{\\*\\txInfo{\\txVer ", 0);

                    if (Pos <= 0)
                    {
                        return;
                    }

                    Pos = ShowFileString.IndexOf("}}}", Pos) + "}}}".Length;

                    // The new header group uses the same paragraph settings as in AddOnlyHeader,
                    // with the page text placed before "\par}".
                    ShowFileString = ShowFileString.Insert(Pos,
                    "{\\header\\pard\\ltrpar\\s17\\itap0\\widctlpar\\qc\\li0\\ri0\\lin0\\rin0\\tqc\\tx4536\\tqr\\tx9605\\plain\\rtlch\\af1\\afs22\\alang0\\ltrch\\f0\\fs22" +
                    "\\lang0\\langnp0\\langfe0\\langfenp0 " + "Seite " + FormattedNumberToSet +
                    " von " + FormattedPagesToSet + "\\par}");
                    HeaderSet = true;
                }

                richTextASCII.Load(ShowFileString, TXTextControl.StringStreamType.RichTextFormat);

                if (OldMargins.Top < 63)
                {
                    richTextASCII.PageMargins.Top = 63;
                    richTextASCII.Selection.SectionFormat.PageMargins.Top = 63;
                }
            }
            catch (Exception exi)
            {
                ex = exi;
                Forbid_Deactivation_Main();
                MessageBox.Show(this, "Kopfzeile konnte nicht eingefügt werden: " + ex.Message, "FEHLER: Kopfzeile" + "        ",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Module1.DoDeactivate = (!Module1.DisableDeactivation) || Module1.DoDeactivate;
            }

            GC.KeepAlive(this);
        }

        private void formatToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Forbid_Deactivation_Main();
                // Opens the table format dialog. Any exception from it is swallowed.
                richTextASCII.TableFormatDialog();
                Module1.DoDeactivate = (!Module1.DisableDeactivation) || Module1.DoDeactivate;
            }
            catch (Exception) { } // Fehler verschlucken
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Stores RTF field groups in FormattedNumberToSet and FormattedPagesToSet: one with a PAGE
        /// instruction, one with NUMPAGES, both in Arabic format with a displayed result of 1. The
        /// header handlers call this when FormattedNumberToSet is null. They return earlier in
        /// FLogo mode, so when they call it, the assignment branch runs.
        /// </summary>
        private void arabicToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DisplayMode.FLogo == Module1.DispMode)
            {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
                GC.KeepAlive(this);
            }
            else
            {
                // Both strings are spliced unchanged into the saved document text, so any edit
                // must keep their braces balanced.
                FormattedNumberToSet = "{\\txfielddef{\\*\\txfieldstart\\txfieldtype" +
                    "3\\txfieldflags0}{\\*\\txfielddatadef\\txfielddatatype3" +
                    "\\txfielddata 00030001}{\\*\\txfieldtext 1{\\*\\txfieldend}}{\\field{\\*\\fldinst{ PAGE \\" +
                    "\\* Arabic }}{\\fldrslt{1" + "}}}}";

                FormattedPagesToSet = "{\\txfielddef{\\*\\txfieldstart\\txfieldtype" +
                    "9\\txfieldflags0}{\\*\\txfielddatadef\\txfielddatatype9" +
                    "\\txfielddata 00030000}{\\*\\txfieldtext 1{\\*\\txfieldend}}{\\field{\\*\\fldinst{ NUMPAGES \\" +
                    "\\* Arabic }}{\\fldrslt{1" + "}}}}";
                GC.KeepAlive(this);
            }
        }
    }
}
