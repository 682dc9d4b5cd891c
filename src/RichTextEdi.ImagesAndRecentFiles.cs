/*
 * Handles the editor form's recent-file list, image export, selection export, page column
 * settings, hyperlink opening and the fading option. Most handlers first check Module1.DispMode
 * and only beep while the form is in FLogo mode, which is also the state a failed file open
 * returns to. Image export takes two steps: saveImageToolStripMenuItem_Click picks a format from
 * the file chosen in saveFileDialog2, then either saves at once through SaveImageToFile or opens
 * the quality panel, whose OK button parses the resolution and compression before it calls
 * SaveImageToFile. Each modal dialog is preceded by Forbid_Deactivation_Main and followed by
 * setting Module1.DoDeactivate to true, unless Module1.DisableDeactivation is set, in which case
 * DoDeactivate is left as it was.
 */
namespace RichTextEdiN
{
    using global::RichTextEdiN;
    using global::System;
    using global::System.IO;
    using global::System.Data;
    using global::System.Text;
    using global::System.Drawing;
    using global::System.Linq;
    using global::System.Diagnostics;
    using global::System.Collections;
    using global::System.Threading;
    using global::System.Reflection;
    using global::System.Collections.Generic;
    using global::System.Windows.Forms;
    using global::Microsoft.VisualBasic;
    using global::Microsoft.VisualBasic.CompilerServices;

    public partial class RichTextEdi : System.Windows.Forms.Form
    {
        /// <summary>
        /// Opens the file picked in the recent-files combo box. If a document is shown and has
        /// unsaved changes, the close handler runs first and may stop the open. The file is then
        /// loaded through OpenFileDirect. If loading fails, the entry is dropped from the list and
        /// the form returns to its FLogo start state. If it succeeds, the save prompt flag is
        /// cleared and undo starts empty.
        /// </summary>
        private void LastFilesOpened_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string filetoopen;
            System.Windows.Forms.DialogResult Answer;
            filetoopen = (string)LastFilesOpened.SelectedItem; // Convert item in string
            // Entries that are null or no longer than three characters are not treated as file
            // names; the else branch removes them from the list.
            if (filetoopen != null && filetoopen.Length > 3)
            {
                if (Module1.DispMode != DisplayMode.FLogo)
                {
                    // AskSaveFile is set to true by the image event handlers below whenever the
                    // document is changed.
                    if (AskSaveFile)
                    {
                        // The close handler puts its outcome in GetResultFromVoidFunctions instead
                        // of returning it, so that value must be read right after the call.
                        closeToolButton_Click(sender, e);
                        Answer = GetResultFromVoidFunctions;
                        // Abort and Cancel both end the open and leave the current document
                        // loaded; any other result carries on to load the new file.
                        if (Answer == DialogResult.Abort)
                        {
                            return;
                        }
                        else if (Answer == DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // With nothing to save, the control is cleared directly, and the
                        // column-width and hyperlink panels are hidden in case a previous document
                        // left them open.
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

                // Runs in every display mode, FLogo included, so the editor is set up before
                // OpenFileDirect loads into it.
                StartRichTextEditor();

                if (OpenFileDirect(filetoopen) == false)
                {
                    // File was not opened -> Remove from list for file to be opened
                    SetFileListElement(false, filetoopen); // Remove file from list
                    FileLoaded = false;

                    // Everything from here to the end of this branch puts the form back to the
                    // FLogo state: the editor, rulers, status bar and sidebars are hidden, and the
                    // font and style controls are disabled.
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
                    // Prepare for resumed work with Trackerbar
                    TRB_resolution = 20;
                    trackBar1.Visible = true;
                    SetTrackerbar = true;

                    // Adapt_Trackerbar runs after TRB_resolution and SetTrackerbar are set, so it
                    // uses the value 20 for the resolution.
                    Adapt_Trackerbar();
                    trackBar1.Value = 0;
                    Show_Margins_On = false;
                    OtherFormat = false;
                    toolStripComboBoxFontFamily.Enabled = false;
                    TextBoxSize.Enabled = false;
                    buttonBarStyles.Enabled = false;
                    sidebar1.Visible = false;
                    sidebar2.Visible = false;
                    sidebar3.Visible = false;
                    if (Module1.DisableDeactivation == false)
                        Module1.DoDeactivate = true;   // allow fading and icon in system tray
                }
                else
                {
                    // The new document starts without unsaved changes, so switching away from it
                    // will not prompt until an edit sets AskSaveFile again.
                    AskSaveFile = false;
                    SetTextAndRichBoxColors();
                    Initialize_FontSize_Controls();
                    // Undo history is cleared before undo is enabled, so the load itself cannot be
                    // undone.
                    richTextASCII.ClearUndo();
                    richTextASCII.AllowUndo = true;
                    buttonBarStyles.Enabled = true;

                }
                // GC.KeepAlive(this), used at the end of most handlers here, keeps the form
                // reachable until this point of the method.
                GC.KeepAlive(this);
            }
            else
            {
                // Removes the entry that did not pass the length check, so it can't be picked
                // again.
                LastFilesOpened.Items.Remove(LastFilesOpened.SelectedItem);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Closing the recent-files drop-down also closes the File menu. Fading is then allowed
        /// again unless the user has switched it off.
        /// </summary>
        private void LastFilesOpened_DropDownClosed(object sender, System.EventArgs e)
        {
            fileToolStripMenuItem.DropDown.Close();
            if ((Module1.DisableDeactivation))
            {
                // With deactivation disabled, DoDeactivate is assigned its own value, so it keeps
                // whatever state it had.
                Module1.DoDeactivate = Module1.DoDeactivate;
            }
            else
            {
                Module1.DoDeactivate = true;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Hides the column-width input controls and makes the editor usable again; these are the
        /// same steps the recent-file handler takes before a new file is loaded.
        /// </summary>
        private void buttonColumnWidthClose_Click(object sender, System.EventArgs e)
        {
            TextBoxColumn.Visible = false;
            ColumnWidth.Visible = false;
            ColWidthUnit.Visible = false;
            buttonColumnWidthClose.Visible = false;
            buttonColumnWidthOK.Visible = false;
            panelColumnwidth.Visible = false;
            richTextASCII.Enabled = true;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// This handler and the seven below each call Set_Num_Bul with their own BulNum numbering
        /// or bracket style, all with the second argument 2.
        /// </summary>
        private void toolStripMenuItem14_Click(object sender, System.EventArgs e)
        {
            Set_Num_Bul(BulNum.cNumbering, 2);
        }

        private void a2ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Set_Num_Bul(BulNum.cNumberingSmall, 2);
        }

        private void iToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Set_Num_Bul(BulNum.cNum1Small, 2);
        }

        private void aToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Set_Num_Bul(BulNum.cNumberingBig, 2);
        }

        private void iToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            Set_Num_Bul(BulNum.cNum1Big, 2);
        }

        private void toolStripMenuItem15_Click(object sender, System.EventArgs e)
        {
            Set_Num_Bul(BulNum.cBracketNote, 2);
        }

        private void aToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            Set_Num_Bul(BulNum.cBracketNoteSmall, 2);
        }

        private void iToolStripMenuItem2_Click(object sender, System.EventArgs e)
        {
            Set_Num_Bul(BulNum.cBracketNoteBig, 2);
        }

        /// <summary>
        /// Opens the image quality panel as a modal-like overlay. The editor, menu, toolbar,
        /// rulers, info button and styles button stay disabled until buttonSaveImageSettings_Click
        /// enables them again. The compression field shows only when both is true, which the format
        /// chooser passes only for JPEG. Its visibility later tells the OK handler whether to read
        /// a compression value.
        /// </summary>
        private void Start_ImageSaveQualityDialog(bool both)
        {
            if (both)
            {
                SaveImageLabelCompression.Visible = true;
                SaveImageLabelUnitPRC.Visible = true;
                textBox2.Visible = true;
                // Compression starts at 100, the upper end of the range the OK handler clamps to.
                textBox2.Text = Convert.ToString(100);
            }
            else
            {
                SaveImageLabelCompression.Visible = false;
                SaveImageLabelUnitPRC.Visible = false;
                textBox2.Visible = false;
            }
            // Resolution starts at 96, the same value the OK handler uses as its upper clamp.
            textBox1.Text = Convert.ToString(96);
            textBox1.Visible = true;

            SaveImagePanel.Visible = true;
            SaveImagePanel.BringToFront();
            richTextASCII.Enabled = false;
            menuStrip1.Enabled = false;
            toolStrip1.Enabled = false;
            rulerBar1.Enabled = false;
            rulerBar2.Enabled = false;
            Button_Info.Enabled = false;
            buttonBarStyles.Enabled = false;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Exports the image selected in the editor to InsertFileName under InsertFilePath, using
        /// ExportImagetype as the filter index. setres and setcomp choose whether SetResolution and
        /// SetCompression are applied. No image is written directly. The whole document is saved to
        /// a scratch file with these image settings, and the scratch file is then deleted, so only
        /// what that save writes under InsertFilePath stays on disk.
        /// </summary>
        private void SaveImageToFile(bool setcomp, bool setres)
        {
            TXTextControl.Image oImage;
            TXTextControl.SaveSettings oSaveSettings = new TXTextControl.SaveSettings();
            string strTempFile = null;
            FileInfo oFile = null;
            Exception ex = null;
            // Returns the image currently selected in the editor. Its export name, filter and
            // limits are set here and copied into oSaveSettings below.
            oImage = richTextASCII.Images.GetItem();
            oImage.SaveMode = TXTextControl.ImageSaveMode.SaveAsFileReference;
            oImage.ExportFileName = InsertFileName;
            oImage.ExportFilterIndex = ExportImagetype;
            // When a limit is not requested, neither the image nor the save settings get a value,
            // so whatever defaults they already hold are used.
            if (setres)
            {
                oImage.ExportMaxResolution = SetResolution;
                oSaveSettings.ImageMaxResolution = oImage.ExportMaxResolution;
            }

            if (setcomp)
            {
                oImage.ExportCompressionQuality = SetCompression;
                oSaveSettings.ImageCompressionQuality = oImage.ExportCompressionQuality;
            }

            oSaveSettings.ImageSavePath = InsertFilePath;
            oSaveSettings.ImageExportFilterIndex = oImage.ExportFilterIndex;
            oSaveSettings.ImageSaveMode = TXTextControl.ImageSaveMode.SaveAsData;
            try
            {
                // The scratch file always has the same name in the user's local application data
                // folder, so each export overwrites the previous one before deleting it.
                strTempFile = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\" + "Dummy.tx";
                // The save and the delete share one try block. If the save throws, the scratch
                // file is not deleted, and the same error message covers both steps.
                richTextASCII.Save(strTempFile, TXTextControl.StreamType.InternalUnicodeFormat, oSaveSettings);
                oFile = new FileInfo(strTempFile);
                oFile.Delete();
            }
            catch (Exception ex1)
            {
                // Write failures, for example an unwritable InsertFilePath, are reported to the
                // user; the method then goes on to the deactivation reset like a successful save.
                ex = ex1;
                Forbid_Deactivation_Main();
                MessageBox.Show(this, "Gründe: Die Bilddatei konnte nicht geschrieben werden! Ist der Pfad beschreibbar?" + "\r\n" + ex.Message, "FEHLER: Kann Bild nicht speichern" + "        ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            if (Module1.DisableDeactivation)
            {
                Module1.DoDeactivate = Module1.DoDeactivate;
            }
            else
            {
                Module1.DoDeactivate = true;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Asks for a target file and saves the selected image in the format taken from it. BMP and
        /// PNG open the quality panel for resolution only. JPEG opens it for resolution and
        /// compression. WMF, EMF, GIF and TIFF are exported at once with no limits. In FLogo mode,
        /// with no document shown, it only beeps.
        /// </summary>
        private void saveImageToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            string FilterString2;
            string FilterSep;
            TXTextControl.Image oImage;
            Exception ex = null;
            oImage = null;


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

            // The program culture is in effect while the dialog is open; the user's selected
            // culture from AvailableCultures is restored after the try block.
            Application.CurrentCulture = MainProgramLangCult;
            MainThread.CurrentCulture = MainProgramLangCult;
            MainThread.CurrentUICulture = MainProgramLangCult;
            try
            {
                // Fetches the selected image before the dialog opens, so having no selected image
                // ends in the catch block below without showing the dialog.
                oImage = richTextASCII.Images.GetItem();
                oImage.SaveMode = TXTextControl.ImageSaveMode.SaveAsFileReference;
                saveFileDialog2.DefaultExt = "bmp";
                FilterSep = "|";
                saveFileDialog2.Filter =
                    "Windows Bitmap (*.bmp)|*.bmp" + FilterSep +
                    "Portable Network Graphics (*.png)|*.png" + FilterSep +
                    "JPEG File Interchange Format (*.jpg)|*.jpg" + FilterSep +
                    "Windows Metafile (*.wmf)|*.wmf" + FilterSep +
                    "Windows Enhanced Metafile (*.emf)|*.emf" + FilterSep +
                    "Tagged Image File Format (*.tif, *.tiff)|*.tif; *.tiff" + FilterSep +
                    "Graphics Interchange Format (*.gif)|*.gif";
                saveFileDialog2.Title = "Bild in Datei speichern: " + " [ Windows Oberfläche ]";
                if (Directory.Exists(InsertFilePath))
                {
                    saveFileDialog2.InitialDirectory = InsertFilePath;
                }
                else
                {
                    saveFileDialog2.InitialDirectory = PathNameString;
                }

                // The filter list starts on the Bitmap entry and the file name is cleared, so the
                // dialog never suggests the previous file.
                saveFileDialog2.FilterIndex = 0;
                saveFileDialog2.FileName = "";
                Forbid_Deactivation_Main();


                // Starts image saving procedure depending on image type below


                if (saveFileDialog2.ShowDialog() == DialogResult.OK)
                {
                    // The saveFileDialog2_FileOk handler has already run by the time ShowDialog
                    // returns OK, so InsertFileType is set. Each test is a substring search of
                    // InsertFileType in a fixed filter string, tried in the order bmp, jpg, wmf,
                    // png, emf, gif, tif. The first match wins, and the number stored in
                    // ExportImagetype becomes the export filter index.
                    FilterString2 = "Windows Bitmap (*.bmp)|*.bmp";
                    if (FilterString2.Contains(InsertFileType))
                    {
                        // Save .bmp
                        ExportImagetype = 1;
                        Start_ImageSaveQualityDialog(false);
                    }
                    else
                    {
                        // This filter text lists more JPEG extensions (jfif, jfi, jpeg) than the
                        // dialog offers, so any of these typed by hand is also saved as JPEG.
                        FilterString2 = "JPEG File Interchange Format (*.jpg, *.jfif, *.jfi, *.jpeg)|*.jpg; *.jfif; *.jfi; *.jpeg";
                        if (FilterString2.Contains(InsertFileType))
                        {
                            // Save .jpg
                            ExportImagetype = 4;
                            // JPEG is the only format that passes true and so asks for a
                            // compression value.
                            Start_ImageSaveQualityDialog(true);
                        }
                        else
                        {
                            FilterString2 = "Windows Metafile (*.wmf)|*.wmf";
                            if (FilterString2.Contains(InsertFileType))
                            {
                                // Save .wmf
                                ExportImagetype = 2;
                                // The metafile, GIF and TIFF branches call SaveImageToFile with no
                                // resolution or compression limit and skip the quality panel.
                                SaveImageToFile(false, false);
                            }
                            else
                            {
                                FilterString2 = "Portable Network Graphics (*.png)|*.png";
                                if (FilterString2.Contains(InsertFileType))
                                {
                                    // Save .png
                                    ExportImagetype = 3;
                                    Start_ImageSaveQualityDialog(false);
                                }
                                else
                                {
                                    FilterString2 = "Windows Enhanced Metafile (*.emf)|*.emf";
                                    if (FilterString2.Contains(InsertFileType))
                                    {
                                        // Save .emf
                                        ExportImagetype = 5;
                                        SaveImageToFile(false, false);
                                    }
                                    else
                                    {
                                        FilterString2 = "Graphics Interchange Format (*.gif)|*.gif";
                                        if (FilterString2.Contains(InsertFileType))
                                        {
                                            // Save .gif
                                            ExportImagetype = 7;
                                            SaveImageToFile(false, false);
                                        }
                                        else
                                        {
                                            FilterString2 = "Tagged Image File Format (*.tif, *.tiff)|*.tif; *.tiff";
                                            if (FilterString2.Contains(InsertFileType))
                                            {
                                                // Save .tif or .tiff
                                                ExportImagetype = 6;
                                                SaveImageToFile(false, false);
                                            }
                                            else
                                            {
                                                // A type that matches none of the filters is
                                                // rejected with a message, and the method returns
                                                // from here.
                                                Forbid_Deactivation_Main();
                                                MessageBox.Show(this, "Gründe: Dieses Format wird nicht unterstützt!", "FEHLER: Kann Bild nicht speichern" + "        ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                                if (Module1.DisableDeactivation)
                                                {
                                                    Module1.DoDeactivate = Module1.DoDeactivate;
                                                }
                                                else
                                                {
                                                    Module1.DoDeactivate = true;
                                                }
                                                GC.KeepAlive(this);

                                                return;
                                            }  // Tif
                                        } // Gif
                                    } // Emf
                                } // Png
                            } // Wmf
                        } // Jpg
                    } // Bmp
                }
            }
            catch (Exception ex1)
            {
                // Any exception in the block ends here, including the image lookup failing when no
                // image is selected. One message names both that cause and an image format that
                // cannot be saved.
                ex = ex1;
                Forbid_Deactivation_Main();
                MessageBox.Show(this, "Gründe: Kein Bild aktiviert (Mausklick)" + "\r\n" + "oder das Bild ist in einem Format, das nicht gespeichert werden kann.", "FEHLER: Kann Bild nicht speichern" + "        ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                if (Module1.DisableDeactivation)
                {
                    Module1.DoDeactivate = Module1.DoDeactivate;
                }
                else
                {
                    Module1.DoDeactivate = true;
                }
            }

            // Restores the user's culture by CultureIndex after a normal run or a caught error.
            Application.CurrentCulture = AvailableCultures[CultureIndex];
            MainThread.CurrentCulture = AvailableCultures[CultureIndex];
            MainThread.CurrentUICulture = AvailableCultures[CultureIndex];
            GC.KeepAlive(this);
        }

        /// <summary>
        /// OK button of the quality panel. It enables the UI again and hides the panel, then parses
        /// and clamps the resolution and, when its field is visible, the compression, and then
        /// exports through SaveImageToFile. If a field can't be parsed, a message is shown, a
        /// fallback is stored and the method returns without exporting. The panel is already closed
        /// at that point, so the user has to start the export again.
        /// </summary>
        private void buttonSaveImageSettings_Click(object sender, System.EventArgs e)
        {
            // Compared with textBox2.Visible below; the compression field is read only when it is
            // shown, which Start_ImageSaveQualityDialog does only for JPEG.
            bool hvisible = true;
            string tststr = textBox1.Text;

            // The UI is enabled before parsing, so every early return below still leaves the form
            // usable.
            richTextASCII.Enabled = true;
            menuStrip1.Enabled = true;
            toolStrip1.Enabled = true;
            rulerBar1.Enabled = true;
            rulerBar2.Enabled = true;
            Button_Info.Enabled = true;
            buttonBarStyles.Enabled = true;
            SaveImagePanel.Visible = false;
            try
            {
                // Convert.ToInt16 throws FormatException for text that is not a whole number and
                // OverflowException for values outside the Int16 range, such as 40000; each case
                // is caught separately below with the same message.
                SetResolution = Convert.ToInt16(textBox1.Text);
            }
            catch (FormatException ex1)
            {
                string fStr = ex1.Message;
                Forbid_Deactivation_Main();
                string fStr2 = "\r\n";
                MessageBox.Show(this, fStr + fStr2 + "Die maximale Auflösung des Bildes sollte als Integer zwischen " + fStr2 + Convert.ToString(0) + " (bedeutet unverändert lassen) und " + Convert.ToString(96) + " angegeben werden ( = [dpi]).", "FEHLER: Falscher Eintrag für Max Auflösung Bild" + "        ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // On a parse error SetResolution is set to 0, which the existing comment calls no
                // limit, and no image is saved.
                SetResolution = 0; // no limiting of image resolution
                GC.KeepAlive(this);
                return;
            }
            catch (OverflowException ex2)
            {
                string fStr = ex2.Message;
                Forbid_Deactivation_Main();
                string fStr2 = "\r\n";
                MessageBox.Show(this, fStr + fStr2 + "Die maximale Auflösung des Bildes sollte als Integer zwischen " + fStr2 + Convert.ToString(0) + " (bedeutet unverändert lassen) und " + Convert.ToString(96) + " angegeben werden ( = [dpi]).", "FEHLER: Falscher Eintrag für Max Auflösung Bild" + "        ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                SetResolution = 0; // no limiting of image resolution
                GC.KeepAlive(this);
                return;
            }

            // Clamps the resolution to 0 to 96: an entry of 150 becomes 96, -5 becomes 0, and 72
            // stays 72.
            int resolution = Convert.ToInt32(SetResolution);
            if (resolution <= 0)
                SetResolution = 0;
            else
            if (resolution >= 96)
                SetResolution = 96;


            // When the compression field is hidden, SetCompression keeps its previous value and is
            // still clamped below, but SaveImageToFile is then told not to apply it.
            if (hvisible == textBox2.Visible)
            {
                try
                {
                    SetCompression = Convert.ToInt16(textBox2.Text);
                }
                catch (FormatException ex1)
                {
                    string fStr = ex1.Message;
                    Forbid_Deactivation_Main();
                    string fStr2 = "\r\n";
                    MessageBox.Show(this, fStr + fStr2 + "Die Kompressionsrate des Bildes sollte als Integer zwischen " + fStr2 + Convert.ToString(1) + " und " + Convert.ToString(100) + " angegeben werden (= [%]).", "FEHLER: Falscher Eintrag für Kompressionsrate Bild" + "        ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // A bad compression entry stores 50 and returns without saving, unlike the
                    // resolution fallback of 0.
                    SetCompression = 50;
                    GC.KeepAlive(this);
                    return;
                }
                catch (OverflowException ex2)
                {
                    string fStr = ex2.Message;
                    Forbid_Deactivation_Main();
                    string fStr2 = "\r\n";
                    MessageBox.Show(this, fStr + fStr2 + "Die Kompressionsrate des Bildes sollte als Integer zwischen " + fStr2 + Convert.ToString(1) + " und " + Convert.ToString(100) + " angegeben werden (= [%]).", "FEHLER: Falscher Eintrag für Kompressionsrate Bild" + "        ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    SetCompression = 50;
                    GC.KeepAlive(this);
                    return;
                }
            }
            // Clamps the compression to 1 to 100: an entry of 0 becomes 1, 250 becomes 100, and 80
            // stays 80.
            int compression = Convert.ToInt32(SetCompression);
            if (compression <= 1)
                SetCompression = 1;
            else
            if (compression >= 100)
                SetCompression = 100;


            // When HTML_PictSet is set, the flag is only cleared and no image is exported in this
            // call; the values parsed above stay in SetResolution and SetCompression.
            if (HTML_PictSet)
            {
                HTML_PictSet = false;
            }
            else
            {
                // not  HTML_PictSet
                SaveImageToFile(textBox2.Visible, true); // sets image resolution and quality
            }


            if (Module1.DisableDeactivation)
            {
                Module1.DoDeactivate = Module1.DoDeactivate;
            }
            else
            {
                Module1.DoDeactivate = true;
            }
            GC.KeepAlive(this);
            return;
        }

        /// <summary>
        /// FileOk fires before ShowDialog returns OK, so the chosen file name is already in
        /// InsertFileLink and PasteFileStrings has run by the time the save handlers go on.
        /// </summary>
        private void saveFileDialog2_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            InsertFileLink = saveFileDialog2.FileName.ToString();
            PasteFileStrings();
        }

        // IOProcedures

        private TXTextControl.StreamType GetStreamTypeToLoad()
        {

            // Maps InsertFileType to a stream type by substring tests on fixed filter strings, in
            // the order RTF, HTML, XML, Word, PDF, PDF/A and plain text; anything else gives
            // AllSupportedFormats. It is used to choose the format for saving a selection.
            TXTextControl.StreamType iTemp;
            // Contains matches any part of the filter text, so "wri" or "rtf" both match this
            // entry, and so does a value such as "rtf, *" that is part of it.
            string FilterString2 = "(*.rtf, *.wri)|*.rtf; *.wri";
            if (FilterString2.Contains(InsertFileType))
                iTemp = TXTextControl.StreamType.RichTextFormat;
            else
            {
                FilterString2 = "(*.htm, *.html)|*.htm; *.html";
                if (FilterString2.Contains(InsertFileType))
                {
                    iTemp = TXTextControl.StreamType.HTMLFormat;
                }
                else
                {
                    FilterString2 = "(*.xml, *.xaml)|*.xml; *.xaml";
                    if (FilterString2.Contains(InsertFileType))
                    {
                        iTemp = TXTextControl.StreamType.XMLFormat;
                    }
                    else
                    {
                        FilterString2 = "(*.doc, *.docx, *.docm)|*.doc; *.docx; *.docm";
                        if (FilterString2.Contains(InsertFileType))
                        {
                            iTemp = TXTextControl.StreamType.WordprocessingML;
                        }
                        else
                        {
                            // ".pdf" is tested before the PDF/A filter. Any type that contains
                            // only ".pdf", or a shorter part of it, maps to AdobePDF and never
                            // reaches the AdobePDFA test.
                            FilterString2 = ".pdf";
                            if (FilterString2.Contains(InsertFileType))
                            {
                                iTemp = TXTextControl.StreamType.AdobePDF;
                            }
                            else
                            {
                                FilterString2 = "(*.pdf, *pdfa)|*.pdf; *.pdfa";
                                if (FilterString2.Contains(InsertFileType))
                                {
                                    iTemp = TXTextControl.StreamType.AdobePDFA;
                                }
                                else
                                {
                                    FilterString2 = "(*.txt, *.log, *.ini, *.inf)|*.txt; *.log; *.ini; *.inf";
                                    // Plain-text extensions give PlainText; every other value
                                    // falls through to AllSupportedFormats.
                                    iTemp = FilterString2.Contains(InsertFileType) ? TXTextControl.StreamType.PlainText : TXTextControl.StreamType.AllSupportedFormats;
                                } // else all files
                            } // else PDF
                        } // else Word documents
                    } // else XML
                } // else HTML
            } // else .rtf

            GC.KeepAlive(this);
            return iTemp;
        }

        /// <summary>
        /// Saves the current selection to a file chosen in saveFileDialog2. The format is picked by
        /// GetStreamTypeToLoad from the chosen file's type. Selections shorter than ten characters
        /// are refused with a message, and in FLogo mode the command only beeps.
        /// </summary>
        private void saveSelectionAsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            string FilterSep;
            if (DisplayMode.FLogo != Module1.DispMode)
            {
                // Selections with fewer than ten characters, including an empty one, are refused
                // before any dialog opens.
                if (richTextASCII.Selection.Length < 10)
                {
                    Forbid_Deactivation_Main();
                    MessageBox.Show(this, "Gründe: Nichts oder zu wenig ausgewählt", "FEHLER: Auswahl speichern" + "        ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    if (Module1.DisableDeactivation)
                    {
                        Module1.DoDeactivate = Module1.DoDeactivate;
                    }
                    else
                    {
                        Module1.DoDeactivate = true;
                    }
                    GC.KeepAlive(this);
                    return;
                }
                // Save Selection As
                saveFileDialog2.DefaultExt = "rtf";
                // Only RTF, text, HTML and all-files entries are offered. A name typed with
                // another extension still goes through GetStreamTypeToLoad and may map to XML,
                // Word, PDF or AllSupportedFormats.
                FilterSep = "|";
                saveFileDialog2.Filter =
                    "RichText Dateien " + "(*.rtf, *.wri)|*.rtf; *.wri" + FilterSep +
                    "Text Dateien " + "(*.txt, *.log, *.ini, *.inf)|*.txt; *.log; *.ini; *.inf" + FilterSep +
                    "HTML-Dateien " + "(*.htm, *.html)|*.htm; *.html" + FilterSep +
                    "Alle Dateien " + "(*.*)|*.*";
                saveFileDialog2.Title = "Auswahl speichern unter " + " [ Windows Oberfläche ]";
                saveFileDialog2.FilterIndex = 0;
                if (Directory.Exists(InsertFilePath))
                {
                    saveFileDialog2.InitialDirectory = InsertFilePath;
                }
                else
                {
                    saveFileDialog2.InitialDirectory = PathNameString;
                }

                Forbid_Deactivation_Main();
                Application.CurrentCulture = MainProgramLangCult;
                MainThread.CurrentCulture = MainProgramLangCult;
                MainThread.CurrentUICulture = MainProgramLangCult;
                if (DialogResult.OK == saveFileDialog2.ShowDialog())
                {
                    try
                    {
                        // InsertFileLink was set by saveFileDialog2_FileOk while the dialog was
                        // still open, and GetStreamTypeToLoad reads the matching InsertFileType.
                        richTextASCII.Selection.Save(InsertFileLink, GetStreamTypeToLoad());
                    }
                    catch (Exception)
                    {
                        // A failed write, for example to a read-only folder, is reported with the
                        // target path, and the method carries on to restore the culture.
                        MessageBox.Show(this, "Speicher in Datei: " + InsertFileLink + " war nicht erfolgreich! Ist der Pfad beschreibbar?", "FEHLER: Auswahl speichern" + "        ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }

                // The culture is restored whether the dialog was confirmed, cancelled or the save
                // failed.
                Application.CurrentCulture = AvailableCultures[CultureIndex];
                MainThread.CurrentCulture = AvailableCultures[CultureIndex];
                MainThread.CurrentUICulture = AvailableCultures[CultureIndex];

                if (Module1.DisableDeactivation == false) Module1.DoDeactivate = true;   // allow fading and icon in system tray
            }
            else
            {
                // This beep sequence is the same FLogo-mode signal the other commands use when no
                // document is shown.
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            }
            GC.KeepAlive(this);

        }

        /// <summary>
        /// This handler and the next four set the section of the current selection to 1, 2, 3, 4 or
        /// 6 columns; for any other count, type it in ColumnsPerPageTextBox.
        /// </summary>
        private void toolStripMenuItem16_Click(object sender, System.EventArgs e)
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

            richTextASCII.Selection.SectionFormat.Columns = 1;
            if ((Module1.DisableDeactivation))
            {
                Module1.DoDeactivate = Module1.DoDeactivate;
            }
            else
            {
                Module1.DoDeactivate = true;
            }
            GC.KeepAlive(this);
        }

        private void toolStripMenuItem17_Click(object sender, System.EventArgs e)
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

            richTextASCII.Selection.SectionFormat.Columns = 2;
            if (Module1.DisableDeactivation)
            {
                Module1.DoDeactivate = Module1.DoDeactivate;
            }
            else
            {
                Module1.DoDeactivate = true;
            }
            GC.KeepAlive(this);
        }

        private void toolStripMenuItem18_Click(object sender, System.EventArgs e)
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

            richTextASCII.Selection.SectionFormat.Columns = 3;
            if (Module1.DisableDeactivation)
            {
                Module1.DoDeactivate = Module1.DoDeactivate;
            }
            else
            {
                Module1.DoDeactivate = true;
            }
            GC.KeepAlive(this);
        }

        private void toolStripMenuItem19_Click(object sender, System.EventArgs e)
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

            richTextASCII.Selection.SectionFormat.Columns = 4;
            if (Module1.DisableDeactivation)
            {
                Module1.DoDeactivate = Module1.DoDeactivate;
            }
            else
            {
                Module1.DoDeactivate = true;
            }
            GC.KeepAlive(this);
        }

        private void toolStripMenuItem20_Click(object sender, System.EventArgs e)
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

            richTextASCII.Selection.SectionFormat.Columns = 6;
            if (Module1.DisableDeactivation)
            {
                Module1.DoDeactivate = Module1.DoDeactivate;
            }
            else
            {
                Module1.DoDeactivate = true;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Turns fading and the tray icon back on. The Allow and Forbid menu items are switched so
        /// that only the opposite command can be chosen.
        /// </summary>
        private void allowFadingAndIconToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Module1.DisableDeactivation = false;
            allowFadingAndIconToolStripMenuItem.Enabled = false;
            forbidFadingAndIconToolStripMenuItem.Enabled = true;
            // The flag was just set to false, so this test always takes the else branch and sets
            // DoDeactivate to true.
            if ((Module1.DisableDeactivation))
            {
                Module1.DoDeactivate = Module1.DoDeactivate;
            }
            else
            {
                Module1.DoDeactivate = true;
            }
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Forbid_Deactivation_Main is called before DisableDeactivation is set, so the form is
        /// also kept from deactivating right now and not only from the next dialog on.
        /// </summary>
        private void forbidFadingAndIconToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            Forbid_Deactivation_Main();
            Module1.DisableDeactivation = true;
            allowFadingAndIconToolStripMenuItem.Enabled = true;
            forbidFadingAndIconToolStripMenuItem.Enabled = false;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Creating, deleting, moving or resizing an image marks the document as changed, so
        /// opening another recent file first runs the close handler with its save check.
        /// </summary>
        private void richTextASCII_ImageCreated(object sender, TXTextControl.ImageEventArgs e)
        {
            AskSaveFile = true;
        }

        private void richTextASCII_ImageDeleted(object sender, TXTextControl.ImageEventArgs e)
        {
            AskSaveFile = true;
        }

        private void richTextASCII_ImageMoved(object sender, TXTextControl.ImageEventArgs e)
        {
            AskSaveFile = true;
        }

        private void richTextASCII_ImageSized(object sender, TXTextControl.ImageEventArgs e)
        {
            AskSaveFile = true;
        }

        /// <summary>
        /// Starts the process named by NewTextfield.Name, which hides the hyperlink label first. On
        /// success it resets deactivation and returns. On failure it shows the error text, preceded
        /// by any verb already read, and resets deactivation the same way.
        /// </summary>
        private void LabelTextHyperlink_Click(object sender, System.EventArgs e)
        {
            string hstring = null;
            Exception ex = null;

            Forbid_Deactivation_Main();
            LabelTextHyperlink.Visible = false;
            try
            {
                // A browser that is already running takes the link and gives no new process.
                using (Process started = Process.Start(NewTextfield.Name))
                    hstring = started == null ? "" : started.StartInfo.Verb;
                // Reached only when Process.Start did not throw; after the deactivation reset, the
                // method returns from inside the try block.
                if (Module1.DisableDeactivation)
                {
                    Module1.DoDeactivate = Module1.DoDeactivate;
                }
                else
                {
                    Module1.DoDeactivate = true;
                }
                GC.KeepAlive(this);
                return;
            }
            catch (Exception ex1)
            {
                // hstring is still null when Process.Start throws, so the message starts with just
                // the arrow and the exception text.
                ex = ex1;
                hstring = hstring + " -> " + ex.Message;
                MessageBox.Show(this, "Kann den Hyperlink nicht öffnen: " + hstring, "FEHLER: Hyperlink" + "        ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Same rule as the if/else used elsewhere, written as one expression: DoDeactivate
                // becomes true unless deactivation is disabled.
                Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;
            }

            GC.KeepAlive(this);
        }

        /// <summary>
        /// One-shot timer step after a load: the timer is stopped first, so the page read-in and
        /// format setup run only once per start, and FileLoaded is set only after both have
        /// finished.
        /// </summary>
        private void LoadTimer_Tick(object sender, System.EventArgs e)
        {
            LoadTimer.Stop();
            pageReadIn();
            SetPageFormat();
            FileLoaded = true;
        }

        /// <summary>
        /// Applies the column count typed in ColumnsPerPageTextBox to the selection's section. It
        /// starts from the section's current count, so text that can't be parsed keeps that count.
        /// 0 becomes 1. For example "3" gives 3 columns, "abc" keeps the current count and "0"
        /// gives 1. Errors from the control when the value is set are ignored. The Configure menu
        /// is closed afterwards.
        /// </summary>
        private void ColumnsPerPageTextBox_DoubleClick(object sender, System.EventArgs e)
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

            // first read in old values
            int columns = richTextASCII.Selection.SectionFormat.Columns;
            try
            {
                // Any parse failure, including an overflow past the Int16 range, is swallowed by
                // the catch below and leaves columns at the value read from the control.
                columns = Convert.ToInt16(ColumnsPerPageTextBox.Text);
            }
            catch (Exception ex1)
            {
                Exception uu = ex1;
            }

            // if the entered column values are correct -> set the values instead the old values
            columns = (columns != 0 ? columns : 1);
            // Values the control rejects, for example a negative count, throw here and are
            // ignored, so the section keeps its layout.
            try
            {
                richTextASCII.Selection.SectionFormat.Columns = columns;
            }
            catch (Exception ex)
            {
                // error or not -> ignore
            }

            if (Module1.DisableDeactivation)
            {
                Module1.DoDeactivate = Module1.DoDeactivate;
            }
            else
            {
                Module1.DoDeactivate = true;
            }
            // Closes the Configure drop-down that holds the text box, so the value takes effect
            // with the menu out of the way.
            configureToolStripMenuItem.DropDown.Close();
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Pressing Enter in the column box applies the value the same way a double-click does; in
        /// FLogo mode every key release only beeps.
        /// </summary>
        private void ColumnsPerPageTextBox_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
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
                if (e.KeyCode == Keys.Return)
                    ColumnsPerPageTextBox_DoubleClick(sender, new System.EventArgs());
            }
        }

        /// <summary>
        /// Switches the display of control characters on and enables the matching Hide command
        /// while disabling this one, so only the opposite command can be chosen.
        /// </summary>
        private void controlCharsToolStripMenuItem_Click(object sender, System.EventArgs e)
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

            richTextASCII.ControlChars = true;
            hideControlCharsToolStripMenuItem.Enabled = true;
            controlCharsToolStripMenuItem.Enabled = false;
            GC.KeepAlive(this);
        }
    }
}
