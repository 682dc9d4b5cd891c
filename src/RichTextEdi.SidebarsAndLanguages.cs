/*
 * Handles menu, button and sidebar events for the RichTextEdi form. Several items only play a
 * fixed beep sequence. Others re-enable the main controls after the field-name panel closes, pass
 * a level to SetTableContentsFont, or switch the application and main-thread culture between
 * MainProgramLangCult and AvailableCultures[CultureIndex]. The mouse-up path copies the
 * selection's font, style and culture into form fields before Setup_Language and the font-size
 * controls read them. Beside the form sit an exception pair that formats a primary and a nested
 * exception, a locked stack of handlers run on domain unload or process exit, and fixed-size
 * structs that each hold only a reserved field.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security;
using System.Threading;
using System.Windows.Forms;
using TXTextControl;

namespace RichTextEdiN
{
	public partial class RichTextEdi : Form
	{
		/// <summary>
		/// Starts as Color.Empty until something assigns it; sidebar3_Enter and sidebar3_Click
		/// paint sidebar3 with whatever value it holds at that moment.
		/// </summary>
		public static Color Info_Button_BKGColor = default(Color);

		/// <summary>
		/// Plays five Console.Beep tones at 1000, 1500, 500, 1500 and 1000 Hz. Each call returns
		/// only after its tone, so the calling UI thread waits about 290 ms in all
		/// (70+50+50+50+70).
		/// </summary>
		private void PlayFeatureUnavailableBeep()
		{
			Console.Beep(1000, 70);
			Console.Beep(1500, 50);
			Console.Beep(500, 50);
			Console.Beep(1500, 50);
			Console.Beep(1000, 70);
		}

		private void indexToolStripMenuItem_Click(object sender, EventArgs e)
		{
			PlayFeatureUnavailableBeep();
		}

		private void buttonFieldName_Click(object sender, EventArgs e)
		{
			PlayFeatureUnavailableBeep();
		}

		private void buttonCancelFN_Click(object sender, EventArgs e)
		{
			// Restores every control that was disabled while panelFieldName was open, then hides
			// the panel.
			richTextASCII.Enabled = true;
			menuStrip1.Enabled = true;
			toolStrip1.Enabled = true;
			rulerBar1.Enabled = true;
			rulerBar2.Enabled = true;
			Button_Info.Enabled = true;
			buttonBarStyles.Enabled = true;
			panelFieldName.Visible = false;
			// DoDeactivate is forced to true unless DisableDeactivation is set, in which case it
			// keeps its current value; the same expression recurs in the handlers below.
			Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;
		}

		private void level1ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Menu levels 1 to 6 each pass their own number to SetTableContentsFont.
			SetTableContentsFont(1);
		}

		private void level2ToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			SetTableContentsFont(2);
		}

		private void level3ToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			SetTableContentsFont(3);
		}

		private void level4ToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			SetTableContentsFont(4);
		}

		private void level5ToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			SetTableContentsFont(5);
		}

		private void level6ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SetTableContentsFont(6);
		}

		private void deleteIndexToolStripMenuItem_Click(object sender, EventArgs e)
		{
			PlayFeatureUnavailableBeep();
		}

		private void deleteTableOfContentsToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			PlayFeatureUnavailableBeep();
		}

		private void automaticallyGenerateToolStripMenuItem_Click(object sender, EventArgs e)
		{
			PlayFeatureUnavailableBeep();
		}

		/// <summary>
		/// Inserts Ltext at Lstartpos-2, preceded by CR LF when LBreak is set, then formats the
		/// inserted text. For example, with Lstartpos 10, Ltext of 7 characters and LBreak true,
		/// lineText has 9 characters and is inserted at 8. The range starting at 9 with length 7
		/// gets FName, FSizeTw (passed to FontSize unchanged) and Lpgf, and the method returns 18
		/// as the next start position.
		/// </summary>
		private int SetLineToText(int Lstartpos, string Ltext, int FSizeTw, string FName, ParagraphFormat Lpgf, bool LBreak)
		{
			string lineText = "";
			if (LBreak)
			{
				lineText = "\r\n";
			}
			lineText = lineText + Ltext;
			int lineLength = lineText.Length;
			richTextASCII.Select(Lstartpos - 2, 0);
			richTextASCII.Selection.Text = lineText;
			// Formats lineLength-2 characters starting one past the insertion point.
			richTextASCII.Select(Lstartpos - 1, lineLength - 2);
			richTextASCII.Selection.FontName = FName;
			richTextASCII.Selection.FontSize = FSizeTw;
			richTextASCII.Selection.ParagraphFormat = Lpgf;
			// Collapses the selection so later typing or insertion does not replace the formatted
			// range.
			richTextASCII.Selection.Length = 0;
			return lineLength + Lstartpos - 1;
		}

		private void buildTableOfContentsToolStripMenuItem_Click_1(object sender, EventArgs e)
		{
			PlayFeatureUnavailableBeep();
		}

		private void insertIndexTOFileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			PlayFeatureUnavailableBeep();
		}

		/// <summary>
		/// Ignores both arguments, beeps and returns null; Decrypt_AES below does the same, so
		/// callers of either receive null.
		/// </summary>
		private byte[] Encrypt_AES(byte[] InStream, string PW_Hash)
		{
			PlayFeatureUnavailableBeep();
			return null;
		}

		private byte[] Decrypt_AES(byte[] InStream, string PW_Hash)
		{
			PlayFeatureUnavailableBeep();
			return null;
		}

		private void insertToolStripMenuItem_DropDownClosed(object sender, EventArgs e)
		{
			// Works with DropDownItemClicked: if the menu closes without a click, the picture-link
			// and hyperlink-edit flags are cleared. After a click, only ContextItemClicked is
			// reset, so the flags the clicked item left are kept.
			if (!ContextItemClicked)
			{
				PictureLink = false;
				IsHyperlinkEdit = false;
			}
			else
			{
				ContextItemClicked = false;
			}
			Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;
		}

		private void insertToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			ContextItemClicked = true;
			// Items are matched by Name; only the hyperlink and edit-hyperlink items keep
			// PictureLink and IsHyperlinkEdit, and any other item clears them.
			if (hyperlinkToolStripMenuItem.Name != e.ClickedItem.Name && editHyperlinkToolStripMenuItem1.Name != e.ClickedItem.Name)
			{
				PictureLink = false;
				IsHyperlinkEdit = false;
			}
		}

		private void richTextASCII_TextFieldClicked(object sender, TextFieldEventArgs e)
		{
		}

		private void changeDesignToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (Module1.DispMode == DisplayMode.FLogo)
			{
				PlayFeatureUnavailableBeep();
			}
			else
			{
				// Cycles MW_Design through 1 to 9: from 9 it becomes 10 and wraps to 1, and from 0
				// it becomes 1.
				MW_Design = MW_Design + 1;
				if (MW_Design >= 10)
				{
					MW_Design = 1;
				}
				SetDesign(MW_Design);
				if (TRBPen != null)
				{
					// The old pen is disposed before it is replaced, and the new one takes
					// DarkShadowColor after SetDesign has applied the new design.
					TRBPen.Dispose();
				}
				TRBPen = new Pen(richTextASCII.DisplayColors.DarkShadowColor, 1.4f);
			}
		}

		private void CheckBoxTemplate_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				// Escape in the template checkbox behaves like the template cancel menu item.
				MenuCancelTemplate_Click(sender, new EventArgs());
			}
		}

		private void Symbol_Click(object sender, EventArgs e)
		{
			if (Module1.DispMode != DisplayMode.FLogo)
			{
				try
				{
					// Deactivation is blocked while the modal symbol dialog is open and restored
					// afterwards; when AddSymbolDialog throws, the catch ends the handler before
					// the restore line.
					Forbid_Deactivation_Main();
					richTextASCII.AddSymbolDialog();
					Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;
				}
				catch (Exception)
				{
				}
			}
			else
			{
				PlayFeatureUnavailableBeep();
			}
		}

		/// <summary>
		/// The sender is cast to Sidebar, so this handler can only be attached to Sidebar controls.
		/// It hides the sidebar and brings back the culture that sidebar3_Enter replaced.
		/// </summary>
		private void sidebar_DoubleClick(object sender, EventArgs e)
		{
			((TXTextControl.Windows.Forms.Sidebar)sender).Visible = false;
			Application.CurrentCulture = AvailableCultures[CultureIndex];
			MainThread.CurrentCulture = AvailableCultures[CultureIndex];
			MainThread.CurrentUICulture = AvailableCultures[CultureIndex];
		}

		private void searchfindclose(object sender, EventArgs e)
		{
			// Hides both search sidebars without touching the culture.
			sidebar1.Visible = false;
			sidebar2.Visible = false;
		}

		private void toolStripMenuItemGoToClose_Click(object sender, EventArgs e)
		{
			sidebar3.Visible = false;
			Application.CurrentCulture = AvailableCultures[CultureIndex];
			MainThread.CurrentCulture = AvailableCultures[CultureIndex];
			MainThread.CurrentUICulture = AvailableCultures[CultureIndex];
		}

		private void sidebar3_Enter(object sender, EventArgs e)
		{
			// Entering sidebar3 switches the application and main-thread culture to
			// MainProgramLangCult, and sidebar3_Leave switches it back. Both are set so that
			// formatting and resource lookup follow the same culture.
			Application.CurrentCulture = MainProgramLangCult;
			MainThread.CurrentCulture = MainProgramLangCult;
			MainThread.CurrentUICulture = MainProgramLangCult;
			sidebar3.BackColor = Info_Button_BKGColor;
		}

		private void sidebar3_Click(object sender, EventArgs e)
		{
			Application.CurrentCulture = MainProgramLangCult;
			MainThread.CurrentCulture = MainProgramLangCult;
			MainThread.CurrentUICulture = MainProgramLangCult;
			sidebar3.BackColor = Info_Button_BKGColor;
		}

		private void sidebar3_Leave(object sender, EventArgs e)
		{
			// Restores the culture chosen by CultureIndex, undoing sidebar3_Enter and
			// sidebar3_Click.
			Application.CurrentCulture = AvailableCultures[CultureIndex];
			MainThread.CurrentCulture = AvailableCultures[CultureIndex];
			MainThread.CurrentUICulture = AvailableCultures[CultureIndex];
		}

		private void textBoxPagNr_KeyUp(object sender, KeyEventArgs e)
		{
			// Both target handlers are called with null EventArgs, so they must not read that
			// argument.
			EventArgs args = null;
			if (e.KeyCode == Keys.Return)
			{
				buttonPagNr_Click(sender, args);
			}
			if (e.KeyCode == Keys.Escape)
			{
				button_CancelPagNum_Click(sender, args);
			}
		}

		private void Button_LPC_Click(object sender, EventArgs e)
		{
			// The first click marks Button_LPC as pressed, resets Button_LRT's colours and applies
			// PC_Language through Setup_Language. A second click while it is still active only
			// sets setPC_defaultLanguage and the setPClanbut colours, without calling
			// Setup_Language again.
			if (Button_LPC_clicked)
			{
				Button_LPC.FlatAppearance.MouseDownBackColor = setPClanbut;
				Button_LPC.FlatAppearance.MouseOverBackColor = setPClanbut;
				Button_LPC.BackColor = setPClanbut;
				setPC_defaultLanguage = true;
			}
			else
			{
				Button_LRT.FlatAppearance.MouseOverBackColor = lanbutover;
				Button_LRT.BackColor = lanbutback;
				Button_LPC.FlatAppearance.MouseDownBackColor = lanbutdown;
				Button_LPC.FlatAppearance.MouseOverBackColor = lanbutdown;
				Button_LPC.BackColor = lanbutdown;
				Button_LPC_clicked = true;
				activeLanguage = PC_Language;
				Setup_Language();
			}
		}

		private void Button_LRT_Click(object sender, EventArgs e)
		{
			Button_LPC.FlatAppearance.MouseDownBackColor = lanbutdown;
			Button_LPC.FlatAppearance.MouseOverBackColor = lanbutover;
			Button_LPC.BackColor = lanbutback;
			Button_LRT.FlatAppearance.MouseOverBackColor = lanbutdown;
			Button_LRT.BackColor = lanbutdown;
			// Clearing both flags makes the next Button_LPC click take its first-click path.
			Button_LPC_clicked = false;
			setPC_defaultLanguage = false;
			activeLanguage = RT_Language;
			Setup_Language();
		}

		private void buttonBarStyles_MouseUp(object sender, MouseEventArgs e)
		{
			// Rebuilds RichTFontStyle from the selection one flag at a time and leaves any other
			// bits untouched. For example, Bold|Italic becomes Bold|Underline when the selection
			// is bold, not italic, not struck out and has any underline style other than None.
			if (richTextASCII.Selection.Bold)
			{
				RichTFontStyle = RichTFontStyle | FontStyle.Bold;
			}
			else
			{
				RichTFontStyle = RichTFontStyle & ~FontStyle.Bold;
			}
			if (richTextASCII.Selection.Italic)
			{
				RichTFontStyle = RichTFontStyle | FontStyle.Italic;
			}
			else
			{
				RichTFontStyle = RichTFontStyle & ~FontStyle.Italic;
			}
			if (richTextASCII.Selection.Strikeout)
			{
				RichTFontStyle = RichTFontStyle | FontStyle.Strikeout;
			}
			else
			{
				RichTFontStyle = RichTFontStyle & ~FontStyle.Strikeout;
			}
			if (richTextASCII.Selection.Underline != FontUnderlineStyle.None)
			{
				RichTFontStyle = RichTFontStyle | FontStyle.Underline;
			}
			else
			{
				RichTFontStyle = RichTFontStyle & ~FontStyle.Underline;
			}
		}

		private void richTextASCII_mo_up_and_click()
		{
			// Records the caret position before the selection's culture is read and replaced.
			ActualCursorPosition = richTextASCII.InputPosition.TextPosition;
			if (TextFontFamSizeDropDownAct)
			{
				TextFontFamSizeDropDownAct = false;
			}
			Label_Hyperlink.Visible = false;
			richTextASCII.Refresh();
			// BarCulture keeps the culture the selected text had. The next two lines then
			// overwrite the selection's culture with the active input language, so BarCulture is
			// the only record of the earlier culture.
			BarCulture = richTextASCII.Selection.Culture;
			Setup_Language();
			richTextASCII.Selection.Culture = Application.CurrentInputLanguage.Culture;
			KeyLanCulture = Application.CurrentInputLanguage.Culture;
			try
			{
				RTFontFamily = richTextASCII.Selection.FontName;
				// Converts FontSize in two steps. For example, 300 / 14.989 gives about 20.01, and
				// (20.01 - 0.2) / 1.29 gives about 15.36 for RTFontSize.
				float pointSize = (float)(richTextASCII.Selection.FontSize / 14.98900032043457);
				RTFontSize = (float)((pointSize - 0.20000000298023224) / 1.2899999618530273);
				SetRTSelectionStyle();
			}
			catch (NullReferenceException)
			{
			}
			catch (ArgumentException)
			{
			}
			// Runs even when the block above threw, so the font-size controls then show the
			// previous RTFontFamily and RTFontSize.
			Initialize_FontSize_Controls();
		}

		private void setPositionLanguageToolStripMenuItem_Click(object sender, EventArgs e)
		{
			ShowBarLangToolStripMenuItem.ShowDropDown();
		}

		private void setPositionLanguageToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
		{
			// FromCulture gives null when no installed input language matches BarCulture. The menu
			// text then shows the culture's display, native and short names behind a German "not
			// installed" prefix.
			InputLanguage barLanguage = InputLanguage.FromCulture(BarCulture);
			if (barLanguage == null)
			{
				ShowBarLangToolStripMenuItem.Text = "Nicht installierte Sprache: " + BarCulture.DisplayName + ":  \"" + BarCulture.NativeName + "\"  [ " + BarCulture.Name + " ]";
			}
			else
			{
				ShowBarLangToolStripMenuItem.Text = barLanguage.Culture.DisplayName + ":     \"" + barLanguage.Culture.NativeName + "\"    [" + barLanguage.Culture.ThreeLetterWindowsLanguageName + ", " + barLanguage.Culture.IetfLanguageTag + " * " + barLanguage.Culture.KeyboardLayoutId + "] PC: " + barLanguage.LayoutName;
			}
		}

		private void ShowBarLangToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Searches AvailableLanguages for the language matching BarCulture. On a match it
			// selects that index in the combo box, stores it as RT_Language and activates it
			// through Button_LRT_Click; without a match nothing changes.
			InputLanguage barLanguage = InputLanguage.FromCulture(BarCulture);
			if (barLanguage != null)
			{
				for (int index = 0; index < AvailableLanguages.Length; index++)
				{
					if (AvailableLanguages[index].Equals(barLanguage))
					{
						LanguageIndex = index;
						Language_Set = true;
						toolStripComboBoxLanguage.SelectedIndex = index;
						RT_Language = AvailableLanguages[index];
						Button_LRT_Click(sender, e);
						break;
					}
				}
			}
		}

		private void TemplateThemes_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The uncategorised entry is recognised by its German display text. Choosing it
			// empties and disables the group box, while any other theme copies its name into it.
			if (TemplateThemes.SelectedItem.ToString().Equals("Nicht kategorisiert"))
			{
				textBoxTemplateG.Text = "";
				textBoxTemplateG.Enabled = false;
			}
			else
			{
				textBoxTemplateG.Enabled = true;
				textBoxTemplateG.Text = TemplateThemes.SelectedItem.ToString();
			}
		}

		private void displayReadmeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				Forbid_Deactivation_Main();
				// Opens the readme beside the program with its associated program; Mono hands no file
				// to the desktop's opener, so there xdg-open is asked. A missing file or opener is ignored.
				string Liesmich = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RichTextEdi_Liesmich.txt");
				if (Environment.OSVersion.Platform == PlatformID.Unix)
					Process.Start("xdg-open", "\"" + Liesmich + "\"");
				else
					Process.Start(Liesmich);
			}
			catch (Exception)
			{
			}
		}

		private void RichTextEdi_Shown(object sender, EventArgs e)
		{
			// Raising and then dropping TopMost brings the form to the front once without keeping
			// it above other windows.
			TopMost = true;
			BringToFront();
			TopMost = false;
		}

		private void test1(MouseEventArgs e)
		{
		}

		private void setLanguageToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			// Managed cleanup via DisposeManaged runs only when disposing; base.Dispose is in finally so it
			// still runs if DisposeManaged throws.
			if (disposing)
			{
				try
				{
					DisposeManaged();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}

namespace CrtImplementationDetails
{
	/// <summary>
	/// Carries a message and an optional inner exception. The protected constructor rebuilds the
	/// instance during deserialization.
	/// </summary>
	[Serializable]
	internal class ModuleLoadException : Exception
	{
		public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n";

		protected ModuleLoadException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}

		public ModuleLoadException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		public ModuleLoadException(string message)
			: base(message)
		{
		}
	}

	/// <summary>
	/// Adds a second exception next to the inner one. It is stored under the key "NestedException"
	/// in GetObjectData and read back under the same key by the serialization constructor.
	/// </summary>
	[Serializable]
	internal class ModuleLoadExceptionHandlerException : ModuleLoadException
	{
		private const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

		private Exception _nestedException;

		protected ModuleLoadExceptionHandlerException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			NestedException = (Exception)info.GetValue("NestedException", typeof(Exception));
		}

		public ModuleLoadExceptionHandlerException(string message, Exception innerException, Exception nestedException)
			: base(message, innerException)
		{
			NestedException = nestedException;
		}

		public Exception NestedException
		{
			get
			{
				return _nestedException;
			}
			set
			{
				_nestedException = value;
			}
		}

		public override string ToString()
		{
			// Null inner or nested exceptions and a null message become empty strings before
			// formatting. The output lists the type and message, then the primary and nested
			// exception text in separate marked blocks.
			string innerText = ((InnerException != null) ? InnerException.ToString() : string.Empty);
			string nestedText = ((NestedException != null) ? NestedException.ToString() : string.Empty);
			object[] formatArgs = new object[4]
			{
				GetType(),
				(Message != null) ? Message : string.Empty,
				(innerText != null) ? innerText : string.Empty,
				(nestedText != null) ? nestedText : string.Empty
			};
			string result = string.Format(formatString, formatArgs);
			// Keeps this instance reachable until the formatted string is complete.
			GC.KeepAlive(this);
			return result;
		}

		[SecurityCritical]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("NestedException", NestedException, typeof(Exception));
			GC.KeepAlive(this);
		}
	}

	/// <summary>
	/// A Stack of EventHandler delegates with one shared instance, created in the static
	/// constructor and registered for both DomainUnload and ProcessExit. A single static lock
	/// guards both pushing and running.
	/// </summary>
	internal class ModuleUninitializer : Stack
	{
		internal static ModuleUninitializer _ModuleUninitializer;

		private static object @lock = new object();

		[SecuritySafeCritical]
		internal void AddHandler(EventHandler handler)
		{
			bool lockTaken = false;
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				// The ref lockTaken overload lets the finally block release the lock only when it
				// was actually acquired.
				Monitor.Enter(@lock, ref lockTaken);
				// Prepares the delegate ahead of time, so it can be run from the constrained
				// unload path without further preparation.
				RuntimeHelpers.PrepareDelegate(handler);
				Push(handler);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(@lock);
				}
			}
		}

		[SecurityCritical]
		static ModuleUninitializer()
		{
			_ModuleUninitializer = new ModuleUninitializer();
		}

		[SecuritySafeCritical]
		private ModuleUninitializer()
		{
			EventHandler value = SingletonDomainUnload;
			AppDomain.CurrentDomain.DomainUnload += value;
			AppDomain.CurrentDomain.ProcessExit += value;
		}

		[SecurityCritical]
		[PrePrepareMethod]
		private void SingletonDomainUnload(object source, EventArgs arguments)
		{
			bool lockTaken = false;
			try
			{
				RuntimeHelpers.PrepareConstrainedRegions();
				Monitor.Enter(@lock, ref lockTaken);
				// Stack enumeration starts at the most recently pushed item, so handlers run in
				// reverse order of registration, each receiving the unload event's source and
				// arguments.
				IEnumerator enumerator = GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						((EventHandler)enumerator.Current)(source, arguments);
					}
				}
				finally
				{
					if (enumerator is IDisposable)
					{
						(enumerator as IDisposable).Dispose();
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(@lock);
				}
			}
		}
	}

	/// <summary>
	/// Reserves 8 bytes through the explicit layout size; managed code sees only the reserved
	/// field.
	/// </summary>
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct LanguageSupport
	{
		private long reserved;
	}
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct NativeHandleStruct
{
	private long reserved;
}

/// <summary>
/// The explicit Size, not the declared field, sets the size: one 4-byte int here, but 16 bytes
/// reserved. UnsafeValueType marks the type as holding an unmanaged buffer that the runtime treats
/// as able to overflow.
/// </summary>
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _GUID
{
	private int reserved;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct IUnknown
{
	private long reserved;
}

[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct __s_GUID
{
	private int reserved;
}

[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct MyPageMarginsTag
{
	private int reserved;
}

/// <summary>
/// 16 bytes reserved around one 8-byte field; the contents are opaque to managed code, as in the
/// structs around it.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct _EXCEPTION_POINTERS
{
	private long reserved;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct huff_decodenode_struct
{
	private long reserved;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct huff_encodenode_struct
{
	private long reserved;
}

/// <summary>
/// The 28-byte size is not a multiple of 8, so this struct holds an int rather than a long.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 28)]
internal struct _s__ThrowInfo
{
	private int reserved;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct huff_bitstream_t
{
	private long reserved;
}

[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 16)]
internal struct huff_sym_t
{
	private int reserved;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ICorRuntimeHost
{
	private long reserved;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 8)]
internal struct ICLRRuntimeHost
{
	private long reserved;
}

/// <summary>
/// Reserves 68 bytes behind a single int field; only the layout size matters to code that passes
/// it.
/// </summary>
[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 68)]
internal struct TagWinSizePos
{
	private int reserved;
}
