/*
 * Handles the editor form's menu and control events for table editing, header and footer removal,
 * column widths, pasting from a file, page breaks, list and style dialogs, HTML stylesheet
 * options, picture menu state and page orientation. Most handlers first check Module1.DispMode; in
 * FLogo mode (for the stylesheet items, in any mode other than FHtml) they play the five-tone beep
 * and do nothing else. Table commands act on the table returned by richTextASCII.Tables.GetItem()
 * and swallow every exception, so a failed command shows no message. Column width is set in steps:
 * a menu handler fills and shows a panel and records C_Caller, then ReadColumnWidth parses the
 * entry and UseWidth hides the panel and applies the width. Modal dialogs are wrapped between
 * Forbid_Deactivation_Main and a reset of Module1.DoDeactivate.
 */
namespace RichTextEdiN {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.IO.Ports;
    using System.Media;
    using TXTextControl;
    using Microsoft.VisualBasic;
    using System.Windows.Forms.DataVisualization.Charting;


    public partial class RichTextEdi : System.Windows.Forms.Form {

        /// <summary>
        /// With no document open this command, like the other guarded menu commands, is refused with the
        /// same five-tone beep sequence and nothing else happens.
        /// </summary>
        private void romanToolStripMenuItem_Click(object sender, EventArgs e) {
            if (Module1.DispMode == DisplayMode.FLogo) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            } else {
                this.FormattedNumberToSet = "{\\txfielddef{\\*\\txfieldstart\\txfieldtype" +
                                            "3\\txfieldflags0}{\\*\\txfielddatadef\\txfielddatatype3" +
                                            "\\txfielddata 00060001}{\\*\\txfieldtext I{\\*\\txfieldend}}{\\field{\\*\\fldinst{ PAGE \\" +
                                            "\\* ROMAN }}{\\fldrslt{I" +
                                            "}}}}";
                this.FormattedPagesToSet = "{\\txfielddef{\\*\\txfieldstart\\txfieldtype" +
                                           "9\\txfieldflags0}{\\*\\txfielddatadef\\txfielddatatype9" +
                                           "\\txfielddata 00060000}{\\*\\txfieldtext I{\\*\\txfieldend}}{\\field{\\*\\fldinst{ NUMPAGES \\" +
                                           "\\* ROMAN }}{\\fldrslt{I" +
                                           "}}}}";
            }
        }
        #region Uebernommen von Configure, um Versehentliche Änderungen an Header/ Footer zu verhindern
        /// <summary>
        /// Removes the header through RemoveHeaderDo only when a document is shown. The FLogo test
        /// with its beep sequence is the same guard that each handler in the table region repeats.
        /// </summary>
        private void headerToolStripMenuItem_Click(object sender, System.EventArgs e) {
            if (Module1.DispMode == DisplayMode.FLogo) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            } else {
                this.RemoveHeaderDo();
            }
        }

        /// <summary>
        /// Footer counterpart of the header handler: RemoveFooterDo runs only outside FLogo mode.
        /// </summary>
        private void footerToolStripMenuItem_Click(object sender, System.EventArgs e) {
            if (Module1.DispMode == DisplayMode.FLogo) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            } else {
                this.RemoveFooterDo();
            }
        }
        #endregion

        #region Uebernommen von Schaubild, zur Tabellenbearbeitung
        private void rowAboveToolStripMenuItem_Click(object sender, System.EventArgs e) {
            if (Module1.DispMode == DisplayMode.FLogo) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            } else {
                // Inserts one row before the current row of the current table. Any exception, for
                // example when there is no current table, is swallowed, so the command then simply
                // has no effect.
                try { this.richTextASCII.Tables.GetItem().Rows.Add(TableAddPosition.Before, 1); } catch (Exception) { }
            }
        }

        private void rowBelowToolStripMenuItem_Click(object sender, System.EventArgs e) {
            if (Module1.DispMode == DisplayMode.FLogo) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            } else {
                // Rows.Add takes a position and a row count. The row handlers that follow differ
                // only in these two arguments: Before or After, and 1, 2 or 4 rows.
                try { this.richTextASCII.Tables.GetItem().Rows.Add(TableAddPosition.After, 1); } catch (Exception) { }
            }
        }

        private void add2AboveToolStripMenuItem_Click(object sender, System.EventArgs e) {
            if (Module1.DispMode == DisplayMode.FLogo) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            } else {
                // Two rows above the current row; same silent failure as the single-row insert.
                try { this.richTextASCII.Tables.GetItem().Rows.Add(TableAddPosition.Before, 2); } catch (Exception) { }
            }
        }

        private void add4AboveToolStripMenuItem_Click(object sender, System.EventArgs e) {
            if (Module1.DispMode == DisplayMode.FLogo) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            } else {
                try { this.richTextASCII.Tables.GetItem().Rows.Add(TableAddPosition.Before, 4); } catch (Exception) { }
            }
        }

        private void add2BelowToolStripMenuItem_Click(object sender, System.EventArgs e) {
            if (Module1.DispMode == DisplayMode.FLogo) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            } else {
                try { this.richTextASCII.Tables.GetItem().Rows.Add(TableAddPosition.After, 2); } catch (Exception) { }
            }
        }

        private void add4BelowToolStripMenuItem_Click(object sender, System.EventArgs e) {
            if (Module1.DispMode == DisplayMode.FLogo) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            } else {
                // Four rows after the current row.
                try { this.richTextASCII.Tables.GetItem().Rows.Add(TableAddPosition.After, 4); } catch (Exception) { }
            }
        }

        private void columnToTheLeftToolStripMenuItem_Click(object sender, System.EventArgs e) {
            if (Module1.DispMode == DisplayMode.FLogo) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            } else {
                // Columns.Add is given only a position, so exactly one column is inserted, here to
                // the left of the current column.
                try { this.richTextASCII.Tables.GetItem().Columns.Add(TableAddPosition.Before); } catch (Exception) { }
            }
        }

        private void columnToTheToolStripMenuItem_Click(object sender, System.EventArgs e) {
            if (Module1.DispMode == DisplayMode.FLogo) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            } else {
                // One column to the right of the current column.
                try { this.richTextASCII.Tables.GetItem().Columns.Add(TableAddPosition.After); } catch (Exception) { }
            }
        }

        private void tableToolStripMenuItem4_Click(object sender, System.EventArgs e) {
            if (Module1.DispMode == DisplayMode.FLogo) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            } else {
                // Selects the whole current table. The column, row and cell handlers below first
                // take the current table and then its current column, row or cell before
                // selecting.
                try { this.richTextASCII.Tables.GetItem().Select(); } catch (Exception) { }
            }
        }

        private void columnToolStripMenuItem_Click(object sender, System.EventArgs e) {
            if (Module1.DispMode == DisplayMode.FLogo) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            } else {
                // Columns.GetItem() without an index picks the current column of the current
                // table.
                try { this.richTextASCII.Tables.GetItem().Columns.GetItem().Select(); } catch (Exception) { }
            }
        }

        private void rowToolStripMenuItem_Click(object sender, System.EventArgs e) {
            if (Module1.DispMode == DisplayMode.FLogo) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            } else {
                try { this.richTextASCII.Tables.GetItem().Rows.GetItem().Select(); } catch (Exception) { }
            }
        }

        private void cellToolStripMenuItem_Click(object sender, System.EventArgs e) {
            if (Module1.DispMode == DisplayMode.FLogo) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            } else {
                try { this.richTextASCII.Tables.GetItem().Cells.GetItem().Select(); } catch (Exception) { }
            }
        }

        private void tableToolStripMenuItem5_Click(object sender, System.EventArgs e) {
            if (Module1.DispMode == DisplayMode.FLogo) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            } else {
                // The parameterless Remove is called on the Tables collection itself, not on a
                // table obtained through GetItem.
                try { this.richTextASCII.Tables.Remove(); } catch (Exception) { }
            }
        }

        private void rowToolStripMenuItem1_Click(object sender, System.EventArgs e) {
            if (Module1.DispMode == DisplayMode.FLogo) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            } else {
                // Deletes through the current table's row collection; errors are swallowed like
                // every other table command here.
                try { this.richTextASCII.Tables.GetItem().Rows.Remove(); } catch (Exception) { }
            }
        }

        private void columnToolStripMenuItem1_Click(object sender, System.EventArgs e) {
            if (Module1.DispMode == DisplayMode.FLogo) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            } else {
                try { this.richTextASCII.Tables.GetItem().Columns.Remove(); } catch (Exception) { }
            }
        }

        private void cellsToolStripMenuItem_Click(object sender, System.EventArgs e) {
            if (Module1.DispMode == DisplayMode.FLogo) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            } else {
                try { this.richTextASCII.Tables.GetItem().Cells.Remove(); } catch (Exception) { }
            }
        }

        private void tableAboveToolStripMenuItem_Click(object sender, System.EventArgs e) {
            if (Module1.DispMode == DisplayMode.FLogo) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            } else {
                // Split takes the same TableAddPosition values as the insert commands. Before and
                // After choose which side of the split the handler targets.
                try { this.richTextASCII.Tables.GetItem().Split(TableAddPosition.Before); } catch (Exception) { }
            }
        }

        private void tableBelowToolStripMenuItem_Click(object sender, System.EventArgs e) {
            if (Module1.DispMode == DisplayMode.FLogo) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            } else {
                try { this.richTextASCII.Tables.GetItem().Split(TableAddPosition.After); } catch (Exception) { }
            }
        }

        private void cellsToolStripMenuItem1_Click(object sender, System.EventArgs e) {
            if (Module1.DispMode == DisplayMode.FLogo) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            } else {
                // SplitCells and MergeCells act on the current table. Any exception they throw,
                // for example for an unsuitable selection, is discarded.
                try { this.richTextASCII.Tables.GetItem().SplitCells(); } catch (Exception) { }
            }
        }

        private void mergeCellsToolStripMenuItem_Click(object sender, System.EventArgs e) {
            if (Module1.DispMode == DisplayMode.FLogo) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            } else {
                try { this.richTextASCII.Tables.GetItem().MergeCells(); } catch (Exception) { }
            }
        }

        private void gridLinesToolStripMenuItem_Click(object sender, System.EventArgs e) {
            if (Module1.DispMode == DisplayMode.FLogo) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            } else {
                // GetType is called only for its side effect. If GetItem yields null, GetType
                // throws, the catch skips the next statement, and GridLines changes only while a
                // current table exists. GridLines itself is set on the Tables collection, not on
                // the found table.
                try { this.richTextASCII.Tables.GetItem().GetType(); this.richTextASCII.Tables.GridLines = true; } catch (Exception) { }
            }

        }

        private void oFFToolStripMenuItem_Click(object sender, System.EventArgs e) {
            if (Module1.DispMode == DisplayMode.FLogo) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            } else {
                // Same null test as the ON handler, but it turns the grid lines off.
                try { this.richTextASCII.Tables.GetItem().GetType(); this.richTextASCII.Tables.GridLines = false; } catch (Exception) { }
            }

        }
        /* Supported Units for TableColumn.Width in Text Control are Pixels
         * 1cm = 9.600000381469727 Pixel
         * 1mm = 0.9599999904632568 Pixel
         * 1inch = 96 Pixel
         * 1 pixel = 14.989 units Column.Width
         * this suggests to Store always pixel - since this is converted to width anyway. 
         */
        private void PrepareColumnWidthDialog() {
            // Converts the current column's width into the ruler's unit, writes it into
            // TextBoxColumn and opens the width panel. Any exception, for instance from a missing
            // current table, leaves the panel hidden and nothing changed. The GetType call below
            // makes a null table throw before any control is touched.
            try {
                int shownLength;
                float nudgedWidth;
                Table table = this.richTextASCII.Tables.GetItem();
                table.GetType();
                // Width units are turned into pixels with the factor from the comment above.
                // Example: a Width of 14989 gives 1000 pixels.
                float columnWidth = table.Columns.GetItem().Width / 14.989f;
                // Any ruler unit other than Centimeter is shown in inches. Example: 1000 pixels /
                // 96 = 10.4167.
                if (this.rulerBar1.ScaleUnit != RulerBarScaleUnit.Centimeter) {
                    this.ColWidthUnit.Text = "[Zoll (Inch)]";
                    columnWidth = columnWidth / 96f;
                } else {
                    this.ColWidthUnit.Text = "[mm]";
                    // Centimeter rulers show millimetres using the constants from the comment
                    // above. Example: 1000 / 9.6 * 2.54 = 264.58.
                    columnWidth = (float)(columnWidth / 9.600000381469727 * 2.5399999618530273);
                }
                // The display length leaves room for the integer digits, the separator and two
                // decimals. For example, 264.58 needs 6 characters, 10.41 needs 5 and 3.25 needs
                // 4.
                if (columnWidth >= 100) {
                    shownLength = 6;
                } else if (columnWidth >= 10) {
                    shownLength = 5;
                } else {
                    shownLength = 4;
                }
                // Adding 0.0069 before truncating makes a value just under a hundredth boundary
                // show the next hundredth. Example: 2.9995 becomes 3.0064 and is shown as "3.00";
                // 10.4167 becomes 10.4236 and is shown as "10.42".
                nudgedWidth = columnWidth + 0.0069f;
                // Convert.ToString uses the current culture, so the decimal separator in the box
                // may be a comma or a point. ReadColumnWidth accepts both.
                this.TextBoxColumn.Text = Convert.ToString(nudgedWidth).Substring(0, shownLength);
                this.TextBoxColumn.Visible = true;
                this.ColumnWidth.Visible = true;
                this.ColWidthUnit.Visible = true;
                this.buttonColumnWidthClose.Visible = true;
                this.buttonColumnWidthOK.Visible = true;
                this.panelColumnwidth.Visible = true;
                // The editor stays disabled while the panel is open. Only UseWidth or the Escape
                // key in TextBoxColumn enables it again.
                this.richTextASCII.Enabled = false;
                this.TextBoxColumn.Focus();
            } catch (Exception) {
            }
        }

        private void actualColumnToolStripMenuItem_Click(object sender, System.EventArgs e) {
            if (Module1.DispMode == DisplayMode.FLogo) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            } else {
                // C_Caller is set after the panel is prepared and is read later by UseWidth: 1
                // means only the current column. It is also set if preparation failed and the
                // panel stayed hidden.
                this.PrepareColumnWidthDialog();
                this.C_Caller = 1;
            }
        }

        private void allColumnsToolStripMenuItem_Click(object sender, System.EventArgs e) {
            if (Module1.DispMode == DisplayMode.FLogo) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            } else {
                // C_Caller 2 tells UseWidth to give every column of the current table the entered
                // width.
                this.PrepareColumnWidthDialog();
                this.C_Caller = 2;
            }

        }

        /// <summary>
        /// Double-click, the OK button and the Return key are the three ways to confirm the entry;
        /// all three go through ReadColumnWidth.
        /// </summary>
        private void TextBoxColumn_MouseDoubleClick(object sender, MouseEventArgs e) {
            this.ReadColumnWidth();
        }

        private void buttonColumnWidthOK_Click(object sender, EventArgs e) {
            this.ReadColumnWidth();
        }

        private void TextBoxColumn_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                this.ReadColumnWidth();
            }
            // Escape hides the panel and enables the editor without applying anything. C_Caller
            // keeps its value until the next menu command sets it again.
            if (e.KeyCode == Keys.Escape) {
                this.TextBoxColumn.Visible = false;
                this.ColumnWidth.Visible = false;
                this.ColWidthUnit.Visible = false;
                this.buttonColumnWidthClose.Visible = false;
                this.buttonColumnWidthOK.Visible = false;
                this.panelColumnwidth.Visible = false;
                this.richTextASCII.Enabled = true;
            }
        }

        /// <summary>
        /// Parses TextBoxColumn as a number in the ruler's unit and passes it to UseWidth through
        /// the columnwidth field. On bad input it clears the box, shows an error and returns,
        /// leaving the panel open for another try.
        /// </summary>
        private void ReadColumnWidth() {
            FormatException formatError = null;
            OverflowException overflowError = null;
            string str = this.TextBoxColumn.Text;
            // Both replacements map either separator to the culture's decimal separator, so "12,5"
            // and "12.5" both become "12,5" under a comma culture. Input containing both
            // characters ends up with two separators and fails to parse.
            str = str.Replace(",", MainThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            str = str.Replace(".", MainThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            double enteredWidth;
            try {
                enteredWidth = Convert.ToDouble(str);

            } catch (FormatException fm) {
                // Empty or non-numeric input ends here. The text box is cleared and the exception
                // message is put before the German hint text in the message box.
                formatError = fm;
                this.TextBoxColumn.Text = "";
                str = formatError.Message;
                this.Forbid_Deactivation_Main();
                string newLine = "\r\n";
                MessageBox.Show(this, string.Concat(new string[] { str, newLine, "Die Größe sollte als Zahl eigegeben werden: xxx oder Dezimal xxx.xx", newLine, "Beenden mit <EINGABE> oder Maus Doppelklick" }), string.Concat("FEHLER: Falscher Eintrag für Spaltenbreite", "        "), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                // After the message box, DoDeactivate is set back to true unless
                // DisableDeactivation is set, in which case it keeps its current value. The same
                // expression follows each wrapped dialog in this class.
                Module1.DoDeactivate = (Module1.DisableDeactivation ? Module1.DoDeactivate : true);
                // Returning here skips UseWidth, so the panel stays visible and the editor stays
                // disabled.
                return;
            } catch (OverflowException fo) {
                // A number too large for a double is handled exactly like a format error.
                overflowError = fo;
                this.TextBoxColumn.Text = "";
                str = overflowError.Message;
                this.Forbid_Deactivation_Main();
                string newLine = "\r\n";
                MessageBox.Show(this, string.Concat(new string[] { str, newLine, "Die Größe sollte als Zahl eigegeben werden: xxx oder Dezimal xxx.xx", newLine, "Beenden mit <EINGABE> oder Maus Doppelklick" }), string.Concat("FEHLER: Falscher Eintrag für Spaltenbreite", "        "), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Module1.DoDeactivate = (Module1.DisableDeactivation ? Module1.DoDeactivate : true);
                return;
            }
            // The field still holds the value in inches or millimetres; UseWidth converts it in
            // place.
            this.columnwidth = (float)enteredWidth;
            this.UseWidth();
        }

        /// <summary>
        /// Closes the panel, converts columnwidth from the ruler unit back to pixels and then to
        /// Width units, and applies the result according to C_Caller.
        /// </summary>
        private void UseWidth() {
            this.TextBoxColumn.Visible = false;
            this.ColumnWidth.Visible = false;
            this.ColWidthUnit.Visible = false;
            this.buttonColumnWidthClose.Visible = false;
            this.buttonColumnWidthOK.Visible = false;
            this.panelColumnwidth.Visible = false;
            this.richTextASCII.Enabled = true;
            // This is the inverse of the conversion in PrepareColumnWidthDialog. Example: 10.42
            // inches * 96 = 1000.32 pixels.
            if (this.rulerBar1.ScaleUnit != RulerBarScaleUnit.Centimeter) {
                columnwidth = columnwidth * 96f;
            } else {
                columnwidth = (float)(columnwidth / 2.5399999618530273 * 9.600000381469727);
            }
            try {
                int columnIndex;
                TableColumn column;
                Table table = this.richTextASCII.Tables.GetItem();
                // The cast truncates. Example: 1000.32 * 14.989 = 14993.8, so 14993 units are set.
                int widthUnits = (int)(columnwidth * 14.98900032043457);
                // C_Caller chooses the target: 1 is the current column and 2 is all columns. Any
                // other value returns before AskSaveFile is set.
                switch (this.C_Caller) {
                case 1: {
                    column = table.Columns.GetItem();
                    column.Width = widthUnits;
                    break;
                }
                case 2: {
                    // Column indexes run from 1 to Count inclusive, so every column of the current
                    // table gets the same width.
                    columnIndex = 1;
                    while (columnIndex <= table.Columns.Count) {
                        column = table.Columns.GetItem(columnIndex);
                        column.Width = widthUnits;
                        columnIndex = columnIndex + 1;
                    }
                    break;
                }
                default:
                    return;
                }
                // The document is marked as changed only when a width was actually applied.
                this.AskSaveFile = true;
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Opens a file dialog to paste another file into the document. PasteFile is true for the
        /// whole operation and is reset after it on every path past the guard.
        /// </summary>
        private void fileToolStripMenuItem1_Click(object sender, EventArgs e) {
            if (Module1.DispMode == DisplayMode.FLogo) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
                return;
            }

            try {
                this.Forbid_Deactivation_Main();
                this.PasteFile = true;
                this.openFileDialog1.DefaultExt = "";
                string separator = "|";
                // Four filters: RTF and WRI, plain-text kinds, HTML, and all files. Entries are
                // joined with the "|" separator in the description|pattern pairs that
                // OpenFileDialog expects.
                this.openFileDialog1.Filter = string.Concat(new string[] { "RichText Dateien ", "(*.rtf, *.wri)|*.rtf; *.wri", separator, "Text Dateien ", "(*.txt, *.log, *.ini, *.inf)|*.txt; *.log; *.ini; *.inf", separator, "HTML-Dateien ", "(*.htm, *.html)|*.htm; *.html", separator, "Alle Dateien ", "(*.*)|*.*" });
                this.openFileDialog1.Title = "Einfügen aus Datei: " + " [ Windows Oberfläche ]";
                this.openFileDialog1.InitialDirectory = RichTextEdi.PathNameString;
                this.openFileDialog1.FilterIndex = 0;
                this.openFileDialog1.FileName = "";
                if (this.openFileDialog1.ShowDialog() == DialogResult.OK) {
                    // CopyContents(false) runs only when the user confirmed a file.
                    this.CopyContents(false);
                }
                // PasteFileStrings is called whether or not a file was chosen.
                this.PasteFileStrings();
            } catch (Exception) {
            }
            // Runs after the try/catch, so the deactivation state and PasteFile are restored even
            // if the dialog or paste threw.
            Module1.DoDeactivate = (Module1.DisableDeactivation ? Module1.DoDeactivate : true);
            this.PasteFile = false;
        }

        private void pageBreakToolStripMenuItem_Click(object sender, EventArgs e) {
            int dpiFactor;
            using (Graphics graphics = this.richTextASCII.CreateGraphics())
                dpiFactor = (int)(1440 / graphics.DpiX);
            if (Module1.DispMode == DisplayMode.FLogo) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
                return;
            }
            // A form feed character is written at the selection, replacing any selected text.
            this.richTextASCII.Selection.Text = "\f";
            Point scrollLocation = this.richTextASCII.ScrollLocation;
            Point location = this.richTextASCII.InputPosition.Location;
            // Keeps the horizontal scroll and sets the vertical scroll to the input position minus
            // the top page margin scaled by dpiFactor, so the view starts at the new page's top.
            this.richTextASCII.ScrollLocation = new Point(scrollLocation.X, (int)((double)location.Y - this.richTextASCII.Selection.SectionFormat.PageMargins.Top * (double)dpiFactor));
        }

        private void bulletsAndNumberingToolStripMenuItem_Click(object sender, EventArgs e) {
            if (Module1.DispMode == DisplayMode.FLogo) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
                return;
            }
            // The list formatting dialog is modal and is wrapped in the same deactivation handling
            // as the other dialogs.
            this.Forbid_Deactivation_Main();
            this.richTextASCII.ListFormatDialog();
            Module1.DoDeactivate = (Module1.DisableDeactivation ? Module1.DoDeactivate : true);
        }

        private void hTMLToolStripMenuItem_Click(object sender, EventArgs e) {
            // This command has no guard and no action: it always plays the beep sequence.
            Console.Beep(1000, 70);
            Console.Beep(1500, 50);
            Console.Beep(500, 50);
            Console.Beep(1500, 50);
            Console.Beep(1000, 70);
        }

        private void formattingStyleToolStripMenuItem_Click(object sender, EventArgs e) {
            if (Module1.DispMode == DisplayMode.FLogo) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
                return;
            }

            // Same wrapping as the list dialog, for the formatting styles dialog.
            this.Forbid_Deactivation_Main();
            this.richTextASCII.FormattingStylesDialog();
            Module1.DoDeactivate = (Module1.DisableDeactivation ? Module1.DoDeactivate : true);
        }

        #endregion

        #region  Für HTML  Stylesheet

        private void inlineStylesheetToolStripMenuItem_Click(object sender, EventArgs e) {
            // The stylesheet commands work only in FHtml mode. In any other mode they beep
            // instead.
            if (Module1.DispMode != DisplayMode.FHtml) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);

            } else {
                // Styles are written inline. The linked file name is cleared so no stale name
                // stays with the inline mode.
                this.CssSettings.CssSaveMode = CssSaveMode.CssStylesInline;
                this.CssSettings.CssFileName = "";
            }

        }

        private void saveStylesheetAsCSSToolStripMenuItem_Click(object sender, EventArgs e) {
            if (Module1.DispMode != DisplayMode.FHtml) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
                // Outside HTML mode the configure menu is also closed after the beep.
                this.configureToolStripMenuItem.DropDown.Close();
            } else {
                string filename;
                // A new, unsaved document gets the default name Stylesheet.css.
                if (OnlyFileName.Equals("Neue Rich Text Datei")) {
                    filename = "Stylesheet" + ".css";
                } else {
                    filename = OnlyFileName;
                    // Otherwise the document's extension is swapped for .css. Example:
                    // OnlyFileName "Bericht.htm" with FileType "htm" gives "Bericht.css". Replace
                    // changes every occurrence of that extension text.
                    filename = filename.Replace("." + FileType, ".css");
                }
                // Only a name is proposed in the text box. Linking happens when the user
                // double-clicks the box or presses Return in it.
                this.toolStripTextBox1.Text = filename;
            }
        }

        private void toolStripTextBox1_DoubleClick(object sender, EventArgs e) {
            if (Module1.DispMode != DisplayMode.FHtml) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
                this.configureToolStripMenuItem.DropDown.Close();
            } else {
                // Switches to a linked stylesheet named by the text box contents.
                this.CssSettings.CssSaveMode = CssSaveMode.CssStylesLinked;
                this.CssSettings.CssFileName = this.toolStripTextBox1.Text;
                // Example: "Stil" becomes "Stil.css". A name that already contains ".css" anywhere
                // is kept as typed.
                if (!this.CssSettings.CssFileName.Contains(".css")) {
                    this.CssSettings.CssFileName = this.CssSettings.CssFileName + ".css";
                }

                this.configureToolStripMenuItem.DropDown.Close();
            }
        }

        private void toolStripTextBox1_KeyUp(object sender, KeyEventArgs e) {
            if (Module1.DispMode != DisplayMode.FHtml) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
            } else {
                // Return confirms the name through the double-click handler. Outside HTML mode
                // every key release beeps.
                if (e.KeyCode == Keys.Return) {
                    toolStripTextBox1_DoubleClick(sender, new EventArgs());
                }
            }
        }

        #endregion

        #region Controls on Picture
        private void richTextASCII_ImageDeselected(object sender, ImageEventArgs e) {
            // Both picture menu items are usable only while an image is selected in the editor.
            this.formatPictureToolStripMenuItem.Enabled = false;
            this.pictureToolStripMenuItem1.Enabled = false;
        }

        private void richTextASCII_ImageSelected(object sender, ImageEventArgs e) {
            this.formatPictureToolStripMenuItem.Enabled = true;
            this.pictureToolStripMenuItem1.Enabled = true;
        }

        #endregion

        #region More Page Settings that get lost on opening an Rich Text Document {portrait, landscape
        private void portraitToolStripMenuItem_Click(object sender, EventArgs e) {
            if (Module1.DispMode == DisplayMode.FLogo) {
                Console.Beep(1000, 70);
                Console.Beep(1500, 50);
                Console.Beep(500, 50);
                Console.Beep(1500, 50);
                Console.Beep(1000, 70);
                return;
            }

            // Sets portrait both on the control and on the section format of the current
            // selection.
            this.richTextASCII.Landscape = false;
            this.richTextASCII.Selection.SectionFormat.Landscape = false;
        }

        #endregion

        private void LastFilesOpened_Click(object sender, EventArgs e) {
            // This handler only calls Forbid_Deactivation_Main and does not set DoDeactivate back.
            this.Forbid_Deactivation_Main();
        }
    }
}
