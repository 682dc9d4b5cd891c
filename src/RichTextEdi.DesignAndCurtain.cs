/*
 * Applies one of nine colour designs to the editor window and its panels, and drives a slider
 * whose behaviour depends on whether a document is open. SetDesign picks six shared colours per
 * design and copies them onto the ruler bars, the status bar, the text control and the settings
 * panels. It then rebuilds the gradient brush RBrush that OnPaint uses. With Module1.DispMode set
 * to FLogo, the slider sweeps a gradient curtain across the text area through drawrect and
 * Refresh, and a long enough drag to the end cycles to the next design. With a document open, the
 * slider instead draws a vertical guide line measured in points, and the unit menu handlers swap
 * between ruler bars and slider, with Adapt_Trackerbar keeping the slider's Maximum matched to its
 * pixel step.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Drawing.Printing;
using TXTextControl;
namespace RichTextEdiN
{
    public partial class RichTextEdi : Form
    {
        #region template
        /// <summary>
        /// DesignToSet selects a design from 1 to 9. Any other value matches no case, so the six
        /// colour fields keep their previous values and are simply reapplied to the controls below.
        /// </summary>
        private void SetDesign(int DesignToSet)
        {
            // The image designs (1, 2 and 6 to 9) set only background images. The contrast designs
            // 3 to 5 clear the images and set BackColor instead. No image design resets BackColor,
            // so a colour left by a contrast design stays as the form's and menu's BackColor under
            // a later image.
            switch (DesignToSet)
            {
                case 1: // Paradiesischer Frühling
                    this.BackgroundImage = WindowBackgroundParadise;
                    menuStrip1.BackgroundImage = WindowMenuParadise;
                    DesignForeColor = Color.DarkGreen;
                    BarsBackgroundColor = Color.YellowGreen;
                    Darkcolor = Color.FromArgb(  102,150,10);
                    Info_Button_BKGColor = Color.FromArgb(230,255,205);
                    GradMiddleColor = Color.FromArgb(204, 229, 152);
                    Info_Button_ActiveColor = Color.Lime;
                    break;
                case 2: // Fröhlich Blau
                    this.BackgroundImage = WindowBackgroundBlue;
                    menuStrip1.BackgroundImage = WindowMenuBlue;
                    DesignForeColor = Color.DarkBlue;
                    BarsBackgroundColor = Color.SkyBlue;
                    Darkcolor = Color.FromArgb(61, 136, 192);
                    Info_Button_BKGColor = Color.FromArgb(192, 255, 255);
                    GradMiddleColor = Color.FromArgb(195, 230, 244);
                    Info_Button_ActiveColor = Color.Aqua;
                    break;
                case 3: // ContrastDark
                    this.BackgroundImage = null;
                    this.BackColor = System.Drawing.Color.Black;
                    menuStrip1.BackgroundImage = null;
                    menuStrip1.BackColor = Color.FromArgb(180, 180, 180);
                    DesignForeColor = System.Drawing.Color.White;
                    BarsBackgroundColor = Color.FromArgb(60, 60, 60);
                    Darkcolor = System.Drawing.Color.Black;
                    Info_Button_BKGColor = Color.FromArgb(130, 130, 130);
                    // Using the bars colour as the middle colour makes the status bar gradient and
                    // the curtain in this design run between only two distinct shades.
                    GradMiddleColor = BarsBackgroundColor;
                    Info_Button_ActiveColor = Color.FromArgb(60,60,60);
                    break;
                case 4: // ContrastLight
                    this.BackgroundImage = null;
                    this.BackColor = System.Drawing.Color.White;
                    menuStrip1.BackgroundImage = null;
                    menuStrip1.BackColor = Color.FromArgb(230, 230, 230);
                    DesignForeColor = System.Drawing.Color.Black;
                    BarsBackgroundColor = Color.FromArgb(195,195,195);
                    Darkcolor = Color.FromArgb(200, 200, 200);
                    Info_Button_BKGColor = Color.FromArgb(240,240,240);
                    GradMiddleColor = BarsBackgroundColor;
                    Info_Button_ActiveColor = Color.FromArgb(215, 215, 215);
                    break;
                case 5: // ContrastYellowBlack
                    this.BackgroundImage = null;
                    this.BackColor = System.Drawing.Color.Gold;
                    menuStrip1.BackgroundImage = null;
                    menuStrip1.BackColor = System.Drawing.Color.Gold;
                    DesignForeColor = System.Drawing.Color.DarkRed;
                    BarsBackgroundColor = System.Drawing.Color.DarkGoldenrod;
                    Darkcolor = BarsBackgroundColor;
                    Info_Button_BKGColor = System.Drawing.Color.Gold;
                    GradMiddleColor = System.Drawing.Color.Gold;
                    Info_Button_ActiveColor = System.Drawing.Color.Yellow;
                    break;
                case 6: // Feuerrot
                    this.BackgroundImage = WindowBackgroundFire;
                    menuStrip1.BackgroundImage = WindowMenuFire;
                    DesignForeColor = Color.DarkRed;
                    BarsBackgroundColor = Color.LightSalmon;
                    Darkcolor = Color.FromArgb(196, 89, 32);
                    Info_Button_BKGColor = Color.FromArgb(255, 224, 192);
                    GradMiddleColor = Color.FromArgb(255,207,188);
                    Info_Button_ActiveColor = Color.Orange;
                    break;
                case 7: // Kitsch rosa
                    // Designs 7 to 9 read their images from the Image property of controls on the
                    // form rather than from image fields.
                    this.BackgroundImage = BMTBKGR_Img_FlP.Image;
                    menuStrip1.BackgroundImage = BMTmenu_Img_FlP.Image;
                    DesignForeColor = Color.Black;
                    BarsBackgroundColor = Color.BlueViolet;
                    Darkcolor = Color.PaleVioletRed;
                    Info_Button_BKGColor = Color.LightPink;
                    GradMiddleColor = Color.LightPink;
                    Info_Button_ActiveColor = Color.LightBlue;
                    break;
                case 8: // Passat blue
                    this.BackgroundImage = BMTBackGrGrBlue.Image;
                    menuStrip1.BackgroundImage = BMTBackGrGrBlue.Image;
                    DesignForeColor = Color.DarkBlue;
                    BarsBackgroundColor = Color.FromArgb(100,160,195);
                    Darkcolor = Color.FromArgb(61,136,192);
                    Info_Button_BKGColor = Color.FromArgb(160,220,255);
                    GradMiddleColor = Color.FromArgb(195,230,244);
                    Info_Button_ActiveColor = Color.FromArgb(200,252,255);
                    break;
                case 9: // Nippon-Gelb
                    this.BackgroundImage = BMTGRYellow.Image;
                    menuStrip1.BackgroundImage = BMTmenuYellow.Image;
                    DesignForeColor = Color.Black;
                    BarsBackgroundColor = Color.Goldenrod;
                    Darkcolor = Color.Goldenrod;
                    Info_Button_BKGColor = Color.LightYellow;
                    GradMiddleColor = BarsBackgroundColor;
                    Info_Button_ActiveColor = Color.PaleGoldenrod;
                    break;
            }
            //Farbänderung
            rulerBar1.DisplayColors.ForeColor = DesignForeColor;
            rulerBar2.DisplayColors.ForeColor = DesignForeColor;
            statusBar1.DisplayColors.ForeColor = DesignForeColor;


            // Giving the ruler bars the same BackColor and GradientBackColor makes their fill flat
            // rather than graded.
            rulerBar1.DisplayColors.BackColor = BarsBackgroundColor;
            rulerBar1.DisplayColors.GradientBackColor = BarsBackgroundColor;
            rulerBar2.DisplayColors.BackColor = BarsBackgroundColor;
            rulerBar2.DisplayColors.GradientBackColor = BarsBackgroundColor;
            statusBar1.BackColor = BarsBackgroundColor;


            richTextASCII.DisplayColors.HeaderFooterLabelColor = BarsBackgroundColor;
            richTextASCII.DisplayColors.HeaderFooterLineColor = BarsBackgroundColor;
            richTextASCII.DisplayColors.LightShadowColor = BarsBackgroundColor;

            statusBar1.DisplayColors.BackColor = BarsBackgroundColor;

            // The status bar gradient runs from Info_Button_BKGColor at the top, through
            // GradMiddleColor, to Darkcolor at the bottom.
            statusBar1.DisplayColors.BackColorBottom = Darkcolor;
            statusBar1.DisplayColors.BackColorMiddle = GradMiddleColor;
            statusBar1.DisplayColors.GradientBackColor = GradMiddleColor;
            statusBar1.DisplayColors.BackColorTop = Info_Button_BKGColor;



            richTextASCII.DisplayColors.DarkShadowColor = Darkcolor;
            Button_Info.FlatAppearance.BorderColor = Darkcolor;

            rulerBar1.DisplayColors.RulerColor = Info_Button_BKGColor;
            rulerBar2.DisplayColors.RulerColor = Info_Button_BKGColor;
            richTextASCII.DisplayColors.DesktopColor = Info_Button_BKGColor;


            // KontrastErmittlung
            int DitherColor = Darkcolor.ToArgb() & 0x00FFFFFF;
            // The mask keeps only the RGB channels of Darkcolor. If the channels sum above 200,
            // the ruler separators become black; otherwise they become white. Design 1's
            // (102,150,10) sums to 262 and gets black, design 4's (200,200,200) sums to 600 and
            // gets black, and design 3's black sums to 0 and gets white.
            if ( ((DitherColor >> 16) & 0xFF) + ((DitherColor >> 8) & 0xFF) + ((DitherColor >> 0) & 0xFF) > 200 )
            {
                rulerBar2.DisplayColors.SeparatorColorLight = Color.Black;
                rulerBar1.DisplayColors.SeparatorColorLight = Color.Black;
            } else
            {
                rulerBar2.DisplayColors.SeparatorColorLight = Color.White;
                rulerBar1.DisplayColors.SeparatorColorLight = Color.White;
            }


            Button_Info.FlatAppearance.MouseDownBackColor = BarsBackgroundColor;
            Button_Info.BackColor = Info_Button_BKGColor;
            Button_Info.FlatAppearance.MouseOverBackColor = Info_Button_ActiveColor;


            // The column width panel and its close button follow the same scheme as the other
            // settings panels below: panel colour as background, design colour as text, bars
            // colour when pressed, dark border and active colour on hover.
            ColumnWidth.BackColor = Info_Button_BKGColor;
            panelColumnwidth.BackColor = Info_Button_BKGColor;
            ColumnWidth.ForeColor = DesignForeColor;
            ColWidthUnit.BackColor = Info_Button_BKGColor;
            ColWidthUnit.ForeColor = DesignForeColor;
            buttonColumnWidthClose.BackColor = Info_Button_BKGColor;
            buttonColumnWidthClose.FlatAppearance.MouseDownBackColor = BarsBackgroundColor;
            buttonColumnWidthClose.FlatAppearance.BorderColor = Darkcolor;
            buttonColumnWidthClose.FlatAppearance.MouseOverBackColor = Info_Button_ActiveColor;



            // The drag-and-drop panel reuses the form image chosen by the switch above, so this
            // line must come after it. For the contrast designs that image is null and only the
            // BackColor shows.
            panel_DragDrop.BackgroundImage = this.BackgroundImage;
            panel_DragDrop.BackColor = Info_Button_BKGColor;


            StatusBar.BackColor = Info_Button_BKGColor;
            StatusBar.ForeColor = DesignForeColor;

            PanelPW.BackColor = Info_Button_BKGColor;
            PanelPW.ForeColor = DesignForeColor;

            labelPanelPW_Length.BackColor = Info_Button_BKGColor;
            labelPanelPW_Length.ForeColor = DesignForeColor;

            labelPWPanelInput.ForeColor = DesignForeColor;
            labelPWPanelInput.BackColor = Info_Button_BKGColor; ;
            buttonPW.BackColor = Info_Button_BKGColor;
            buttonPW.FlatAppearance.MouseDownBackColor = BarsBackgroundColor;
            buttonPW.FlatAppearance.BorderColor = Darkcolor;
            buttonPW.FlatAppearance.MouseOverBackColor = Info_Button_ActiveColor;

            panelPK.BackColor = Info_Button_BKGColor;
            panelPK.ForeColor = DesignForeColor;                    //Digitale ProduktSignatur + PublicKey setzen / Panel
            buttonPK.BackColor = Info_Button_BKGColor;
            buttonPK.FlatAppearance.MouseDownBackColor = BarsBackgroundColor;
            buttonPK.FlatAppearance.BorderColor = Darkcolor;
            buttonPK.FlatAppearance.MouseOverBackColor = Info_Button_ActiveColor;
            labelPK.BackColor = Info_Button_BKGColor;
            labelPK.ForeColor = DesignForeColor;

            PanelTemplate.BackColor = Info_Button_BKGColor;
            PanelTemplate.ForeColor = DesignForeColor;
            buttonTemplate.BackColor = Info_Button_BKGColor;
            buttonTemplate.FlatAppearance.MouseDownBackColor = BarsBackgroundColor;
            buttonTemplate.FlatAppearance.BorderColor = Darkcolor;
            buttonTemplate.FlatAppearance.MouseOverBackColor = Info_Button_ActiveColor;
            labelTemplate.BackColor = Info_Button_BKGColor;
            labelTemplate.ForeColor = DesignForeColor;
            labelTemplate2.BackColor = Info_Button_BKGColor;
            labelTemplate2.ForeColor = DesignForeColor;

            SaveImageLabelCompression.BackColor = Info_Button_BKGColor;
            SaveImageLabelCompression.ForeColor = DesignForeColor;

            SaveImageLabelResolution.BackColor = Info_Button_BKGColor;
            SaveImageLabelResolution.ForeColor = DesignForeColor;

            SaveImageLabelTitle.BackColor = Info_Button_BKGColor;
            SaveImageLabelTitle.ForeColor = DesignForeColor;

            SaveImageLabelUnitDPI.BackColor = Info_Button_BKGColor;
            SaveImageLabelUnitDPI.ForeColor = DesignForeColor;

            SaveImageLabelUnitPRC.BackColor = Info_Button_BKGColor;
            SaveImageLabelUnitPRC.ForeColor = DesignForeColor;

            SaveImagePanel.BackColor = Info_Button_BKGColor;
            SaveImagePanel.ForeColor = DesignForeColor;

            buttonSaveImageSettings.BackColor = Info_Button_BKGColor;
            buttonSaveImageSettings.FlatAppearance.MouseDownBackColor = BarsBackgroundColor;
            buttonSaveImageSettings.FlatAppearance.BorderColor = Darkcolor;
            buttonSaveImageSettings.FlatAppearance.MouseOverBackColor = Info_Button_ActiveColor;

            panelPagNr.BackColor = Info_Button_BKGColor;
            buttonPagNr.BackColor = Info_Button_BKGColor;
            // buttonPagNr copies Button_Info's pressed and border colours rather than the fields,
            // so these lines must stay after Button_Info is coloured above.
            buttonPagNr.FlatAppearance.MouseDownBackColor = Button_Info.FlatAppearance.MouseDownBackColor;
            buttonPagNr.FlatAppearance.BorderColor = Button_Info.FlatAppearance.BorderColor;
            buttonPagNr.FlatAppearance.MouseOverBackColor = Info_Button_ActiveColor;
            button_CancelPagNum.BackColor = Info_Button_BKGColor;

            panelRenameTG.ForeColor = DesignForeColor;
            panelRenameTG.BackColor = Info_Button_BKGColor;
            buttonRenameTG.BackColor = Info_Button_BKGColor;
            buttonRenameTG.FlatAppearance.MouseDownBackColor = BarsBackgroundColor;
            buttonRenameTG.FlatAppearance.BorderColor = Darkcolor;
            buttonRenameTG.FlatAppearance.MouseOverBackColor = Info_Button_ActiveColor;
            labelRenameTG.BackColor = Info_Button_BKGColor;
            labelRenameTG.ForeColor = DesignForeColor;

            panelFieldName.ForeColor = DesignForeColor;
            panelFieldName.BackColor = Info_Button_BKGColor;
            buttonFieldName.BackColor = Info_Button_BKGColor;
            buttonFieldName.FlatAppearance.MouseDownBackColor = BarsBackgroundColor;
            buttonFieldName.FlatAppearance.BorderColor = Darkcolor;
            buttonFieldName.FlatAppearance.MouseOverBackColor = Info_Button_ActiveColor;
            labelFieldName.BackColor = Info_Button_BKGColor;
            labelFieldName.ForeColor = DesignForeColor;

            sidebar1.BackColor = Info_Button_BKGColor;
            sidebar2.BackColor = Info_Button_BKGColor;
            sidebar3.BackColor = Info_Button_BKGColor;

            // The page navigation buttons take the bars colour rather than the panel colour used
            // by the panels.
            nextbut.BackColor = BarsBackgroundColor;
            nextbut.ForeColor = DesignForeColor;
            prevbut.BackColor = BarsBackgroundColor;
            prevbut.ForeColor = DesignForeColor;

            panelHyperlink.BackColor = Info_Button_BKGColor;

            // AboutPanel receives only the panel colour and the text colour.
            AboutPanel.Set_Colors(Info_Button_BKGColor, DesignForeColor);


            ShowBarLangToolStripMenuItem.BackColor = BarsBackgroundColor;
            ShowBarLangToolStripMenuItem.ForeColor = DesignForeColor;

            CheckBoxTemplate.BackColor = Info_Button_BKGColor;
            CheckBoxTemplate.ForeColor = DesignForeColor;

            PanelTemplate.BackColor = Info_Button_BKGColor;
            PanelTemplate.ForeColor = DesignForeColor;
            // Any exception while reaching AboutPanel_Startup's text box is swallowed, so the
            // brush below is still rebuilt.
            try
            {
                AboutPanel_Startup.richTextBox1.BackColor = Info_Button_BKGColor;
                AboutPanel_Startup.richTextBox1.ForeColor = DesignForeColor;
            }
            catch (Exception) { }
            // The curtain is drawn in the design's colours.
            RBrush?.Dispose();
            // The gradient is laid over richTextASCII.Bounds as they are at this call, running
            // from Darkcolor at the left to GradMiddleColor at the right. Since drawrect starts at
            // the text control's location, a partly opened curtain shows the left part of this
            // gradient.
            RBrush = new LinearGradientBrush(richTextASCII.Bounds, Darkcolor, GradMiddleColor, LinearGradientMode.Horizontal);
        }
        #endregion

        #region TRACKBARE
        /// <summary>
        /// Runs on every Value change, whether it comes from the user, from trackBar1_MouseDown or
        /// from code. In FLogo mode it widens or narrows the curtain rectangle and may switch the
        /// design; otherwise it draws a vertical guide line over the text control.
        /// </summary>
        private void trackBar1_ValueChanged(object sender, EventArgs e)
        {
            // SetTrackerbar marks a Value change made by code. It swallows exactly one
            // ValueChanged and clears itself, as used at the design switch below before Value is
            // reset to 0.
            if (SetTrackerbar)
            {
                SetTrackerbar = false;
                return;
            }
            Int32 pos;
            if (Module1.DispMode == DisplayMode.FLogo)
            {
                if (trackBar1.Value == trackBar1.Maximum)
                {
                    // Cortina_Counter counts slider events since MouseDown set it to 1. Reaching
                    // Maximum switches the design only after more than six events, so one click at
                    // the far end does not.
                    if (Cortina_Counter > 6)
                    {                        
                        // Designs cycle 1 through 9: after 9 the increment reaches 10 and wraps
                        // back to 1.
                        if (++MW_Design >= 10) MW_Design = 1;
                        Cortina_Counter = 0;
                        SetDesign(MW_Design);
                        TRBPen?.Dispose();
                        // TRBPen, the pen for the guide line in document mode, is rebuilt in the
                        // new Darkcolor.
                        TRBPen = new Pen(Darkcolor, 1.4f);
                        // The flag is raised before Value is reset so the resulting ValueChanged
                        // returns at once instead of redrawing the curtain.
                        SetTrackerbar = true;
                        trackBar1.Value = 0;
                        Tracker_Info.Visible = false;
                        // A zero-width drawrect removes the curtain, and Refresh repaints the form
                        // in the new design.
                        drawrect = new Rectangle(richTextASCII.Location.X, richTextASCII.Location.Y, 0, richTextASCII.Height);
                        Refresh(); return;
                    }
                }
                
                Int32 TRB_wohin;
                //Cursor
                int TrackerRange = trackBar1.Width - 16;
                // At Maximum the curtain ends 7 px short of the slider width. Below it, the value
                // is scaled over TrackerRange (the slider width less 16 px of thumb margin) and
                // shifted by 3 px. Example: width 216 gives a range of 200; with Maximum 42 and
                // Value 21, 21 * 200.5 / 42 = 100.25, rounded to 100, plus 3 = 103.
                if (trackBar1.Value == trackBar1.Maximum) TRB_wohin = trackBar1.Width-7;
                else
                {
                    double xpos = ((double)trackBar1.Value * (TrackerRange + 0.5));
                    TRB_wohin = (int)Math.Round(xpos / (double)trackBar1.Maximum, MidpointRounding.AwayFromZero) + 3;

                    //Cortinafarbbalken
                    if (Control.MousePosition.X < Module1.LastMouseX) Cortina_Counter -= 1; else Cortina_Counter +=1;
                    // The counter has just moved down or up by one according to the mouse
                    // direction against Module1.LastMouseX, and it is clamped at 0 here. With the
                    // extra increment after Refresh below, a rightward drag gains two per event
                    // and a leftward drag gains none.
                    if (Cortina_Counter < 0) Cortina_Counter = 0;
                    Module1.LastMouseX =Control.MousePosition.X;

                    // Value 0 closes the curtain fully instead of leaving the 3 px offset.
                    TRB_wohin = (trackBar1.Value != 0) ? TRB_wohin : 0;
                }
                // OnPaint fills drawrect with RBrush, so the Refresh makes the new width visible
                // at once.
                drawrect = new Rectangle(richTextASCII.Location.X, richTextASCII.Location.Y, TRB_wohin, richTextASCII.Height);
                Refresh(); Cortina_Counter += 1;

                //Trackerinfo
                if (TRB_wohin < TrackerRange/3)
                {
                    // Within the first third of the range only the teaser text shows; beyond it, a
                    // hint about dragging to the end is appended.
                    Tracker_Info.Text = " ~ Am Spielen? ~ ";
                } else
                {
                    Tracker_Info.Text = " ~ Am Spielen? ~ " + "Bis Ende ziehen: Wechselt Design! ";
                }

                // Below 3 px the info label is neither moved nor made visible.
                if (TRB_wohin > 2)
                {
                    //Trackerinfo-Position
                    Tracker_Info.Width = Tracker_Info.Text.Length * 5 + 6;
                    // Label width is estimated at 5 px per character plus 6. The mouse's screen X
                    // less the form's Location is compared with a point three quarters of the way
                    // across the text control. Past that point, the label is placed its own width
                    // plus 20 px to the left of the cursor; otherwise it is placed at the cursor.
                    // In both cases it sits 10 px above the cursor.
                    if (Control.MousePosition.X - Location.X > (richTextASCII.Location.X + (richTextASCII.Width * 3 / 4)))
                    {
                        Tracker_Info.Location = new Point((Control.MousePosition.X + (-20 - Location.X - Tracker_Info.Width)), (Control.MousePosition.Y + (-10 - Location.Y)));
                    }
                    else
                    {
                        Tracker_Info.Location = new Point((Control.MousePosition.X - Location.X + 0), (Control.MousePosition.Y + (-10 - Location.Y)));
                    }
                    Tracker_Info.Visible = true; Tracker_Info.BringToFront();
                }
            }
            else
            {
                // With a document open each step is TRB_resolution pixels, offset by 7 pixels for
                // the thumb margin.
                Int32 TRB_wohin = trackBar1.Value * (Int32)TRB_resolution + 7;
                // With a document open, each slider step is TRB_resolution pixels plus a 7 px
                // offset. At zoom 100 the step is 5, so Value 12 puts the line at x = 67. LineUp
                // stores that x with y 0.
                LineUp = new PointF((Single)TRB_wohin, (Single)0);
                richTextASCII.Refresh(); //Pagebreaks-Striche "löschen"                
                // The line spans the full height of the text control and is drawn after the
                // Refresh above, so the line from the previous event is gone first.
                Point PT1 = new Point(TRB_wohin, richTextASCII.Height);
                Point PT2 = new Point(TRB_wohin, 0);
                graf.DrawLine(TRBPen, PT2, PT1);
                // 200 / 40 is integer division and gives 5, so each step reads as 5 points: Value
                // 12 shows 60 Punkte.
                pos = (Int32)(trackBar1.Value * (Int16)(200 / 40));
                Tracker_Info.Text = ((double)pos).ToString() + " Punkte";
                Tracker_Info.Width = Tracker_Info.Text.Length * 5 + 6;
                if (Control.MousePosition.X - Location.X > (richTextASCII.Location.X + (richTextASCII.Width * 3 / 4)))
                {
                    Tracker_Info.Location = new Point((Control.MousePosition.X + (-20 - Location.X - Tracker_Info.Width)), (Control.MousePosition.Y + (-10 - Location.Y)));
                }
                else
                {
                    Tracker_Info.Location = new Point((Control.MousePosition.X - Location.X + 0), (Control.MousePosition.Y + (-10 - Location.Y)));
                }
                Tracker_Info.Visible = true; Tracker_Info.BringToFront();
            }
        }
        
        /// <summary>
        /// Besides the normal painting, this repaints either the page margins or the curtain on
        /// every Refresh, since the curtain exists only as drawrect.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Any exception during painting is swallowed, which also skips the undo and redo
            // checks for that paint.
            try
            {
                base.OnPaint(e);
                // With no document open, or before a file is loaded, the slider's bar rectangle is
                // painted instead of the page margins.
                if (Module1.DispMode != DisplayMode.FLogo && FileLoaded)
                {
                    Show_Page_Margins();
                }
                else
                {
                    // RBrush comes from SetDesign, so the curtain always uses the current design's
                    // colours.
                    e.Graphics.FillRectangle(RBrush, drawrect);
                }


                // These checks only ever enable the undo and redo entries; nothing here disables
                // them.
                if (richTextASCII.CanUndo) { toolStripButtonUndo.Enabled = true; undoToolStripMenuItem.Enabled = true; }
                if (richTextASCII.CanRedo) { toolStripButtonRedo.Enabled = true; redoToolStripMenuItem.Enabled = true; }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Releasing the slider enables and starts Timer_Trackbar.
        /// </summary>
        private void trackBar1_MouseUp(object sender, MouseEventArgs e)
        {
            Timer_Trackbar.Enabled = true;
            Timer_Trackbar.Start();
        }

        /// <summary>
        /// Maps the click's x position to the nearest slider step and applies it, so a click jumps
        /// straight to that step.
        /// </summary>
        private void trackBar1_MouseDown(object sender, MouseEventArgs e)
        {
            // Resetting the counter means a new drag must pass more than six events before
            // reaching Maximum can switch the design.
            Cortina_Counter = 1;
            Int32 pos;            
            // x is measured from the start of the track: 9 px of thumb margin plus TextBarDiff,
            // less half a pixel.
            double X_minus_Location = (double)e.X + (-9 - TextBarDiff) - 0.5;
            double Teiler;
            // The step in pixels. With no document open it is the track span divided by Maximum;
            // otherwise it is TRB_resolution.
            Teiler = ((Module1.DispMode == DisplayMode.FLogo) ? (double)(trackBar1.Width - 16 + 0.5) / (double)trackBar1.Maximum : TRB_resolution);                     
            // A first estimate scales x over the track span, and the remainder after pos steps of
            // Teiler is then checked. Example in FLogo mode with width 216, Maximum 42,
            // TextBarDiff 0 and e.X 110: x is 100.5, div is 4221 / 200.5 = 21.05, so pos is 21;
            // Teiler is 4.774 and the remainder is 0.25, so pos stays 21.
            double Faktor = ((double)trackBar1.Maximum * X_minus_Location);
            double div = (Faktor / ((double)trackBar1.Width - 16 + 0.5));
            pos = (int)Math.Round(div, MidpointRounding.AwayFromZero);  // der abgerundete Marker-Wert
            X_minus_Location = X_minus_Location - pos * Teiler;

            // At most one step of correction is applied. With a document open, Teiler is
            // TRB_resolution, so the remainder measures the first estimate against the real pixel
            // step.
            if ( X_minus_Location >= Teiler * 0.5) pos += 1;
            else if  (X_minus_Location < -Teiler * 0.5) pos += -1;

            // Clamping keeps pos inside the TrackBar's range, because assigning a Value outside
            // Minimum and Maximum throws.
            if (pos <= 0) pos = 0;
            else if (pos >= trackBar1.Maximum) pos = trackBar1.Maximum;

            // The flag is cleared so the change is handled as a user move. Assigning an unchanged
            // Value raises no ValueChanged, so the handler is called directly; it never reads its
            // EventArgs, so null is passed.
            SetTrackerbar = false;
            if (pos == trackBar1.Value) trackBar1_ValueChanged(sender, null);
            else trackBar1.Value = pos;            
        }

        /// <summary>
        /// While the slider stands in for the rulers with a document open, the step is recomputed
        /// from the zoom: ZoomFactor 100 gives 5 px and 150 gives 7.5 px. Maximum is then refitted
        /// to the new width.
        /// </summary>
        private void trackBar1_SizeChanged(object sender, EventArgs e)
        {
            if (!rulerBar2.Visible && Module1.DispMode != DisplayMode.FLogo) TRB_resolution = (double)richTextASCII.ZoomFactor * 5 / (double)100;
            Adapt_Trackerbar();
        }
        #endregion

        #region Ascii-Display
        /// <summary>
        /// Switches the measuring display to inches: the ruler bars replace the slider, and
        /// TRB_resolution is set to 20 with Maximum refitted.
        /// </summary>
        private void inchToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Module1.DispMode != DisplayMode.FLogo)
            {
                try { 
                    TRB_resolution = 20;
                    Adapt_Trackerbar();                    
                    // The ruler units and SetPageUnit are set while MainProgramLangCult is the
                    // culture of the application and of MainThread. Afterwards the culture
                    // selected by CultureIndex is restored on both.
                    System.Windows.Forms.Application.CurrentCulture = MainProgramLangCult;
                    MainThread.CurrentCulture = MainProgramLangCult;
                    MainThread.CurrentUICulture = MainProgramLangCult;
                    rulerBar2.Visible = true;
                    trackBar1.Visible = false;

                    rulerBar2.ScaleUnit = TXTextControl.RulerBarScaleUnit.Inch;
                    rulerBar1.ScaleUnit = TXTextControl.RulerBarScaleUnit.Inch;
                    SetPageUnit = TXTextControl.MeasuringUnit.Inch;
                    rulerBar1.Visible = true;
                    System.Windows.Forms.Application.CurrentCulture = AvailableCultures[CultureIndex];
                    MainThread.CurrentCulture = AvailableCultures[CultureIndex];
                    MainThread.CurrentUICulture = AvailableCultures[CultureIndex];
                    // Clears any point reading left on the info label from the slider.
                    Tracker_Info.Text = "";
                }
                catch(ArgumentException) { }
            }
            else
            {
                // With no document open unit changes are refused, and the beep sequence signals this.
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            }
        }
        /// <summary>
        /// Same steps as the inch handler, with centimetres as the ruler unit and the page unit.
        /// </summary>
        private void centimeterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Module1.DispMode != DisplayMode.FLogo)
            {
                try
                {
                    TRB_resolution = 20;
                    Adapt_Trackerbar();
                    System.Windows.Forms.Application.CurrentCulture = MainProgramLangCult;
                    MainThread.CurrentCulture = MainProgramLangCult;
                    MainThread.CurrentUICulture = MainProgramLangCult;
                    rulerBar2.Visible = true;
                    trackBar1.Visible = false;

                    rulerBar2.ScaleUnit = TXTextControl.RulerBarScaleUnit.Centimeter;
                    rulerBar1.ScaleUnit = TXTextControl.RulerBarScaleUnit.Centimeter;
                    SetPageUnit = TXTextControl.MeasuringUnit.Centimeter;
                    rulerBar1.Visible = true;
                    System.Windows.Forms.Application.CurrentCulture = AvailableCultures[CultureIndex];
                    MainThread.CurrentCulture = AvailableCultures[CultureIndex];
                    MainThread.CurrentUICulture = AvailableCultures[CultureIndex];
                    Tracker_Info.Text = "";
                }
                catch (ArgumentException) { }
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
        /// <summary>
        /// Fits trackBar1.Maximum so that Maximum steps of TRB_resolution pixels span the track,
        /// rounding halves up and never going below 42. A width of 16 px or less leaves Maximum
        /// unchanged. Width 416 with step 5 gives 400.5 / 5 = 80.1, so Maximum is 80; width 216
        /// with step 20 gives 10.025, which is raised to the minimum of 42.
        /// </summary>
        private void Adapt_Trackerbar()
        {
            double TB_Maxi;
            if (trackBar1.Width - 16 + 0.5 <= 0.5) return;
            TB_Maxi = ((double)trackBar1.Width - 16 + 0.5) / (double)TRB_resolution;
            trackBar1.Maximum = (int)Math.Floor(TB_Maxi);
            // Floor plus this check rounds halves up: 40.5 becomes 41, while 40.1 stays 40.
            if (trackBar1.Maximum + 0.5 <= TB_Maxi) trackBar1.Maximum += 1;

            if (trackBar1.Maximum < 42) trackBar1.Maximum = 42;
        }
        /// <summary>
        /// Switches to point display: the slider replaces both ruler bars, the page unit becomes
        /// twips, and margins are turned off through the margins-off handler with the same
        /// arguments.
        /// </summary>
        private void pointsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Module1.DispMode != DisplayMode.FLogo)
            {
                try
                {
                    // The step follows the zoom as in trackBar1_SizeChanged, so points on the
                    // slider track the zoomed text.
                    TRB_resolution = (double)richTextASCII.ZoomFactor * 5 / (double)100;
                    Adapt_Trackerbar();
                    rulerBar2.Visible = false;
                    rulerBar1.Visible = false;
                    trackBar1.Visible = true;
                    SetPageUnit = TXTextControl.MeasuringUnit.Twips;
                    marginsOFFToolStripMenuItem_Click(sender, e);
                }
                catch (ArgumentException) { }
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
        #endregion
    }
}
