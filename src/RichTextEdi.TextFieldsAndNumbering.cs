/*
 * Editor-form actions that insert text fields at the selection, keep the recent-files drop-down
 * sized to its entries, set zoom, list numbering, indentation, strikeout and sub- or superscript,
 * and turn typed web or mail addresses into links. The three text-field inserters share one
 * sequence: they cut the selection, build a field with its own flags and an ID from a per-kind
 * offset, insert it at the collapsed input position and follow it with a space. Address detection
 * spans two handlers that share form state. richTextASCII_KeyPress collects characters into
 * LinkBuffer and Linklen and flags a match, and once a delimiter clears keyhandled,
 * richTextASCII_KeyUp replaces the word and resets that state for the next word starting at
 * Linkstart. Superscript, subscript and normal share SuBPScriptSet and LastFSize so that the
 * shrunk size can be restored. The formatting handlers leave the text unchanged while
 * Module1.DispMode is DisplayMode.FLogo and play a beep sequence instead.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using TXTextControl;

namespace RichTextEdiN
{
    public partial class RichTextEdi : System.Windows.Forms.Form
    {
        /// <summary>
        /// Inserts a read-only field holding TXF_Text trimmed, not shown as activated and without
        /// double-click events, in place of the current selection, and returns whether the control
        /// accepted it. Any exception yields false. For example, a null TXF_Text fails at Trim
        /// after the selection has already been cut.
        /// </summary>
        private bool SetTextfieldAsIndex(string TXF_Text)
        {
            TextField textField = null;
            bool added;
            try
            {
                this.richTextASCII.Cut();
                textField = new TextField(TXF_Text.Trim());
                textField.Deleteable = true;
                textField.Editable = false;
                textField.ShowActivated = false;
                // The ID is the current field count plus 3000000, so four existing fields give
                // 3000004. The other inserters use 2000000 and 4000000, so the three kinds get IDs
                // in separate ranges while fewer than a million fields exist.
                textField.ID = richTextASCII.TextFields.Count + 3000000;
                textField.DoubledInputPosition = false;
                textField.DoubleClickEvent = false;
                // Emptying and collapsing the selection makes the field go in at a single input
                // position rather than replace selected text.
                this.richTextASCII.Selection.Text = "";
                this.richTextASCII.Selection.Length = 0;
                added = this.richTextASCII.TextFields.Add(textField);
                this.richTextASCII.Selection.Text = " ";
                textField.Dispose();
                return added;
            }
            catch (Exception exception)
            {
                added = false;
            }
            return added;
        }

        /// <summary>
        /// Same sequence as SetTextfieldAsIndex, but the field is editable, shown as activated,
        /// uses doubled input positions and carries the name TFName. Its ID is the field count plus
        /// 4000000.
        /// </summary>
        private bool SetTextfieldAsSTF(string TXF_Text, string TFName)
        {
            TextField textField = null;
            bool added;
            try
            {
                this.richTextASCII.Cut();
                textField = new TextField(TXF_Text.Trim());
                textField.Deleteable = true;
                textField.Editable = true;
                textField.ShowActivated = true;
                textField.ID = richTextASCII.TextFields.Count + 4000000;
                textField.DoubledInputPosition = true;
                textField.DoubleClickEvent = false;
                textField.Name = TFName;
                this.richTextASCII.Selection.Text = "";
                this.richTextASCII.Selection.Length = 0;
                added = this.richTextASCII.TextFields.Add(textField);
                this.richTextASCII.Selection.Text = " ";
                textField.Dispose();
                return added;
            }
            catch (Exception exception)
            {
                added = false;
            }
            return added;
        }

        /// <summary>
        /// Same sequence again for an editable, named field with doubled input positions that is
        /// not shown as activated. Its ID is the field count plus 2000000, so the first field in an
        /// empty document gets 2000000.
        /// </summary>
        private bool SetTextfieldAsTCE(string TXF_Text, string TFName)
        {
            TextField textField = null;
            bool added;
            try
            {
                this.richTextASCII.Cut();
                textField = new TextField(TXF_Text.Trim());
                textField.Deleteable = true;
                textField.Editable = true;
                textField.ShowActivated = false;
                textField.ID = richTextASCII.TextFields.Count + 2000000;
                textField.DoubledInputPosition = true;
                textField.DoubleClickEvent = false;
                textField.Name = TFName;
                this.richTextASCII.Selection.Text = "";
                this.richTextASCII.Selection.Length = 0;
                added = this.richTextASCII.TextFields.Add(textField);
                this.richTextASCII.Selection.Text = " ";
                textField.Dispose();
                return added;
            }
            catch (Exception exception)
            {
                added = false;
            }
            return added;
        }

        /// <summary>
        /// With AddItem true, adds FullFileName to the recent-files box only if it is not already
        /// listed, and widens or heightens the drop-down to fit. With AddItem false, acts only when
        /// FullFileName no longer exists on disk. It then removes the box's selected item, not
        /// FullFileName itself, and recomputes the width. An existing file with AddItem false
        /// changes nothing.
        /// </summary>
        private void SetFileListElement(bool AddItem, string FullFileName)
        {
            int index = 0;
            if (AddItem)
            {
                if (!this.LastFilesOpened.Items.Contains(FullFileName))
                {
                    // The width estimate is 7 per character, plus 7, plus a quarter of the length,
                    // so a 40-character path gives 41*7 + 10 = 297. In this branch the drop-down
                    // only ever gets wider.
                    int quarterLength = FullFileName.Length >> 2;
                    int width = (FullFileName.Length + 1) * 7 + quarterLength;
                    this.LastFilesOpened.Items.Add(FullFileName);
                    if (width > this.LastFilesOpened.DropDownWidth)
                    {
                        this.LastFilesOpened.DropDownWidth = width;
                    }
                    // Height grows by 12 per new entry until it reaches 140 or more. Starting from
                    // 100 it goes to 112, 124, 136 and 148, then stays.
                    if (this.LastFilesOpened.DropDownHeight < 140)
                    {
                        this.LastFilesOpened.DropDownHeight = this.LastFilesOpened.DropDownHeight + 12;
                    }
                }
            }
            else if (!File.Exists(FullFileName))
            {
                this.LastFilesOpened.Items.Remove(this.LastFilesOpened.SelectedItem);
                int widest = 0;
                // The width is rebuilt as the widest remaining entry. With no entries left the
                // loop is skipped and the width is that of an emptied list (a width of 0 throws).
                if (0 < this.LastFilesOpened.Items.Count)
                {
                    do
                    {
                        // Same estimate as when adding, written as length*7 + length/4 + 7, so a
                        // 20-character entry gives 140 + 5 + 7 = 152.
                        int charsWidth = this.LastFilesOpened.Items[index].ToString().Length * 7;
                        int width = (this.LastFilesOpened.Items[index].ToString().Length >> 2) + charsWidth + 7;
                        int newWidest;
                        if (width <= widest)
                        {
                            newWidest = widest;
                        }
                        else
                        {
                            newWidest = width;
                        }
                        widest = newWidest;
                        index = index + 1;
                    }
                    while (index < this.LastFilesOpened.Items.Count);
                }
                this.LastFilesOpened.DropDownWidth = 0 < widest ? widest : 56;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Shared Click handler for the zoom items. sender is matched against each item in turn,
        /// and an unmatched sender leaves the zoom unchanged.
        /// </summary>
        private void toolStripMenuItemZoom_Click(object sender, EventArgs e)
        {
            if (sender.Equals(this.toolStripMenuItemZoom100))
            {
                this.richTextASCII.ZoomFactor = 100;
            }
            else if (sender.Equals(this.toolStripMenuItemZoom50))
            {
                this.richTextASCII.ZoomFactor = 50;
            }
            else if (sender.Equals(this.toolStripMenuItemZoom200))
            {
                this.richTextASCII.ZoomFactor = 200;
            }
            else if (sender.Equals(this.plusToolStripMenuItemZoom))
            {
                // Zooming in steps by 10 up to a ceiling of 1000: 985 becomes 995, and anything
                // from 990 up becomes 1000.
                if (this.richTextASCII.ZoomFactor < 990)
                {
                    this.richTextASCII.ZoomFactor = this.richTextASCII.ZoomFactor + 10;
                }
                else
                {
                    this.richTextASCII.ZoomFactor = 1000;
                }
            }
            else if (sender.Equals(this.minusToolStripMenuItemZoom))
            {
                // Zooming out steps by 10 down to a floor of 10: 25 becomes 15, and anything at or
                // below 20 becomes 10.
                if (this.richTextASCII.ZoomFactor > 20)
                {
                    this.richTextASCII.ZoomFactor = this.richTextASCII.ZoomFactor - 10;
                }
                else
                {
                    this.richTextASCII.ZoomFactor = 10;
                }
            }
            GC.KeepAlive(this);
        }

        private void RichTextEdi_Load(object sender, EventArgs e)
        {
        }

        private void bulletToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // In FLogo display mode the five-tone beep replaces the command, and the list format
            // stays as it is.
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
                this.Set_Num_Bul(BulNum.cBullet, 1);
            }
        }

        /// <summary>
        /// Applies bullet or numbering format to the selection. Outside FLogo mode, each call first
        /// adds 38 to the left indent and sets a numbered list starting at 1 with a space as the
        /// format character, so repeated calls keep indenting further. The bullet case then
        /// switches to a bulleted list and returns early. The numbering cases pick a number format
        /// and the character after the number, then continue to the level handling.
        /// </summary>
        private void Set_Num_Bul(BulNum NumBulType, byte level)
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
            else
            {

                // Conversion.Val of 38 gives 38, so this adds exactly 38 units per call.
                this.richTextASCII.Selection.ListFormat.LeftIndent = this.richTextASCII.Selection.ListFormat.LeftIndent + checked((int)Math.Round(Conversion.Val(38f)));
                this.richTextASCII.Selection.ListFormat.Type = TXTextControl.ListType.Numbered;
                this.richTextASCII.Selection.ListFormat.FirstNumber = 1;
                this.richTextASCII.Selection.ListFormat.TextBeforeNumber = "";
                TXTextControl.NumberFormat numberFormat = TXTextControl.NumberFormat.ArabicNumbers;
                char charAfterNumber;

                this.richTextASCII.InputFormat.BulletedList = false;
                this.richTextASCII.InputFormat.NumberedList = true;
                this.richTextASCII.Selection.ListFormat.FormatCharacter = TXTextControl.ListFormatCharacter.Space;
                switch (NumBulType)
                {
                    case BulNum.cBullet:
                        {
                            this.richTextASCII.InputFormat.NumberedList = false;
                            this.richTextASCII.InputFormat.StructuredList = false;
                            this.richTextASCII.Selection.ListFormat.Type = TXTextControl.ListType.Bulleted;
                            this.richTextASCII.InputFormat.BulletedList = true;
                            // Bullets get no text after the number, and the level and
                            // number-format steps below are skipped.
                            this.richTextASCII.Selection.ListFormat.TextAfterNumber = "";
                            GC.KeepAlive(this);
                            return;
                        }

                    case BulNum.cNumbering:
                        {
                            numberFormat = TXTextControl.NumberFormat.ArabicNumbers;
                            charAfterNumber = '.';
                            break;
                        }
                    case BulNum.cNumberingSmall:
                        {
                            numberFormat = TXTextControl.NumberFormat.Letters;
                            charAfterNumber = '.';
                            break;
                        }
                    case BulNum.cNumberingBig:
                        {
                            numberFormat = TXTextControl.NumberFormat.CapitalLetters;
                            charAfterNumber = '.';
                            break;
                        }
                    case BulNum.cNum1Small:
                        {
                            numberFormat = TXTextControl.NumberFormat.RomanNumbers;
                            charAfterNumber = '.';
                            break;
                        }
                    case BulNum.cNum1Big:
                        {
                            numberFormat = TXTextControl.NumberFormat.CapitalRomanNumbers;
                            charAfterNumber = '.';
                            break;
                        }

                    // The bracket styles end the number with ')' and add a space after it. The dot
                    // styles leave TextAfterNumber as it was.
                    case BulNum.cBracketNote:
                        {
                            numberFormat = TXTextControl.NumberFormat.ArabicNumbers;
                            charAfterNumber = ')';
                            this.richTextASCII.Selection.ListFormat.TextAfterNumber = " ";
                            break;
                        }
                    case BulNum.cBracketNoteSmall:
                        {
                            numberFormat = TXTextControl.NumberFormat.Letters;
                            charAfterNumber = ')';
                            this.richTextASCII.Selection.ListFormat.TextAfterNumber = " ";
                            break;
                        }
                    // This case uses RomanNumbers, the same format as cNum1Small, but followed by
                    // ')'.
                    case BulNum.cBracketNoteBig:
                        {
                            numberFormat = TXTextControl.NumberFormat.RomanNumbers;
                            charAfterNumber = ')';
                            this.richTextASCII.Selection.ListFormat.TextAfterNumber = " ";
                            break;
                        }
                    // Any other BulNum value returns here after the indent, list type, input flags
                    // and format character above have already been applied.
                    default:
                        {
                            GC.KeepAlive(this);
                            return;
                        }

                }
                // level only chooses between a structured list and a plain numbered list; the
                // structured list is always set to level 1, whatever level was passed. The
                // numbering menu handlers below all pass 1, so they take the else branch.
                if (level > 1)
                {
                    this.richTextASCII.InputFormat.NumberedList = false;
                    this.richTextASCII.Selection.ListFormat.Type = TXTextControl.ListType.Structured;
                    this.richTextASCII.InputFormat.StructuredList = true;
                    this.richTextASCII.Selection.ListFormat.Level = 1;
                    this.richTextASCII.Selection.ListFormat.NumberFormat = numberFormat;
                    this.richTextASCII.InputFormat.StructuredListFormat = numberFormat;
                }
                else
                {
                    this.richTextASCII.Selection.ListFormat.NumberFormat = numberFormat;
                }
                // charAfterNumber is assigned in every case that reaches here, because the bullet
                // and default cases return earlier.
                this.richTextASCII.Selection.ListFormat.CharAfterNumber = charAfterNumber;
                GC.KeepAlive(this);
            }
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            this.Set_Num_Bul(BulNum.cNumbering, 1);
        }

        private void aBToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Set_Num_Bul(BulNum.cNumberingSmall, 1);
        }

        private void iIiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Set_Num_Bul(BulNum.cNum1Small, 1);
        }

        private void aBToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.Set_Num_Bul(BulNum.cNumberingBig, 1);
        }

        private void iIIToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            this.Set_Num_Bul(BulNum.cNum1Big, 1);
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            this.Set_Num_Bul(BulNum.cBracketNote, 1);
        }

        private void aBToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            this.Set_Num_Bul(BulNum.cBracketNoteSmall, 1);
        }

        private void iIiToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            this.Set_Num_Bul(BulNum.cBracketNoteBig, 1);
        }

        /// <summary>
        /// While typing, each key is collected into LinkBuffer so that an address can be turned
        /// into a link when a delimiter key ends it. Any key found in LinkEnd or LinkCheck ends the
        /// word.
        /// </summary>
        private void richTextASCII_KeyPress(object sender, KeyPressEventArgs e)
        {
            string newBuffer;
            string text = e.KeyChar.ToString();
            if (!LinkEnd.Contains(text) && !LinkCheck.Contains(text))
            {

                // Backspace shortens the collected word by one. At one character or fewer the word
                // counts as ended: Linklen drops to 0, and keyhandled is cleared so that
                // richTextASCII_KeyUp resets the buffer and starts a new word at the current
                // position.
                if (text.Equals("\b"))
                {
                    int length = Linklen;
                    if (length > 1)
                    {
                        Linklen = checked(length - 1);
                        this.LinkBuffer = this.LinkBuffer.Substring(0, this.LinkBuffer.Length - 1);
                    }
                    else
                    {
                        Linklen = 0;
                        keyhandled = false;
                    }
                    AskSaveFile = true;
                }
                else if (text.Equals("\u001B"))
                {
                    // Escape cancels a pending template, hides the column-width controls and the
                    // hyperlink label, and re-enables the editor. The collected word is kept.
                    this.MenuCancelTemplate_Click(sender, new EventArgs());
                    this.TextBoxColumn.Visible = false;
                    this.ColumnWidth.Visible = false;
                    this.ColWidthUnit.Visible = false;
                    this.buttonColumnWidthClose.Visible = false;
                    this.buttonColumnWidthOK.Visible = false;
                    this.panelColumnwidth.Visible = false;
                    this.richTextASCII.Enabled = true;
                    this.Label_Hyperlink.Visible = false;
                }
                else
                {
                    newBuffer = this.LinkBuffer + text;
                    this.LinkBuffer = newBuffer;
                    int length = checked(Linklen + 1);
                    Linklen = length;
                    AskSaveFile = true;
                    if (!HLChecked && 10 <= length)
                    {
                        string lower = newBuffer.ToLower();
                        if (lower.StartsWith("www.") || lower.StartsWith("http://") || lower.StartsWith("https://") || lower.StartsWith("mailto://") || lower.StartsWith("file:///"))
                        {
                            HLFound = true;
                        }
                        HLChecked = true;
                    }
                }
            }
            else
            {
                // Clearing keyhandled hands the finished word to richTextASCII_KeyUp, which
                // handles it when the key is released.
                keyhandled = false;
                AskSaveFile = true;
            }
        }

        /// <summary>
        /// This acts only after a word ends (keyhandled false). A detected address is selected from
        /// its start position over its collected length and replaced by a hyperlink whose target is
        /// the text as typed.
        /// </summary>
        private void richTextASCII_KeyUp(object sender, KeyEventArgs e)
        {
            if (!keyhandled)
            {
                if (HLFound)
                {
                    // Linkstart was recorded when the previous word ended, so the selection covers
                    // Linklen characters from there.
                    this.richTextASCII.Select(Linkstart, Linklen);
                    SetTextfieldAsHyperlink(LinkBuffer, LinkBuffer);
                }
                // The input position after the delimiter becomes the start of the next word, and
                // the word state is cleared so that detection begins afresh.
                Linkstart = this.richTextASCII.InputPosition.TextPosition;
                HLFound = false;
                LinkBuffer = "";
                HLChecked = false;
                Linklen = 0;
                keyhandled = true;
            }
        }

        /// <summary>
        /// Outside FLogo mode, decreases the selection's indent and, in a structured list, moves up
        /// one level but never below level 1. A null StructuredList counts as false.
        /// </summary>
        private void ButtonDedent_Click(object sender, EventArgs e)
        {
            bool? structuredList;

            if (DisplayMode.FLogo != Module1.DispMode)
            {
                this.richTextASCII.Selection.DecreaseIndent();
                structuredList = this.richTextASCII.InputFormat.StructuredList;
                if (structuredList == true && this.richTextASCII.Selection.ListFormat.Level > 1)
                {
                    this.richTextASCII.Selection.ListFormat.Level = this.richTextASCII.Selection.ListFormat.Level - 1;
                }
            }
            else
            {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Mirror of ButtonDedent_Click: increases the indent and, in a structured list, moves down
        /// one level, with no upper limit checked here.
        /// </summary>
        private void ButtonIndent_Click(object sender, EventArgs e)
        {
            bool? structuredList;

            if (DisplayMode.FLogo != Module1.DispMode)
            {
                this.richTextASCII.Selection.IncreaseIndent();
                structuredList = this.richTextASCII.InputFormat.StructuredList;
                if (structuredList == true)
                {
                    this.richTextASCII.Selection.ListFormat.Level = this.richTextASCII.Selection.ListFormat.Level + 1;
                }
            }
            else
            {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Toggles strikeout on the selection and keeps RichTFontStyle in step by adding or
        /// subtracting 8, the value of FontStyle.Strikeout. Because this is arithmetic rather than
        /// a bit operation, it depends on RichTFontStyle's Strikeout bit matching the selection's
        /// state before the toggle.
        /// </summary>
        private void strikeoutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DisplayMode.FLogo != Module1.DispMode)
            {
                this.richTextASCII.Selection.Strikeout = !this.richTextASCII.Selection.Strikeout;
                if (this.richTextASCII.Selection.Strikeout)
                {
                    this.RichTFontStyle = (FontStyle)((int)this.RichTFontStyle + 8);
                }
                else
                {
                    this.RichTFontStyle = (FontStyle)((int)this.RichTFontStyle - 8);
                }
                // Focus goes back to the editor after the menu click.
                this.richTextASCII.Focus();
            }
            else
            {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
                GC.KeepAlive(this);
            }
        }

        private void superToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DisplayMode.FLogo != Module1.DispMode)
            {
                this.richTextASCII.InputFormat.Superscript = true;
                // The original size is stored only when the selection is not raised or lowered yet.
                // Repeated clicks therefore do not keep shrinking the text, and
                // normToolStripMenuItem_Click can restore it.
                if (!SuBPScriptSet || 0 == this.richTextASCII.Selection.Baseline)
                {
                    SuBPScriptSet = true;
                    LastFSize = this.richTextASCII.Selection.FontSize;
                    this.richTextASCII.Selection.FontSize = LastFSize * 65 / 100;
                }
                // The raise is seven sixths of the stored size minus the current size. With
                // LastFSize 240 the text shrinks to 156, and the baseline becomes 280 - 156 = 124,
                // capped at 960. When the selection is already lowered by a subscript, the size is
                // not shrunk again and the raise uses the current size.
                int raise = LastFSize * 7 / 6 - this.richTextASCII.Selection.FontSize;
                int cappedRaise;
                if (raise <= 960)
                {
                    cappedRaise = raise;
                }
                else
                {
                    cappedRaise = 960;
                }
                raise = cappedRaise;
                this.richTextASCII.Selection.Baseline = raise;
                GC.KeepAlive(this);
            }
            else
            {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Same as superToolStripMenuItem_Click, but the baseline is lowered. It reuses the same
        /// stored size, so switching between subscript and superscript does not shrink the text
        /// twice.
        /// </summary>
        private void subToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DisplayMode.FLogo != Module1.DispMode)
            {
                this.richTextASCII.InputFormat.Subscript = true;
                if (!SuBPScriptSet || 0 == this.richTextASCII.Selection.Baseline)
                {
                    SuBPScriptSet = true;
                    LastFSize = this.richTextASCII.Selection.FontSize;
                    this.richTextASCII.Selection.FontSize = LastFSize * 65 / 100;
                }
                // The drop is a sixth of the stored size, capped at 960, so LastFSize 240 gives a
                // baseline of -40. The cap only takes effect from a LastFSize of 5766 upward.
                int drop = LastFSize / 6;
                int cappedDrop;
                if (drop <= 960)
                {
                    cappedDrop = drop;
                }
                else
                {
                    cappedDrop = 960;
                }
                drop = cappedDrop;
                this.richTextASCII.Selection.Baseline = -drop;
                GC.KeepAlive(this);
            }
            else
            {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// If SuBPScriptSet is true but the baseline is already 0, the flag stays set. The next
        /// subscript or superscript still records the size afresh, because those handlers also test
        /// for a zero baseline.
        /// </summary>
        private void normToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DisplayMode.FLogo != Module1.DispMode)
            {
                // The stored size is restored only if a sub- or superscript shrank the text, and
                // the selection is still raised or lowered. The baseline and both input flags are
                // reset in every case.
                if (SuBPScriptSet && 0 != this.richTextASCII.Selection.Baseline)
                {
                    SuBPScriptSet = false;
                    this.richTextASCII.Selection.FontSize = LastFSize;
                }
                this.richTextASCII.Selection.Baseline = 0;

                this.richTextASCII.InputFormat.Subscript = false;

                this.richTextASCII.InputFormat.Superscript = false;
                GC.KeepAlive(this);
            }
            else
            {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
                GC.KeepAlive(this);
            }
        }

    }
}
