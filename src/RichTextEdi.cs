/*
 * Runs the main editor window: it saves settings and the recent-file list on shutdown, opens and
 * closes documents, picks a load and save stream type from the file extension, saves through a
 * dialog or directly, fades the window to a tray icon when inactive, and routes edit and alignment
 * commands to the text control. Handlers share state through fields: FileNameString and the parts
 * split from it, AskSaveFile as the unsaved-changes flag, and Module1.DispMode, where FLogo means
 * no document is open and most commands only beep. Void save and close handlers leave Abort or
 * Cancel in GetResultFromVoidFunctions, and their callers read it to decide whether to stop. Exit
 * calls close, and close calls save. After dialogs, Module1.DoDeactivate is set true only when
 * Module1.DisableDeactivation is false, and the fade timer reads it.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using TXTextControl;


namespace RichTextEdiN
{
	public partial class RichTextEdi : Form
	{
		/// <summary>
		/// Writes the settings and the recent-file list to disk. It is called from
		/// DisposeComponents before the components are disposed, so the controls it reads, such as
		/// LastFilesOpened, still exist.
		/// </summary>
		[DebuggerNonUserCode()]
		private void RichTextEdi_Shutdown()
		{
			int hh;
			string backslash, textsettings, lastfiles;
			IOException Bang = null;
			Exception LastFilesError = null;
			
			textsettings = "";
			Application.CurrentInputLanguage = PC_Language;
			// WriteSettingsToStringArray fills ReadSettingsLines first. The loop then reads
			// exactly indexes 0 to 35, so the array must hold at least 36 entries, and each is
			// written followed by CRLF.
			WriteSettingsToStringArray();
			hh = 0;
			do {
				textsettings = textsettings + ReadSettingsLines[hh] + "\r\n";
				hh = hh + 1;
			}
			while (hh <= 35);
			// The settings text ends with a '---' line and no trailing CRLF. Because it is written
			// as ASCII, any non-ASCII character in a setting is stored as '?'.
			textsettings = textsettings + "---";
			try {
				File.WriteAllText(SettingsFile, textsettings, Encoding.ASCII);
			} catch (IOException ex) {
				Bang = ex;
				Forbid_Deactivation_Main();
				MessageBox.Show(this, "   Die Einstellungen konnten nicht gespeichert werden!   ", "FEHLER: Datei Fehler:" + "        " + Bang, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			backslash = @"\";
			// The recent-file list goes to PathToSave\RT_Templ\FPath.rtx.
			GeneralStringBuffy = PathToSave + backslash + @"RT_Templ" + backslash + @"FPath" + "." + "rtx";
			lastfiles = "";
			// Items are joined with CRLF and nothing follows the last one. For three items the
			// loop appends items 0 and 1, each with CRLF, and the line after the loop appends item
			// 2. For one item the loop is skipped. An empty list leaves lastfiles empty, so an
			// empty file is written.
			if (LastFilesOpened.Items.Count > 0) {
				hh = 0;
				if (0 < LastFilesOpened.Items.Count - 1) {
					do {
						lastfiles = lastfiles + LastFilesOpened.Items[hh] + "\r\n";
						hh = hh + 1;
					}
					while (hh < LastFilesOpened.Items.Count - 1);
				}
				lastfiles = lastfiles + LastFilesOpened.Items[LastFilesOpened.Items.Count - 1];
			}
			try {
				// This file is written as UTF-16 (Encoding.Unicode), unlike the ASCII settings
				// file. Any failure is kept in LastFilesError and not otherwise reported.
				File.WriteAllText(GeneralStringBuffy, lastfiles, Encoding.Unicode);
			} catch (Exception missedlog) {
				LastFilesError = missedlog;
			}
            // GC.KeepAlive(this), here and in the other handlers, keeps the form reachable until
            // the end of the method.
            GC.KeepAlive(this);
		}

		public RichTextEdi()
		{
			bool initialized = false;

			// If InitializeComponent or InitializeRichTextEdi throws, initialized stays false. The
			// finally block then disposes the half-built form before the exception propagates.
			try
			{
				// Unicode is set as the default encoding before either initialization call runs.
				SetEncoding = Encoding.Unicode;
				//Dieser Aufruf ist für den Windows Form-Designer erforderlich.
				InitializeComponent();
				InitializeRichTextEdi();
				initialized = true;
			}
			finally
			{
				if (!initialized)
					base.Dispose(true);
			}
		}

		/// <summary>
		/// Settings are saved first and the designer components disposed after. The shutdown step
		/// reads controls, so reversing the order would make it read disposed objects.
		/// </summary>
		[DebuggerNonUserCode()]
		private void DisposeComponents()
		{
			
			RichTextEdi_Shutdown();
			if (components != null) {
				components.Dispose();
			}
			GC.KeepAlive(this);
		}

		private void exitToolStripMenuItem_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			
			Forbid_Deactivation_Main();
			// With unsaved changes and a document open, the close handler runs its save prompt.
			// That handler first resets GetResultFromVoidFunctions to None. Only a Cancel choice,
			// or a save that fails or is abandoned, leaves Abort or Cancel, and either one stops
			// the exit.
			if (AskSaveFile && Module1.DispMode != DisplayMode.FLogo) {
				closeToolButton_Click(eventSender, eventArgs);
				DialogResult USERREQUEST = GetResultFromVoidFunctions;
				if (USERREQUEST == DialogResult.Abort | USERREQUEST == DialogResult.Cancel) {
					if (!Module1.DisableDeactivation) {
						Module1.DoDeactivate = true;
					}
					// Returning here keeps both the application and the document open.
					return;
				}
			}
			Application.Exit();
			GC.KeepAlive(this);
		}

		private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			
			// When PasteFile is set, the chosen path is only stored in InsertFileLink for
			// inserting; the open document is left untouched.
			if (PasteFile) {
				InsertFileLink = openFileDialog1.FileName.ToString();
			} else {
				FileNameString = openFileDialog1.FileName.ToString();
				// With EncodedOpen set, only FileNameString is recorded, and nothing is loaded
				// here.
				if (EncodedOpen == false) {
					// Clears the editor and hides the column-width and hyperlink panels before the
					// new file is loaded.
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
					
					StartRichTextEditor();
					// On success AskSaveFile is cleared, so the loaded text does not count as
					// changed. The undo history is also cleared, so the load itself cannot be
					// undone. On failure none of this runs.
					if (OpenFileDirect(FileNameString)) {
						AskSaveFile = false;
						SetTextAndRichBoxColors();
						Initialize_FontSize_Controls();
						richTextASCII.ClearUndo();
						richTextASCII.AllowUndo = true;
						buttonBarStyles.Enabled = true;
					}
				}
			}
			GC.KeepAlive(this);
		}

		private void closeToolButton_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			
			
			// In logo mode no document is open, so the handler only plays the five-tone beep that
			// the other commands also use for this case.
			if (Module1.DispMode == DisplayMode.FLogo)
			{
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
				GC.KeepAlive(this);
				return;
			}
			
			bool ActivateClosePOpup = true;
			
			GetResultFromVoidFunctions = DialogResult.None;
			DialogResult USERREQUEST;
			Point LineStart, LineEnd;
			Rectangle Hilfrechteck;
			// ActivateClosePOpup is always true, so this test is just AskSaveFile: the save prompt
			// appears only for a changed document.
			if (ActivateClosePOpup == AskSaveFile) {
				Forbid_Deactivation_Main();
				USERREQUEST = MessageBox.Show(this, "Soll die geöffnete Datei vor dem Schließen GESPEICHERT werden? ", "ACHTUNG: Datei vor dem Schließen speichern" + "        ", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
				// Yes runs the save handler. If that leaves Abort or Cancel, the close stops here
				// with the document intact, and the result stays set for the exit handler to read.
				if (DialogResult.Yes == USERREQUEST) {
					saveButton_Click(eventSender, eventArgs);
					DialogResult USERREQUEST2 = GetResultFromVoidFunctions;
					if (USERREQUEST2 == DialogResult.Abort | USERREQUEST2 == DialogResult.Cancel) {
						if (!Module1.DisableDeactivation) {
							Module1.DoDeactivate = true;
						}
						return;
					}
				} else if (DialogResult.Cancel == USERREQUEST) {
					Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate: true;
					GetResultFromVoidFunctions = DialogResult.Cancel;
					return;
				}
				Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate: true;
				AskSaveFile = false;
			}
			// drawrect is emptied and a zero-length line is drawn at 0,0 with TRBPen before the
			// editor is cleared.
			Hilfrechteck = new Rectangle(0, 0, 0, 0);
			drawrect = Hilfrechteck;
			LineEnd = new Point(0, 0);
			LineStart = new Point(0, 0);
			graf.DrawLine(TRBPen, LineStart, LineEnd);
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
			// From here the form returns to the logo state. FileLoaded becomes false, the editor
			// is hidden and the title is reset. DispMode becomes FLogo, so later commands beep.
			// Rulers, status bar and sidebars are hidden.
			changeDesignToolStripMenuItem.Text = "Verwende den Vorhang";
			FileLoaded = false;
			
			Setup_Language();
			
			richTextASCII.Visible = false;
			
			SetStatusBar("");
			Text = @"" + "QuariRia RichTextEdi " + "    ";
			Module1.DispMode = DisplayMode.FLogo;
			Initialize_FontSize_Controls();
			Button_Info.Visible = false;
			rulerBar1.Visible = false;
			rulerBar2.Visible = false;
			statusBar1.Visible = false;
			Tracker_Info.Visible = false;
			// The tracker resolution is reset to 20 before Adapt_Trackerbar, and the slider is
			// then put back to 0.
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
			sidebar3.Visible = false;

			Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate: true;
			
			
			GC.KeepAlive(this);
		}

		private void Setup_Language()
		{
			// Applies activeLanguage as the input language, then sets the editor's reading
			// direction from that culture's English name.
			Application.CurrentInputLanguage = activeLanguage;
			
			// Right-to-left is chosen only when the name contains Hebrew, Arabic or Aramaic. For
			// example, 'Hebrew (Israel)' gives Yes and 'German (Germany)' gives No. The single &
			// evaluates all three Contains calls.
			if (!Application.CurrentInputLanguage.Culture.EnglishName.Contains("Hebrew") & !Application.CurrentInputLanguage.Culture.EnglishName.Contains("Arabic") & !Application.CurrentInputLanguage.Culture.EnglishName.Contains("Aramaic")) {
				richTextASCII.RightToLeft = RightToLeft.No;
			} else {
				richTextASCII.RightToLeft = RightToLeft.Yes;
			}
			richTextASCII.IsLanguageDetectionEnabled = false;
			richTextASCII.Refresh();
			
			
			GC.KeepAlive(this);
		}
		private void saveToolStripMenuItem_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			
			// Save As is available only with a document open. It presets the dialog with the
			// current folder and file name, and SaveDialogAndSave does the rest.
			if (Module1.DispMode != DisplayMode.FLogo) {
				saveFileDialog1.DefaultExt = "rtf";
				string FilterSep = "|";
				// There are four filters: RichText, text, HTML and all files. The format actually
				// written is chosen later from the chosen name's extension, not from the filter.
				saveFileDialog1.Filter = "RichText Dateien " + "(*.rtf, *.wri)|*.rtf; *.wri" + FilterSep + "Text Dateien " + "(*.txt, *.log, *.ini, *.inf)|*.txt; *.log; *.ini; *.inf" + FilterSep + "HTML-Dateien " + "(*.htm, *.html)|*.htm; *.html" + FilterSep + "Alle Dateien " + "(*.*)|*.*";
				saveFileDialog1.Title = @"" + "Speichern unter " + " [ Windows Oberfläche ]";
				saveFileDialog1.FilterIndex = 0;
				saveFileDialog1.InitialDirectory = PathNameString;
				saveFileDialog1.FileName = OnlyFileName;
				
				SaveDialogAndSave();
			} else {
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
				GC.KeepAlive(this);
			}
		}

		private void aboutToolStripMenuItem_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			
			Forbid_Deactivation_Main();
			
			// Shows the existing about panel. If that throws, for instance because the panel was
			// never created or has been disposed, a new one is created and shown. Exceptions from
			// both attempts are ignored.
			try {
				AboutPanel_Startup.Show();
				return;
			} catch (Exception s27msg) {
			}
			
			try {
				AboutPanel_Startup = new AboutPanel();
				AboutPanel_Startup.Show();
			} catch (Exception e27msg) {
			}
			
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Splits FileNameString with FileInfo into name, lowercased extension and folder. For
		/// C:\Docs\Brief.RTF this gives Brief.RTF, .rtf and C:\Docs. SetStreamTypeToLoadAndHeader
		/// matches against the lowercase extension.
		/// </summary>
		private void SetFileStrings()
		{
			FileInfo Datei;
			Datei = new FileInfo(FileNameString);
			OnlyFileName = Datei.Name;
			FileType = Datei.Extension;
			FileType = FileType.ToLower();
			PathNameString = Datei.DirectoryName;
			
			
			GC.KeepAlive(this);
		}
		/// <summary>
		/// Does the same split for InsertFileLink, filling the Insert* fields for a file to be
		/// pasted into the document.
		/// </summary>
		private void PasteFileStrings()
		{
			FileInfo Datei;
			Datei = new FileInfo(InsertFileLink);
			InsertFileName = Datei.Name;
			InsertFileType = Datei.Extension;
			InsertFileType = InsertFileType.ToLower();
			InsertFilePath = Datei.DirectoryName;
			
			
			GC.KeepAlive(this);
		}
		/// <summary>
		/// Maps FileType to Module1.DispMode, the text control's StreamTypeToLoad and a status
		/// header line. It matches by searching for the extension as a substring of filter-like
		/// strings, in the order RTF, HTML, XML, Word, PDF, PDF/A, text. For example, .docx is
		/// found in the Word string and gives MSWord. Anything unmatched is loaded as plain text
		/// with FOTHER and an error-style header.
		/// </summary>
		private void SetStreamTypeToLoadAndHeader()
		{
			string SelectedExt;
			DateTime DatumX = DateTime.Now;
			bool IsCompressedRtf;
			// .rtfq marks a compressed document. It is compared ignoring case, takes the RTF
			// branch, and is then loaded in the internal format with ActualSafetyMode set to
			// Compressed.
			IsCompressedRtf = ".rtfq".Equals(FileType, StringComparison.OrdinalIgnoreCase);
            SelectedExt = "(*.rtf, *.wri)|*.rtf; *.wri";
            // An empty FileType is contained in any string, so a file without an extension takes
            // the RTF branch.
            if (!SelectedExt.Contains(FileType) & IsCompressedRtf == false) {
				SelectedExt = "(*.htm, *.html)|*.htm; *.html";
				if (SelectedExt.Contains(FileType)) {
					Module1.DispMode = DisplayMode.FHtml;
					StreamTypeToLoad = TXTextControl.StreamType.HTMLFormat;
					HeaderString = @"" + "Öffne als HTML-Dokument: " + FileNameString + " > ";
				} else {
					SelectedExt = "(*.xml, *.xaml)|*.xml; *.xaml";
					if (SelectedExt.Contains(FileType)) {
						Module1.DispMode = DisplayMode.FXaml;
						StreamTypeToLoad = TXTextControl.StreamType.XMLFormat;
						HeaderString = @"" + "Öffne als XML-Dokument: " + FileNameString + " > ";
					} else {
						SelectedExt = "(*.doc, *.docx, *.docm)|*.doc; *.docx; *.docm";
						if (SelectedExt.Contains(FileType)) {
							Module1.DispMode = DisplayMode.FMSWordA;
							StreamTypeToLoad = TXTextControl.StreamType.MSWord;
							HeaderString = @"" + "Öffne als MS Word Dokument: " + FileNameString + " > ";
						} else {
							// .pdf is tested first and maps to AdobePDF; only .pdfa reaches the
							// PDF/A test below.
							SelectedExt = ".pdf";
							if (SelectedExt.Contains(FileType)) {
								Module1.DispMode = DisplayMode.FPDF;
								StreamTypeToLoad = TXTextControl.StreamType.AdobePDF;
								HeaderString = @"" + "Öffne als Adobe PDF Dokument: " + FileNameString + " > ";
							} else {
								SelectedExt = "(*.pdf, *pdfa)|*.pdf; *.pdfa";
								if (SelectedExt.Contains(FileType)) {
									Module1.DispMode = DisplayMode.FPDFA;
									StreamTypeToLoad = TXTextControl.StreamType.AdobePDFA;
									HeaderString = @"" + "Öffne als Adobe PDF Dokument: " + FileNameString + " > ";
								} else {
									SelectedExt = "(*.txt, *.log, *.ini, *.inf)|*.txt; *.log; *.ini; *.inf";
									if (SelectedExt.Contains(FileType)) {
										Module1.DispMode = DisplayMode.FText;
										StreamTypeToLoad = TXTextControl.StreamType.PlainText;
										HeaderString = @"" + "Öffne als Text Datei: " + FileNameString + " > ";
									} else {
										Module1.DispMode = DisplayMode.FOTHER;
										StreamTypeToLoad = TXTextControl.StreamType.PlainText;
										HeaderString = @"" + "Fehler beim Öffnen, lade als Text - Datei: " + FileNameString + " > ";
									}
								}
							}
						}
					}
				}
			} else {
				Module1.DispMode = DisplayMode.FRichText;
				StreamTypeToLoad = TXTextControl.StreamType.RichTextFormat;
				HeaderString = @"" + "Lade als Rich Text Dokument: " + FileNameString + " > ";
				if (IsCompressedRtf) {
					Module1.ActualSafetyMode = SafetyMode.Compressed;
					StreamTypeToLoad = TXTextControl.StreamType.InternalFormat;
					HeaderString = @"" + "Öffne als komprimierte RichText Datei: " + FileNameString + " > ";
					Module1.DispMode = DisplayMode.FRichText;
				}
			}
			// Every load that is not compressed resets ActualSafetyMode to NotEncoded, so a mode
			// from the previous file does not carry over.
			if (!IsCompressedRtf) {
				Module1.ActualSafetyMode = SafetyMode.NotEncoded;
			}
			// The header gets a second line with the current long date and time and a trailing
			// colon.
			HeaderString = HeaderString + "\r\n" + DatumX.ToLongDateString() + " " + DatumX.ToLongTimeString() + ":";

			
			GC.KeepAlive(this);
		}
		/// <summary>
		/// Shows the configured save dialog and saves to the chosen path. saveFileDialog1_FileOk
		/// overwrites FileNameString while the dialog is open, so the old name is copied first. If
		/// saveDirect fails, that name and all fields derived from it are put back.
		/// </summary>
		private void SaveDialogAndSave()
		{
			string StatusText = StatusBar.Text;
			string HOnlyFileName, HFileType, HPath;
			DisplayMode HDispMode;
			TXTextControl.StreamType HLoadStreamType;
			
			string HFileNameString = FileNameString;
			Forbid_Deactivation_Main();
			DialogResult USERREQUEST;
			
			// The dialog runs under MainProgramLangCult, and afterwards the cultures are switched
			// back to AvailableCultures[CultureIndex].
			Application.CurrentCulture = MainProgramLangCult;
			MainThread.CurrentCulture = MainProgramLangCult;
			MainThread.CurrentUICulture = MainProgramLangCult;
			USERREQUEST = saveFileDialog1.ShowDialog();
			Application.CurrentCulture = AvailableCultures[CultureIndex];
			MainThread.CurrentCulture = AvailableCultures[CultureIndex];
			MainThread.CurrentUICulture = AvailableCultures[CultureIndex];
			
			// Cancel (dialog closed) or Abort (save failed) tell close and exit to keep the document.
			GetResultFromVoidFunctions = DialogResult.OK == USERREQUEST ? DialogResult.OK : DialogResult.Cancel;
			if (DialogResult.OK == USERREQUEST) {
				HOnlyFileName = OnlyFileName;
				HFileType = FileType;
				HPath = PathNameString;
				HLoadStreamType = StreamTypeToLoad;
				HDispMode = Module1.DispMode;
				SetFileStrings();
				// Format and header are recomputed from the new extension. Saving as .txt
				// therefore writes plain text, and later direct saves keep that format.
				SetStreamTypeToLoadAndHeader();
				if (saveDirect(StreamTypeToLoad)) {
					AskSaveFile = false;
					SetFileListElement(true, FileNameString);
					OtherFormat = false;
					// Turns an 'Öffne als ...' header into 'Gespeichert als: ...' for the status
					// bar.
					StatusText = HeaderString.Replace(@"" + "Öffne als ", @"" + "Gespeichert als: ");
				} else {
					// Abort tells close and exit to stop. The remembered file fields are restored,
					// so the document still points at its previous file.
					GetResultFromVoidFunctions = DialogResult.Abort;
					OnlyFileName = HOnlyFileName;
					FileType = HFileType;
					PathNameString = HPath;
					FileNameString = HFileNameString;
					StreamTypeToLoad = HLoadStreamType;
					Module1.DispMode = HDispMode;
				}
				// The status bar changes only after a confirmed dialog; on Cancel it is left
				// untouched.
				SetStatusBar(StatusText);
			}
			Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate: true;
		}
		/// <summary>
		/// Saves the current file. A file opened in a non-original format (OtherFormat) goes
		/// through Save As with the text filter. An existing file is written directly according to
		/// its safety mode, and a missing file leads to Save As. Failures leave Abort for close and
		/// exit.
		/// </summary>
		private void saveButton_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
		    Exception e;
		    Exception bang2 = null;
		    e = null;
			
			DateTime MyTime = new DateTime();
			string hilfs = StatusBar.Text;
			byte[] MyByteArray = null;
			
			if (Module1.DispMode == DisplayMode.FLogo) {
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
				GC.KeepAlive(this);
				return;
			} else {
				Forbid_Deactivation_Main();
				if (OtherFormat) {
					MessageBox.Show(this, "Speichere als Textdatei oder einem anderen Format. ", "ACHTUNG: Die Datei wurde nicht im Originalformat geöffnet", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					saveFileDialog1.DefaultExt = "txt";
					string FilterSep = "|";
					saveFileDialog1.Filter = "RichText Dateien " + "(*.rtf, *.wri)|*.rtf; *.wri" + FilterSep + "Text Dateien " + "(*.txt, *.log, *.ini, *.inf)|*.txt; *.log; *.ini; *.inf" + FilterSep + "HTML-Dateien " + "(*.htm, *.html)|*.htm; *.html" + FilterSep + "Alle Dateien " + "(*.*)|*.*";
					saveFileDialog1.Title = @"" + "Speichern unter " + " [ Windows Oberfläche ]";
					// FilterIndex is 1-based, so 2 selects the text files entry.
					saveFileDialog1.FilterIndex = 2;
					saveFileDialog1.InitialDirectory = PathNameString;
					SaveDialogAndSave();
					if (!Module1.DisableDeactivation) {
						Module1.DoDeactivate = true;
					}
				} else {
					if (File.Exists(FileNameString)) {
						MyTime = DateTime.Now;
						// The save time is captured before writing but appears in the status bar
						// only after a successful save.
						SavetimeString = " " + @"" + "Zuletzt gespeichert: " + MyTime;
						// Modes ordered below NotEncoded are handled here: Compressed is saved,
						// Encrypted is refused, and any other such mode throws into the catch.
						// NotEncoded and higher use saveDirect.
						if (SafetyMode.NotEncoded > Module1.ActualSafetyMode) {
							try {
								StatusBar.Text = "Speichere...    ";
								StatusBar.Refresh();
								switch (Module1.ActualSafetyMode) {
									
									case SafetyMode.Compressed:
										// Serializes to the control's internal binary format and
										// compresses with TEdiCompress. A result of one byte or
										// less counts as a failure and throws, which leads to the
										// catch below.
										richTextASCII.Save(out MyByteArray, TXTextControl.BinaryStreamType.InternalFormat);
										MyByteArray = TEdiCompress(MyByteArray, OnlyFileName, false);
										if (MyByteArray.Length > 1) {
											File.WriteAllBytes(FileNameString, MyByteArray);
										} else {
											throw new InvalidOperationException();
										}
										break;
									// Encrypted documents are not written from here; the message
									// points to the tools menu, and the document stays unsaved
									// (close and exit keep it).
									case SafetyMode.Encrypted:
										MessageBox.Show(this, "ACHTUNG: Über" + " die Speichern Schaltfläche ist es weder praktisch noch möglich verschlüsselt zu speichern. " + "Bitte verwenden Sie das <Werkzeuge> Menü um verschlüsselt zu speichern oder <Speichern Unter...> um in einem anderen Format zu speichern.", @"" + "Verschlüsseltes speichern " + "        ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
										GetResultFromVoidFunctions = DialogResult.Abort;
										break;
									default:
										throw new InvalidOperationException();
								}
								MyByteArray = null;
								// Encrypted leaves AskSaveFile set, so the document still counts
								// as changed.
								if (SafetyMode.Encrypted != Module1.ActualSafetyMode) {
									AskSaveFile = false;
									SetStatusBar(HeaderString + " |> " + SavetimeString);
								}
							} catch (Exception BangBang) {
								bang2 = BangBang;
								GetResultFromVoidFunctions = DialogResult.Abort;
								Forbid_Deactivation_Main();
								MessageBox.Show(this, @"" + "Speicher in Datei: " + FileNameString + " war nicht erfolgreich! Ist der Pfad beschreibbar?", @"" + "FEHLER: Die Datei konnte nicht gespeichert werden" + "        ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								SetStatusBar(hilfs);
								try {
									MyByteArray = null;
								} catch (Exception NullMsg) {
									e = NullMsg;
								}
							}
						} else {
							// Unencoded files are written in the StreamTypeToLoad chosen when the
							// file was opened or last saved as.
							if (saveDirect(StreamTypeToLoad)) {
								AskSaveFile = false;
								SetStatusBar(HeaderString + " |> " + SavetimeString);
							} else {
								GetResultFromVoidFunctions = DialogResult.Abort;
								Forbid_Deactivation_Main();
								MessageBox.Show(this, @"" + "Speicher in Datei: " + FileNameString + " war nicht erfolgreich! Ist der Pfad beschreibbar?", @"" + "FEHLER: Die Datei konnte nicht gespeichert werden" + "        ", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								SetStatusBar(hilfs);
							}
						}
					} else {
						// If the file is no longer on disk, Save As is offered with the current
						// name and folder preset.
						saveFileDialog1.DefaultExt = "rtf";
						string FilterSep = "|";
						saveFileDialog1.Filter = "RichText Dateien " + "(*.rtf, *.wri)|*.rtf; *.wri" + FilterSep + "Text Dateien " + "(*.txt, *.log, *.ini, *.inf)|*.txt; *.log; *.ini; *.inf" + FilterSep + "HTML-Dateien " + "(*.htm, *.html)|*.htm; *.html" + FilterSep + "Alle Dateien " + "(*.*)|*.*";
						saveFileDialog1.Title = @"" + "Datei existiert nicht: " + "Speichern unter " + " [ Windows Oberfläche ]";
						saveFileDialog1.FilterIndex = 0;
						saveFileDialog1.InitialDirectory = PathNameString;
						saveFileDialog1.FileName = OnlyFileName;
						SaveDialogAndSave();
					}
					Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate: true;
				}
			}
			
			GC.KeepAlive(this);
		}
		/// <summary>
		/// Runs while SaveDialogAndSave's dialog is open, so the chosen path is stored before
		/// ShowDialog returns.
		/// </summary>
		private void saveFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			
			FileNameString = saveFileDialog1.FileName.ToString();
			
			GC.KeepAlive(this);
		}
		/// <summary>
		/// When the window is reactivated, the fade timer is stopped, the form becomes fully opaque
		/// and the tray icon is hidden. Focus then goes to the editor if it is visible.
		/// TimerRunning is always true, so the test is just timer1.Enabled.
		/// </summary>
		private void MainWin_Activated(System.Object eventSender, System.EventArgs eventArgs)
		{
			
			Boolean TimerRunning = true;
			
			this.Focus();
			if (TimerRunning == timer1.Enabled) {
				timer1.Stop();
				timer1.Enabled = false;
			}
			Opacity = 1;
			notifyIcon2.Visible = false;
			this.ResizeRedraw = true;
			Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate: true;
			Show();
			this.Focus();
			this.Activate();
			if (richTextASCII.Visible) {
				richTextASCII.Focus();
			}
			
			GC.KeepAlive(this);
		}

		/// <summary>
		/// A click on the form runs the trackbar timer's handler at once and clears TopMost.
		/// </summary>
		private void MainWin_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			
			Timer_Trackbar_Tick(eventSender, eventArgs);
			TopMost = false;
			
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Fades the window while it is deactivated. Each tick lowers Opacity by 0.0035, so going
		/// from 1 to 0.3 takes about 200 ticks. Below that, SetBarIconCounter counts further ticks.
		/// On the 151st (counter above 0x96, which is 150) the form hides behind the tray icon with
		/// a 2000 ms balloon, and the icon correction timer starts.
		/// </summary>
		private void timer1_Tick(System.Object eventSender, System.EventArgs eventArgs)
		{
			
			if (Opacity > 0.3) {
				Opacity -= 0.0035;
				// DoDeactivate false cancels the fade and restores full opacity. It is checked
				// only while fading, not during the counting phase.
				if (!Module1.DoDeactivate) {
					Opacity = 1;
					timer1.Stop();
					timer1.Enabled = false;
				} else {
					timer1.Enabled = true;
				}
			} else {
				if (0x96 < (SetBarIconCounter = SetBarIconCounter + 1)) {
					notifyIcon2.Visible = true;
					notifyIcon2.ShowBalloonTip(2000);
					ShowIconCorrectionTimer = 0;
					ShowIconCorrectTime.Enabled = true;
					ShowIconCorrectTime.Start();
					Hide();
					timer1.Stop();
					timer1.Enabled = false;
					// The counter is reset so the next fade counts from zero.
					SetBarIconCounter = 0;
				} else {
					timer1.Enabled = true;
				}
			}
			
			GC.KeepAlive(this);
		}

		private void MainWin_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}
		/// <summary>
		/// Edit commands act on the text control only when a document is open; in logo mode they
		/// beep instead.
		/// </summary>
		private void selectAllToolStripMenuItem_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			
			if (Module1.DispMode != DisplayMode.FLogo) {
				richTextASCII.SelectAll();
			} else {
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
			}
			
			GC.KeepAlive(this);
		}
		private void cutToolStripMenuItem_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			
			if (Module1.DispMode != DisplayMode.FLogo) {
				richTextASCII.Cut();
			} else {
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
			}
			
			GC.KeepAlive(this);
		}
		private void copyToolStripMenuItem_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			
			if (Module1.DispMode != DisplayMode.FLogo) {
				richTextASCII.Copy();
			} else {
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
			}
			
			GC.KeepAlive(this);
		}

		private void pasteToolStripMenuItem_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			
			if (Module1.DispMode != DisplayMode.FLogo) {
				richTextASCII.Paste();
				
				GC.KeepAlive(this);
			} else {
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
				
				GC.KeepAlive(this);
			}
		}

		private void undoToolStripMenuItem_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			
			if (Module1.DispMode != DisplayMode.FLogo) {
				// UndoOK marks the last history step as an undo; the redo handler sets it false.
				UndoOK = true;
				richTextASCII.Undo();
				// The toolbar and menu undo entries are disabled once nothing is left to undo;
				// nothing here enables them again.
				if (!richTextASCII.CanUndo) {
					toolStripButtonUndo.Enabled = false;
					undoToolStripMenuItem.Enabled = false;
				}
			} else {
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
			}
			
			GC.KeepAlive(this);
		}

		private void redoToolStripMenuItem_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			
			if (Module1.DispMode != DisplayMode.FLogo) {
				UndoOK = false;
				richTextASCII.Redo();
				if (!richTextASCII.CanRedo) {
					toolStripButtonRedo.Enabled = false;
					redoToolStripMenuItem.Enabled = false;
				}
			} else {
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
			}
			
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Sets the selection's paragraph alignment and records it in Module1.TBTextAlign. The four
		/// menu checks and toolbar images are updated so that exactly one alignment shows as
		/// selected.
		/// </summary>
		private void leftToolStripMenuItem_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			
			if (Module1.DispMode != DisplayMode.FLogo) {
				richTextASCII.Selection.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Left;
				
				Module1.TBTextAlign = TextOrientation.Left;
				leftToolStripMenuItem.Checked = true;
				rightToolStripMenuItem.Checked = false;
				centerToolStripMenuItem.Checked = false;
				justifyToolStripMenuItem.Checked = false;
				AlignJustifyButton.Image = JustifyUnChecked;
				AlignCenterButton.Image = MiddleUnChecked;
				AlignRightButton.Image = RightUnChecked;
				AlignLeft.Image = LeftChecked;
			} else {
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
			}
			
			GC.KeepAlive(this);
		}
		/// <summary>
		/// Works like the left-alignment handler, with center marked as selected.
		/// </summary>
		private void centerToolStripMenuItem_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			
			if (Module1.DispMode != DisplayMode.FLogo) {
				richTextASCII.Selection.ParagraphFormat.Alignment = TXTextControl.HorizontalAlignment.Center;
				Module1.TBTextAlign = TextOrientation.Center;
				leftToolStripMenuItem.Checked = false;
				rightToolStripMenuItem.Checked = false;
				centerToolStripMenuItem.Checked = true;
				justifyToolStripMenuItem.Checked = false;
				AlignJustifyButton.Image = JustifyUnChecked;
				AlignCenterButton.Image = MiddleChecked;
				AlignRightButton.Image = RightUnChecked;
				AlignLeft.Image = LeftUnChecked;
			} else {
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
			}
			
			GC.KeepAlive(this);
		}
	}
}
