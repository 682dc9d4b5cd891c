/*
 * Lets the user set the editor's font size, drop files onto the form or the editor, print or
 * preview the document, insert the date, re-encode the text, write it to disk and insert file
 * links. The size path runs from TextBoxSize through the plus button or Enter key into
 * TextBoxSize_DoubleClick, which clamps and applies the size and then aligns the size dropdown
 * through SetFSizeIndex. A file drop starts in richTextASCII_DragEnter, which shows panel_DragDrop
 * and sets DisplayBox_Touched; MainWin_DragDrop reads that flag to choose between the button
 * overlay and a direct open. Most actions beep and do nothing when Module1.DispMode is FLogo.
 * Handlers that call Forbid_Deactivation_Main later set Module1.DoDeactivate to true unless
 * Module1.DisableDeactivation holds.
 */
using System;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Data;
using System.Resources;
using System.Drawing;
using MainThread = System.Threading.Thread;
using System.Windows.Forms;
using System.IO;
using System.Text;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using TXTextControl;
using System.Runtime.CompilerServices;

namespace RichTextEdiN
{
	public partial class RichTextEdi : Form
	{

		#region event handlers

		/// <summary>
		/// Raises the size in the text box by half a point and applies it through
		/// TextBoxSize_DoubleClick. For example "12" becomes 12.5 and is shown as "12.50"; "99.5"
		/// would become 100, so it is capped at 99.75 with a beep. There is no lower bound here
		/// because the double-click handler clamps the low end.
		/// </summary>
		private void toolStripButtonPlus_Click(object sender, EventArgs e)
		{
			string Aktu_String;
			double FS;
			OverflowException lOverflowException;
			var lFormatException = default(FormatException);

			lOverflowException = null;

			Aktu_String = TextBoxSize.Text;
			// Both comma and dot become the current culture's decimal separator, so "12.5" and
			// "12,5" parse alike under any culture.
			Aktu_String = Aktu_String.Replace(",", MainThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
			Aktu_String = Aktu_String.Replace(".", MainThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);

			try
			{
				FS = Convert.ToDouble(Aktu_String);
			}
			catch (FormatException lFormatException1)
			{
				lFormatException = lFormatException1;
				TextBoxSize.Text = "";
				Aktu_String = lFormatException.Message;
				MessageBox.Show(this, Aktu_String + "\r\n" + "Die Größe sollte als Zahl eigegeben werden: xxx oder Dezimal xxx.xx" + "\r\n" + "Beenden mit <EINGABE> oder Maus Doppelklick", "FEHLER: Falscher Eintrag für Schriftgröße" + "        ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				GC.KeepAlive(this);
				return;
			}
			catch (OverflowException lOverflowException1)
			{
				lOverflowException = lOverflowException1;
				TextBoxSize.Text = "";
				Aktu_String = lOverflowException.Message;
				MessageBox.Show(this, Aktu_String + "\r\n" + "Die Größe sollte als Zahl eigegeben werden: xxx oder Dezimal xxx.xx" + "\r\n" + "Beenden mit <EINGABE> oder Maus Doppelklick", "FEHLER: Falscher Eintrag für Schriftgröße" + "        ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				GC.KeepAlive(this);
				return;
			}


			FS += 0.5;

			if (FS > 99.75d)
			{
				FS = 99.75d;
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
			}

			Aktu_String = FS.ToString("F2");
			TextBoxSize.Text = Aktu_String;
			// The text box now holds the new value, so the double-click handler reads it back,
			// clamps it and applies it to the document.
			TextBoxSize_DoubleClick(sender, e);
		}


		/// <summary>
		/// Parses TextBoxSize, clamps the value to 2.5 through 99.75, applies it to the document
		/// and syncs the dropdown. On a parse error the box is cleared and nothing is applied. If
		/// ChangeFontSizeRTF fails, RTFontSize and the box return to the previous size.
		/// </summary>
		private void TextBoxSize_DoubleClick(System.Object sender, EventArgs e)
		{
			// Hier steht Text, der im Textfeld der Schriftgröße eingegeben wird
			string Aktu_String;
			double FS;
			float OSizRT, Siz_RT;

			OverflowException lOverflowException;
			var lFormatException = default(FormatException);
			lOverflowException = null;

			// With no document open there is no rich text to format, so the request only beeps and
			// changes nothing.
			if (DisplayMode.FLogo ==Module1.DispMode)
            {
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
				GC.KeepAlive(this);
				return;
			}

			// Dies verhindert, dass die For1 Form inaktiv wird
			Forbid_Deactivation_Main();

			// Liest den Text der Variablen/Textbox
			Aktu_String = TextBoxSize.Text;
			// The same separator normalisation as the plus button, so SetFSizeIndex can parse the
			// text that is written back later.
			Aktu_String = Aktu_String.Replace(",", MainThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
			Aktu_String = Aktu_String.Replace(".", MainThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
			try
			{
				FS = Convert.ToDouble(Aktu_String);
			}
			catch (FormatException lFormatException1)
			{
				lFormatException = lFormatException1;
				TextBoxSize.Text = "";
				Aktu_String = lFormatException.Message;
				MessageBox.Show(this, Aktu_String + "\r\n" + "Die Größe sollte als Zahl eigegeben werden: xxx oder Dezimal xxx.xx" + "\r\n" + "Beenden mit <EINGABE> oder Maus Doppelklick", "FEHLER: Falscher Eintrag für Schriftgröße" + "        ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				// Every exit after Forbid_Deactivation_Main in this method ends with the same
				// DoDeactivate assignment, including both error paths.
				TextFontFamSizeDropDownAct = true;
				Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;
				GC.KeepAlive(this);
				return;
			}
			catch (OverflowException lOverflowException1)
			{
				lOverflowException = lOverflowException1;
				TextBoxSize.Text = "";
				Aktu_String = lOverflowException.Message;
				MessageBox.Show(this, Aktu_String + "\r\n" + "Die Größe sollte als Zahl eigegeben werden: xxx oder Dezimal xxx.xx" + "\r\n" + "Beenden mit <EINGABE> oder Maus Doppelklick", "FEHLER: Falscher Eintrag für Schriftgröße" + "        ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				TextFontFamSizeDropDownAct = true;
				Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;
				GC.KeepAlive(this);
				return;
			}

			// Start Routine
			if (FS < 2.5d)
			{
				// Only a clamped value is reformatted with "F2". An in-range entry is written back
				// in its normalised form, so "7,5" stays "7,5" rather than becoming "7,50".
				FS = 2.5d;
				Aktu_String = FS.ToString("F2");
			}
			else if (FS > 99.75d)
			{
				FS = 99.75d;
				Aktu_String = FS.ToString("F2");
			}

			TextBoxSize.Text = Aktu_String;
			// The old size is kept so that a failed apply can be rolled back in both RTFontSize
			// and the box.
			OSizRT = RTFontSize;
			Siz_RT = (float)FS;
			RTFontSize = Siz_RT;

			if (!ChangeFontSizeRTF(Siz_RT))
			{
				RTFontSize = OSizRT;
				Aktu_String = ((double)OSizRT).ToString("F2");
				TextBoxSize.Text = Aktu_String;
			}

			// DoNotSetFontSizeDropDown is a one-shot flag: it skips a single dropdown sync and is
			// then cleared.
			if (!DoNotSetFontSizeDropDown)
			{
				SetFSizeIndex();
			}
			else
			{
				DoNotSetFontSizeDropDown = false;
			}

			// After applying a size, the dropdown is hidden and the plus and minus buttons take
			// its place.
			toolStripComboBoxFSize.Visible = false;
			toolStripButtonMinus.Visible = true;
			toolStripButtonPlus.Visible = true;
			richTextASCII.Focus();
			Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;
			GC.KeepAlive(this);
		}


		/// <summary>
		/// Selects the dropdown entry that best matches the size in TextBoxSize. The box must hold
		/// a parsable number, because this parse has no handler.
		/// </summary>
		private void SetFSizeIndex()
		{
			string Aktu_String;
			int i;
			double fsiz = 0;
			// Start Routine
			Aktu_String = TextBoxSize.Text;
			Aktu_String = Aktu_String.Replace(",", MainThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
			Aktu_String = Aktu_String.Replace(".", MainThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
			double SelectSize = Convert.ToDouble(Aktu_String);

			// Sizes at or below 2.5 take the first entry without scanning.
			if (SelectSize <= 2.5d)
			{
				FontSize_Set = true;
				toolStripComboBoxFSize.SelectedIndex = 0;
			}
			else
			{
				// The scan starts at index 1 and stops at the first entry whose value is at least
				// the requested size. Entries are parsed with the current culture.
				i = 1;
				if (i < toolStripComboBoxFSize.Items.Count)
				{
					do
					{
						fsiz = Convert.ToDouble(toolStripComboBoxFSize.Items[i].ToString());
						if (fsiz >= SelectSize)
						{
							break;
						}

						i += 1;
					}
					while (i < toolStripComboBoxFSize.Items.Count);
				}

				// keine Option gefunden, also maximale Schriftgröße auswählen
				if (i >= toolStripComboBoxFSize.Items.Count)
				{
					FontSize_Set = true;
					toolStripComboBoxFSize.SelectedIndex = toolStripComboBoxFSize.Items.Count - 1;
				}
				else
				{
					FontSize_Set = true;
					// The found entry is chosen only if it is at most 0.5 above the request;
					// otherwise the one below it is chosen. With entries 10, 12 and 14, a size of
					// 11.75 selects 12 (0.25 above), while 11 selects 10 because 12 is 1.0 above.
					if ((float)(fsiz - SelectSize) <= 0.5f)
					{
						toolStripComboBoxFSize.SelectedIndex = i;
					}
					else
					{
						toolStripComboBoxFSize.SelectedIndex = i - 1;
					}
				}
			}
			if (DisplayMode.FLogo !=Module1.DispMode) 
			{ 
			richTextASCII.Focus();
			}
			GC.KeepAlive(this);
		}


		/// <summary>
		/// Enter in the size box applies the typed size just as a double-click does.
		/// </summary>
		private void TextBoxSize_KeyUp(System.Object sender, KeyEventArgs e)
		{
			var KeyCode = e.KeyCode;
			if (KeyCode == Keys.Return)
			{
				// Habe ich gedrückt
				TextBoxSize_DoubleClick(sender, new EventArgs());
			}
		}


		/// <summary>
		/// Brings the family and size controls and the alignment checks in line with the current
		/// document, or blanks them in FLogo mode. The body sits in a try with an empty catch, so
		/// any exception skips the remaining steps without a message.
		/// </summary>
		private void Initialize_FontSize_Controls()
		{

			int iz;
			// Stays 0 when RTFontFamily matches no list entry, so the first family is then
			// selected.
			var familyIndex = 0;
			// default(EventArgs) is null, so the alignment handlers below receive null event
			// arguments.
			var einggs = default(EventArgs);
			TextOrientation alignment;
			
			try
			{


				if (DisplayMode.FLogo !=Module1.DispMode)
				{
					// RTEditor ist aktiviert, die Steuerelemente für Fontfamilie
					// und Fontgröße werden initialisiert

					richTextASCII.Focus();

					for (iz = 0; iz <= toolStripComboBoxFontFamily.Items.Count - 1; iz++)
					{
						if (RTFontFamily == (string)toolStripComboBoxFontFamily.Items[iz])
						{
							familyIndex = iz;
							break;
						}
					}

					// FontFam_Set is raised before each programmatic SelectedIndex change, as
					// FontSize_Set is in SetFSizeIndex.
					FontFam_Set = true;

					toolStripComboBoxFontFamily.SelectedIndex = familyIndex;
					toolStripComboBoxFontFamily.Focus();

					toolStripButtonMinus.Visible = false;
					toolStripButtonPlus.Visible = false;

					// SetFSizeIndex reads this "F2" text back, so the box is filled before the
					// call.
					string Ausgabe = ((double)RTFontSize).ToString("F2");
					TextBoxSize.Text = Ausgabe;

					TextBoxSize.Focus();
					toolStripComboBoxFSize.Visible = true;

					SetFSizeIndex();
					toolStripComboBoxFSize.Focus();

					richTextASCII.Focus();

					// Replays the caret paragraph's own alignment through the menu handlers so the
					// checks and button images update too. An unknown value falls back to Left and is
					// written back. Bottom stands for justify.
					Module1.TBTextAlign = new[] { TextOrientation.Left, TextOrientation.Center, TextOrientation.Right, TextOrientation.Justify }[(int)richTextASCII.Selection.ParagraphFormat.Alignment];
					alignment = Module1.TBTextAlign;

					if (TextOrientation.Right == alignment)
					{
						// Rechtsbündig
						rightToolStripMenuItem_Click(this, einggs);
					}
					else if (TextOrientation.Left == alignment)
					{
						leftToolStripMenuItem_Click(this, einggs);
					}
					else if (TextOrientation.Center == alignment)
					{
						// centern
						centerToolStripMenuItem_Click(this, einggs);
					}
					else if (TextOrientation.Justify == alignment)
					{
						// Distribute - auf Block klicken
						justifyToolStripMenuItem_Click(this, einggs);
					}
					else
					{
						Module1.TBTextAlign = TextOrientation.Left;
						leftToolStripMenuItem_Click(this, einggs);
					}
				}
				else
				{
					// In FLogo mode no size is shown and all four alignment menu checks and button
					// images are cleared.
					TextBoxSize.Text = "";
					toolStripButtonMinus.Visible = false;
					toolStripButtonPlus.Visible = false;
					toolStripComboBoxFSize.Visible = false;
					centerToolStripMenuItem.Checked = false;
					leftToolStripMenuItem.Checked = false;
					rightToolStripMenuItem.Checked = false;
					justifyToolStripMenuItem.Checked = false;
					AlignJustifyButton.Image = JustifyUnChecked;
					AlignCenterButton.Image = MiddleUnChecked;
					AlignRightButton.Image = RightUnChecked;
					AlignLeft.Image = LeftUnChecked;
				}
			}
			catch (Exception)
			{
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// SyncEvents holds the location of the last click handled, so
		/// richTextASCII_mo_up_and_click runs only when a click lands somewhere new. Two click
		/// events at (40,12) run it once, and it runs again only after a click elsewhere. The event
		/// arguments must be MouseEventArgs for the casts to succeed.
		/// </summary>
		private void richTextASCII_Click(System.Object sender, EventArgs e)
		{

			Point Sync_Point;

			var loc = ((MouseEventArgs)e).Location; // it costs time - only once

			if (SyncEvents != loc)
			{
				// nur wenn mit der Maus geklickt, nicht durch Ereignis erzeugt
				richTextASCII_mo_up_and_click();
				// Tritt die Mausverschiebung in der RTF ein, wird sofort Up aufgerufen
				Sync_Point = ((MouseEventArgs)e).Location;
				SyncEvents = Sync_Point;
			}
			GC.KeepAlive(this);
		}
		/// <summary>
		/// Handles a file drop on the editor overlay by deciding which overlay button lay under the
		/// cursor and then opening, linking or inserting only the first dropped file. ReturnValue
		/// decides the error box at the end, and cancelling paths set it true to avoid that box.
		/// </summary>
		private void richTextASCII_DragDrop(System.Object sender, DragEventArgs e)
		{
			DragDropButtons chosenButton;
			var ReturnValue = default(bool);
			string[] FilePathArray = null;
			var saveAnswer = default(DialogResult);
			FileInfo droppedFile;

			Exception lException;

			lException = null;
			// Outside Edit mode the drop is ignored, before deactivation is forbidden.
			if (TXTextControl.EditMode.Edit != richTextASCII.EditMode)
			{
				GC.KeepAlive(this);
				return;
			}

			Forbid_Deactivation_Main();

			// MousePosition: Deutet auf den Punkt der Bearbeitenden Maus auf dem Desktop
			// Location selbst: : Deutet auf den Position des Programmfensters auf dem Desktop
			// p1: Punkt der Maus in Bezug auf das Programmfenster
			// p2:Punkt der Mitte des panels mit den drei Buttons
			// p1-p2 GIbt Posizion des Punktes der Maus in Bezug auf die Mitte des panels mit den 4 Buttons.
			// Muss nun diese mit den p(_Rand Punkten verglichen werden, um die Teile des panels zu bestimmen.
			var cursorPosition = System.Windows.Forms.Control.MousePosition;
			var p1_Y = cursorPosition.Y;
			var o1_Y = Location.Y;
			var Z1Y = panel_DragDrop.Location.Y;
			var p1_X = cursorPosition.X;
			var o1_X = Location.X;
			var S1X = panel_DragDrop.Location.X;

			// The screen cursor minus the form's Location and the panel's Location gives a point
			// relative to panel_DragDrop. For example, a cursor at (500,300), a form at (100,100)
			// and a panel at (0,120) give (400,80).
			var pY = p1_Y - o1_Y;
			var pX = p1_X - o1_X;
			var DDpoint = new Point(pX - S1X, pY - Z1Y);
			

			// Buttons occupy the band Y 50 to 129. X 27 to 236 is OpenEditor, 237 to 461 is
			// CopyLink and 462 to 646 is Textfeld; anything else counts as Abbrechen. The point
			// (400,80) therefore hits CopyLink.
			if ((DDpoint.Y >= 50) && (DDpoint.Y < 130))
			{
				if ((DDpoint.X >= 27) && (DDpoint.X < 237))
				{
					chosenButton = DragDropButtons.OpenEditor;
				}
				else if ((DDpoint.X >= 237) && (DDpoint.X < 462))
				{
					chosenButton = DragDropButtons.CopyLink;
				}
				else if ((DDpoint.X >= 462) && (DDpoint.X < 647))
				{
					chosenButton = DragDropButtons.Textfeld;
				}
				else
				{
					chosenButton = DragDropButtons.Abbrechen;
				}

			}
			else
			{
				chosenButton = DragDropButtons.Abbrechen;
			}

			
			try
			{
				// Assign the files to a string array.
				FilePathArray = (string[])e.Data.GetData(DataFormats.FileDrop);

				// Datei öffnen als Text im Editor.
				if (FilePathArray.Length > 0)
				{
					// A data object without a file list yields null, so the Length check throws.
					// The catch then leaves ReturnValue false and the error box appears.
					switch (chosenButton)
					{
						case DragDropButtons.OpenEditor:
							{

								e.Effect = DragDropEffects.None;
								// The save question only arises when a document is already open,
								// that is, outside FLogo mode.
								if (Module1.DispMode != DisplayMode.FLogo)
								{
									// muss zunächst die vorhandene Datei gesichert werden?
									if (AskSaveFile)
									{
										closeToolButton_Click(sender, e);
										saveAnswer = GetResultFromVoidFunctions;
										// If the user aborts or cancels the save prompt, the break
										// leaves the whole switch with ReturnValue true. The file
										// is not opened and no error box appears.
										if (saveAnswer == DialogResult.Abort | saveAnswer == DialogResult.Cancel)
										{
											ReturnValue = true;
											break;
										}
									}
									else
									{
										// With no unsaved changes, the editor is emptied and the
										// column-width and hyperlink panels are hidden before the
										// new file loads.
										richTextASCII.ResetParagraphFormat();
										richTextASCII.ResetContents();

										TextBoxColumn.Visible = false;
										ColumnWidth.Visible = false;
										ColWidthUnit.Visible = false;
										buttonColumnWidthClose.Visible = false;
										buttonColumnWidthOK.Visible = false;
										panelColumnwidth.Visible = false;
										richTextASCII.Enabled = true;

										// reset Hyperlink
										LabelTextHyperlink.Visible = false;
										Label_Hyperlink.Visible = false;
										panelHyperlink.Visible = false;
									}
									// zurück zum Editor
								}

								// Start Editor....
								StartRichTextEditor();

								// On success the same follow-up runs as in MainWin_DragDrop: the
								// save flag is cleared, colours and font controls are refreshed
								// and the undo history starts fresh.
								ReturnValue = OpenFileDirect(FilePathArray[0]);

								// Datei öffnen
								if (ReturnValue)
								{
									// Erfolgreich geöffnet
									AskSaveFile = false;

									SetTextAndRichBoxColors();
									Initialize_FontSize_Controls();
									richTextASCII.ClearUndo();
									richTextASCII.AllowUndo = true;
									buttonBarStyles.Enabled = true;
									break;
								}

								break;
							}

						case DragDropButtons.CopyLink:
							{
								e.Effect = DragDropEffects.None;

								// InsertFileLink carries the path into CopyContents, and its
								// result becomes ReturnValue.
								InsertFileLink = FilePathArray[0];
								ReturnValue = CopyContents(true);
								break;
							}

						case DragDropButtons.Textfeld:
							{
								e.Effect = DragDropEffects.Link;
    
    							if (!File.Exists(FilePathArray[0]))
    							{
    								break;
    							}
    
    							// The input position moves forward at most three characters while
    							// TextFields.CanAdd is false. After that SetTextfieldAsHyperlink
    							// tries regardless.
    							var triesLeft = 3;


    							// Hier muss genug Platz für das neue Feld vorgesehen werden.
    							while (((!richTextASCII.TextFields.CanAdd)) && (triesLeft > 0))
    							{
    
    								richTextASCII.InputPosition = new InputPosition(richTextASCII.InputPosition.TextPosition + 1);
    								triesLeft += -1;
    							}
    
    							// Die Verknüpfung sollte nicht im Textfeld, sondern als Hyperlink abgelegt werden.
    							// Somit bleiben auch die üblichen Anzeigeformate wie font und Schriftgröße verwendbar.
    
    
    							droppedFile = new FileInfo(FilePathArray[0]);


    							//'Der Hyperlink wird auf den file: Text gesetzt.
    							ReturnValue = SetTextfieldAsHyperlink(droppedFile.Name, "file:///" + FilePathArray[0]);
    							break;
							}
    
    						// The Abbrechen area, including drops outside the button band, counts
    						// as success, so it cancels without an error box.
    						default:
    							{
    								e.Effect = System.Windows.Forms.DragDropEffects.None;
    								ReturnValue = true;
    								break;
    							}
    					}
						// default - bzw. "Bricht ab"- Button.
						// Keine Datei zieht, keine Datei operieren.
    				}
    				else
    				{
    					// An empty file list leaves ReturnValue false, so the error box follows.
    					e.Effect = System.Windows.Forms.DragDropEffects.None;
    				}
    
    			}
    			catch (Exception ex)
    			{
    				lException = ex;
    			}
			// corruption issues with OneDrive files.


			DisplayBox_Touched = false;
			// The overlay is hidden and the touched flag cleared whatever the outcome, so the next
			// drop on the main window opens directly.
			panel_DragDrop.Visible = false;

			if (!ReturnValue)
			{
				var caption = "Datei Drop - Fehler";
				MessageBox.Show(this, "Datei: " + caption + " oder System Fehler!", caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Handles drops on the form. If richTextASCII_DragEnter showed the overlay, the drop is
		/// passed to the editor handler. Otherwise the first file opens directly, with no button
		/// choice and no AskSaveFile prompt.
		/// </summary>
		private void MainWin_DragDrop(System.Object sender, DragEventArgs e)
		{
		
			var ReturnValue = default(bool);
			string[] FilePathArray = null;


			Exception lException = null;
			FilePathArray = null;
			if (this.DisplayBox_Touched)
			{
				richTextASCII_DragDrop(sender, e);
				return;
			}
			panel_DragDrop.Visible = false;
			DisplayBox_Touched = false;

			Forbid_Deactivation_Main();

			try
			{
				// Assign the files to a string array.
				FilePathArray = (string[])e.Data.GetData(DataFormats.FileDrop);

				// Datei öffnen als Text im Editor.
				if (FilePathArray.Length > 0)
				{
					// VOR allen anderen
					// Start Editor....
					StartRichTextEditor();

					// Datei öffnen
					ReturnValue = OpenFileDirect(FilePathArray[0]);
				}
				else
				{
					// An empty file list is treated like a failed open.
					ReturnValue = false;
				}
			}
			catch (Exception ex)
			{
				lException = ex;
				ReturnValue = false;
			}
			// An sich sollte es diese Fehlerbehandlung gar nicht geben müssen. Fängt zum Teil nicht abfangene OneDrive Fehler ab.

			// Nun noch die weiteren checks . . .

			if (!ReturnValue)
			{
				var caption = "Datei Drop - Fehler";
				MessageBox.Show(this, "Datei: " + caption + " oder System Fehler!", caption, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			else
			{
				// Alles gut - Datei geöffnet, kann weitergehen
				AskSaveFile = false;

				// These steps run only after OpenFileDirect returned true.
				SetTextAndRichBoxColors();
				Initialize_FontSize_Controls();
				richTextASCII.ClearUndo();
				richTextASCII.AllowUndo = true;
				buttonBarStyles.Enabled = true;
			}
			Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;
			GC.KeepAlive(this);
		}

		/// <summary>
		/// The form accepts any drag that carries a file list and refuses everything else.
		/// </summary>
		private void MainWin_DragEnter(System.Object sender, DragEventArgs e)
		{
			Forbid_Deactivation_Main();

			if (e.Data.GetDataPresent(DataFormats.FileDrop))
			{
				e.Effect = DragDropEffects.All;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
			GC.KeepAlive(this);
		}


		/// <summary>
		/// Shows panel_DragDrop over the editor when files are dragged in while editing and sets
		/// DisplayBox_Touched so the form's drop handler forwards to richTextASCII_DragDrop.
		/// DoDeactivate is not restored here; the drop and leave handlers do that.
		/// </summary>
		private void richTextASCII_DragEnter(System.Object sender, DragEventArgs e)
		{
			Forbid_Deactivation_Main();

			BringToFront();
			richTextASCII.BringToFront();
			if (e.Data.GetDataPresent(DataFormats.FileDrop) & TXTextControl.EditMode.Edit == richTextASCII.EditMode)
			{
				panel_DragDrop.Height = richTextASCII.Height;
				panel_DragDrop.Width = richTextASCII.Width;

				Point nP;
				// The label is centred horizontally and shifted 20 right and 40 below the panel's
				// middle. An 800-wide editor with a 300-wide label places it at X 270.
				nP = new Point((richTextASCII.Width - DragDropLabel.Width) / 2 + 20, (panel_DragDrop.Height / 2) + 40);
				DragDropLabel.Location = nP;

				panel_DragDrop.BringToFront();
				Forbid_Deactivation_Main();
				DisplayBox_Touched = true;
				panel_DragDrop.Show();
				e.Effect = DragDropEffects.All;
			}
			else
			{
				e.Effect = DragDropEffects.None;
				DisplayBox_Touched = false;
			}
		}

		/// <summary>
		/// Cancels a pending overlay drop, so the overlay is hidden and a later form drop opens the
		/// file directly.
		/// </summary>
		private void RichTextEdi_DragLeave(System.Object sender, EventArgs e)
		{
			panel_DragDrop.Visible = false;
			DisplayBox_Touched = false;
			Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;
		}


		/// <summary>
		/// Close is always allowed unless a document is open with unsaved changes and the user
		/// aborts or cancels the save prompt.
		/// </summary>
		private void MainWin_FormClosing(System.Object sender, FormClosingEventArgs e)
		{

			// Any cancel value set earlier is reset, so only the save prompt below can stop the
			// close.
			e.Cancel = false;

			if (Module1.DispMode != DisplayMode.FLogo)
			{
				if (AskSaveFile)
				{
					// ' Bericht auf Datei hin steuern.
					closeToolButton_Click(sender, EventArgs.Empty);
					DialogResult lDialogResult = GetResultFromVoidFunctions;
					if (lDialogResult == DialogResult.Abort | lDialogResult == DialogResult.Cancel)
					{
						e.Cancel = true;

						Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;
						this.Activate();
					}
				}
			}
		}


		/// <summary>
		/// Writes the current date and time, in the current culture's default format, at the editor
		/// selection; FLogo mode only beeps.
		/// </summary>
		private void SetDateToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{

			// Sets the Date and Time to current CurrentCulture date of the central day.
			DateTime CurrDTime = DateAndTime.Now;

			// RTE Feld
			if (DisplayMode.FLogo != Module1.DispMode)
            {
				richTextASCII.Selection.Text = CurrDTime.ToString();
			}
            else
            {
				Console.Beep(1000, 70);
				Console.Beep(1500, 50);
				Console.Beep(500, 50);
				Console.Beep(1500, 50);
				Console.Beep(1000, 70);
				GC.KeepAlive(this);
				return;
			}
			
			GC.KeepAlive(this);
		}


		private void printPreviewToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{

			if (DisplayMode.FLogo !=Module1.DispMode) 
			{ 
				Forbid_Deactivation_Main();

				// Page settings are read into printDocument1 before the preview uses it.
				pageReadIn();

				// Only the UI culture is switched for the preview, but all three cultures are
				// restored afterwards.
				MainThread.CurrentUICulture = MainProgramLangCult;

				richTextASCII.PrintPreview(printDocument1);

				System.Windows.Forms.Application.CurrentCulture = AvailableCultures[CultureIndex];
				MainThread.CurrentCulture = AvailableCultures[CultureIndex];
				MainThread.CurrentUICulture = AvailableCultures[CultureIndex];
				if (!Module1.DisableDeactivation)
				{
					Module1.DoDeactivate = true;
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
		/// Prints the whole document, the current page or the selection under the main program
		/// culture and restores the chosen culture afterwards.
		/// </summary>
		private void printToolStripMenuItem_Click(System.Object sender, EventArgs e)
		{
			PrintDocument pd;
			pd = null;

			if (DisplayMode.FLogo !=Module1.DispMode) 
			{
				Forbid_Deactivation_Main();

				System.Windows.Forms.Application.CurrentCulture = MainProgramLangCult;
				MainThread.CurrentCulture = MainProgramLangCult;
				MainThread.CurrentUICulture = MainProgramLangCult;

				pageReadIn();

				// Printing a selection is offered only when more than three characters are
				// selected.
				if (richTextASCII.Selection.Length > 3)
				{
					printDialog1.AllowSelection = true;
				}
				else
				{
					printDialog1.AllowSelection = false;
				}

				if (printDialog1.ShowDialog() == DialogResult.OK)
				{

					PrintRange PrintType = printDialog1.PrinterSettings.PrintRange;
					// The current page becomes a one-page range: a caret on page 3 gives FromPage
					// 3 and ToPage 3 on printDocument1.
					if (PrintType == PrintRange.CurrentPage)
					{
						printDocument1.PrinterSettings.FromPage = richTextASCII.InputPosition.Page;
						printDocument1.PrinterSettings.ToPage = richTextASCII.InputPosition.Page;
						printDocument1.PrinterSettings.PrintRange = PrintRange.SomePages;
					}
					else if (PrintType == PrintRange.Selection)
					{

						// The selection is copied as RTF into the separate RtAsc_Print control, so
						// only that text goes to the printer. The control is visible only while it
						// loads.
						richTextASCII.Selection.Save(out PrintString_Sel, StringStreamType.RichTextFormat);
						RtAsc_Print.Visible = true;
						RtAsc_Print.Load(PrintString_Sel, StringStreamType.RichTextFormat);
						RtAsc_Print.Visible = false;
						pd = new PrintDocument();
						pd.DocumentName = FileNameString;
						pd.PrinterSettings = printDialog1.PrinterSettings;
						pd.PrinterSettings.PrintFileName = OnlyFileName;
						pd.DefaultPageSettings = printDocument1.DefaultPageSettings;

						RtAsc_Print.Print(pd);

						if (pd != null)
							pd.Dispose();
					}

					if (PrintType != PrintRange.Selection)
					{
						pd = new PrintDocument();
						pd.DocumentName = FileNameString;
						pd.PrinterSettings = printDialog1.PrinterSettings;
						pd.PrinterSettings.PrintFileName = OnlyFileName;
						pd.DefaultPageSettings = printDocument1.DefaultPageSettings;
						richTextASCII.Print(pd);

						if (pd != null)
							pd.Dispose();
					}
				}

				// Restores the culture selected by CultureIndex, undoing the switch to
				// MainProgramLangCult.
				System.Windows.Forms.Application.CurrentCulture = AvailableCultures[CultureIndex];
				MainThread.CurrentCulture = AvailableCultures[CultureIndex];
				MainThread.CurrentUICulture = AvailableCultures[CultureIndex];
				if (!Module1.DisableDeactivation)
				{
					Module1.DoDeactivate = true;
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
		/// Re-encodes the plain text by writing it to a buffer file in PathToSave with
		/// ActualEncoding and reading it back. Characters the encoding cannot represent come back
		/// as its replacement. Returns true only if all steps finish.
		/// </summary>
		public bool Text_Change_Encoding()
		{
			// routine to resave string in a new encoding.
			string bufferpath;
			bool functionReturnValue = false;

			IOException lIOException;

			bufferpath = null;

			try
			{
				//   This section updates the text but discards the format during processing

				ShowFileString = richTextASCII.Text;

				// The buffer file has a fixed name, so each call overwrites the previous one.
				bufferpath = PathToSave + @"\" + "buffy.buf";

				File.WriteAllText(bufferpath, ShowFileString, ActualEncoding);

				// Now read from the buffer file

				// read file with check encoding
				DoNotBuffer = true;
				// DoNotBuffer is set before the text is replaced, and the assignment drops any
				// character formatting.
				richTextASCII.Text = File.ReadAllText(bufferpath, ActualEncoding);


				File.Delete(bufferpath);

				functionReturnValue = true;

			}
			catch (IOException ex)
			{
				// Only IOException is caught and yields false; any other exception reaches the
				// caller. If the read fails after the write, the buffer file stays on disk.
				lIOException = ex;
			}
			GC.KeepAlive(this);
			return functionReturnValue;
		}

		/// <summary>
		/// Writes SContents to FileNameString, retrying right away up to 100 times. It returns true
		/// on the first successful write. After 100 failures it shows one error box and returns
		/// false.
		/// </summary>
		private bool WriteTextFile(string SContents, Encoding InEncoding)
		{
			byte reportedErrors;
			byte ncntr;
			string ErrorString;

			var bReturnValue = default(bool);

			IOException lIOException;
			UnauthorizedAccessException lUnauthorizedAccessException;

			lUnauthorizedAccessException = null;

			ErrorString = "Gefundene Fehler: ";

			reportedErrors = 0;
			ncntr = 0;

			while (ncntr < 100)
			{
				try
				{
					File.WriteAllText(FileNameString, SContents, InEncoding);
					break;
				}
				catch (IOException ex)
				{
					lIOException = ex;
					// Bits 1 and 2 of reportedErrors ensure only the first IOException and the
					// first UnauthorizedAccessException messages are collected. Even 100 failures
					// of one kind add only one line.
					if ((reportedErrors & 1) == 0)
					{
						
						ErrorString = ErrorString + Constants.vbCrLf + lIOException.Message;
						reportedErrors = (byte)(reportedErrors | 1);
					}

					ncntr = (byte)(ncntr + 1);
				}
				catch (UnauthorizedAccessException ex)
				{
					lUnauthorizedAccessException = ex;

					if ((reportedErrors & 2) == 0)
					{
						ErrorString = ErrorString + Constants.vbCrLf + lUnauthorizedAccessException.Message;
						reportedErrors = (byte)(reportedErrors | 2);
					}

					ncntr = (byte)(ncntr + 1);
				}
			}
			// The counter reaches 100 only if no attempt succeeded, because a successful write
			// breaks out with a smaller count.
			if (ncntr >= 100)
			{
				Forbid_Deactivation_Main();
				MessageBox.Show(this, "Speicher in Datei: " + FileNameString + " war nicht erfolgreich! Ist der Pfad beschreibbar?" + "\r\n" + ErrorString, "FEHLER: Die Datei konnte nicht gespeichert werden" + "        ", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				bReturnValue = false;
				Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;
			}
			else
			{
				// Content wurde ordnungsgemäß gespeichert
				bReturnValue = true;
			}
			GC.KeepAlive(this);
			return bReturnValue;
		}

		/// <summary>
		/// Replaces the selection with a text field showing TXF_Text and named TXF_Name, colours it
		/// with LinkColor and a dashed underline, then puts the caret after it. It returns the
		/// result of TextFields.Add; false means no field was added or an exception occurred before
		/// Add.
		/// </summary>
		private bool SetTextfieldAsHyperlink(string TXF_Text, string TXF_Name)
		{
			TextField tf;

			bool bRV;
			int TextContLength;
			int StartPos;
			bRV = false;

			// These values also place the caret when no field can be added. With an empty
			// selection the caret then moves one position forward.
			TextContLength = richTextASCII.Selection.Length;
			StartPos = richTextASCII.Selection.Start;

			// test ob noch ein Feld gesetzt werden kann
			if (richTextASCII.TextFields.CanAdd)
			{
				// Exceptions inside this block are swallowed, and bRV keeps whatever it held when
				// the exception occurred.
				try
				{
					// create a textfield
					richTextASCII.Cut();
					tf = new TextField(TXF_Text.Trim());
					tf.Deleteable = true;
					tf.Editable = true;
					tf.ShowActivated = true;
					// IDs are offset by 100000 from the current field count, so the first field in
					// a document without fields gets 100000.
					tf.ID = richTextASCII.TextFields.Count + 100000;
					tf.DoubledInputPosition = true;
					tf.DoubleClickEvent = false;
					tf.Name = TXF_Name;
					richTextASCII.Selection.Text = "";
					richTextASCII.Selection.Length = 0;
					// add the text field
					bRV = richTextASCII.TextFields.Add(tf);
					// A space follows the field so that typing can continue outside it.
					richTextASCII.Selection.Text = " ";
					// TextContLength now holds the field length, which sets the caret below. A
					// field "a.txt" inserted at position 10 has length 5, so the caret moves to
					// 16, past the field and its space.
					TextContLength = tf.Length;
					richTextASCII.Select(StartPos, TextContLength); // select the inserted TextField
					richTextASCII.Selection.ForeColor = LinkColor; // color it
					richTextASCII.Selection.Underline = FontUnderlineStyle.Dash; // and underline it
					tf.Dispose();
				}
				catch (Exception e)
				{

				}

			}

			// resume writing after the textfield with original format
			richTextASCII.Selection.Length = 0;
			// Hier steht der Sollwert, nicht der Ist-Wert - deshalb muss der Inhalt als länge genutzt werden. Die Zeichenlänge wurde nicht geändert.
			richTextASCII.InputPosition = new InputPosition(StartPos + TextContLength + 1);

			GC.KeepAlive(this);
			return bRV;
		}
	}
#endregion
}
