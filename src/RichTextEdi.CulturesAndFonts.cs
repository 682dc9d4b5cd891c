/*
 * Builds the toolbar lists for cultures, input languages, font families and font sizes, and
 * handles their selection events together with the new-document, open-document,
 * bold/italic/underline and size-step commands. The culture and language lists are sorted by
 * display text, and AvailableCultures and AvailableLanguages are filled in that sorted order, so a
 * combo box SelectedIndex can index the array directly. Each Culture_Set, Language_Set,
 * FontFam_Set and FontSize_Set flag makes its SelectedIndexChanged handler skip one event, which
 * is how the code changes a selection without re-applying it. Before a popup opens,
 * Forbid_Deactivation_Main is called, and Module1.DoDeactivate is restored afterwards. While
 * Module1.DispMode is FLogo there is no open document, so formatting commands only beep.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Windows.Forms;

namespace RichTextEdiN
{
    public partial class RichTextEdi : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fills the cultures combo box with sorted display strings and fills AvailableCultures so
        /// that slot i holds the culture shown at item i. AvailableCultures must already have at
        /// least as many slots as there are cultures. Lookups by CultureIndex elsewhere depend on
        /// this ordering.
        /// </summary>
        private void InitAndSortCultureArray()
        {
            // Mono lists no InstalledWin32Cultures; the specific cultures stand in for them there.
            var cultures = CultureInfo.GetCultures(CultureTypes.InstalledWin32Cultures | CultureTypes.SpecificCultures);
            // lastIndex is the last valid index, so both loops below use <= lastIndex and run once for every
            // culture.
            int lastIndex = cultures.Length - 1;
            var cultureNames = new string[lastIndex + 1];
            // Tracks the longest display string, which later sets the combo box width.
            int maxLength = 0;
            this.toolStripComboBoxCultures.Text = "Verfügbare Kulturen";
            this.toolStripComboBoxCultures.ToolTipText = "Verfügbare Kulturen";
            this.toolStripComboBoxCultures.ComboBox.Dock = DockStyle.Top;
            this.toolStripComboBoxCultures.MaxDropDownItems = 12;
            int index = 0;
            while (index <= lastIndex)
            {
                // Each entry reads like: English display name, a colon, three spaces, then the
                // native name in quotes.
                cultureNames[index] = cultures[index].DisplayName + ":   \"" + cultures[index].NativeName + "\"";
                int length = cultureNames[index].Length;
                if (maxLength < length)
                    maxLength = length;
                index = index + 1;
            }
            // Sorts ordinally by the whole display string, so entries are ordered by their display
            // name first.
            Array.Sort<string>(cultureNames);
            int sortedIndex = 0;
            while (sortedIndex <= lastIndex)
            {
                // The combo box items are added in sorted order, so item i and
                // AvailableCultures[i] stay paired.
                this.toolStripComboBoxCultures.Items.Add(cultureNames[sortedIndex]);
                int matchIndex = 0;
                do
                {
                    // Rebuilds the same display string used when filling cultureNames, so that each
                    // sorted entry can be matched back to its CultureInfo. Both strings must be
                    // built exactly the same way, or a slot in AvailableCultures is left unset.
                    // Two cultures with the same text would both resolve to the first match.
                    string matchName = cultures[matchIndex].DisplayName + ":   \"" + cultures[matchIndex].NativeName + "\"";
                    if (cultureNames[sortedIndex].Equals(matchName))
                    {
                        this.AvailableCultures[sortedIndex] = cultures[matchIndex];
                        break;
                    }
                    matchIndex = matchIndex + 1;
                }
                while (matchIndex <= lastIndex);
                sortedIndex = sortedIndex + 1;
            }
            // Width is five pixels per character of the longest entry. For example, a 40-character
            // entry gives a 200-pixel-wide box.
            this.toolStripComboBoxCultures.Size = new Size(maxLength * 5, 25);
            this.toolStripComboBoxCultures.Enabled = true;
            // Keeps the form reachable until this point; the same call ends most handlers below.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Returns the position of StartPCProgramCult in the sorted AvailableCultures array, or -1
        /// when no slot equals it. Array.IndexOf compares with Equals.
        /// </summary>
        private int GetStartPCProgramCulture_Index()
        {
            int index = Array.IndexOf<CultureInfo>(this.AvailableCultures, StartPCProgramCult);
            GC.KeepAlive(this);
            return index;
        }

        /// <summary>
        /// Same lookup as above, but for MainProgramLangCult. The result is -1 when that culture is
        /// not in the list.
        /// </summary>
        private int GetMainProgramCulture_Index()
        {
            int index = Array.IndexOf<CultureInfo>(this.AvailableCultures, MainProgramLangCult);
            GC.KeepAlive(this);
            return index;
        }

        /// <summary>
        /// Blocks deactivation first, then opens the culture list directly from the menu item.
        /// </summary>
        private void cultureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Forbid_Deactivation_Main();
            this.toolStripComboBoxCultures.DroppedDown = true;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Applies the culture picked in the combo box to the application and main thread, then
        /// rebuilds the interface language through Setup_Language.
        /// </summary>
        private void toolStripComboBoxCultures_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A pending Culture_Set means the selection was changed by code, so this one event is
            // ignored and the flag is cleared.
            if (this.Culture_Set)
            {
                this.Culture_Set = false;
            }
            else
            {
                // The previous index is kept so a culture that cannot be set can be rolled back.
                int previousIndex = this.CultureIndex;
                this.CultureIndex = this.toolStripComboBoxCultures.SelectedIndex;
                try
                {
                    Application.CurrentCulture = this.AvailableCultures[this.CultureIndex];
                    MainThread.CurrentCulture = this.AvailableCultures[this.CultureIndex];
                    MainThread.CurrentUICulture = this.AvailableCultures[this.CultureIndex];
                    // While sidebar3 is visible, the UI culture stays at the program language and
                    // only the formatting culture changes.
                    if (this.sidebar3.Visible)
                        MainThread.CurrentUICulture = MainProgramLangCult;
                }
                catch (NotSupportedException)
                {
                    this.Forbid_Deactivation_Main();
                    MessageBox.Show(this, "   Die gewählte Kultur: " + this.AvailableCultures[this.CultureIndex].DisplayName + " konnte nicht eingestellt werden!" + "\r\n" + "    Wahrscheinlich wurde eine neutrale oder nicht installierte Kultur gewählt.", "FEHLER: Einstellen Kultur" + "        ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    this.CultureIndex = previousIndex;
                    this.Culture_Set = true;
                    this.toolStripComboBoxCultures.SelectedIndex = previousIndex;
                    // Sets DoDeactivate to true unless DisableDeactivation is set, in which case
                    // DoDeactivate keeps its current value. The same expression recurs wherever a
                    // popup or dialog has finished.
                    Module1.DoDeactivate = !Module1.DisableDeactivation || Module1.DoDeactivate;
                }
                this.Setup_Language();
            }
        }

        private void toolStripComboBoxLanguage_Click(object sender, EventArgs e)
        {
            this.Forbid_Deactivation_Main();
            this.toolStripComboBoxLanguage.DroppedDown = true;
            GC.KeepAlive(this);
        }

        private void toolStripComboBoxLanguage_DropDown(object sender, EventArgs e)
        {
            this.Forbid_Deactivation_Main();
        }

        /// <summary>
        /// When the language list closes, the Configure menu drop-down is closed too, and
        /// deactivation is allowed again.
        /// </summary>
        private void toolStripComboBoxLanguage_DropDownClosed(object sender, EventArgs e)
        {
            this.toolStripComboBoxLanguage.DroppedDown = false;
            this.configureToolStripMenuItem.DropDown.Close();
            Module1.DoDeactivate = !Module1.DisableDeactivation || Module1.DoDeactivate;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Takes the chosen input language from AvailableLanguages at the same index as the combo
        /// item and applies it through Setup_Language.
        /// </summary>
        private void toolStripComboBoxLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.Language_Set)
            {
                this.Language_Set = false;
            }
            else
            {
                // The index is valid only because AvailableLanguages was filled in the same sorted
                // order as the combo box items.
                int index = this.toolStripComboBoxLanguage.SelectedIndex;
                this.LanguageIndex = index;
                activeLanguage = this.AvailableLanguages[index];
                this.Setup_Language();
                // A pending setPC_defaultLanguage request makes this choice the PC default
                // language: the request is consumed, and Button_LPC is recoloured with the
                // lanbutdown colour for all its states. Otherwise the choice becomes the rich-text
                // language, and the Button_LRT click handler runs with the same sender and
                // arguments.
                if (this.setPC_defaultLanguage)
                {
                    this.setPC_defaultLanguage = false;
                    PC_Language = activeLanguage;
                    this.Button_LPC.FlatAppearance.MouseDownBackColor = this.lanbutdown;
                    this.Button_LPC.FlatAppearance.MouseOverBackColor = this.lanbutdown;
                    this.Button_LPC.BackColor = this.lanbutdown;
                }
                else
                {
                    RT_Language = activeLanguage;
                    this.Button_LRT_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// Fills the language combo box and AvailableLanguages from the installed input languages,
        /// using the same sort-then-match scheme as the culture list. Unlike that list,
        /// AvailableLanguages is allocated here with one slot per installed language.
        /// </summary>
        private void InitAndSortLanguageArray()
        {
            InputLanguage inputLanguage1;
            InputLanguageCollection installedInputLanguages = InputLanguage.InstalledInputLanguages;
            int count = installedInputLanguages.Count;
            this.AvailableLanguages = new InputLanguage[count];
            string[] languageNames = new string[count];
            int maxLength = 0;
            this.toolStripComboBoxLanguage.Text = "Installierte Sprachen" + Microsoft.VisualBasic.Constants.vbCrLf + "Eine Sprache, die hier fehlt, muss erst am Computer installiert werden. " + Microsoft.VisualBasic.Constants.vbCrLf;
            this.toolStripComboBoxLanguage.ToolTipText = "Installierte Sprachen" + Microsoft.VisualBasic.Constants.vbCrLf + "Eine Sprache, die hier fehlt, muss erst am Computer installiert werden. " + Microsoft.VisualBasic.Constants.vbCrLf;
            this.toolStripComboBoxLanguage.ComboBox.Dock = DockStyle.Top;
            this.toolStripComboBoxLanguage.MaxDropDownItems = 12;
            int index1 = 0;
            while (index1 < count)
            {
                InputLanguage inputLanguage2 = installedInputLanguages[index1];
                // The string adds the Windows three-letter name, the IETF tag, the keyboard layout
                // id and the layout name. This keeps two input languages with the same culture but
                // different keyboard layouts apart.
                string str = inputLanguage2.Culture.DisplayName + ":     \"" + inputLanguage2.Culture.NativeName + "\"    [" + inputLanguage2.Culture.ThreeLetterWindowsLanguageName + ", " + inputLanguage2.Culture.IetfLanguageTag + " * " + (object)inputLanguage2.Culture.KeyboardLayoutId + "] PC: " + inputLanguage2.LayoutName;
                languageNames[index1] = str;
                if (maxLength < str.Length)
                    maxLength = str.Length;
                index1 = index1 + 1;
            }
            Array.Sort<string>(languageNames);
            int sortedIndex = 0;
            while (sortedIndex < count)
            {
                this.toolStripComboBoxLanguage.Items.Add(languageNames[sortedIndex]);
                int index2 = 0;
                do
                {
                    inputLanguage1 = installedInputLanguages[index2];
                    // Must be built exactly like the string above so that each sorted entry maps
                    // back to its InputLanguage. AvailableLanguages ends up in the same order as
                    // the combo box items.
                    string str = inputLanguage1.Culture.DisplayName + ":     \"" + inputLanguage1.Culture.NativeName + "\"    [" + inputLanguage1.Culture.ThreeLetterWindowsLanguageName + ", " + inputLanguage1.Culture.IetfLanguageTag + " * " + (object)inputLanguage1.Culture.KeyboardLayoutId + "] PC: " + inputLanguage1.LayoutName;
                    if (languageNames[sortedIndex].Equals(str))
                    {
                        this.AvailableLanguages[sortedIndex] = inputLanguage1;
                        break;
                    }
                    index2 = index2 + 1;
                }
                while (index2 < count);
                sortedIndex = sortedIndex + 1;
            }
            // Width is six pixels per character of the longest entry, which is one pixel more per
            // character than the culture box.
            this.toolStripComboBoxLanguage.Size = new Size(maxLength * 6, 25);
            this.toolStripComboBoxLanguage.Enabled = true;
            (installedInputLanguages as IDisposable)?.Dispose();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Applies the language at LanguageIndex as the active and rich-text language, then shows
        /// it in the combo box. LanguageIndex must already be valid for AvailableLanguages, so
        /// InitAndSortLanguageArray has to run first.
        /// </summary>
        private void LanguageDropDownInit()
        {
            activeLanguage = this.AvailableLanguages[this.LanguageIndex];
            this.Setup_Language();
            RT_Language = activeLanguage;
            // Set before SelectedIndex changes so the handler skips the event it raises. Without
            // this, the handler would reapply the language and also run the Button_LRT click
            // handler.
            this.Language_Set = true;
            this.toolStripComboBoxLanguage.SelectedIndex = this.LanguageIndex;
            this.toolStripComboBoxLanguage.Visible = true;
            GC.KeepAlive(this);
        }

        private void toolStripComboBoxLanguage_Enter(object sender, EventArgs e)
        {
            this.Forbid_Deactivation_Main();
        }

        private void languageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Forbid_Deactivation_Main();
            this.toolStripComboBoxLanguage.DroppedDown = true;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Prepares and shows the open-file dialog. When a document has unsaved changes, the close
        /// routine runs first, and the open is abandoned if that routine reports Abort or Cancel.
        /// </summary>
        private void openRichtextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.openFileDialog1.DefaultExt = "rtf";
            string separator = "|";
            // Four filter pairs, each a description and a pattern list: rich text, plain text
            // types, HTML, and all files.
            this.openFileDialog1.Filter = "RichText Dateien " + "(*.rtf, *.wri)|*.rtf; *.wri" + separator + "Text Dateien " + "(*.txt, *.log, *.ini, *.inf)|*.txt; *.log; *.ini; *.inf" + separator + "HTML-Dateien " + "(*.htm, *.html)|*.htm; *.html" + separator + "Alle Dateien " + "(*.*)|*.*";
            this.openFileDialog1.Title = "Dokument Öffnen: " + " [ Windows Oberfläche ]";
            this.openFileDialog1.InitialDirectory = PathNameString;
            this.openFileDialog1.FilterIndex = 0;
            this.Forbid_Deactivation_Main();
            // With no document open (FLogo), there is nothing to save, and only the default file
            // name is preset.
            if (Module1.DispMode != RichTextEdiN.DisplayMode.FLogo)
            {
                if (this.AskSaveFile)
                {
                    this.openFileDialog1.FileName = OnlyFileName;
                    this.closeToolButton_Click(sender, e);
                    // closeToolButton_Click returns nothing, so its outcome is read afterwards
                    // through GetResultFromVoidFunctions.
                    DialogResult resultFromVoidFunctions = this.GetResultFromVoidFunctions;
                    if (resultFromVoidFunctions == DialogResult.Abort || resultFromVoidFunctions == DialogResult.Cancel)
                    {
                        Module1.DoDeactivate = !Module1.DisableDeactivation || Module1.DoDeactivate;
                        return;
                    }
                }
            }
            else
                this.openFileDialog1.FileName = "Neue Rich Text Datei";
            this.PasteFile = false;
            // The dialog is shown under the program language culture. Afterwards the culture
            // selected in the combo box is restored from AvailableCultures[CultureIndex], so
            // CultureIndex must be a valid index at this point.
            Application.CurrentCulture = MainProgramLangCult;
            MainThread.CurrentCulture = MainProgramLangCult;
            MainThread.CurrentUICulture = MainProgramLangCult;
            this.openFileDialog1.ShowDialog();
            Application.CurrentCulture = this.AvailableCultures[this.CultureIndex];
            MainThread.CurrentCulture = this.AvailableCultures[this.CultureIndex];
            MainThread.CurrentUICulture = this.AvailableCultures[this.CultureIndex];
            Module1.DoDeactivate = !Module1.DisableDeactivation || Module1.DoDeactivate;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Starts a new, empty rich-text document. If the current document has unsaved changes, it
        /// first runs the close routine and stops on Abort or Cancel. Otherwise it clears the
        /// editor contents and hides the column-width and hyperlink panels.
        /// </summary>
        private void richTextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // flag is never changed, so every use of it below simply means true.
            bool flag = true;
            this.Forbid_Deactivation_Main();
            if (Module1.DispMode != RichTextEdiN.DisplayMode.FLogo)
            {
                if (this.AskSaveFile)
                {
                    this.closeToolButton_Click(sender, e);
                    DialogResult resultFromVoidFunctions = this.GetResultFromVoidFunctions;
                    if (resultFromVoidFunctions == DialogResult.Abort || resultFromVoidFunctions == DialogResult.Cancel)
                    {
                        Module1.DoDeactivate = !Module1.DisableDeactivation || Module1.DoDeactivate;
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
            // On first start the editor is fully initialised and put into the no-document state once.
            // The code below then switches straight to a new, empty RTF document.
            if (this.FirstStart)
            {
                this.StartRichTextEditor();
                this.OtherFormat = false;
                Module1.DispMode = RichTextEdiN.DisplayMode.Normal;
                Module1.ActualSafetyMode = SafetyMode.GUI;
                this.StreamTypeToLoad = TXTextControl.StreamType.RichTextFormat;
                OnlyFileName = "Neue Rich Text Datei";
                FileNameString = "Neue Rich Text Datei";
                this.SetStatusBar("Neue Rich Text Datei: ");
                this.FileLoaded = flag;
                this.AskSaveFile = false;
                this.SetTextAndRichBoxColors();
                this.Initialize_FontSize_Controls();
                this.richTextASCII.ClearUndo();
                this.richTextASCII.AllowUndo = flag;
                this.buttonBarStyles.Enabled = flag;
                this.richTextASCII.ResetParagraphFormat();
                this.richTextASCII.ResetContents();
                this.TextBoxColumn.Visible = false;
                this.ColumnWidth.Visible = false;
                this.ColWidthUnit.Visible = false;
                this.buttonColumnWidthClose.Visible = false;
                this.buttonColumnWidthOK.Visible = false;
                this.panelColumnwidth.Visible = false;
                this.richTextASCII.Enabled = flag;
                this.LabelTextHyperlink.Visible = false;
                this.Label_Hyperlink.Visible = false;
                this.panelHyperlink.Visible = false;
                this.FileLoaded = false;
                this.Setup_Language();
                this.richTextASCII.Visible = false;
                this.SetStatusBar("");
                this.Text = "QuariRia RichTextEdi " + "    ";
                Module1.DispMode = RichTextEdiN.DisplayMode.FLogo;
                this.Initialize_FontSize_Controls();
                this.Button_Info.Visible = false;
                this.rulerBar1.Visible = false;
                this.rulerBar2.Visible = false;
                this.statusBar1.Visible = false;
                this.Tracker_Info.Visible = false;
                this.TRB_resolution = 20.0;
                this.trackBar1.Visible = flag;
                this.SetTrackerbar = flag;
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
                Module1.DoDeactivate = !Module1.DisableDeactivation || Module1.DoDeactivate;
                this.FirstStart = false;
            }
            // Puts the editor into a named but unsaved new document, in rich-text stream format,
            // with an empty path. It applies the remembered RTFontFamily and RTFontSize, then
            // restarts the editor and resets undo history and page defaults.
            this.OtherFormat = false;
            Module1.DispMode = RichTextEdiN.DisplayMode.Normal;
            Module1.ActualSafetyMode = SafetyMode.GUI;
            this.StreamTypeToLoad = TXTextControl.StreamType.RichTextFormat;
            OnlyFileName = "Neue Rich Text Datei";
            FileNameString = "Neue Rich Text Datei";
            this.SetStatusBar("Neue Rich Text Datei: ");
            this.FileLoaded = flag;
            PathNameString = "";
            this.ChangeFontFamRTF(this.RTFontFamily);
            this.ChangeFontSizeRTF(this.RTFontSize);
            this.StartRichTextEditor();
            this.AskSaveFile = false;
            this.SetTextAndRichBoxColors();
            this.Initialize_FontSize_Controls();
            this.richTextASCII.ClearUndo();
            this.richTextASCII.AllowUndo = flag;
            this.buttonBarStyles.Enabled = flag;
            this.SetPageDefault();
            Module1.DoDeactivate = !Module1.DisableDeactivation || Module1.DoDeactivate;
        }

        /// <summary>
        /// Turns on each style bit present in SetRTFStyle for the current selection; bits that are
        /// absent are left untouched, so nothing is switched off. FontStyle.Regular (0) changes
        /// nothing but still returns true. Underline uses the configured UnderlineStyleSet instead
        /// of a fixed style. A NullReferenceException or ArgumentException from the control leads
        /// to a false return.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool ChangeStyleRTF(FontStyle SetRTFStyle)
        {
            bool applied = false;
            try
            {
                if ((SetRTFStyle & FontStyle.Underline) != 0)
                    this.richTextASCII.Selection.Underline = this.UnderlineStyleSet;
                if ((SetRTFStyle & FontStyle.Strikeout) != 0)
                    this.richTextASCII.Selection.Strikeout = true;
                if ((SetRTFStyle & FontStyle.Bold) != 0)
                    this.richTextASCII.Selection.Bold = true;
                if ((SetRTFStyle & FontStyle.Italic) != 0)
                    this.richTextASCII.Selection.Italic = true;
                applied = true;
            }
            catch (NullReferenceException)
            {
            }
            catch (ArgumentException)
            {
            }
            GC.KeepAlive(this);
            return applied;
        }

        /// <summary>
        /// Sets the font on the current selection and on the input format, so text typed next also
        /// uses it. Returns false if either assignment throws one of the two caught exceptions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool ChangeFontFamRTF(string SetRTFFamily)
        {
            bool applied = false;
            try
            {
                this.richTextASCII.Selection.FontName = SetRTFFamily;
                this.richTextASCII.InputFormat.FontFamily = SetRTFFamily;
                applied = true;
            }
            catch (NullReferenceException)
            {
            }
            catch (ArgumentException)
            {
            }
            GC.KeepAlive(this);
            return applied;
        }

        /// <summary>
        /// Converts SetRTFSize with the formula ((size × 1.29) + 0.2) × 14.989, truncated to an
        /// int, before assigning it to the selection. For example, 12 becomes 15.48 + 0.2 = 15.68,
        /// times 14.989 ≈ 235.03, which gives 235.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool ChangeFontSizeRTF(float SetRTFSize)
        {
            bool applied = false;
            try
            {
                this.richTextASCII.Selection.FontSize = (int)(double)((float)(((double)SetRTFSize * 1.2899999618530273 + 0.20000000298023224) * 14.98900032043457));
                applied = true;
            }
            catch (NullReferenceException)
            {
            }
            catch (ArgumentException)
            {
            }
            GC.KeepAlive(this);
            return applied;
        }

        /// <summary>
        /// Toggles bold on the selection and keeps RichTFontStyle in step by adding or subtracting
        /// 1, the FontStyle.Bold bit value. The new Bold state decides which way the count moves.
        /// </summary>
        private void toolStripButtonBold_Click(object sender, EventArgs e)
        {
            if (RichTextEdiN.DisplayMode.FLogo != Module1.DispMode)
            {
                this.richTextASCII.Selection.Bold = !this.richTextASCII.Selection.Bold;
                this.RichTFontStyle = !this.richTextASCII.Selection.Bold ? this.RichTFontStyle - 1 : this.RichTFontStyle + 1;
                this.richTextASCII.Focus();
            }
            else
            {
                // With no document open the click only gives an audible
                // refusal.
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Same toggle as bold, but for italic, using 2, the FontStyle.Italic bit value.
        /// </summary>
        private void toolStripButtonItalic_Click(object sender, EventArgs e)
        {
            if (RichTextEdiN.DisplayMode.FLogo != Module1.DispMode)
            {
                this.richTextASCII.Selection.Italic = !this.richTextASCII.Selection.Italic;
                this.RichTFontStyle = !this.richTextASCII.Selection.Italic ? this.RichTFontStyle - 2 : this.RichTFontStyle + 2;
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

        /// <summary>
        /// Switches underline between UnderlineStyleSet and none, adjusting RichTFontStyle by 4,
        /// the FontStyle.Underline bit value.
        /// </summary>
        private void toolStripButtonUnderline_Click(object sender, EventArgs e)
        {
            if (RichTextEdiN.DisplayMode.FLogo != Module1.DispMode)
            {
                if (this.richTextASCII.Selection.Underline == TXTextControl.FontUnderlineStyle.None)
                {
                    this.richTextASCII.Selection.Underline = this.UnderlineStyleSet;
                    this.RichTFontStyle = this.RichTFontStyle + 4;
                }
                else
                {
                    this.richTextASCII.Selection.Underline = TXTextControl.FontUnderlineStyle.None;
                    this.RichTFontStyle = this.RichTFontStyle - 4;
                }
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

        private void toolStripComboBoxFontFamily_Click(object sender, EventArgs e)
        {
            this.Forbid_Deactivation_Main();
            this.toolStripComboBoxFontFamily.DroppedDown = true;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Adds every installed font family name to the font combo box and sizes it. The box starts
        /// disabled; it is enabled elsewhere once a document is open.
        /// </summary>
        private void FontFamiliesDropDownInit()
        {
            int maxLength = 0;
            int lengthSum = 0;
            this.ExistingFontFamilies = FontFamily.Families;
            int index = 0;
            while (index < this.ExistingFontFamilies.Length)
            {
                string str = this.ExistingFontFamilies[index].Name;
                this.toolStripComboBoxFontFamily.Items.Add((object)str);
                // Names of up to 10 characters count as 24 so that short names do not make the box
                // too narrow. The box width is seven pixels per character of this average. For
                // example, "Arial" (24) and "Times New Roman" (15) sum to 39, integer-divided by 2
                // gives 19, and 19 × 7 gives 133 pixels.
                lengthSum = str.Length <= 10 ? lengthSum + 24 : lengthSum + str.Length;
                if (maxLength < str.Length)
                    maxLength = str.Length;
                index = index + 1;
            }
            this.toolStripComboBoxFontFamily.Size = new Size(lengthSum / this.ExistingFontFamilies.Length * 7, 25);
            // The drop-down is sized for the longest name plus one character. In the example
            // above, (15 + 1) × 7 = 112 pixels.
            this.toolStripComboBoxFontFamily.DropDownWidth = (maxLength + 1) * 7;
            this.toolStripComboBoxFontFamily.Visible = true;
            this.toolStripComboBoxFontFamily.MaxDropDownItems = 12;
            this.toolStripComboBoxFontFamily.ToolTipText = "Installierte Schriften (Schrift - Familien)";
            this.toolStripComboBoxFontFamily.Enabled = false;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Clears any pending skip flag when the list opens, so the user's next pick is always
        /// applied.
        /// </summary>
        private void toolStripComboBoxFontFamily_DropDown(object sender, EventArgs e)
        {
            this.Forbid_Deactivation_Main();
            this.FontFam_Set = false;
        }

        private void toolStripComboBoxFontFamily_Enter(object sender, EventArgs e)
        {
            this.Forbid_Deactivation_Main();
        }

        private void toolStripComboBoxFontFamily_DropDownClosed(object sender, EventArgs e)
        {
            this.FontFam_Set = false;
            if (RichTextEdiN.DisplayMode.FLogo != Module1.DispMode)
                this.richTextASCII.Focus();
            Module1.DoDeactivate = !Module1.DisableDeactivation || Module1.DoDeactivate;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The selected index maps straight into ExistingFontFamilies, because the items were added
        /// in that array's order. The family is remembered in RTFontFamily even when no document is
        /// open, so a later new document starts with it.
        /// </summary>
        private void toolStripComboBoxFontFamily_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.FontFam_Set)
            {
                this.FontFam_Set = false;
            }
            else
            {
                string name = this.ExistingFontFamilies[this.toolStripComboBoxFontFamily.SelectedIndex].Name;
                this.RTFontFamily = name;
                if (RichTextEdiN.DisplayMode.FLogo != Module1.DispMode)
                {
                    this.ChangeFontFamRTF(name);
                    this.richTextASCII.Focus();
                }
                else
                {
                    Console.Beep(1000, 70);
                    Console.Beep(1500, 50);
                    Console.Beep(500, 50);
                    Console.Beep(1500, 50);
                    Console.Beep(1000, 70);
                }
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Fills the size list with "2.5", then 22 generated sizes, then "99.75", for 24 items in
        /// all. The decimal values go through ToString with the current culture, so the separator
        /// follows that culture.
        /// </summary>
        private void FontSizeDropDownInit()
        {
            this.TextBoxSize.MaxLength = 6;
            this.TextBoxSize.Width = 45;
            this.toolStripComboBoxFSize.Enabled = true;
            int index = 0;
            ushort size = 4;
            this.toolStripComboBoxFSize.Items.Add((object)2.5.ToString());
            do
            {
                // The step is (index/20×2 + index/14 + 1) × 2, using integer division, and it is
                // added to the previous size starting from 4. Indices 0 to 13 step by 2 (6 to 32),
                // indices 14 to 19 step by 4 (36 to 56), and indices 20 and 21 step by 8 (64, 72).
                // The start value 4 itself is never added.
                size = (ushort)((uint)(ushort)((int)(ushort)(index / 20 * 2 + index / 14 + 1) * 2) + (uint)size);
                this.toolStripComboBoxFSize.Items.Add(size.ToString());
                index = index + 1;
            }
            while (index < 22);
            this.toolStripComboBoxFSize.Items.Add((object)99.75.ToString());
            this.toolStripComboBoxFSize.Size = new Size(45, 25);
            this.toolStripComboBoxFSize.MaxDropDownItems = 12;
            this.toolStripComboBoxFSize.ToolTipText = "Schritte für Schrift Größe";
            this.toolStripComboBoxFSize.ComboBox.Dock = DockStyle.Top;
            this.toolStripComboBoxFSize.Visible = true;
            GC.KeepAlive(this);
        }

        private void toolStripComboBoxFSize_Click(object sender, EventArgs e)
        {
            this.Forbid_Deactivation_Main();
            this.toolStripComboBoxFSize.DroppedDown = true;
            GC.KeepAlive(this);
        }

        private void toolStripComboBoxFSize_DropDown(object sender, EventArgs e)
        {
            this.Forbid_Deactivation_Main();
            this.FontSize_Set = false;
        }

        private void toolStripComboBoxFSize_DropDownClosed(object sender, EventArgs e)
        {
            if (RichTextEdiN.DisplayMode.FLogo != Module1.DispMode)
                this.richTextASCII.Focus();
            this.FontSize_Set = false;
        }

        /// <summary>
        /// Copies the picked size into TextBoxSize and passes it on through
        /// TextBoxSize_DoubleClick, the same path the minus button uses. DoNotSetFontSizeDropDown
        /// is set before that call.
        /// </summary>
        private void toolStripComboBoxFSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.FontSize_Set)
            {
                this.FontSize_Set = false;
            }
            else
            {
                this.DoNotSetFontSizeDropDown = true;
                this.TextBoxSize.Text = this.toolStripComboBoxFSize.SelectedItem.ToString();
                this.TextBoxSize_DoubleClick(sender, e);
            }
        }

        private void toolStripComboBoxFSize_Enter(object sender, EventArgs e)
        {
            this.Forbid_Deactivation_Main();
        }

        /// <summary>
        /// Ignored when no document is open. Otherwise the plus and minus buttons are replaced by
        /// the size list.
        /// </summary>
        private void TextBoxSize_Click(object sender, EventArgs e)
        {
            if (RichTextEdiN.DisplayMode.FLogo == Module1.DispMode)
                return;
            this.Forbid_Deactivation_Main();
            this.toolStripButtonMinus.Visible = false;
            this.toolStripButtonPlus.Visible = false;
            this.toolStripComboBoxFSize.Visible = true;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Lowers the size in TextBoxSize by 0.5, never going below 2.5, and applies it through
        /// TextBoxSize_DoubleClick. Text that cannot be parsed clears the box, shows an error and
        /// stops.
        /// </summary>
        private void toolStripButtonMinus_Click(object sender, EventArgs e)
        {
            double size;
            string s = this.TextBoxSize.Text;
            // Both comma and period are turned into the current decimal separator, so either one
            // typed by the user parses. For example, "12,5" becomes "12.5" under a period culture,
            // and "12.5" becomes "12,5" under a comma culture.
            s = s.Replace(",", MainThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            s = s.Replace(".", MainThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            try
            {
                size = Convert.ToDouble(s);
            }
            catch (FormatException ex1)
            {
                this.TextBoxSize.Text = "";
                string message = ex1.Message;
                string str = "\r\n";
                MessageBox.Show(this, message + str + "Die Größe sollte als Zahl eigegeben werden: xxx oder Dezimal xxx.xx" + str + "Beenden mit <EINGABE> oder Maus Doppelklick", "FEHLER: Falscher Eintrag für Schriftgröße" + "        ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                GC.KeepAlive(this);
                return;
            }
            catch (OverflowException ex2)
            {
                this.TextBoxSize.Text = "";
                string message = ex2.Message;
                string str = "\r\n";
                MessageBox.Show(this, message + str + "Die Größe sollte als Zahl eigegeben werden: xxx oder Dezimal xxx.xx" + str + "Beenden mit <EINGABE> oder Maus Doppelklick", "FEHLER: Falscher Eintrag für Schriftgröße" + "        ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                GC.KeepAlive(this);
                return;
            }
            size = size - 0.5;
            // Below the minimum, the value is clamped to 2.5 and the refusal beeps sound, but the
            // clamped size is still applied.
            if (size < 2.5)
            {
                size = 2.5;
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            }
            // Written back with two decimals in the current culture. For example, 12.5 − 0.5 gives
            // "12.00" or "12,00".
            this.TextBoxSize.Text = size.ToString("F2");
            this.TextBoxSize_DoubleClick(sender, e);
        }
    }
}
