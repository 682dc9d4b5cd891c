/*
 * Handles the editor form's insert, view, margin and page-setup commands for the richTextASCII
 * text control. Nearly every handler first checks Module1.DispMode: in FLogo mode it refuses the
 * action and plays the same five-tone beep pattern, and in any other mode it edits the control.
 * Handlers that open a modal dialog call Forbid_Deactivation_Main before it and afterwards set
 * Module1.DoDeactivate to true, unless Module1.DisableDeactivation holds, in which case
 * DoDeactivate keeps its value. Margin guide lines and ruler marker lines are drawn straight onto
 * graf with TRBPen, so any Refresh erases them. That is why scroll, zoom and ruler handlers call
 * Refresh: it repaints the control and lets the margin lines be drawn again.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TXTextControl;
using System.Runtime.InteropServices;
using System.IO;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Resources;
using System.Runtime.InteropServices.ComTypes;
using System.Xml.Linq;

namespace RichTextEdiN
{
    public partial class RichTextEdi : Form
    {
        /// <summary>
        /// Opens a picture file dialog and inserts the chosen file; with no document open
        /// editing is blocked and only the warning beep sequence plays.
        /// </summary>
        private void pictureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // FLogo mode is the only mode that blocks the picture dialog; it skips to the beep
            // pattern in the else branch.
            if (DisplayMode.FLogo != Module1.DispMode)
            {
                try
                {
                    // Deactivation is blocked while the modal file dialog is open. It is allowed
                    // again below, once the insert has run.
                    Forbid_Deactivation_Main();
                    PasteFile = true;

                    openFileDialog1.DefaultExt = "bmp";
                    string Lbl = "|";
                    // The dialog filter is a pipe-separated list of description and pattern pairs.
                    // Lbl supplies each separator, so each pair is one filter choice in the
                    // dialog.
                    openFileDialog1.Filter =
                        "Bild Dateien " +
                        "(*.bmp, *.png, *.jpg, *.jpeg, *.tiff, *.gif, *.wmf, *.emf, *.svg)|*.bmp; *.png; *.jpg; *.jpeg; *.tiff; *.gif; *.wmf; *.emf; *.svg" + Lbl +
                        "Alle Dateien " +
                        "(*.*)|*.*" + Lbl +
                        "Windows Bitmap (*.bmp)|*.bmp" + Lbl +
                        "Graphics Interchange Format (*.gif)|*.gif" + Lbl +
                        "Portable Network Graphics (*.png)|*.png" + Lbl +
                        "Tagged Image File Format (*.tif, *.tiff)|*.tif; *.tiff" + Lbl +
                        "JPEG File Interchange Format (*.jpg, *.jfif, *.jfi, *.jpeg)|*.jpg; *.jfif; *.jfi; *.jpeg" + Lbl +
                        "Windows Metafile (*.wmf)|*.wmf" + Lbl +
                        "Windows Enhanced Metafile (*.emf)|*.emf" + Lbl +
                        "Scalable Vector Graphics (*.svg)|*.svg";
                    openFileDialog1.Title = "Wähle Datei zum Einfügen: -->" + " [ Windows Oberfläche ]";
                    openFileDialog1.InitialDirectory = PathNameString;
                    openFileDialog1.FilterIndex = 0;
                    openFileDialog1.FileName = "";

                    // The image is inserted only when the user confirms. When InsertImageToTxt
                    // returns false, the error box shows InsertFileLink, the path the insert used.
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        if (!InsertImageToTxt())
                        {
                            MessageBox.Show(this, "Kann das Bild nicht einfügen: " + InsertFileLink, "FEHLER: Bild einfügen" + "        ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }

                    // Keeps DoDeactivate unchanged when DisableDeactivation is set; otherwise sets
                    // it to true. Every dialog handler in this file uses this same step.
                    Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;

                }
                catch (Exception)
                {
                }
            }
            else
            {
                // Five short tones, about 270 ms in all, signal that the command is not available
                // in FLogo mode. Every refusing branch in this file repeats the same sequence.
                System.Console.Beep(1000, 70);
                System.Console.Beep(1500, 50);
                System.Console.Beep(500, 50);
                System.Console.Beep(1500, 50);
                System.Console.Beep(1000, 70);
            }
            GC.KeepAlive(this);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool InsertImageToTxt()
        {
            // Reports success as a bool, marshalled as one byte. It tries the text control's own
            // image insert first, for types it can map to a filter index, and falls back to the
            // clipboard otherwise.
            TXTextControl.Image image = new TXTextControl.Image();
            System.Drawing.Image imageFromFile = null;
            image.FileName = InsertFileLink;
            // PasteFileStrings runs before InsertFileType is read below. The type matching depends
            // on that order.
            PasteFileStrings();
            int filterIndex;

            // The first filter description that contains InsertFileType wins, so the order of
            // these tests matters. For example, a type string of png is not found in the bmp or
            // gif descriptions and gives index 4. Anything matched by none of them gives 0.
            if ("Windows Bitmap (*.bmp)|*.bmp".Contains(InsertFileType))
            {
                filterIndex = 1;
            }
            else if ("Graphics Interchange Format (*.gif)|*.gif".Contains(InsertFileType))
            {
                filterIndex = 6;
            }
            else if ("Portable Network Graphics (*.png)|*.png".Contains(InsertFileType))
            {
                filterIndex = 4;
            }
            else if ("JPEG File Interchange Format (*.jpg, *.jfif, *.jfi, *.jpeg)|*.jpg; *.jfif; *.jfi; *.jpeg".Contains(InsertFileType))
            {
                filterIndex = 5;
            }
            else if ("Tagged Image File Format (*.tif, *.tiff)|*.tif; *.tiff".Contains(InsertFileType))
            {
                filterIndex = 2;
            }
            else if ("Windows Metafile (*.wmf)|*.wmf".Contains(InsertFileType))
            {
                filterIndex = 3;
            }
            else if ("Windows Enhanced Metafile (*.emf)|*.emf".Contains(InsertFileType))
            {
                filterIndex = 7;
            }
            else if ("Scalable Vector Graphics (*.svg)|*.svg".Contains(InsertFileType))
            {
                filterIndex = 8;
            }
            else
            {
                filterIndex = 0;
            }

            bool inserted;
            // A nonzero filterIndex means the file type is one the text control's
            // Image.FilterIndex handles directly; 0 falls through to loading the file with
            // System.Drawing and pasting it via the clipboard.
            if (filterIndex != 0)
            {
                // The index numbers set here are the control's own filter numbers. They do not
                // match the positions in the open-dialog filter list above.
                image.FilterIndex = filterIndex;

                // In OnlyInputPageAndFooter mode the image data is stored inside the document. In
                // every other mode the document stores only a reference to the file.
                if (DisplayMode.OnlyInputPageAndFooter == Module1.DispMode)
                {
                    image.SaveMode = TXTextControl.ImageSaveMode.SaveAsData;
                }
                else
                {
                    image.SaveMode = TXTextControl.ImageSaveMode.SaveAsFileReference;
                }

                try
                {
                    // Writes a space at the selection, adds the image at the current input
                    // position, then writes a second space, so the image ends up with a space on
                    // each side. Any exception from these calls is reported as a failed insert.
                    richTextASCII.Selection.Text = " ";
                    inserted = richTextASCII.Images.Add(image, richTextASCII.InputPosition.TextPosition);
                    richTextASCII.Selection.Text = " ";
                    // AskSaveFile marks the document as changed. It is set only after Images.Add
                    // returns, and both insert paths set it.
                    AskSaveFile = true;
                }
                catch (Exception)
                {
                    inserted = false;
                }
                return inserted;
            }

            try
            {
                // Image.FromFile keeps the file open until the image is disposed, once it is pasted.
                using (imageFromFile = System.Drawing.Image.FromFile(InsertFileLink))
                {
                    // Fallback path: the bitmap is put on the clipboard and pasted into the
                    // control. The clipboard is then cleared, so whatever it held before the
                    // insert is gone afterwards.
                    Clipboard.SetImage(imageFromFile);
                    richTextASCII.Paste();
                    AskSaveFile = true;
                    inserted = true;
                    Clipboard.Clear();
                }

            }
            catch (Exception)
            {
                // Any failure here, whether loading the file, using the clipboard or pasting,
                // returns false. The caller shows its error box for that result.
                inserted = false;
            }
            GC.KeepAlive(this);
            return inserted;
        }

        private void Timer_Trackbar_Tick(object sender, EventArgs e)
        {
            // One-shot timer: the ruler click handlers start it, and the tick stops it at once, so
            // each click causes a single delayed repaint.
            Timer_Trackbar.Stop();
            Timer_Trackbar.Enabled = false;

            if (DisplayMode.FLogo != Module1.DispMode)
            {
                // The repaint erases the marker line that a ruler MouseDown drew on graf.
                // Tracker_Info is hidden at the same time.
                richTextASCII.Refresh();
            }

            trackBar1.Refresh();
            Tracker_Info.Visible = false;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Draws the margin guide lines over the page view. Margins and page size are scaled by
        /// 0.96 and offset by the scroll position and the zoom factor. Lines are drawn only in page
        /// view, with a document open and while Show_Margins_On is set.
        /// </summary>
        private void Show_Page_Margins()
        {
            bool IsLandscape;

            float PageWidthRelativCm;
            float PageHeightRelativCm;

            float PageWidthCm;
            float PageHeightCm;

            // IsLandscape is always true, so the test below only checks the control's Landscape
            // flag.
            IsLandscape = true;

            PageMargins margin = richTextASCII.Selection.SectionFormat.PageMargins;

            // In landscape the usable right edge is measured from the page height and the usable
            // bottom from the page width. Portrait uses width and height as they are. Each edge is
            // the page dimension minus the right or bottom margin, all times 0.96.
            if (IsLandscape == richTextASCII.Landscape)
            {
                PageHeightCm = (float)richTextASCII.PageSize.Height * 0.96f;
                PageWidthRelativCm = PageHeightCm - (float)margin.Right * 0.96f;

                PageWidthCm = (float)richTextASCII.PageSize.Width * 0.96f;
                PageHeightRelativCm = PageWidthCm - (float)margin.Bottom * 0.96f;
            }
            else
            {
                PageWidthCm = (float)richTextASCII.PageSize.Width * 0.96f;
                PageWidthRelativCm = PageWidthCm - (float)margin.Right * 0.96f;

                PageHeightCm = (float)richTextASCII.PageSize.Height * 0.96f;
                PageHeightRelativCm = PageHeightCm - (float)margin.Bottom * 0.96f;

            }

            // The values above are computed in every case, but lines are drawn only when this
            // condition holds.
            if ((DisplayMode.FLogo != Module1.DispMode) && (TXTextControl.ViewMode.PageView == richTextASCII.ViewMode) && Show_Margins_On)
            {
                float MarginLeft_X;
                float MarginRight_X;
                float MarginTop_Y;
                float MarginDown_Y;
                float CoordX;
                float CoordY;
                Point zeroPointwl;
                Point zeroPointWl = richTextASCII.ScrollLocation;

                // The horizontal scroll offset shifts every vertical line left by ScrollLocation.X
                // divided by the same constant. The vertical offset below uses it too.
                CoordX = -((float)zeroPointWl.X) / 14.989f;
                // Worked example: with margin.Left 1000, no horizontal scroll and ZoomFactor 100,
                // MarginLeft_X is 1000 × 0.96 = 960. At ZoomFactor 50 it becomes 480.
                MarginLeft_X = (float)((float)margin.Left * 0.96f + CoordX) * (float)richTextASCII.ZoomFactor / 100;
                MarginLeft = new PointF(MarginLeft_X, 0f);

                // The right guide sits at the usable width computed above plus a small fixed
                // offset. It is shifted by scroll and scaled by zoom in the same way as the left
                // guide.
                MarginRight_X = (float)((float)richTextASCII.ZoomFactor * (CoordX + (float)PageWidthRelativCm + 0.48f) / 100);
                MarginRight = new PointF(MarginRight_X, 0f);

                zeroPointwl = richTextASCII.ScrollLocation;
                // Top and bottom guides start below a fixed vertical offset and move up as the
                // control scrolls down.
                CoordY = 37.85f - (float)zeroPointwl.Y / 14.989f;
                MarginTop_Y = (float)((float)margin.Top * 0.96f + CoordY) * (float)richTextASCII.ZoomFactor / 100;
                MarginTop = new PointF(0f, MarginTop_Y);

                MarginDown_Y = (float)((float)(richTextASCII.ZoomFactor) * (CoordY + (float)PageHeightRelativCm + 0.705f) / 100);
                MarginDown = new PointF(0f, MarginDown_Y);

                float EditorHeight;
                float HgtMBottom;
                EditorHeight = (float)(richTextASCII.Height);
                // MarginLeft.Y is 0, so each vertical guide runs from the top of the drawing
                // surface down the full height of the editor.
                HgtMBottom = MarginLeft.Y + EditorHeight;
                PointF leftDown = new PointF(MarginLeft.X, HgtMBottom);
                graf.DrawLine(TRBPen, MarginLeft, leftDown);

                EditorHeight = (float)(richTextASCII.Height);
                HgtMBottom = MarginRight.Y + EditorHeight;
                PointF rightDown = new PointF(MarginRight.X, HgtMBottom);


                graf.DrawLine(TRBPen, MarginRight, rightDown);

                // Adds the bottom margin back to get the full page height. CoordY is then reused
                // as the zoomed distance from one page to the next, which the loop below adds for
                // each page.
                PageHeightCm = (float)margin.Bottom * 0.96f + PageHeightRelativCm;
                CoordY = (float)((float)richTextASCII.ZoomFactor) * (PageHeightCm + 38.59f) / 100;

                int z;
                z = 1;
                // Draws one top and one bottom horizontal guide per page, moving both down by
                // CoordY after each page. When Pages is 0 no horizontal guides are drawn. The
                // fields MarginTop and MarginDown keep their advanced values after the call.
                if (1 <= richTextASCII.Pages)
                {
                    do {
                        PointF RightUD = new PointF((float)((Control)richTextASCII).Width, MarginTop.Y);
                        graf.DrawLine(TRBPen, MarginTop, RightUD);

                        PointF leftDR = new PointF((float)(((Control)richTextASCII).Width), MarginDown.Y);
                        graf.DrawLine(TRBPen, MarginDown, leftDR);

                        MarginTop = new PointF(0f, (float)(MarginTop.Y + (double)CoordY));
                        MarginDown = new PointF(0f, (float)(MarginDown.Y + (double)CoordY));

                        z = z + 1;
                    } while (z <= richTextASCII.Pages);
                }
            }

            GC.KeepAlive(this);
        }

        private void richTextASCII_ParagraphFormatChanged(object sender, EventArgs e)
        {
        }


        private void richTextASCII_MouseUp(object sender, MouseEventArgs e)
        {
            Point releasedAt = e.Location;

            // SyncEvents holds the last release point that was handled. A second release at
            // exactly the same point does not run richTextASCII_mo_up_and_click again.
            if (SyncEvents != releasedAt)
            {
                richTextASCII_mo_up_and_click();
                SyncEvents = e.Location;
            }
            

            GC.KeepAlive(this);
        }

        private void richTextASCII_Zoomed(object sender, EventArgs e)
        {
            // ZoomFactor is a percentage. For example, 150 gives zoom 1.5 and a TRB_resolution of
            // 7.5.
            double zoom = richTextASCII.ZoomFactor / 100d;

            // The trackbar is re-adapted only while rulerBar2 is hidden and the mode is not FLogo.
            if (!rulerBar2.Visible && DisplayMode.FLogo != Module1.DispMode)
            {
                TRB_resolution = zoom * 5d;
                Adapt_Trackerbar();
            }

            if (Show_Margins_On == true)
            {
                // Repainting the form lets the margin lines be drawn again at the new zoom scale.
                this.Refresh();
            }
        }

       
        private void normalToolStripMenuItem2_Click(object sender, EventArgs e)
        {          
            if (DisplayMode.FLogo == Module1.DispMode)
            {
                System.Console.Beep(1000, 70);
                System.Console.Beep(1500, 50);
                System.Console.Beep(500, 50);
                System.Console.Beep(1500, 50);
                System.Console.Beep(1000, 70);
                GC.KeepAlive(this);
            }
            else
            {
                // Margin display is switched off with normal view, since Show_Page_Margins draws
                // only in page view.
                richTextASCII.ViewMode = ViewMode.Normal;                
                Show_Margins_On = false;
            }
        }

        private void pageViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DisplayMode.FLogo == Module1.DispMode)
            {
                System.Console.Beep(1000, 70);
                System.Console.Beep(1500, 50);
                System.Console.Beep(500, 50);
                System.Console.Beep(1500, 50);
                System.Console.Beep(1000, 70);
                GC.KeepAlive(this);
            }
            else
            {
                richTextASCII.ViewMode = ViewMode.PageView;
                GC.KeepAlive(this);
            }
        }

        private void rulerBar2_Click(object sender, EventArgs e)
        {
            // Starts the one-shot timer, whose tick repaints the editor and so clears the marker
            // line left by rulerBar2_MouseDown.
            Timer_Trackbar.Enabled = true;
            Timer_Trackbar.Start();
            Button_Info.BackColor = Info_Button_BKGColor;
            GC.KeepAlive(this);
        }

        private void rulerBar2_MouseDown(object sender, MouseEventArgs e)
        {
            
            // Turns the screen-space mouse position into an X position inside the editor. It
            // subtracts the form location, the editor's location within the form and a fixed 8.5
            // offset.
            Point PC = System.Windows.Forms.Control.MousePosition;
            Point Wl = this.Location;
            Point eL = richTextASCII.Location;

            double PointX = PC.X - Wl.X - eL.X - 8.5d;
            LineUp = new PointF((float)PointX, 0f);


            if (DisplayMode.FLogo != Module1.DispMode)
            {

                // The refresh runs before the draw, so the previous marker line is erased and only
                // the new vertical line stays, reaching from the top of the editor down its
                // height.
                richTextASCII.Refresh();
                double HgP;
                HgP = LineUp.Y;
                float LineBottomY = (float)(richTextASCII.Height) + ((float)HgP);

                PointF lupd = new PointF(LineUp.X, LineBottomY);


                graf.DrawLine(TRBPen, LineUp, lupd);
            }
            GC.KeepAlive(this);
        }

        private void rulerBar1_Click(object sender, EventArgs e)
        {
            // Same one-shot timer as rulerBar2_Click; its tick clears the horizontal marker line.
            Timer_Trackbar.Enabled = true;
            Timer_Trackbar.Start();

            GC.KeepAlive(this);
        }

        private void rulerBar1_MouseDown(object sender, MouseEventArgs e)
        {
            Point PC = System.Windows.Forms.Control.MousePosition;
            Point Wl = this.Location;
            Point eL = richTextASCII.Location;

            // The Y position also subtracts rulerBar2's height, which the X calculation for the
            // other ruler does not. A fixed 6.5 offset is subtracted as well.
            float PointY = PC.Y - Wl.Y - eL.Y - rulerBar2.Height - 6.5f;
            LineLeft = new PointF(0f, PointY);

            if (DisplayMode.FLogo != Module1.DispMode)
            {

                // Erases the old marker, then draws a horizontal line across the full width of the
                // editor at the mouse height.
                richTextASCII.Refresh();
                float EditorWidth;
                EditorWidth = (float)richTextASCII.Width;

                PointF lupr = new PointF(EditorWidth, LineLeft.Y);

                graf.DrawLine(TRBPen, LineLeft, lupr);
            }
            GC.KeepAlive(this);
        }

        private void justifyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DisplayMode.FLogo != Module1.DispMode)
            {
                // Sets the paragraph alignment and records it in Module1.TBTextAlign. The menu
                // check marks and the four toolbar images below are then updated so that only
                // justify shows as selected.
                richTextASCII.Selection.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Justify;
                Module1.TBTextAlign = TextOrientation.Justify;

                leftToolStripMenuItem.Checked = false;
                rightToolStripMenuItem.Checked = false;
                centerToolStripMenuItem.Checked = false;
                justifyToolStripMenuItem.Checked = true;

                AlignJustifyButton.Image = JustifyChecked;
                AlignCenterButton.Image = MiddleUnChecked;
                AlignRightButton.Image = RightUnChecked;
                AlignLeft.Image = LeftUnChecked;
            }
            else
            {
                System.Console.Beep(1000, 70);
                System.Console.Beep(1500, 50);
                System.Console.Beep(500, 50);
                System.Console.Beep(1500, 50);
                System.Console.Beep(1000, 70);
            }

            GC.KeepAlive(this);
        }

        private void StructNumberedButton_Click(object sender, EventArgs e)
        {
            if (DisplayMode.FLogo != Module1.DispMode)
            {                
                // Opens the parent Insert menu, shows the submenu, closes the parent's drop-down,
                // then shows the submenu a second time. The submenu stays open even though the
                // parent is closed.
                insertToolStripMenuItem.ShowDropDown();
                structuredNumberingToolStripMenuItem.ShowDropDown();

                insertToolStripMenuItem.DropDown.Close();
                structuredNumberingToolStripMenuItem.ShowDropDown();  // open submenu always
            }
            else
            {
                System.Console.Beep(1000, 70);
                System.Console.Beep(1500, 50);
                System.Console.Beep(500, 50);
                System.Console.Beep(1500, 50);
                System.Console.Beep(1000, 70);
            }
            GC.KeepAlive(this);
        }

        private void NumberButton_Click(object sender, EventArgs e)
        {
            
            if (DisplayMode.FLogo != Module1.DispMode)
            {
                // Same open, close and reopen sequence as StructNumberedButton_Click, here for the
                // numbering submenu.
                insertToolStripMenuItem.ShowDropDown();
                numberingToolStripMenuItem.ShowDropDown();

                insertToolStripMenuItem.DropDown.Close();
                numberingToolStripMenuItem.ShowDropDown();
            }
            else
            {
                System.Console.Beep(1000, 70);
                System.Console.Beep(1500, 50);
                System.Console.Beep(500, 50);
                System.Console.Beep(1500, 50);
                System.Console.Beep(1000, 70);
            }
            GC.KeepAlive(this);
        }

        private void richTextASCII_PageChanged(object sender, EventArgs e)
        {
        }

        private void richTextASCII_HScroll(object sender, EventArgs e)
        {
            // Horizontal scrolling moves the page under fixed guide lines, so the form is
            // repainted to redraw them.
            if (Show_Margins_On == true)
            {
                this.Refresh();
            }
        }

        private void richTextASCII_VScroll(object sender, EventArgs e)
        {         
            if (Show_Margins_On == true)
            {
                this.Refresh();
            }
            // Vertical scrolling also hides both hyperlink labels.
            Label_Hyperlink.Visible = false;
            LabelTextHyperlink.Visible = false;

            GC.KeepAlive(this);
        }

        private void marginsONToolStripMenuItem_Click(object sender, EventArgs e)
        {

            if (DisplayMode.FLogo == Module1.DispMode)
            {
                System.Console.Beep(1000, 70);
                System.Console.Beep(1500, 50);
                System.Console.Beep(500, 50);
                System.Console.Beep(1500, 50);
                System.Console.Beep(1000, 70);
                GC.KeepAlive(this);
            }
            else
            {
                // Turning margins on also forces page view, because Show_Page_Margins draws
                // nothing in any other view. Both the control and the form are refreshed so the
                // lines appear at once.
                Show_Margins_On = true;
                richTextASCII.ViewMode = ViewMode.PageView;
                richTextASCII.Refresh();
                this.Refresh();
            }
        }

        private void marginsOFFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DisplayMode.FLogo == Module1.DispMode)
            {
                System.Console.Beep(1000, 70);
                System.Console.Beep(1500, 50);
                System.Console.Beep(500, 50);
                System.Console.Beep(1500, 50);
                System.Console.Beep(1000, 70);
                GC.KeepAlive(this);
            }
            else {
                // Refreshing after clearing the flag removes the lines that were drawn before.
                Show_Margins_On = false;
                richTextASCII.Refresh();
                this.Refresh();
            }
        }

        private void paragraphToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DisplayMode.FLogo == Module1.DispMode)
            {
                System.Console.Beep(1000, 70);
                System.Console.Beep(1500, 50);
                System.Console.Beep(500, 50);
                System.Console.Beep(1500, 50);
                System.Console.Beep(1000, 70);
                GC.KeepAlive(this);
            }
            else
            {
                Forbid_Deactivation_Main();
                // The context menu is closed first, so it is not left open behind the modal
                // paragraph dialog.
                contextMenuStrip1.Close();
                richTextASCII.ParagraphFormatDialog();

                Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;

                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Copies the current section's margins, paper size and orientation into the page setup
        /// dialog before it is shown. Margins are cast to int, which drops any fractional part.
        /// </summary>
        private void pageReadIn()
        {
            pageSetupDialog1.PageSettings.Margins.Left = (int)richTextASCII.Selection.SectionFormat.PageMargins.Left;
            pageSetupDialog1.PageSettings.Margins.Right = (int)richTextASCII.Selection.SectionFormat.PageMargins.Right;
            pageSetupDialog1.PageSettings.Margins.Bottom = (int)richTextASCII.Selection.SectionFormat.PageMargins.Bottom;
            pageSetupDialog1.PageSettings.Margins.Top = (int)richTextASCII.Selection.SectionFormat.PageMargins.Top;

            // RememberPaper is 0 until a page setup has been confirmed. Until then a custom paper
            // named ReadIn is built from the control's page size. Afterwards the remembered paper
            // kind is restored instead. Convert.ToInt16 throws when the width is outside the Int16
            // range.
            if (0 == RememberPaper)
            {
                pageSetupDialog1.PageSettings.PaperSize = new PaperSize("ReadIn", System.Convert.ToInt16(richTextASCII.PageSize.Width), (int)(richTextASCII.PageSize.Height));
            }
            else
            {
                {
                    pageSetupDialog1.PageSettings.PaperSize.RawKind = RememberPaper;
                }
            }
            // The orientation comes from the section format at the selection, not from the
            // control's Landscape property.
            pageSetupDialog1.PageSettings.Landscape = richTextASCII.Selection.SectionFormat.Landscape;

            GC.KeepAlive(this);
        }


        private void pageSetupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DisplayMode.FLogo == Module1.DispMode)
            {
                System.Console.Beep(1000, 70);
                System.Console.Beep(1500, 50);
                System.Console.Beep(500, 50);
                System.Console.Beep(1500, 50);
                System.Console.Beep(1000, 70);
                GC.KeepAlive(this);
            }
            else
            {
                Forbid_Deactivation_Main();
                // While the dialog is open the application and main thread run under
                // MainProgramLangCult. Both branches below restore
                // AvailableCultures[CultureIndex], whether the dialog is confirmed or cancelled.
                System.Windows.Forms.Application.CurrentCulture = RichTextEdi.MainProgramLangCult;
                RichTextEdi.MainThread.CurrentCulture = RichTextEdi.MainProgramLangCult;
                RichTextEdi.MainThread.CurrentUICulture = RichTextEdi.MainProgramLangCult;

                // pageReadIn has to run before ShowDialog so that the dialog opens with the
                // document's current settings.
                pageReadIn();

                if (DialogResult.OK == pageSetupDialog1.ShowDialog(richTextASCII))
                {
                    System.Windows.Forms.Application.CurrentCulture = AvailableCultures[CultureIndex];
                    RichTextEdi.MainThread.CurrentCulture = AvailableCultures[CultureIndex];
                    RichTextEdi.MainThread.CurrentUICulture = AvailableCultures[CultureIndex];
                    // The page size is always stored with the shorter side as width. For example,
                    // paper of 1169 × 827 becomes PageSize(827, 1169). Orientation is carried only
                    // by the Landscape flags set below.
                    richTextASCII.Landscape = false;
                    double paperWidth = pageSetupDialog1.Document.DefaultPageSettings.PaperSize.Width;
                    if (paperWidth > pageSetupDialog1.Document.DefaultPageSettings.PaperSize.Height)
                    {

                        richTextASCII.PageSize = new PageSize(pageSetupDialog1.Document.DefaultPageSettings.PaperSize.Height, pageSetupDialog1.Document.DefaultPageSettings.PaperSize.Width);
                    }
                    else
                    {
                        richTextASCII.PageSize = new PageSize(pageSetupDialog1.Document.DefaultPageSettings.PaperSize.Width, pageSetupDialog1.Document.DefaultPageSettings.PaperSize.Height);
                    }
                    // Saves the chosen paper kind, so the next pageReadIn restores it instead of
                    // building a custom size.
                    RememberPaper = pageSetupDialog1.PageSettings.PaperSize.RawKind;

                    richTextASCII.PageMargins.Left = pageSetupDialog1.PageSettings.Margins.Left;
                    richTextASCII.PageMargins.Right = pageSetupDialog1.PageSettings.Margins.Right;
                    richTextASCII.PageMargins.Bottom = pageSetupDialog1.PageSettings.Margins.Bottom;
                    richTextASCII.PageMargins.Top = pageSetupDialog1.PageSettings.Margins.Top;

                    // The margins are copied to the control first and then applied to the section
                    // at the selection, together with the landscape flag.
                    richTextASCII.Selection.SectionFormat.PageMargins = richTextASCII.PageMargins;
                    bool landscape = pageSetupDialog1.PageSettings.Landscape;
                    richTextASCII.Landscape = landscape;
                    richTextASCII.Selection.SectionFormat.Landscape = landscape;
                }
                else
                {
                    System.Windows.Forms.Application.CurrentCulture = AvailableCultures[CultureIndex];
                    RichTextEdi.MainThread.CurrentCulture = AvailableCultures[CultureIndex];
                    RichTextEdi.MainThread.CurrentUICulture = AvailableCultures[CultureIndex];
                }

                Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;
                GC.KeepAlive(this);
            }
        }
        
        private void rulerBar2_MouseUp(object sender, MouseEventArgs e)
        {
            // Repainting after the mouse is released removes the vertical marker line drawn on
            // MouseDown.
            this.Refresh();
        }

        private void rulerBar1_MouseUp(object sender, MouseEventArgs e)
        {
            // Repainting after the mouse is released removes the horizontal marker line drawn on
            // MouseDown.
            this.Refresh();
        }

        private void RTDateCombobox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when the items are cleared or nothing is selected. Returning
            // early keeps that change from inserting text.
            if (RTDateCombobox.SelectedIndex < 0) return;
            if (DisplayMode.FLogo != Module1.DispMode)
            {
                // The chosen date string replaces the current selection, or is inserted at the
                // caret when nothing is selected.
                richTextASCII.Selection.Text = RTDateCombobox.Items[RTDateCombobox.SelectedIndex].ToString();
            }
            else
            {
                System.Console.Beep(1000, 70);
                System.Console.Beep(1500, 50);
                System.Console.Beep(500, 50);
                System.Console.Beep(1500, 50);
                System.Console.Beep(1000, 70);
            }

            GC.KeepAlive(this);
        }

        private void RTDateCombobox_Click(object sender, EventArgs e)
        {
            DateTime DT = DateTime.Now;
            if (DisplayMode.FLogo != Module1.DispMode)
            {
                Forbid_Deactivation_Main();
                int k;
                // Each click rebuilds the list from the current time, so the entries are always
                // fresh.
                RTDateCombobox.Items.Clear();
                // GetDateTimeFormats returns the current time written in every standard format of
                // the current culture.
                string[] Dates = DT.GetDateTimeFormats();
                int w = 0;

                for (k = 0; k < Dates.Length; k++)
                {
                    RTDateCombobox.Items.Add(Dates[k]);
                    if (w < Dates[k].Length) w = Dates[k].Length;
                }

                // The width is about 7 pixels per character of the longest entry, plus one
                // character. For example, a longest entry of 40 characters gives (40 + 1) × 7 =
                // 287 pixels at a height of 25.
                RTDateCombobox.Size = new Size((w + 1) * 7, 25);

                Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;

            }

            else
            {
                System.Console.Beep(1000, 70);
                System.Console.Beep(1500, 50);
                System.Console.Beep(500, 50);
                System.Console.Beep(1500, 50);
                System.Console.Beep(1000, 70);
            }

            GC.KeepAlive(this);

        }


        private void dateToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            DateTime Datum = DateTime.Now;
            if (DisplayMode.FLogo != Module1.DispMode)
            {
                // The short date follows the thread's current culture, which the page setup
                // handler resets to AvailableCultures[CultureIndex].
                richTextASCII.Selection.Text = Datum.ToShortDateString();
            }
            else
            {
                System.Console.Beep(1000, 70);
                System.Console.Beep(1500, 50);
                System.Console.Beep(500, 50);
                System.Console.Beep(1500, 50);
                System.Console.Beep(1000, 70);
            }

            GC.KeepAlive(this);
        }

        private void dateLongToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            DateTime Datum = DateTime.Now;
            if (DisplayMode.FLogo != Module1.DispMode)
            {
                // The long date replaces the selection, using the current culture's long date
                // pattern.
                richTextASCII.Selection.Text = Datum.ToLongDateString();
            }
            else
            {
                System.Console.Beep(1000, 70);
                System.Console.Beep(1500, 50);
                System.Console.Beep(500, 50);
                System.Console.Beep(1500, 50);
                System.Console.Beep(1000, 70);
            }

            GC.KeepAlive(this);
        }

        private void timeToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            DateTime Zeit = DateTime.Now;
            if (DisplayMode.FLogo != Module1.DispMode)
            {
                // Inserts the current time in the culture's short time pattern.
                richTextASCII.Selection.Text = Zeit.ToShortTimeString();
            }
            else
            {
                System.Console.Beep(1000, 70);
                System.Console.Beep(1500, 50);
                System.Console.Beep(500, 50);
                System.Console.Beep(1500, 50);
                System.Console.Beep(1000, 70);
            }

            GC.KeepAlive(this);
        }

        private void timeLongToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            DateTime Zeit = DateTime.Now;
            if (DisplayMode.FLogo != Module1.DispMode)
            {
                // Inserts the current time in the culture's long time pattern, which includes
                // seconds in most cultures.
                richTextASCII.Selection.Text = Zeit.ToLongTimeString();
            }
            else
            {
                System.Console.Beep(1000, 70);
                System.Console.Beep(1500, 50);
                System.Console.Beep(500, 50);
                System.Console.Beep(1500, 50);
                System.Console.Beep(1000, 70);
            }

            GC.KeepAlive(this);
        }

        private void toolStripComboBox1_Click(object sender, EventArgs e)
        {
            DateTime DT = DateTime.Now;
            if (DisplayMode.FLogo != Module1.DispMode)
            {
                Forbid_Deactivation_Main();
                int k;
                // Same rebuild and width sizing as RTDateCombobox_Click, here for the combo box in
                // the menu.
                toolStripComboBox1.Items.Clear();
                string[] Dates = DT.GetDateTimeFormats();
                int w = 0;

                for (k = 0; k < Dates.Length; k++)
                {
                    toolStripComboBox1.Items.Add(Dates[k]);
                    if (w < Dates[k].Length) w = Dates[k].Length;
                }

                toolStripComboBox1.Size = new Size((w + 1) * 7, 25);

                Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;

            }

            else
            {
                System.Console.Beep(1000, 70);
                System.Console.Beep(1500, 50);
                System.Console.Beep(500, 50);
                System.Console.Beep(1500, 50);
                System.Console.Beep(1000, 70);
            }

            GC.KeepAlive(this);
        }

        private void toolStripComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores the -1 index that occurs when Clear runs in toolStripComboBox1_Click.
            if (toolStripComboBox1.SelectedIndex < 0) return;
            if (DisplayMode.FLogo != Module1.DispMode)
            {
                richTextASCII.Selection.Text = toolStripComboBox1.Items[toolStripComboBox1.SelectedIndex].ToString();
                // After inserting the chosen string, the Insert menu is closed, which also closes
                // this combo box's menu.
                insertToolStripMenuItem.DropDown.Close();
            }
            else
            {
                System.Console.Beep(1000, 70);
                System.Console.Beep(1500, 50);
                System.Console.Beep(500, 50);
                System.Console.Beep(1500, 50);
                System.Console.Beep(1000, 70);
            }

            GC.KeepAlive(this);
        }
        
    }
}
