using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using TXTextControl;
using TXTextControl.Windows.Forms;

namespace RichTextEdiN
{
	public partial class RichTextEdi : System.Windows.Forms.Form
	{
		/// <summary>
		/// Right-aligns the paragraphs in the selection and records TextOrientation.Right in
		/// Module1.TBTextAlign. It then checks only the Right menu item and gives only the right
		/// toolbar button its checked image, so the menu and toolbar show the same single active
		/// alignment.
		/// </summary>
		private void rightToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			// With no document open (FLogo) no formatting is applied; the five-tone beep below is the only
			// feedback. The same pattern guards every formatting handler in this file.
			if (Module1.DispMode != DisplayMode.FLogo) {
				richTextASCII.Selection.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Right;
				Module1.TBTextAlign = TextOrientation.Right;
				leftToolStripMenuItem.Checked = false;
				rightToolStripMenuItem.Checked = true;
				centerToolStripMenuItem.Checked = false;
				justifyToolStripMenuItem.Checked = false;

				AlignJustifyButton.Image = JustifyUnChecked;
				AlignCenterButton.Image = MiddleUnChecked;
				AlignRightButton.Image = RightChecked;
				AlignLeft.Image = LeftUnChecked;
			}
			else {
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
			}
			// GC.KeepAlive(this) keeps the form reachable up to this point and has no other effect
			// on the result.
			GC.KeepAlive(this);
		}
		/// <summary>
		/// The preset colour handlers only assign the two colour fields and leave the mode check to
		/// SetTextAndRichBoxColors. The fields therefore change even when no document is open, and
		/// the next successful call applies them.
		/// </summary>
		private void blackOnWhiteToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			TBForeColor = Color.FromKnownColor(KnownColor.Black);
			TBBackColor = Color.FromKnownColor(KnownColor.White);
			SetTextAndRichBoxColors();
		}

		private void yellowOnBlackToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			TBForeColor = Color.FromKnownColor(KnownColor.Yellow);
			TBBackColor = Color.FromKnownColor(KnownColor.Black);
			SetTextAndRichBoxColors();
		}

		private void blueOnWhiteToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			TBForeColor = Color.FromKnownColor(KnownColor.Blue);
			TBBackColor = Color.FromKnownColor(KnownColor.White);
			SetTextAndRichBoxColors();
		}

		private void oliveToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			TBForeColor = Color.FromKnownColor(KnownColor.DarkOliveGreen);
			TBBackColor = Color.FromKnownColor(KnownColor.LemonChiffon);
			SetTextAndRichBoxColors();
		}

		/// <summary>
		/// Applies TBForeColor and TBBackColor to the current selection, then sets the selection
		/// length to 0 so no text stays selected afterwards. StartUpTimer_Tick also calls this once
		/// a command-line file has opened.
		/// </summary>
		private void SetTextAndRichBoxColors()
		{
			if (Module1.DispMode != DisplayMode.FLogo) {
				richTextASCII.Selection.ForeColor = TBForeColor;
				richTextASCII.Selection.TextBackColor = TBBackColor;
				richTextASCII.Selection.Length = 0;
			}
			else {
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Clears bold, italic and strikeout on the selection and resets RichTFontStyle to Regular.
		/// The selection's underline is set to AutomaticColor, which the font-dialog handler treats
		/// as no underline, while the input format gets the stored UnderlineStyleSet for text typed
		/// next.
		/// </summary>
		private void regularToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{

			if (Module1.DispMode != DisplayMode.FLogo) {
				RichTFontStyle = FontStyle.Regular;
				richTextASCII.Selection.Bold = false;
				richTextASCII.Selection.Italic = false;
				richTextASCII.Selection.Strikeout = false;
				richTextASCII.InputFormat.UnderlineStyle = UnderlineStyleSet;
				richTextASCII.Selection.Underline = FontUnderlineStyle.AutomaticColor;
			}
			else {
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
			}
			GC.KeepAlive(this);
		}

		private void boldToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			if (Module1.DispMode != DisplayMode.FLogo) {
				// The Bold bit is added only when it is not already set, because adding it twice
				// would carry into the next bit. Example: Regular (0) becomes 1, and a second
				// click finds bit 1 set and leaves 1 instead of producing 2 (Italic). Selection
				// and InputFormat are both set, so existing and newly typed text are bold.
				if (0 == (Convert.ToInt32(RichTFontStyle) & Convert.ToInt32(FontStyle.Bold)))
					RichTFontStyle += Convert.ToInt32(FontStyle.Bold);
				richTextASCII.Selection.Bold = true;
				richTextASCII.InputFormat.Bold = true;
			}
			else {
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
			}
			GC.KeepAlive(this);
		}
		private void italicToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			if (Module1.DispMode != DisplayMode.FLogo) {
				// Same guard for the Italic bit (2): Regular 0 becomes 2, and Bold 1 becomes 3.
				if (0 == (Convert.ToInt32(RichTFontStyle) & Convert.ToInt32(FontStyle.Italic)))
					RichTFontStyle += Convert.ToInt32(FontStyle.Italic);
				richTextASCII.Selection.Italic = true;
				richTextASCII.InputFormat.Italic = true;
			}
			else {
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
			}
			GC.KeepAlive(this);
		}
		/// <summary>
		/// Runs the italic and bold steps in turn, each with its own bit test. From Regular the
		/// style becomes 3, from Bold only Italic is added (1 to 3), and from 3 nothing changes.
		/// </summary>
		private void boldItalicToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			if (Module1.DispMode != DisplayMode.FLogo) {
				if (0 == (Convert.ToInt32(RichTFontStyle) & Convert.ToInt32(FontStyle.Italic)))
					RichTFontStyle += Convert.ToInt32(FontStyle.Italic);
				richTextASCII.Selection.Italic = true;
				richTextASCII.InputFormat.Italic = true;
				if (0 == (Convert.ToInt32(RichTFontStyle) & Convert.ToInt32(FontStyle.Bold)))
					RichTFontStyle += Convert.ToInt32(FontStyle.Bold);
				richTextASCII.Selection.Bold = true;
				richTextASCII.InputFormat.Bold = true;
			}
			else {
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
			}
			GC.KeepAlive(this);
		}
		/// <summary>
		/// Each font-family handler stores the family name in RTFontFamily and applies it to the
		/// selection. The four handlers differ only in the name string.
		/// </summary>
		private void MSSansSerifToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{

			if (Module1.DispMode != DisplayMode.FLogo) {
				string ActFontFamily = "Microsoft Sans Serif";
				RTFontFamily = ActFontFamily;
				richTextASCII.Selection.FontName = ActFontFamily;
			}
			else {
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
			}
			GC.KeepAlive(this);
		}

		private void arialBlackToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			if (Module1.DispMode != DisplayMode.FLogo) {
				string ActFontFamily = "Arial Black";
				RTFontFamily = ActFontFamily;
				richTextASCII.Selection.FontName = ActFontFamily;
			}
			else {
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
			}
			GC.KeepAlive(this);
		}
		private void courierNewToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{

			if (Module1.DispMode != DisplayMode.FLogo) {
				string ActFontFamily = "Courier New";
				RTFontFamily = ActFontFamily;
				richTextASCII.Selection.FontName = ActFontFamily;
			}
			else {
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
			}
			GC.KeepAlive(this);
		}
		private void timesNewRomanToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{

			if (Module1.DispMode != DisplayMode.FLogo) {
				string ActFontFamily = "Times New Roman";
				RTFontFamily = ActFontFamily;
				richTextASCII.Selection.FontName = ActFontFamily;
			}
			else {
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
			}
			GC.KeepAlive(this);
		}
		/// <summary>
		/// The size presets (6.5, 10.25, 14 and 16) write the new size into RTFontSize before
		/// calling ChangeFontSizeRTF. If that call returns false, the saved previous size is
		/// restored; if it returns true, TextFontFamSizeDropDownAct is set. Example: at 10.25,
		/// choosing this item sets 6.5, and a false result puts 10.25 back.
		/// </summary>
		private void smallToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			if (Module1.DispMode != DisplayMode.FLogo) {
				float InitialHeight = RTFontSize;
				RTFontSize = 6.5f;
				if (!ChangeFontSizeRTF(6.5f))
					RTFontSize = InitialHeight;
				else
					TextFontFamSizeDropDownAct = true;
			}
			else {
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
			}
			GC.KeepAlive(this);
		}
		private void normalToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			if (Module1.DispMode != DisplayMode.FLogo) {
				float InitialHeight = RTFontSize;
				RTFontSize = 10.25f;
				if (!ChangeFontSizeRTF(10.25f))
					RTFontSize = InitialHeight;
				else
					TextFontFamSizeDropDownAct = true;
			}
			else {
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
			}
			GC.KeepAlive(this);
		}
		private void tallToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			if (Module1.DispMode != DisplayMode.FLogo) {
				float InitialHeight;
				InitialHeight = RTFontSize;
				RTFontSize = 14f;
				if (!ChangeFontSizeRTF(14))
					RTFontSize = InitialHeight;
				else
					TextFontFamSizeDropDownAct = true;
			}
			else {
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
			}
			GC.KeepAlive(this);
		}
		private void biggestToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			if (Module1.DispMode != DisplayMode.FLogo) {
				float InitialHeight;
				InitialHeight = RTFontSize;
				RTFontSize = 16f;
				if (!ChangeFontSizeRTF(16))
					RTFontSize = InitialHeight;
				else
					TextFontFamSizeDropDownAct = true;
			}
			else {
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
			}
			GC.KeepAlive(this);
		}


		/// <summary>
		/// Each window move starts PosChangedTimer if needed and resets PosChangedCounter to 0. The
		/// counter therefore counts from the latest move, not the first.
		/// </summary>
		private void MainWin_LocationChanged(System.Object sender, System.EventArgs e)
		{
			if (PosChangedTimer.Enabled == false)
				PosChangedTimer.Enabled = true;
			PosChangedTimer.Start();
			PosChangedCounter = 0;
		}

		/// <summary>
		/// The timer is stopped on its first tick, so this runs once, and the form is shown before
		/// any file work. A FileNameString longer than three characters counts as a command-line
		/// file, so the editor is started and the file opened directly.
		/// </summary>
		private void StartUpTimer_Tick(System.Object sender, EventArgs e)
		{


			StartUpTimer.Stop();
			StartUpTimer.Enabled = false;

			Show();
			if (FileNameString.Length > 3) {
				StartRichTextEditor();
				bool opened = OpenFileDirect(FileNameString);
				// On failure only a warning naming the file is shown. On success the save prompt
				// is cleared, colours and font-size controls are initialised, and undo starts from
				// an empty history.
				if (!opened) {
					string caption = " * Datei nicht gefunden * ";
					MessageBox.Show(this, "Kommandozeile sagt -> Öffne Datei: " + FileNameString + caption + " oder System Fehler!", caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else {
					AskSaveFile = false;
					SetTextAndRichBoxColors();
					Initialize_FontSize_Controls();
					// Just clearing the undo buffer once after startup toolbar is set - no new empty document undo ...
					richTextASCII.ClearUndo();
					richTextASCII.AllowUndo = true;
					buttonBarStyles.Enabled = true;
				}
				// FirstStart ends up false whenever a name was given, whether or not it opened,
				// and true only when no name was given.
				FirstStart = false;
			}
			else {
				FirstStart = true;
			}

		}
		/// <summary>
		/// Restores the window from the tray. It hides the tray icon, stops the icon-correction
		/// timer and timer1, sets full opacity, and re-enables deactivation unless
		/// DisableDeactivation is set. It then shows, focuses and activates the form, and focuses
		/// the text control if that control is visible.
		/// </summary>
		private void notifyIcon2_BalloonTipClicked(System.Object sender, System.EventArgs e)
		{
			notifyIcon2.Visible = false;
			DisableIconCorTimer();
			this.Opacity = 1.0;

			if (timer1.Enabled == true) {
				timer1.Stop();
				timer1.Enabled = false;
			}
			this.Opacity = 1.0;

			notifyIcon2.Visible = false;
			this.ResizeRedraw = true;
			Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;
			Show();
			this.Focus();
			this.Activate();

			if (richTextASCII.Visible)
				richTextASCII.Focus();

			GC.KeepAlive(this);
		}

        /// <summary>
        /// A single click shows the balloon tip for 2000 ms and starts ShowIconCorrectTime with its
        /// counter at 0, so ShowIconCorrectTime_Tick counts from this moment.
        /// </summary>
        private void notifyIcon2_Click(System.Object sender, System.EventArgs e)
        {
            notifyIcon2.ShowBalloonTip(2000);
            ShowIconCorrectTime.Enabled = true;
            ShowIconCorrectTime.Start();
            ShowIconCorrectionTimer = 0;
        }
        private void notifyIcon2_BalloonTipShown(System.Object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Runs the same restore sequence as clicking the balloon tip.
		/// </summary>
		private void notifyIcon2_DoubleClick(System.Object sender, System.EventArgs e)
		{
			notifyIcon2.Visible = false;
			DisableIconCorTimer();
			this.Opacity = 1.0;

			if (timer1.Enabled == true) {
				timer1.Stop();
				timer1.Enabled = false;
			}
			this.Opacity = 1.0;

			notifyIcon2.Visible = false;
			this.ResizeRedraw = true;
			Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;
			Show();
			this.Focus();
			this.Activate();

			if (richTextASCII.Visible)
				richTextASCII.Focus();

			GC.KeepAlive(this);
		}

		/// <summary>
		/// Closing the balloon stops the correction timer and zeroes its counter, so the icon is
		/// not hidden and shown again later.
		/// </summary>
		private void notifyIcon2_BalloonTipClosed(System.Object sender, System.EventArgs e)
		{
			DisableIconCorTimer();
		}
		
		/// <summary>
		/// Counts ticks after a click on the tray icon. When the counter exceeds 60, on the 61st
		/// tick, the icon is hidden and shown again and the timer is stopped. The counter never
		/// passes 61, because DisableIconCorTimer resets it to 0, so Conversions.ToByte stays in
		/// range.
		/// </summary>
		private void ShowIconCorrectTime_Tick(System.Object sender, System.EventArgs e)
		{
			ShowIconCorrectionTimer = Conversions.ToByte(ShowIconCorrectionTimer + 1);
            if (ShowIconCorrectionTimer > 60)
            {
                notifyIcon2.Visible = false;
                notifyIcon2.Visible = true;
                DisableIconCorTimer();
            }
        }
        /// <summary>
        /// Stops the correction timer and zeroes its counter. It is called on tray restore, when
        /// the balloon closes and from the tick itself.
        /// </summary>
        private void DisableIconCorTimer()
		{
			ShowIconCorrectTime.Stop();
			ShowIconCorrectTime.Enabled = false;
			ShowIconCorrectionTimer = 0;
		}
		/// <summary>
		/// Opens the text control's font dialog with deactivation blocked. On OK, RichTFontStyle is
		/// rebuilt from the selection using the FontStyle bit values Bold 1, Italic 2, Underline 4
		/// and Strikeout 8. Example: a bold, underlined selection gives 1 + 4 = 5, and its
		/// underline style is kept in UnderlineStyleSet.
		/// </summary>
		private void customizeToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{

			if (Module1.DispMode != DisplayMode.FLogo) {
				Forbid_Deactivation_Main();
				if (richTextASCII.FontDialog() == DialogResult.OK) {
					TextFontFamSizeDropDownAct = true;
					RichTFontStyle = FontStyle.Regular;

					if (Conversions.ToBoolean(richTextASCII.Selection.Bold))
						RichTFontStyle += 1;
					if (Conversions.ToBoolean(richTextASCII.Selection.Italic))
						RichTFontStyle += 2;
					if (FontUnderlineStyle.AutomaticColor != richTextASCII.Selection.Underline) {
						RichTFontStyle += 4;
						UnderlineStyleSet = richTextASCII.Selection.Underline;
					}
					if (Conversions.ToBoolean(richTextASCII.Selection.Strikeout))
						RichTFontStyle += 8;

					// The colour fields follow the dialog's result, so later preset or
					// SetTextAndRichBoxColors calls start from these colours.
					TBForeColor = richTextASCII.Selection.ForeColor;
					TBBackColor = richTextASCII.Selection.TextBackColor;

				}

				// Deactivation is re-enabled after both OK and Cancel, unless DisableDeactivation
				// is set.
				if (!Module1.DisableDeactivation)
					Module1.DoDeactivate = true;
			}
			else {
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
			}
			GC.KeepAlive(this);
		}


		/// <summary>
		/// Picks the text colour. Only OK changes TBForeColor and the selection, so Cancel leaves
		/// both as they were.
		/// </summary>
		private void customizeToolStripMenuItem1_Click(System.Object sender, System.EventArgs e)
		{
			if (Module1.DispMode != DisplayMode.FLogo) {
				Forbid_Deactivation_Main();
				if (colorDialog1.ShowDialog() == DialogResult.OK) {
					TBForeColor = colorDialog1.Color;
					richTextASCII.Selection.ForeColor = TBForeColor;
				}

				if (!Module1.DisableDeactivation)
					Module1.DoDeactivate = true;
			}
			else {
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Picks the text background colour, with the same OK-only rule as the text-colour handler.
		/// </summary>
		private void customizeBackgroundToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			if (Module1.DispMode != DisplayMode.FLogo) {
				Forbid_Deactivation_Main();
				if (colorDialog1.ShowDialog() == DialogResult.OK) {
					TBBackColor = colorDialog1.Color;
					richTextASCII.Selection.TextBackColor = TBBackColor;
				}
				if (!Module1.DisableDeactivation)
					Module1.DoDeactivate = true;
			}
			else {
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
			}
			GC.KeepAlive(this);
		}


		/// <summary>
		/// Places the status label at x = 540, sets its text and refreshes it before its width is
		/// read. If the label's right edge passes the form width, the form is widened to that edge
		/// plus 20. Example: a label 300 wide ends at 840, so an 800-wide form becomes 860. The
		/// title is then rebuilt from the fixed prefix and OnlyFileName.
		/// </summary>
		private void SetStatusBar(string BarText)
		{

			StatusBar.Location = new Point(540, StatusBar.Location.Y);
			StatusBar.Text = BarText;
			StatusBar.Refresh();
			// Length of the informational text -> required for relocation
			int LengthText = Conversions.ToInteger(StatusBar.Width + StatusBar.Location.X);
			if (LengthText > this.Width)
				this.Width = LengthText + 20;
			Text = "QuariRia RichTextEdi " + "    " + "  " + OnlyFileName;
			GC.KeepAlive(this);
		}
		/// <summary>
		/// Opens the search sidebar at the top-left only when the text control is visible and a
		/// document is shown. It first hides the replace sidebar, so only one of the two panels is
		/// open, and sidebar2 takes mouse capture.
		/// </summary>
		private void searchToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (richTextASCII.Visible == true & Module1.DispMode != DisplayMode.FLogo) {
				Forbid_Deactivation_Main();
				if (sidebar1.Visible == true) {
					sidebar1.Visible = false;
				}

				sidebar2.Location = new Point(0, 0);
				sidebar2.Capture = true;
				sidebar2.Show();
				sidebar2.BringToFront();
				sidebar2.Focus();
			}
			else {
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
			}
			// SearchFoundIndex and wrap are reset whether or not the sidebar opened, so the next
			// search starts with no earlier hit or wrap state.
			SearchFoundIndex = 0;
			wrap = false;
		}
		/// <summary>
		/// Mirror of the search handler for the replace sidebar, sidebar1, except that it sets no
		/// mouse capture.
		/// </summary>
		private void replaceToolStripMenuItem1_Click(object sender, EventArgs e)
		{

			if (richTextASCII.Visible == true & Module1.DispMode != DisplayMode.FLogo) {
				Forbid_Deactivation_Main();
				if (sidebar2.Visible == true) {
					sidebar2.Visible = false;
				}

				sidebar1.Location = new Point(0, 0);
				sidebar1.Show();
				sidebar1.BringToFront();
				sidebar1.Focus();
			}
			else {
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
			}
			SearchFoundIndex = 0;
			wrap = false;
		}
		/// <summary>
		/// Sets DoDeactivate to true, or keeps its current value when DisableDeactivation is set.
		/// This is the same rule the ternary expressions apply elsewhere.
		/// </summary>
		private void buttonClose_Click(System.Object sender, System.EventArgs e)
		{
            bool doDeactivate;
            if (Module1.DisableDeactivation)
                doDeactivate = Module1.DoDeactivate;
            else
                doDeactivate = true;
            Module1.DoDeactivate = doDeactivate;


        }
		/// <summary>
		/// A left-button press on a sidebar records the screen position where a drag starts and
		/// sets DragStarted; other buttons are ignored.
		/// </summary>
		private void search_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left) {
				var DragControl1 = (Sidebar)sender;
				MousePositionStart = Control.MousePosition;
				DragStarted = true;
			}
		}

		/// <summary>
		/// Switches the form from its start view to editing mode. It first applies
		/// MainProgramLangCult to the application and the main thread, then resets and hides the
		/// trackbar and its label.
		/// </summary>
		private void StartRichTextEditor()
		{
			Application.CurrentCulture = MainProgramLangCult;
			MainThread.CurrentCulture = MainProgramLangCult;
			MainThread.CurrentUICulture = MainProgramLangCult;
			SetTrackerbar = true;
			trackBar1.Value = 0;

			Tracker_Info.Text = "";
			Tracker_Info.Visible = false;
			trackBar1.Visible = false;
			drawrect = new Rectangle(0, 0, 0, 0);
			var mp2 = new Point(0, 0);
			var mp3 = new Point(0, 0);
			// graf is disposed here and replaced further down with a new Graphics from the text
			// control; nothing in between may use it.
			graf.DrawLine(TRBPen, mp3, mp2);
			graf.Dispose();
			Button_Info.Visible = true;
			statusBar1.Visible = true;
			richTextASCII.Refresh();
			buttonBarStyles.Enabled = true;

			// Enforces a minimum form width of 700 pixels.
			if (this.Width < Convert.ToInt32("700"))
				this.Width = Convert.ToInt32("700");

			// Emergency Fix for Text at
			// Design System 3 -> begin
			LabelTextHyperlink.Visible = false;
			Label_Hyperlink.Visible = false;
			changeDesignToolStripMenuItem.Text = "Design Wechseln";
			// -> end

			try {
				// Both rulers use centimetres and subtraction mode.
				rulerBar2.ScaleUnit = TXTextControl.RulerBarScaleUnit.Centimeter;
				rulerBar2.FormulaMode = RulerBarFormulaMode.Subtraction;
				rulerBar2.Visible = true;
				rulerBar1.ScaleUnit = TXTextControl.RulerBarScaleUnit.Centimeter;
				rulerBar1.FormulaMode = RulerBarFormulaMode.Subtraction;
				rulerBar1.Visible = true;
				Setup_Language();

				richTextASCII.Show();
				richTextASCII.Focus();
				graf = richTextASCII.CreateGraphics();
				FooterSet = false;
				HeaderSet = false;
				toolStripComboBoxFontFamily.Enabled = true;
				buttonBarStyles.Enabled = true;
				TextBoxSize.Enabled = true;

				Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;

				richTextASCII.Focus();

				// set culture from ComboBox selected Index
				Application.CurrentCulture = AvailableCultures[CultureIndex];
				// After the culture is taken from AvailableCultures[CultureIndex], Setup_Language
				// runs a second time so the texts follow the chosen culture rather than
				// MainProgramLangCult.
				MainThread.CurrentCulture = AvailableCultures[CultureIndex];
				MainThread.CurrentUICulture = AvailableCultures[CultureIndex];
				Setup_Language();
			}
			catch (Exception ex) {
			}
			// Exceptions inside the try block are caught, so the stored style is always applied,
			// even after a partial setup.
			ChangeStyleRTF(RichTFontStyle);

		}
		/// <summary>
		/// Copies the landscape flag, margins and page size of the selection's section format into
		/// the control's PageSize, PageMargins and Landscape. It then writes the page size back to
		/// the section as a new PageSize object. The PageMargins constructor takes left, top,
		/// right, bottom in that order.
		/// </summary>
		private void SetPageFormat()
		{
			// Set Print Parameters
			bool PrntLand = richTextASCII.Selection.SectionFormat.Landscape;
			double PrntMarginRight = richTextASCII.Selection.SectionFormat.PageMargins.Right;
			double PrntMarginLeft = richTextASCII.Selection.SectionFormat.PageMargins.Left;
			double PrntMarginTop = richTextASCII.Selection.SectionFormat.PageMargins.Top;
			double PrntMarginBottom = richTextASCII.Selection.SectionFormat.PageMargins.Bottom;
			PageSize PSz = richTextASCII.Selection.SectionFormat.PageSize;
			// Need to update safed values for active desired document page size/parameters
			richTextASCII.PageSize = new PageSize(PSz.Width, PSz.Height);
			richTextASCII.PageMargins = new PageMargins(PrntMarginLeft, PrntMarginTop, PrntMarginRight, PrntMarginBottom);
			richTextASCII.Landscape = PrntLand;
			richTextASCII.Selection.SectionFormat.PageSize = new PageSize(PSz.Width, PSz.Height);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Encoding_Set is a one-shot guard. The first change event after CodePageDropDownInit only
		/// clears it, and later selections update CodePageIndex and ActualEncoding. The list index
		/// maps directly into Basic_Encodings.
		/// </summary>
		private void listBoxCodepages_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			if (Encoding_Set)
				Encoding_Set = false;
			else {
				int BasicEncIndex = listBoxCodepages.SelectedIndex;
				CodePageIndex = BasicEncIndex;
				ActualEncoding = Basic_Encodings[BasicEncIndex];
			}
		}

		/// <summary>
		/// Opens the code-page drop-down with deactivation blocked, then restores DoDeactivate; the
		/// drop-down's own DropDown and Enter events block it again while the list is open.
		/// </summary>
		private void codePageToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			Forbid_Deactivation_Main();
			listBoxCodepages.DroppedDown = true;

			Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;
			GC.KeepAlive(this);
		}
		/// <summary>
		/// On close it collapses the list, closes the Configure menu and re-enables deactivation
		/// unless DisableDeactivation is set.
		/// </summary>
		private void listBoxCodepages_DropDownClosed(object sender, System.EventArgs e)
		{
			listBoxCodepages.DroppedDown = false;
			configureToolStripMenuItem.DropDown.Close();
			Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;
			GC.KeepAlive(this);
		}

		private void listBoxCodepages_Click(object sender, System.EventArgs e)
		{
			Forbid_Deactivation_Main();
			listBoxCodepages.DroppedDown = true;
			GC.KeepAlive(this);
		}

		private void CodePageDropDownInit()
		{

			listBoxCodepages.Enabled = true;
			// Display names and Encoding objects are two parallel six-entry arrays, so list index
			// i selects Basic_Encodings[i]; the loop bound of 6 must match both arrays.
			Basic_Encodings_Names = new string[] {
				"ANSI = UTF7",
				Encoding.Unicode.EncodingName,
				Encoding.BigEndianUnicode.EncodingName,
				"UTF-8",
				"UTF-32",
				Encoding.ASCII.EncodingName
			};
			Basic_Encodings = new Encoding[]
			{
				Encoding.UTF7,
				Encoding.Unicode,
				Encoding.BigEndianUnicode,
				Encoding.UTF8,
				Encoding.UTF32,
				Encoding.ASCII
			};
			int NumEncoding = 0;
			int width = 0;
			for (NumEncoding = 0; NumEncoding < 6; NumEncoding++)
			{
				listBoxCodepages.Items.Add(Basic_Encodings_Names[NumEncoding]);
				if (width < Basic_Encodings_Names[NumEncoding].Length)
					width = Basic_Encodings_Names[NumEncoding].Length;
			}

			// Width is estimated at 7 pixels per character of the longest name, plus one
			// character. Example: a 20-character name gives (20 + 1) * 7 = 147 pixels.
			listBoxCodepages.Size = new Size((width+ 1) * 7, 25);

			listBoxCodepages.MaxDropDownItems = 6;

			listBoxCodepages.Visible = true;
			// The guard is set before SelectedIndex, so a change event raised by that assignment
			// does not overwrite CodePageIndex. ActualEncoding is set directly instead, which
			// requires CodePageIndex to be between 0 and 5.
			Encoding_Set = true;
			listBoxCodepages.SelectedIndex = CodePageIndex;
			ActualEncoding = Basic_Encodings[CodePageIndex];
			listBoxCodepages.Text = "Verfügbare Codierungen";
			listBoxCodepages.ToolTipText = "Verfügbare Codierungen";
			listBoxCodepages.ComboBox.Dock = DockStyle.Top;
			GC.KeepAlive(this);

		}

		private void listBoxCodepages_DropDown(object sender, System.EventArgs e)
		{
			Forbid_Deactivation_Main();
		}

		private void listBoxCodepages_Enter(object sender, System.EventArgs e)
		{
			Forbid_Deactivation_Main();
		}
		/// <summary>
		/// Called before a dialog or drop-down opens. If timer1 is running, it is stopped and the
		/// form made fully opaque, and DoDeactivate is cleared whether or not the timer was
		/// running.
		/// </summary>
		public void Forbid_Deactivation_Main()
		{
			if (timer1.Enabled)
			{
				timer1.Enabled = false;
				timer1.Stop();
				Opacity = 100.0;
			}
			Module1.DoDeactivate = false;
		}
		/// <summary>
		/// The culture combo box uses the same block, open and restore pattern as the code-page
		/// drop-down.
		/// </summary>
		private void toolStripComboBoxCultures_Click(object sender, EventArgs e)
		{
			Forbid_Deactivation_Main();
			toolStripComboBoxCultures.DroppedDown = true;
			GC.KeepAlive(this);
		}
		private void toolStripComboBoxCultures_DropDown(object sender, EventArgs e)
		{
			Forbid_Deactivation_Main();
		}
		/// <summary>
		/// On close it collapses the list, closes the Configure menu and re-enables deactivation
		/// unless DisableDeactivation is set.
		/// </summary>
		private void toolStripComboBoxCultures_DropDownClosed(object sender, EventArgs e)
		{
			toolStripComboBoxCultures.DroppedDown = false;
			configureToolStripMenuItem.DropDown.Close();
			Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;
			GC.KeepAlive(this);
		}
		private void toolStripComboBoxCultures_Enter(object sender, EventArgs e)
		{
			Forbid_Deactivation_Main();
		}

	}
}
