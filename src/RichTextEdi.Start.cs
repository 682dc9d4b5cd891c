using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using TXTextControl;

namespace RichTextEdiN
{
	public partial class RichTextEdi : Form
	{
		/// <summary>
		/// Start after InitializeComponent: the program's own folder (templates in
		/// PathToSave\RT_Templ), the settings and recent files written at the last exit, the
		/// drawing tools and the lists of fonts, sizes, code pages, cultures and languages.
		/// </summary>
		private void InitializeRichTextEdi()
		{
			MainThread = System.Threading.Thread.CurrentThread;
			StartPCProgramCult = MainThread.CurrentCulture;
			PathToSave = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\" + "RichTextEdi";
			Directory.CreateDirectory(PathToSave + @"\" + "RT_Templ");
			SettingsFile = PathToSave + @"\" + "RichTextEdi" + "." + "ini";

			// Defaults when there is no settings file; -1 picks the computer's culture and language below.
			CodePageIndex = 3;
			CultureIndex = -1;
			LanguageIndex = -1;
			TBForeColor = Color.Black;
			TBBackColor = Color.White;
			UnderlineStyleSet = FontUnderlineStyle.Single;
			ReadSettingsLines = File.Exists(SettingsFile) ? File.ReadAllLines(SettingsFile, Encoding.ASCII) : new string[0];
			// 36 lines and "---", as RichTextEdi_Shutdown writes them from WriteSettingsToStringArray.
			if (ReadSettingsLines.Length > 36 && "---" == ReadSettingsLines[36]) {
				MW_Design = int.Parse(ReadSettingsLines[0]);
				CodePageIndex = int.Parse(ReadSettingsLines[1]);
				CultureIndex = int.Parse(ReadSettingsLines[2]);
				LanguageIndex = int.Parse(ReadSettingsLines[3]);
				Module1.DisableDeactivation = bool.Parse(ReadSettingsLines[4]);
				richTextASCII.ControlChars = bool.Parse(ReadSettingsLines[5]);
				RTFontFamily = ReadSettingsLines[6];
				RTFontSize = float.Parse(ReadSettingsLines[7], CultureInfo.InvariantCulture);
				RichTFontStyle = (FontStyle)int.Parse(ReadSettingsLines[8]);
				TBForeColor = Color.FromArgb(int.Parse(ReadSettingsLines[9]));
				TBBackColor = Color.FromArgb(int.Parse(ReadSettingsLines[10]));
				Module1.TBTextAlign = (TextOrientation)int.Parse(ReadSettingsLines[11]);
				UnderlineStyleSet = (FontUnderlineStyle)int.Parse(ReadSettingsLines[12]);
			}

			// The form's, until StartRichTextEditor takes the editor's (Mono never shows a control whose handle was made while hidden).
			graf = CreateGraphics();
			LinkColor = Color.Blue;
			// Keys that end a typed word (LinkEnd) or stand after it (LinkCheck); '.', ':' and '/' belong to addresses.
			LinkEnd = " \t\r\n";
			LinkCheck = ",;!?()[]{}<>\"'";
			lanbutback = Color.Silver;
			lanbutover = Color.PaleGreen;
			lanbutdown = Color.LimeGreen;
			setPClanbut = Color.Red;

			FontFamiliesDropDownInit();
			FontSizeDropDownInit();
			CodePageDropDownInit();
			InitAndSortCultureArray();
			// A culture or language saved on another computer may be missing here.
			if (CultureIndex < 0 || CultureIndex >= toolStripComboBoxCultures.Items.Count)
				CultureIndex = GetStartPCProgramCulture_Index();
			if (CultureIndex < 0 || CultureIndex >= toolStripComboBoxCultures.Items.Count)
				CultureIndex = Math.Max(0, Array.FindIndex(AvailableCultures, c => c.Name == "de-DE"));
			if (toolStripComboBoxCultures.Items.Count > 0) {
				Culture_Set = true;
				toolStripComboBoxCultures.SelectedIndex = CultureIndex;
			}
			InitAndSortLanguageArray();
			if (LanguageIndex < 0 || LanguageIndex >= AvailableLanguages.Length)
				LanguageIndex = Math.Max(0, Array.IndexOf(AvailableLanguages, InputLanguage.CurrentInputLanguage));
			LanguageDropDownInit();
			Button_LRT_Click(this, EventArgs.Empty);
			SetDesign(MW_Design);
			TRBPen = new Pen(Darkcolor, 1.4f);

			if (Module1.DisableDeactivation)
				forbidFadingAndIconToolStripMenuItem_Click(this, EventArgs.Empty);
			else
				allowFadingAndIconToolStripMenuItem_Click(this, EventArgs.Empty);
			controlCharsToolStripMenuItem.Enabled = !richTextASCII.ControlChars;
			hideControlCharsToolStripMenuItem.Enabled = richTextASCII.ControlChars;

			GeneralStringBuffy = PathToSave + @"\" + @"RT_Templ" + @"\" + @"FPath" + "." + "rtx";
			if (File.Exists(GeneralStringBuffy))
				foreach (string LastFile in File.ReadAllText(GeneralStringBuffy, Encoding.Unicode).Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
					SetFileListElement(true, LastFile);
		}

		/// <summary>
		/// The settings in the order InitializeRichTextEdi reads them; lines 13 to 35 are free.
		/// </summary>
		private void WriteSettingsToStringArray()
		{
			ReadSettingsLines = new string[] { MW_Design.ToString(), CodePageIndex.ToString(), CultureIndex.ToString(), LanguageIndex.ToString(),
				Module1.DisableDeactivation.ToString(), richTextASCII.ControlChars.ToString(), RTFontFamily, RTFontSize.ToString(CultureInfo.InvariantCulture),
				((int)RichTFontStyle).ToString(), TBForeColor.ToArgb().ToString(), TBBackColor.ToArgb().ToString(), ((int)Module1.TBTextAlign).ToString(),
				((int)UnderlineStyleSet).ToString() };
			Array.Resize(ref ReadSettingsLines, 36);
		}

		/// <summary>
		/// Managed clean-up run by Dispose: writes settings and recent files, then disposes the components.
		/// </summary>
		private void DisposeManaged()
		{
			DisposeComponents();
		}

		/// <summary>
		/// Loads FileToOpen in the format of its extension (.rtfq decompressed as by
		/// openCompressedToolStripMenuItem_Click). False on failure; the callers give the message.
		/// </summary>
		private bool OpenFileDirect(string FileToOpen)
		{
			byte[] mem;
			try {
				FileNameString = Path.GetFullPath(FileToOpen);
				SetFileStrings();
				SetStreamTypeToLoadAndHeader();
				if (SafetyMode.Compressed == Module1.ActualSafetyMode) {
					mem = TEdiDeCompress(File.ReadAllBytes(FileNameString));
					if (1 >= mem.Length)
						return false;
					richTextASCII.Load(mem, BinaryStreamType.InternalFormat);
				} else {
					richTextASCII.Load(FileNameString, StreamTypeToLoad);
				}
			} catch (Exception) {
				return false;
			}
			SetStatusBar(HeaderString);
			SetFileListElement(true, FileNameString);
			LoadTimer.Enabled = true;
			LoadTimer.Start();
			return true;
		}

		/// <summary>
		/// Writes the document to FileNameString as SaveType: HTML with the CSS settings, plain text
		/// in the chosen code page, .rtfq compressed. False on failure.
		/// </summary>
		private bool saveDirect(StreamType SaveType)
		{
			byte[] MyByteArray;
			try {
				if (SafetyMode.Compressed == Module1.ActualSafetyMode) {
					richTextASCII.Save(out MyByteArray, BinaryStreamType.InternalFormat);
					MyByteArray = TEdiCompress(MyByteArray, OnlyFileName, false);
					if (1 >= MyByteArray.Length)
						return false;
					File.WriteAllBytes(FileNameString, MyByteArray);
				} else if (StreamType.HTMLFormat == SaveType) {
					richTextASCII.Save(FileNameString, SaveType, CssSettings);
				} else if (StreamType.PlainText == SaveType) {
					return WriteTextFile(richTextASCII.Text, ActualEncoding);
				} else {
					richTextASCII.Save(FileNameString, SaveType);
				}
			} catch (Exception) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// RichTFontStyle follows the selection, as after a click on the style bar.
		/// </summary>
		private void SetRTSelectionStyle()
		{
			buttonBarStyles_MouseUp(this, null);
		}

		/// <summary>
		/// New document: DIN A4 upright with 1 inch margins (1/100 inch).
		/// </summary>
		private void SetPageDefault()
		{
			richTextASCII.Selection.SectionFormat.Landscape = false;
			richTextASCII.Selection.SectionFormat.PageSize = new PageSize(827, 1169);
			richTextASCII.Selection.SectionFormat.PageMargins = new PageMargins(100, 100, 100, 100);
			RememberPaper = 0;
			SetPageFormat();
		}

		private void RemoveHeaderDo()
		{
			RemoveHeaderFooterGroup("{\\header\\");
			HeaderSet = false;
		}

		private void RemoveFooterDo()
		{
			RemoveHeaderFooterGroup("{\\footer\\");
			FooterSet = false;
		}

		/// <summary>
		/// Cuts the group that starts with GroupStart out of the document's RTF and loads it back,
		/// the way the header commands of RichTextEdi.HyperlinksAndHeaders.cs splice it in.
		/// </summary>
		private void RemoveHeaderFooterGroup(string GroupStart)
		{
			string RtfText;
			try {
				richTextASCII.Save(out RtfText, StringStreamType.RichTextFormat);
				int Pos = RtfText.IndexOf(GroupStart, 0);
				if (Pos <= 0)
					return;
				int End = Pos, Depth = 0;
				do {
					if (RtfText[End] == '\\') End++;
					else if (RtfText[End] == '{') Depth++;
					else if (RtfText[End] == '}') Depth--;
					End++;
				} while (Depth > 0);
				richTextASCII.Load(RtfText.Remove(Pos, End - Pos), StringStreamType.RichTextFormat);
			} catch (Exception) {
			}
		}
	}
}
