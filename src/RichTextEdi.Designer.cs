// Designer code of the main window RichTextEdi: creates every control
// declared in RichTextEdi.Fields.cs, names it (handlers compare Name), places it in its menu, tool strip,
// context menu or panel, sets the start state of the no-document screen and wires the handlers.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RichTextEdiN
{
    public partial class RichTextEdi
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.CheckBoxTemplate = new ListView();
            this.PanelTemplate = new Panel();
            this.openFileDialog1 = new OpenFileDialog();
            this.toolStrip1 = new ToolStrip();
            this.menuStrip1 = new MenuStrip();
            this.saveFileDialog1 = new SaveFileDialog();
            this.timer1 = new Timer(this.components);
            this.PosChangedTimer = new Timer(this.components);
            this.StartUpTimer = new Timer(this.components);
            this.notifyIcon2 = new NotifyIcon(this.components);
            this.ShowIconCorrectTime = new Timer(this.components);
            this.colorDialog1 = new ColorDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printDialog1 = new PrintDialog();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.StartApp = new System.Diagnostics.Process();
            this.trackBar1 = new TrackBar();
            this.Tracker_Info = new TextBox();
            this.Timer_Trackbar = new Timer(this.components);
            this.statusBar1 = new TXTextControl.StatusBar();
            this.richTextASCII = new TXTextControl.TextControl();
            this.rulerBar1 = new TXTextControl.RulerBar();
            this.rulerBar2 = new TXTextControl.RulerBar();
            this.panel_DragDrop = new Panel();
            this.StatusBar = new Label();
            this.BitmapTrick = new ToolStrip();
            this.pageSetupDialog1 = new PageSetupDialog();
            this.button_Link = new Button();
            this.button_Paste = new Button();
            this.button_Open = new Button();
            this.DragDropLabel = new Label();
            this.panelHyperlink = new Panel();
            this.textBoxHyperlink_Hyperlink = new TextBox();
            this.Label_HyperlinkPanel_Hyperlink = new Label();
            this.Label_HyperlinkPanel_Text = new Label();
            this.buttonHyperlinkpanel_close = new Button();
            this.Label_Hyperlinkpanel = new Label();
            this.buttonHyperlinkPanel_OK = new Button();
            this.textBoxHyperlink_Text = new TextBox();
            this.Label_Hyperlink = new Label();
            this.TextBoxColumn = new TextBox();
            this.ColumnWidth = new Label();
            this.ColWidthUnit = new Label();
            this.buttonColumnWidthClose = new Button();
            this.SaveImagePanel = new Panel();
            this.buttonSaveImageSettings = new Button();
            this.SaveImageLabelUnitPRC = new Label();
            this.SaveImageLabelUnitDPI = new Label();
            this.textBox2 = new TextBox();
            this.textBox1 = new TextBox();
            this.SaveImageLabelCompression = new Label();
            this.SaveImageLabelResolution = new Label();
            this.SaveImageLabelTitle = new Label();
            this.saveFileDialog2 = new SaveFileDialog();
            this.RtAsc_Print = new TXTextControl.TextControl();
            this.LabelTextHyperlink = new Label();
            this.LoadTimer = new Timer(this.components);
            this.panelPagNr = new Panel();
            this.PagNrLabel = new Label();
            this.buttonPagNr = new Button();
            this.textBoxPagNr = new TextBox();
            this.button_CancelPagNum = new Button();
            this.PanelPW = new Panel();
            this.buttonPW = new Button();
            this.textBoxPW = new TextBox();
            this.labelPanelPW_Length = new Label();
            this.labelPWPanelInput = new Label();
            this.button1 = new Button();
            this.panelPK = new Panel();
            this.buttonCancelPK = new Button();
            this.buttonPK = new Button();
            this.textBoxPK = new TextBox();
            this.labelPK = new Label();
            this.buttonCancelTemplate = new Button();
            this.buttonTemplate = new Button();
            this.textBoxTemplate = new TextBox();
            this.labelTemplate = new Label();
            this.textBoxTemplateG = new TextBox();
            this.labelTemplate2 = new Label();
            this.contextMenuTemplates = new ContextMenuStrip(this.components);
            this.panelRenameTG = new Panel();
            this.buttonRenTGCancel = new Button();
            this.buttonRenameTG = new Button();
            this.textBoxRenameTG = new TextBox();
            this.labelRenameTG = new Label();
            this.panelFieldName = new Panel();
            this.buttonCancelFN = new Button();
            this.labelFieldName = new Label();
            this.buttonFieldName = new Button();
            this.textBoxFieldName = new TextBox();
            this.labelDeleteHPL = new Label();
            this.sidebar1 = new TXTextControl.Windows.Forms.Sidebar();
            this.sidebar2 = new TXTextControl.Windows.Forms.Sidebar();
            this.sidebar3 = new TXTextControl.Windows.Forms.Sidebar();
            this.buttonBarStyles = new TXTextControl.ButtonBar();
            this.panelColumnwidth = new Panel();
            this.Button_Info = new Button();
            this.contextMenuSearch = new ContextMenuStrip(this.components);
            this.contextMenuGoTo = new ContextMenuStrip(this.components);
            this.buttonColumnWidthOK = new Button();
            this.Button_LRT = new Button();
            this.Button_LPC = new Button();
            this.labelThemes = new Label();
            this.TemplateThemes = new ComboBox();
            this.nextbut = new Button();
            this.prevbut = new Button();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuTemplates.SuspendLayout();
            this.contextMenuSearch.SuspendLayout();
            this.contextMenuGoTo.SuspendLayout();
            this.BitmapTrick.SuspendLayout();
            this.panel_DragDrop.SuspendLayout();
            this.panelHyperlink.SuspendLayout();
            this.panelColumnwidth.SuspendLayout();
            this.panelPagNr.SuspendLayout();
            this.SaveImagePanel.SuspendLayout();
            this.PanelPW.SuspendLayout();
            this.panelPK.SuspendLayout();
            this.PanelTemplate.SuspendLayout();
            this.panelRenameTG.SuspendLayout();
            this.panelFieldName.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.fileToolStripMenuItem = new ToolStripMenuItem { Name = "fileToolStripMenuItem", Text = "&Datei" };
            this.newASCIIToolStripMenuItem = new ToolStripMenuItem { Name = "newASCIIToolStripMenuItem", Text = "Neu" };
            this.newASCIIToolStripMenuItem.Click += this.richTextToolStripMenuItem_Click;
            this.startWithTemplateToolStripMenuItem = new ToolStripMenuItem { Name = "startWithTemplateToolStripMenuItem", Text = "Neu aus Vorlage..." };
            this.startWithTemplateToolStripMenuItem.Click += this.startWithTemplateToolStripMenuItem_Click;
            this.openToolStripMenuItem = new ToolStripMenuItem { Name = "openToolStripMenuItem", Text = "Öffnen..." };
            this.openToolStripMenuItem.Click += this.openRichtextToolStripMenuItem_Click;
            this.LastFilesOpened = new ToolStripComboBox { Name = "LastFilesOpened", Text = "Zuletzt geöffnet", Size = new Size(200, 23), ToolTipText = "Zuletzt geöffnete Dateien" };
            this.LastFilesOpened.Click += this.LastFilesOpened_Click;
            this.LastFilesOpened.DropDownClosed += this.LastFilesOpened_DropDownClosed;
            this.LastFilesOpened.SelectedIndexChanged += this.LastFilesOpened_SelectedIndexChanged;
            this.deleteListToolStripMenuItem = new ToolStripMenuItem { Name = "deleteListToolStripMenuItem", Text = "Liste der zuletzt geöffneten Dateien löschen" };
            this.deleteListToolStripMenuItem.Click += this.deleteListToolStripMenuItem_Click;
            this.toolStripSeparator4 = new ToolStripSeparator { Name = "toolStripSeparator4" };
            this.saveToolStripMenuItem1 = new ToolStripMenuItem { Name = "saveToolStripMenuItem1", Text = "Speichern" };
            this.saveToolStripMenuItem1.Click += this.saveButton_Click;
            this.saveToolStripMenuItem = new ToolStripMenuItem { Name = "saveToolStripMenuItem", Text = "Speichern unter..." };
            this.saveToolStripMenuItem.Click += this.saveToolStripMenuItem_Click;
            this.saveSelectionAsToolStripMenuItem = new ToolStripMenuItem { Name = "saveSelectionAsToolStripMenuItem", Text = "Auswahl speichern unter..." };
            this.saveSelectionAsToolStripMenuItem.Click += this.saveSelectionAsToolStripMenuItem_Click;
            this.saveAsTemplateToolStripMenuItem = new ToolStripMenuItem { Name = "saveAsTemplateToolStripMenuItem", Text = "Als Vorlage speichern..." };
            this.saveAsTemplateToolStripMenuItem.Click += this.saveAsTemplateToolStripMenuItem_Click;
            this.toolStripSeparator16 = new ToolStripSeparator { Name = "toolStripSeparator16" };
            this.openCompressedToolStripMenuItem = new ToolStripMenuItem { Name = "openCompressedToolStripMenuItem", Text = "Komprimierte Datei öffnen..." };
            this.openCompressedToolStripMenuItem.Click += this.openCompressedToolStripMenuItem_Click;
            this.saveCompressedToolStripMenuItem = new ToolStripMenuItem { Name = "saveCompressedToolStripMenuItem", Text = "Komprimiert speichern..." };
            this.saveCompressedToolStripMenuItem.Click += this.saveCompressedToolStripMenuItem_Click;
            this.keyToolsToolStripMenuItem = new ToolStripMenuItem { Name = "keyToolsToolStripMenuItem", Text = "Verschlüsselung und Signatur" };
            this.cipherFileToolStripMenuItem = new ToolStripMenuItem { Name = "cipherFileToolStripMenuItem", Text = "Datei verschlüsseln..." };
            this.cipherFileToolStripMenuItem.Click += this.cipherFileToolStripMenuItem_Click;
            this.cypherFilePWToolStripMenuItem = new ToolStripMenuItem { Name = "cypherFilePWToolStripMenuItem", Text = "Datei mit Passwort verschlüsseln..." };
            this.cypherFilePWToolStripMenuItem.Click += this.cypherFilePWToolStripMenuItem_Click;
            this.decypherFileToolStripMenuItem = new ToolStripMenuItem { Name = "decypherFileToolStripMenuItem", Text = "Datei entschlüsseln..." };
            this.decypherFileToolStripMenuItem.Click += this.decypherFileToolStripMenuItem_Click;
            this.toolStripSeparator47 = new ToolStripSeparator { Name = "toolStripSeparator47" };
            this.compressFileToolStripMenuItem = new ToolStripMenuItem { Name = "compressFileToolStripMenuItem", Text = "Datei komprimieren..." };
            this.compressFileToolStripMenuItem.Click += this.compressFileToolStripMenuItem_Click;
            this.decompressFileToolStripMenuItem = new ToolStripMenuItem { Name = "decompressFileToolStripMenuItem", Text = "Datei dekomprimieren..." };
            this.decompressFileToolStripMenuItem.Click += this.decompressFileToolStripMenuItem_Click;
            this.toolStripSeparator48 = new ToolStripSeparator { Name = "toolStripSeparator48" };
            this.addDigitalSignatureToolStripMenuItem = new ToolStripMenuItem { Name = "addDigitalSignatureToolStripMenuItem", Text = "Digitale Signatur hinzufügen..." };
            this.addDigitalSignatureToolStripMenuItem.Click += this.addDigitalSignatureToolStripMenuItem_Click;
            this.checkDigitalSignatureToolStripMenuItem = new ToolStripMenuItem { Name = "checkDigitalSignatureToolStripMenuItem", Text = "Digitale Signatur prüfen..." };
            this.checkDigitalSignatureToolStripMenuItem.Click += this.checkDigitalSignatureToolStripMenuItem_Click;
            this.toolStripSeparator49 = new ToolStripSeparator { Name = "toolStripSeparator49" };
            this.openEncryptedToolStripMenuItem = new ToolStripMenuItem { Name = "openEncryptedToolStripMenuItem", Text = "Verschlüsselte Datei öffnen..." };
            this.openEncryptedToolStripMenuItem.Click += this.openEncodedToolStripMenuItem_Click;
            this.saveEncryptedToolStripMenuItem = new ToolStripMenuItem { Name = "saveEncryptedToolStripMenuItem", Text = "Verschlüsselt speichern..." };
            this.saveEncryptedToolStripMenuItem.Click += this.saveEncodedToolStripMenuItem_Click;
            this.saveEncryptedPWToolStripMenuItem = new ToolStripMenuItem { Name = "saveEncryptedPWToolStripMenuItem", Text = "Mit Passwort verschlüsselt speichern..." };
            this.saveEncryptedPWToolStripMenuItem.Click += this.saveEncodedPWToolStripMenuItem_Click;
            this.toolStripSeparator50 = new ToolStripSeparator { Name = "toolStripSeparator50" };
            this.openSecureToolStripMenuItem = new ToolStripMenuItem { Name = "openSecureToolStripMenuItem", Text = "Gesicherte Datei öffnen..." };
            this.openSecureToolStripMenuItem.Click += this.openSecureToolStripMenuItem_Click;
            this.saveSecureToolStripMenuItem = new ToolStripMenuItem { Name = "saveSecureToolStripMenuItem", Text = "Gesichert speichern..." };
            this.saveSecureToolStripMenuItem.Click += this.saveSecureToolStripMenuItem_Click;
            this.openSecurePWToolStripMenuItem = new ToolStripMenuItem { Name = "openSecurePWToolStripMenuItem", Text = "Gesicherte Datei mit Passwort öffnen..." };
            this.openSecurePWToolStripMenuItem.Click += this.openSecurePWToolStripMenuItem_Click;
            this.toolStripSeparator10 = new ToolStripSeparator { Name = "toolStripSeparator10" };
            this.saveEncryptedPKToolStripMenuItem = new ToolStripMenuItem { Name = "saveEncryptedPKToolStripMenuItem", Text = "Mit öffentlichem Schlüssel speichern..." };
            this.saveEncryptedPKToolStripMenuItem.Click += this.saveEncryptedPKToolStripMenuItem_Click;
            this.encryptToolStripMenuItem = new ToolStripMenuItem { Name = "encryptToolStripMenuItem", Text = "Verschlüsseln" };
            this.encryptToolStripMenuItem.Click += this.encryptToolStripMenuItem_Click;
            this.toolStripSeparatorR2 = new ToolStripSeparator { Name = "toolStripSeparatorR2" };
            this.pageSetupToolStripMenuItem = new ToolStripMenuItem { Name = "pageSetupToolStripMenuItem", Text = "Seite einrichten..." };
            this.pageSetupToolStripMenuItem.Click += this.pageSetupToolStripMenuItem_Click;
            this.printPreviewToolStripMenuItem = new ToolStripMenuItem { Name = "printPreviewToolStripMenuItem", Text = "Druckvorschau..." };
            this.printPreviewToolStripMenuItem.Click += this.printPreviewToolStripMenuItem_Click;
            this.printToolStripMenuItem = new ToolStripMenuItem { Name = "printToolStripMenuItem", Text = "Drucken..." };
            this.printToolStripMenuItem.Click += this.printToolStripMenuItem_Click;
            this.toolStripSeparator17 = new ToolStripSeparator { Name = "toolStripSeparator17" };
            this.closeToolStripMenuItem = new ToolStripMenuItem { Name = "closeToolStripMenuItem", Text = "Schließen" };
            this.closeToolStripMenuItem.Click += this.closeToolButton_Click;
            this.exitToolStripMenuItem = new ToolStripMenuItem { Name = "exitToolStripMenuItem", Text = "Beenden" };
            this.exitToolStripMenuItem.Click += this.exitToolStripMenuItem_Click;
            this.editToolStripMenuItem = new ToolStripMenuItem { Name = "editToolStripMenuItem", Text = "&Bearbeiten" };
            this.undoToolStripMenuItem = new ToolStripMenuItem { Name = "undoToolStripMenuItem", Text = "Rückgängig", Enabled = false };
            this.undoToolStripMenuItem.Click += this.undoToolStripMenuItem_Click;
            this.redoToolStripMenuItem = new ToolStripMenuItem { Name = "redoToolStripMenuItem", Text = "Wiederholen", Enabled = false };
            this.redoToolStripMenuItem.Click += this.redoToolStripMenuItem_Click;
            this.toolStripSeparator6 = new ToolStripSeparator { Name = "toolStripSeparator6" };
            this.cutToolStripMenuItem = new ToolStripMenuItem { Name = "cutToolStripMenuItem", Text = "Ausschneiden" };
            this.cutToolStripMenuItem.Click += this.cutToolStripMenuItem_Click;
            this.copyToolStripMenuItem = new ToolStripMenuItem { Name = "copyToolStripMenuItem", Text = "Kopieren" };
            this.copyToolStripMenuItem.Click += this.copyToolStripMenuItem_Click;
            this.pasteToolStripMenuItem = new ToolStripMenuItem { Name = "pasteToolStripMenuItem", Text = "Einfügen" };
            this.pasteToolStripMenuItem.Click += this.pasteToolStripMenuItem_Click;
            this.pasteToolStripMenuItem3 = new ToolStripMenuItem { Name = "pasteToolStripMenuItem3", Text = "Einfügen als" };
            this.pasteToolStripMenuItem2 = new ToolStripMenuItem { Name = "pasteToolStripMenuItem2", Text = "Text" };
            this.pasteToolStripMenuItem2.Click += this.pasteToolStripMenuItem2_Click;
            this.onlyTextToolStripMenuItem = new ToolStripMenuItem { Name = "onlyTextToolStripMenuItem", Text = "Nur Text (Unicode)" };
            this.onlyTextToolStripMenuItem.Click += this.onlyTextToolStripMenuItem_Click;
            this.deleteToolStripMenuItem1 = new ToolStripMenuItem { Name = "deleteToolStripMenuItem1", Text = "Löschen" };
            this.deleteToolStripMenuItem1.Click += this.deleteToolStripMenuItem1_Click;
            this.toolStripSeparator7 = new ToolStripSeparator { Name = "toolStripSeparator7" };
            this.selectAllToolStripMenuItem = new ToolStripMenuItem { Name = "selectAllToolStripMenuItem", Text = "Alles markieren" };
            this.selectAllToolStripMenuItem.Click += this.selectAllToolStripMenuItem_Click;
            this.toolStripSeparator8 = new ToolStripSeparator { Name = "toolStripSeparator8" };
            this.searchToolStripMenuItem = new ToolStripMenuItem { Name = "searchToolStripMenuItem", Text = "Suchen..." };
            this.searchToolStripMenuItem.Click += this.searchToolStripMenuItem_Click;
            this.replaceToolStripMenuItem1 = new ToolStripMenuItem { Name = "replaceToolStripMenuItem1", Text = "Ersetzen..." };
            this.replaceToolStripMenuItem1.Click += this.replaceToolStripMenuItem1_Click;
            this.toolStripSeparator_1 = new ToolStripSeparator { Name = "toolStripSeparator_1" };
            this.goToPageToolStripMenuItem = new ToolStripMenuItem { Name = "goToPageToolStripMenuItem", Text = "Gehe zu Seite..." };
            this.goToPageToolStripMenuItem.Click += this.goToPageToolStripMenuItem_Click;
            this.GoToLineCol = new ToolStripMenuItem { Name = "GoToLineCol", Text = "Gehe zu Zeile oder Tabelle..." };
            this.GoToLineCol.Click += this.goToLineAndTable_Click;
            this.insertToolStripMenuItem = new ToolStripMenuItem { Name = "insertToolStripMenuItem", Text = "&Einfügen" };
            this.insertToolStripMenuItem.DropDownClosed += this.insertToolStripMenuItem_DropDownClosed;
            this.insertToolStripMenuItem.DropDownItemClicked += this.insertToolStripMenuItem_DropDownItemClicked;
            this.pictureToolStripMenuItem = new ToolStripMenuItem { Name = "pictureToolStripMenuItem", Text = "Bild..." };
            this.pictureToolStripMenuItem.Click += this.pictureToolStripMenuItem_Click;
            this.fileToolStripMenuItem1 = new ToolStripMenuItem { Name = "fileToolStripMenuItem1", Text = "Datei..." };
            this.fileToolStripMenuItem1.Click += this.fileToolStripMenuItem1_Click;
            this.Symbol = new ToolStripMenuItem { Name = "Symbol", Text = "Symbol..." };
            this.Symbol.Click += this.Symbol_Click;
            this.chartToolStripMenuItem = new ToolStripMenuItem { Name = "chartToolStripMenuItem", Text = "Diagramm", Enabled = false };
            this.drawingToolStripMenuItem = new ToolStripMenuItem { Name = "drawingToolStripMenuItem", Text = "Zeichnung", Enabled = false };
            this.toolStripSeparator24 = new ToolStripSeparator { Name = "toolStripSeparator24" };
            this.pageBreakToolStripMenuItem = new ToolStripMenuItem { Name = "pageBreakToolStripMenuItem", Text = "Seitenumbruch" };
            this.pageBreakToolStripMenuItem.Click += this.pageBreakToolStripMenuItem_Click;
            this.toolStripSeparator25 = new ToolStripSeparator { Name = "toolStripSeparator25" };
            this.dateToolStripMenuItem3 = new ToolStripMenuItem { Name = "dateToolStripMenuItem3", Text = "Datum" };
            this.dateToolStripMenuItem3.Click += this.dateToolStripMenuItem1_Click;
            this.dateLongToolStripMenuItem2 = new ToolStripMenuItem { Name = "dateLongToolStripMenuItem2", Text = "Datum (lang)" };
            this.dateLongToolStripMenuItem2.Click += this.dateLongToolStripMenuItem1_Click;
            this.timeToolStripMenuItem3 = new ToolStripMenuItem { Name = "timeToolStripMenuItem3", Text = "Uhrzeit" };
            this.timeToolStripMenuItem3.Click += this.timeToolStripMenuItem1_Click;
            this.timeLongToolStripMenuItem3 = new ToolStripMenuItem { Name = "timeLongToolStripMenuItem3", Text = "Uhrzeit (lang)" };
            this.timeLongToolStripMenuItem3.Click += this.timeLongToolStripMenuItem1_Click;
            this.dateTimeToolStripMenuItem2 = new ToolStripMenuItem { Name = "dateTimeToolStripMenuItem2", Text = "Datum und Uhrzeit" };
            this.dateTimeToolStripMenuItem2.Click += this.SetDateToolStripMenuItem_Click;
            this.dateSelectToolStripMenuItem1 = new ToolStripMenuItem { Name = "dateSelectToolStripMenuItem1", Text = "Datum und Uhrzeit im Format" };
            this.toolStripComboBox1 = new ToolStripComboBox { Name = "toolStripComboBox1", Text = "Format wählen", Size = new Size(200, 23), ToolTipText = "Format wählen" };
            this.toolStripComboBox1.DropDown += this.toolStripComboBox1_Click;
            this.toolStripComboBox1.SelectedIndexChanged += this.toolStripComboBox1_SelectedIndexChanged;
            this.fileNameToolStripMenuItem1 = new ToolStripMenuItem { Name = "fileNameToolStripMenuItem1", Text = "Dateiname" };
            this.fileNameToolStripMenuItem1.Click += this.fileNameToolStripMenuItem1_Click;
            this.fileNamePathToolStripMenuItem = new ToolStripMenuItem { Name = "fileNamePathToolStripMenuItem", Text = "Dateiname mit Pfad" };
            this.fileNamePathToolStripMenuItem.Click += this.fileNamePathToolStripMenuItem_Click;
            this.toolStripSeparator26 = new ToolStripSeparator { Name = "toolStripSeparator26" };
            this.bulletToolStripMenuItem = new ToolStripMenuItem { Name = "bulletToolStripMenuItem", Text = "Aufzählung" };
            this.bulletToolStripMenuItem.Click += this.bulletToolStripMenuItem_Click;
            this.numberingToolStripMenuItem = new ToolStripMenuItem { Name = "numberingToolStripMenuItem", Text = "Nummerierung" };
            this.toolStripMenuItem2 = new ToolStripMenuItem { Name = "toolStripMenuItem2", Text = "1. 2. 3." };
            this.toolStripMenuItem2.Click += this.toolStripMenuItem2_Click;
            this.aBToolStripMenuItem = new ToolStripMenuItem { Name = "aBToolStripMenuItem", Text = "a. b. c." };
            this.aBToolStripMenuItem.Click += this.aBToolStripMenuItem_Click;
            this.aBToolStripMenuItem1 = new ToolStripMenuItem { Name = "aBToolStripMenuItem1", Text = "A. B. C." };
            this.aBToolStripMenuItem1.Click += this.aBToolStripMenuItem1_Click;
            this.iIiToolStripMenuItem = new ToolStripMenuItem { Name = "iIiToolStripMenuItem", Text = "i. ii. iii." };
            this.iIiToolStripMenuItem.Click += this.iIiToolStripMenuItem_Click;
            this.iIIToolStripMenuItem1 = new ToolStripMenuItem { Name = "iIIToolStripMenuItem1", Text = "I. II. III." };
            this.iIIToolStripMenuItem1.Click += this.iIIToolStripMenuItem1_Click;
            this.toolStripSeparator19 = new ToolStripSeparator { Name = "toolStripSeparator19" };
            this.toolStripMenuItem3 = new ToolStripMenuItem { Name = "toolStripMenuItem3", Text = "1) 2) 3)" };
            this.toolStripMenuItem3.Click += this.toolStripMenuItem3_Click;
            this.aBToolStripMenuItem2 = new ToolStripMenuItem { Name = "aBToolStripMenuItem2", Text = "a) b) c)" };
            this.aBToolStripMenuItem2.Click += this.aBToolStripMenuItem2_Click;
            this.iIiToolStripMenuItem2 = new ToolStripMenuItem { Name = "iIiToolStripMenuItem2", Text = "i) ii) iii)" };
            this.iIiToolStripMenuItem2.Click += this.iIiToolStripMenuItem2_Click;
            this.structuredNumberingToolStripMenuItem = new ToolStripMenuItem { Name = "structuredNumberingToolStripMenuItem", Text = "Gegliederte Nummerierung" };
            this.toolStripMenuItem14 = new ToolStripMenuItem { Name = "toolStripMenuItem14", Text = "1. 2. 3." };
            this.toolStripMenuItem14.Click += this.toolStripMenuItem14_Click;
            this.a2ToolStripMenuItem = new ToolStripMenuItem { Name = "a2ToolStripMenuItem", Text = "a. b. c." };
            this.a2ToolStripMenuItem.Click += this.a2ToolStripMenuItem_Click;
            this.aToolStripMenuItem = new ToolStripMenuItem { Name = "aToolStripMenuItem", Text = "A. B. C." };
            this.aToolStripMenuItem.Click += this.aToolStripMenuItem_Click;
            this.iToolStripMenuItem = new ToolStripMenuItem { Name = "iToolStripMenuItem", Text = "i. ii. iii." };
            this.iToolStripMenuItem.Click += this.iToolStripMenuItem_Click;
            this.iToolStripMenuItem1 = new ToolStripMenuItem { Name = "iToolStripMenuItem1", Text = "I. II. III." };
            this.iToolStripMenuItem1.Click += this.iToolStripMenuItem1_Click;
            this.toolStripSeparator43 = new ToolStripSeparator { Name = "toolStripSeparator43" };
            this.toolStripMenuItem15 = new ToolStripMenuItem { Name = "toolStripMenuItem15", Text = "1) 2) 3)" };
            this.toolStripMenuItem15.Click += this.toolStripMenuItem15_Click;
            this.aToolStripMenuItem1 = new ToolStripMenuItem { Name = "aToolStripMenuItem1", Text = "a) b) c)" };
            this.aToolStripMenuItem1.Click += this.aToolStripMenuItem1_Click;
            this.iToolStripMenuItem2 = new ToolStripMenuItem { Name = "iToolStripMenuItem2", Text = "i) ii) iii)" };
            this.iToolStripMenuItem2.Click += this.iToolStripMenuItem2_Click;
            this.toolStripSeparator27 = new ToolStripSeparator { Name = "toolStripSeparator27" };
            this.hyperlinkToolStripMenuItem = new ToolStripMenuItem { Name = "hyperlinkToolStripMenuItem", Text = "Hyperlink..." };
            this.hyperlinkToolStripMenuItem.Click += this.hyperlinkToolStripMenuItem_Click;
            this.editHyperlinkToolStripMenuItem1 = new ToolStripMenuItem { Name = "editHyperlinkToolStripMenuItem1", Text = "Hyperlink bearbeiten..." };
            this.editHyperlinkToolStripMenuItem1.Click += this.hyperlinkToolStripMenuItem_Click;
            this.toolStripSeparator32 = new ToolStripSeparator { Name = "toolStripSeparator32" };
            this.textFieldToolStripMenuItem = new ToolStripMenuItem { Name = "textFieldToolStripMenuItem", Text = "Textfeld..." };
            this.textFieldToolStripMenuItem.Click += this.textFieldToolStripMenuItem_Click;
            this.contentsToolStripMenuItem = new ToolStripMenuItem { Name = "contentsToolStripMenuItem", Text = "Inhaltsverzeichnis" };
            this.setForContentsToolStripMenuItem = new ToolStripMenuItem { Name = "setForContentsToolStripMenuItem", Text = "Zeile als Eintrag setzen" };
            this.level1UpperToolStripMenuItem = new ToolStripMenuItem { Name = "level1UpperToolStripMenuItem", Text = "Ebene 1 (oberste)" };
            this.level1UpperToolStripMenuItem.Click += this.level1UpperToolStripMenuItem_Click;
            this.level2ToolStripMenuItem = new ToolStripMenuItem { Name = "level2ToolStripMenuItem", Text = "Ebene 2" };
            this.level2ToolStripMenuItem.Click += this.level2ToolStripMenuItem_Click;
            this.level3ToolStripMenuItem = new ToolStripMenuItem { Name = "level3ToolStripMenuItem", Text = "Ebene 3" };
            this.level3ToolStripMenuItem.Click += this.level3ToolStripMenuItem_Click;
            this.level4ToolStripMenuItem = new ToolStripMenuItem { Name = "level4ToolStripMenuItem", Text = "Ebene 4" };
            this.level4ToolStripMenuItem.Click += this.level4ToolStripMenuItem_Click;
            this.level5ToolStripMenuItem = new ToolStripMenuItem { Name = "level5ToolStripMenuItem", Text = "Ebene 5" };
            this.level5ToolStripMenuItem.Click += this.level5ToolStripMenuItem_Click;
            this.level6LowestToolStripMenuItem = new ToolStripMenuItem { Name = "level6LowestToolStripMenuItem", Text = "Ebene 6 (unterste)" };
            this.level6LowestToolStripMenuItem.Click += this.level6LowestToolStripMenuItem_Click;
            this.automaticallyGenerateToolStripMenuItem = new ToolStripMenuItem { Name = "automaticallyGenerateToolStripMenuItem", Text = "Automatisch nach Schrift erzeugen" };
            this.automaticallyGenerateToolStripMenuItem.Click += this.automaticallyGenerateToolStripMenuItem_Click;
            this.level1ToolStripMenuItem = new ToolStripMenuItem { Name = "level1ToolStripMenuItem", Text = "Schrift der Ebene 1" };
            this.level1ToolStripMenuItem.Click += this.level1ToolStripMenuItem_Click;
            this.level2ToolStripMenuItem1 = new ToolStripMenuItem { Name = "level2ToolStripMenuItem1", Text = "Schrift der Ebene 2" };
            this.level2ToolStripMenuItem1.Click += this.level2ToolStripMenuItem1_Click;
            this.level3ToolStripMenuItem1 = new ToolStripMenuItem { Name = "level3ToolStripMenuItem1", Text = "Schrift der Ebene 3" };
            this.level3ToolStripMenuItem1.Click += this.level3ToolStripMenuItem1_Click;
            this.level4ToolStripMenuItem1 = new ToolStripMenuItem { Name = "level4ToolStripMenuItem1", Text = "Schrift der Ebene 4" };
            this.level4ToolStripMenuItem1.Click += this.level4ToolStripMenuItem1_Click;
            this.level5ToolStripMenuItem1 = new ToolStripMenuItem { Name = "level5ToolStripMenuItem1", Text = "Schrift der Ebene 5" };
            this.level5ToolStripMenuItem1.Click += this.level5ToolStripMenuItem1_Click;
            this.level6ToolStripMenuItem = new ToolStripMenuItem { Name = "level6ToolStripMenuItem", Text = "Schrift der Ebene 6" };
            this.level6ToolStripMenuItem.Click += this.level6ToolStripMenuItem_Click;
            this.toolStripSeparator58 = new ToolStripSeparator { Name = "toolStripSeparator58" };
            this.buildTableOfContentsToolStripMenuItem = new ToolStripMenuItem { Name = "buildTableOfContentsToolStripMenuItem", Text = "Inhaltsverzeichnis erstellen" };
            this.buildTableOfContentsToolStripMenuItem.Click += this.buildTableOfContentsToolStripMenuItem_Click_1;
            this.insertIndexTOFileToolStripMenuItem = new ToolStripMenuItem { Name = "insertIndexTOFileToolStripMenuItem", Text = "Index in die Datei einfügen" };
            this.insertIndexTOFileToolStripMenuItem.Click += this.insertIndexTOFileToolStripMenuItem_Click;
            this.toolStripSeparator59 = new ToolStripSeparator { Name = "toolStripSeparator59" };
            this.deleteTableOfContentsToolStripMenuItem = new ToolStripMenuItem { Name = "deleteTableOfContentsToolStripMenuItem", Text = "Löschen" };
            this.deleteTableOfContentsToolStripMenuItem1 = new ToolStripMenuItem { Name = "deleteTableOfContentsToolStripMenuItem1", Text = "Inhaltsverzeichnis" };
            this.deleteTableOfContentsToolStripMenuItem1.Click += this.deleteTableOfContentsToolStripMenuItem1_Click;
            this.deleteIndexToolStripMenuItem = new ToolStripMenuItem { Name = "deleteIndexToolStripMenuItem", Text = "Index" };
            this.deleteIndexToolStripMenuItem.Click += this.deleteIndexToolStripMenuItem_Click;
            this.indexToolStripMenuItem = new ToolStripMenuItem { Name = "indexToolStripMenuItem", Text = "Als Indexeintrag setzen" };
            this.indexToolStripMenuItem.Click += this.indexToolStripMenuItem_Click;
            this.toolStripSeparator45 = new ToolStripSeparator { Name = "toolStripSeparator45" };
            this.headerAndFooterToolStripMenuItem = new ToolStripMenuItem { Name = "headerAndFooterToolStripMenuItem", Text = "Kopf- und Fußzeile" };
            this.headerAndFooterToolStripMenuItem.DropDownOpened += this.headerAndFooterToolStripMenuItem_DropDownOpened;
            this.AddOnlyHeader = new ToolStripMenuItem { Name = "AddOnlyHeader", Text = "Kopfzeile" };
            this.AddOnlyHeader.Click += this.AddOnlyHeader_Click;
            this.AddOnlyFooter = new ToolStripMenuItem { Name = "AddOnlyFooter", Text = "Fußzeile" };
            this.AddHeaderAndFooter = new ToolStripMenuItem { Name = "AddHeaderAndFooter", Text = "Kopf- und Fußzeile" };
            this.toolStripSeparator33 = new ToolStripSeparator { Name = "toolStripSeparator33" };
            this.insertNumberOfPagesToolStripMenuItem = new ToolStripMenuItem { Name = "insertNumberOfPagesToolStripMenuItem", Text = "Seitenzahlen" };
            this.onlyHeaderPageNOfMPagesToolStripMenuItem = new ToolStripMenuItem { Name = "onlyHeaderPageNOfMPagesToolStripMenuItem", Text = "Seitenzahl in der Kopfzeile" };
            this.onlyHeaderPageNOfMPagesToolStripMenuItem.Click += this.onlyHeaderPageNOfMPagesToolStripMenuItem_Click;
            this.insertPageNOfMPagesToolStripMenuItem = new ToolStripMenuItem { Name = "insertPageNOfMPagesToolStripMenuItem", Text = "\"Seite N von M\" in der Kopfzeile" };
            this.insertPageNOfMPagesToolStripMenuItem.Click += this.insertPageNOfMPagesToolStripMenuItem_Click;
            this.addFooterWithPageNOfMPagesToolStripMenuItem = new ToolStripMenuItem { Name = "addFooterWithPageNOfMPagesToolStripMenuItem", Text = "\"Seite N von M\" in der Fußzeile" };
            this.setNumberFormatToolStripMenuItem = new ToolStripMenuItem { Name = "setNumberFormatToolStripMenuItem", Text = "Zahlenformat" };
            this.arabicToolStripMenuItem = new ToolStripMenuItem { Name = "arabicToolStripMenuItem", Text = "Arabisch (1, 2, 3)" };
            this.arabicToolStripMenuItem.Click += this.arabicToolStripMenuItem_Click;
            this.romanToolStripMenuItem = new ToolStripMenuItem { Name = "romanToolStripMenuItem", Text = "Römisch (I, II, III)" };
            this.romanToolStripMenuItem.Click += this.romanToolStripMenuItem_Click;
            this.toolStripSeparator34 = new ToolStripSeparator { Name = "toolStripSeparator34" };
            this.textfieldsInHeaderToolStripMenuItem = new ToolStripMenuItem { Name = "textfieldsInHeaderToolStripMenuItem", Text = "Textfelder in der Kopfzeile" };
            this.textfieldInFooterToolStripMenuItem = new ToolStripMenuItem { Name = "textfieldInFooterToolStripMenuItem", Text = "Textfeld in der Fußzeile" };
            this.toolStripSeparator40 = new ToolStripSeparator { Name = "toolStripSeparator40" };
            this.removeHeaderToolStripMenuItem = new ToolStripMenuItem { Name = "removeHeaderToolStripMenuItem", Text = "Entfernen" };
            this.headerToolStripMenuItem = new ToolStripMenuItem { Name = "headerToolStripMenuItem", Text = "Kopfzeile" };
            this.headerToolStripMenuItem.Click += this.headerToolStripMenuItem_Click;
            this.footerToolStripMenuItem = new ToolStripMenuItem { Name = "footerToolStripMenuItem", Text = "Fußzeile" };
            this.footerToolStripMenuItem.Click += this.footerToolStripMenuItem_Click;
            this.headerAndFooterToolStripMenuItem2 = new ToolStripMenuItem { Name = "headerAndFooterToolStripMenuItem2", Text = "Kopf- und Fußzeile" };
            this.headerAndFooterToolStripMenuItem2.Click += this.headerToolStripMenuItem_Click;
            this.headerAndFooterToolStripMenuItem2.Click += this.footerToolStripMenuItem_Click;
            this.fontToolStripMenuItem = new ToolStripMenuItem { Name = "fontToolStripMenuItem", Text = "F&ormat" };
            this.typeToolStripMenuItem = new ToolStripMenuItem { Name = "typeToolStripMenuItem", Text = "Schriftart" };
            this.MSSansSerifToolStripMenuItem = new ToolStripMenuItem { Name = "MSSansSerifToolStripMenuItem", Text = "Microsoft Sans Serif" };
            this.MSSansSerifToolStripMenuItem.Click += this.MSSansSerifToolStripMenuItem_Click;
            this.arialBlackToolStripMenuItem = new ToolStripMenuItem { Name = "arialBlackToolStripMenuItem", Text = "Arial Black" };
            this.arialBlackToolStripMenuItem.Click += this.arialBlackToolStripMenuItem_Click;
            this.courierNewToolStripMenuItem = new ToolStripMenuItem { Name = "courierNewToolStripMenuItem", Text = "Courier New" };
            this.courierNewToolStripMenuItem.Click += this.courierNewToolStripMenuItem_Click;
            this.timesNewRomanToolStripMenuItem = new ToolStripMenuItem { Name = "timesNewRomanToolStripMenuItem", Text = "Times New Roman" };
            this.timesNewRomanToolStripMenuItem.Click += this.timesNewRomanToolStripMenuItem_Click;
            this.sizeToolStripMenuItem = new ToolStripMenuItem { Name = "sizeToolStripMenuItem", Text = "Schriftgröße" };
            this.smallToolStripMenuItem = new ToolStripMenuItem { Name = "smallToolStripMenuItem", Text = "Klein (6,5)" };
            this.smallToolStripMenuItem.Click += this.smallToolStripMenuItem_Click;
            this.normalToolStripMenuItem = new ToolStripMenuItem { Name = "normalToolStripMenuItem", Text = "Normal (10,25)" };
            this.normalToolStripMenuItem.Click += this.normalToolStripMenuItem_Click;
            this.tallToolStripMenuItem = new ToolStripMenuItem { Name = "tallToolStripMenuItem", Text = "Groß (14)" };
            this.tallToolStripMenuItem.Click += this.tallToolStripMenuItem_Click;
            this.biggestToolStripMenuItem = new ToolStripMenuItem { Name = "biggestToolStripMenuItem", Text = "Sehr groß (16)" };
            this.biggestToolStripMenuItem.Click += this.biggestToolStripMenuItem_Click;
            this.styleToolStripMenuItem1 = new ToolStripMenuItem { Name = "styleToolStripMenuItem1", Text = "Schriftschnitt" };
            this.regularToolStripMenuItem = new ToolStripMenuItem { Name = "regularToolStripMenuItem", Text = "Standard" };
            this.regularToolStripMenuItem.Click += this.regularToolStripMenuItem_Click;
            this.boldToolStripMenuItem = new ToolStripMenuItem { Name = "boldToolStripMenuItem", Text = "Fett" };
            this.boldToolStripMenuItem.Click += this.boldToolStripMenuItem_Click;
            this.italicToolStripMenuItem = new ToolStripMenuItem { Name = "italicToolStripMenuItem", Text = "Kursiv" };
            this.italicToolStripMenuItem.Click += this.italicToolStripMenuItem_Click;
            this.boldItalicToolStripMenuItem = new ToolStripMenuItem { Name = "boldItalicToolStripMenuItem", Text = "Fett und kursiv" };
            this.boldItalicToolStripMenuItem.Click += this.boldItalicToolStripMenuItem_Click;
            this.toolStripSeparator18 = new ToolStripSeparator { Name = "toolStripSeparator18" };
            this.underlineToolStripMenuItem = new ToolStripMenuItem { Name = "underlineToolStripMenuItem", Text = "Unterstrichen" };
            this.underlineToolStripMenuItem.Click += this.toolStripButtonUnderline_Click;
            this.strikeoutToolStripMenuItem = new ToolStripMenuItem { Name = "strikeoutToolStripMenuItem", Text = "Durchgestrichen" };
            this.strikeoutToolStripMenuItem.Click += this.strikeoutToolStripMenuItem_Click;
            this.verticalAlignementToolStripMenuItem = new ToolStripMenuItem { Name = "verticalAlignementToolStripMenuItem", Text = "Hoch- und Tiefstellung" };
            this.normalToolStripMenuItem1 = new ToolStripMenuItem { Name = "normalToolStripMenuItem1", Text = "Normal" };
            this.normalToolStripMenuItem1.Click += this.normToolStripMenuItem_Click;
            this.superscriptToolStripMenuItem = new ToolStripMenuItem { Name = "superscriptToolStripMenuItem", Text = "Hochgestellt" };
            this.superscriptToolStripMenuItem.Click += this.superToolStripMenuItem_Click;
            this.subscriptToolStripMenuItem = new ToolStripMenuItem { Name = "subscriptToolStripMenuItem", Text = "Tiefgestellt" };
            this.subscriptToolStripMenuItem.Click += this.subToolStripMenuItem_Click;
            this.toolStripSeparator42 = new ToolStripSeparator { Name = "toolStripSeparator42" };
            this.fontAndColorsDialogToolStripMenuItem = new ToolStripMenuItem { Name = "fontAndColorsDialogToolStripMenuItem", Text = "Schrift und Farben..." };
            this.fontAndColorsDialogToolStripMenuItem.Click += this.customizeToolStripMenuItem_Click;
            this.customizeToolStripMenuItem1 = new ToolStripMenuItem { Name = "customizeToolStripMenuItem1", Text = "Textfarbe..." };
            this.customizeToolStripMenuItem1.Click += this.customizeToolStripMenuItem1_Click;
            this.customizeBackgroundToolStripMenuItem = new ToolStripMenuItem { Name = "customizeBackgroundToolStripMenuItem", Text = "Hintergrundfarbe des Textes..." };
            this.customizeBackgroundToolStripMenuItem.Click += this.customizeBackgroundToolStripMenuItem_Click;
            this.styleToolStripMenuItem = new ToolStripMenuItem { Name = "styleToolStripMenuItem", Text = "Farbschema" };
            this.blackOnWhiteToolStripMenuItem = new ToolStripMenuItem { Name = "blackOnWhiteToolStripMenuItem", Text = "Schwarz auf Weiß" };
            this.blackOnWhiteToolStripMenuItem.Click += this.blackOnWhiteToolStripMenuItem_Click;
            this.yellowOnBlackToolStripMenuItem = new ToolStripMenuItem { Name = "yellowOnBlackToolStripMenuItem", Text = "Gelb auf Schwarz" };
            this.yellowOnBlackToolStripMenuItem.Click += this.yellowOnBlackToolStripMenuItem_Click;
            this.blueOnWhiteToolStripMenuItem = new ToolStripMenuItem { Name = "blueOnWhiteToolStripMenuItem", Text = "Blau auf Weiß" };
            this.blueOnWhiteToolStripMenuItem.Click += this.blueOnWhiteToolStripMenuItem_Click;
            this.oliveToolStripMenuItem = new ToolStripMenuItem { Name = "oliveToolStripMenuItem", Text = "Olivgrün auf Hellgelb" };
            this.oliveToolStripMenuItem.Click += this.oliveToolStripMenuItem_Click;
            this.toolStripSeparatorR1 = new ToolStripSeparator { Name = "toolStripSeparatorR1" };
            this.alignLeftToolStripMenuItem = new ToolStripMenuItem { Name = "alignLeftToolStripMenuItem", Text = "Ausrichtung" };
            this.leftToolStripMenuItem = new ToolStripMenuItem { Name = "leftToolStripMenuItem", Text = "Linksbündig" };
            this.leftToolStripMenuItem.Click += this.leftToolStripMenuItem_Click;
            this.centerToolStripMenuItem = new ToolStripMenuItem { Name = "centerToolStripMenuItem", Text = "Zentriert" };
            this.centerToolStripMenuItem.Click += this.centerToolStripMenuItem_Click;
            this.rightToolStripMenuItem = new ToolStripMenuItem { Name = "rightToolStripMenuItem", Text = "Rechtsbündig" };
            this.rightToolStripMenuItem.Click += this.rightToolStripMenuItem_Click;
            this.justifyToolStripMenuItem = new ToolStripMenuItem { Name = "justifyToolStripMenuItem", Text = "Blocksatz" };
            this.justifyToolStripMenuItem.Click += this.justifyToolStripMenuItem_Click;
            this.indentToolStripMenuItem = new ToolStripMenuItem { Name = "indentToolStripMenuItem", Text = "Einzug vergrößern" };
            this.indentToolStripMenuItem.Click += this.ButtonIndent_Click;
            this.dedentToolStripMenuItem = new ToolStripMenuItem { Name = "dedentToolStripMenuItem", Text = "Einzug verkleinern" };
            this.dedentToolStripMenuItem.Click += this.ButtonDedent_Click;
            this.toolStripSeparator41 = new ToolStripSeparator { Name = "toolStripSeparator41" };
            this.paragraphToolStripMenuItem = new ToolStripMenuItem { Name = "paragraphToolStripMenuItem", Text = "Absatz..." };
            this.paragraphToolStripMenuItem.Click += this.paragraphToolStripMenuItem_Click;
            this.tabsToolStripMenuItem = new ToolStripMenuItem { Name = "tabsToolStripMenuItem", Text = "Tabulatoren..." };
            this.tabsToolStripMenuItem.Click += this.tabsToolStripMenuItem_Click;
            this.bulletsAndNumberingToolStripMenuItem = new ToolStripMenuItem { Name = "bulletsAndNumberingToolStripMenuItem", Text = "Aufzählung und Nummerierung..." };
            this.bulletsAndNumberingToolStripMenuItem.Click += this.bulletsAndNumberingToolStripMenuItem_Click;
            this.formattingStyleToolStripMenuItem = new ToolStripMenuItem { Name = "formattingStyleToolStripMenuItem", Text = "Formatvorlagen..." };
            this.formattingStyleToolStripMenuItem.Click += this.formattingStyleToolStripMenuItem_Click;
            this.toolStripSeparator46 = new ToolStripSeparator { Name = "toolStripSeparator46" };
            this.pictureToolStripMenuItem1 = new ToolStripMenuItem { Name = "pictureToolStripMenuItem1", Text = "Bild..." };
            this.pictureToolStripMenuItem1.Click += this.formatPictureToolStripMenuItem_Click;
            this.tableToolStripMenuItem = new ToolStripMenuItem { Name = "tableToolStripMenuItem", Text = "&Tabelle" };
            this.tableToolStripMenuItem3 = new ToolStripMenuItem { Name = "tableToolStripMenuItem3", Text = "Tabelle einfügen..." };
            this.tableToolStripMenuItem3.Click += this.tableToolStripMenuItem3_Click;
            this.toolStripSeparator3 = new ToolStripSeparator { Name = "toolStripSeparator3" };
            this.insertToolStripMenuItem1 = new ToolStripMenuItem { Name = "insertToolStripMenuItem1", Text = "Einfügen" };
            this.rowAboveToolStripMenuItem = new ToolStripMenuItem { Name = "rowAboveToolStripMenuItem", Text = "Zeilen oberhalb" };
            this.add1AboveToolStripMenuItem = new ToolStripMenuItem { Name = "add1AboveToolStripMenuItem", Text = "1 Zeile" };
            this.add1AboveToolStripMenuItem.Click += this.rowAboveToolStripMenuItem_Click;
            this.add2AboveToolStripMenuItem = new ToolStripMenuItem { Name = "add2AboveToolStripMenuItem", Text = "2 Zeilen" };
            this.add2AboveToolStripMenuItem.Click += this.add2AboveToolStripMenuItem_Click;
            this.add4AboveToolStripMenuItem = new ToolStripMenuItem { Name = "add4AboveToolStripMenuItem", Text = "4 Zeilen" };
            this.add4AboveToolStripMenuItem.Click += this.add4AboveToolStripMenuItem_Click;
            this.rowBelowToolStripMenuItem = new ToolStripMenuItem { Name = "rowBelowToolStripMenuItem", Text = "Zeilen unterhalb" };
            this.add1BelowToolStripMenuItem = new ToolStripMenuItem { Name = "add1BelowToolStripMenuItem", Text = "1 Zeile" };
            this.add1BelowToolStripMenuItem.Click += this.rowBelowToolStripMenuItem_Click;
            this.add2BelowToolStripMenuItem = new ToolStripMenuItem { Name = "add2BelowToolStripMenuItem", Text = "2 Zeilen" };
            this.add2BelowToolStripMenuItem.Click += this.add2BelowToolStripMenuItem_Click;
            this.add4BelowToolStripMenuItem = new ToolStripMenuItem { Name = "add4BelowToolStripMenuItem", Text = "4 Zeilen" };
            this.add4BelowToolStripMenuItem.Click += this.add4BelowToolStripMenuItem_Click;
            this.toolStripSeparator35 = new ToolStripSeparator { Name = "toolStripSeparator35" };
            this.columnToTheLeftToolStripMenuItem = new ToolStripMenuItem { Name = "columnToTheLeftToolStripMenuItem", Text = "Spalte links" };
            this.columnToTheLeftToolStripMenuItem.Click += this.columnToTheLeftToolStripMenuItem_Click;
            this.columnToTheToolStripMenuItem = new ToolStripMenuItem { Name = "columnToTheToolStripMenuItem", Text = "Spalte rechts" };
            this.columnToTheToolStripMenuItem.Click += this.columnToTheToolStripMenuItem_Click;
            this.selectToolStripMenuItem = new ToolStripMenuItem { Name = "selectToolStripMenuItem", Text = "Markieren" };
            this.tableToolStripMenuItem4 = new ToolStripMenuItem { Name = "tableToolStripMenuItem4", Text = "Tabelle" };
            this.tableToolStripMenuItem4.Click += this.tableToolStripMenuItem4_Click;
            this.toolStripSeparator36 = new ToolStripSeparator { Name = "toolStripSeparator36" };
            this.rowToolStripMenuItem = new ToolStripMenuItem { Name = "rowToolStripMenuItem", Text = "Zeile" };
            this.rowToolStripMenuItem.Click += this.rowToolStripMenuItem_Click;
            this.columnToolStripMenuItem = new ToolStripMenuItem { Name = "columnToolStripMenuItem", Text = "Spalte" };
            this.columnToolStripMenuItem.Click += this.columnToolStripMenuItem_Click;
            this.cellToolStripMenuItem = new ToolStripMenuItem { Name = "cellToolStripMenuItem", Text = "Zelle" };
            this.cellToolStripMenuItem.Click += this.cellToolStripMenuItem_Click;
            this.deleteToolStripMenuItem = new ToolStripMenuItem { Name = "deleteToolStripMenuItem", Text = "Löschen" };
            this.tableToolStripMenuItem5 = new ToolStripMenuItem { Name = "tableToolStripMenuItem5", Text = "Tabelle" };
            this.tableToolStripMenuItem5.Click += this.tableToolStripMenuItem5_Click;
            this.toolStripSeparator37 = new ToolStripSeparator { Name = "toolStripSeparator37" };
            this.rowToolStripMenuItem1 = new ToolStripMenuItem { Name = "rowToolStripMenuItem1", Text = "Zeile" };
            this.rowToolStripMenuItem1.Click += this.rowToolStripMenuItem1_Click;
            this.columnToolStripMenuItem1 = new ToolStripMenuItem { Name = "columnToolStripMenuItem1", Text = "Spalte" };
            this.columnToolStripMenuItem1.Click += this.columnToolStripMenuItem1_Click;
            this.cellsToolStripMenuItem = new ToolStripMenuItem { Name = "cellsToolStripMenuItem", Text = "Zellen" };
            this.cellsToolStripMenuItem.Click += this.cellsToolStripMenuItem_Click;
            this.toolStripSeparator39 = new ToolStripSeparator { Name = "toolStripSeparator39" };
            this.splitCellsToolStripMenuItem = new ToolStripMenuItem { Name = "splitCellsToolStripMenuItem", Text = "Teilen" };
            this.tableAboveToolStripMenuItem = new ToolStripMenuItem { Name = "tableAboveToolStripMenuItem", Text = "Tabelle (neuer Teil oberhalb)" };
            this.tableAboveToolStripMenuItem.Click += this.tableAboveToolStripMenuItem_Click;
            this.tableBelowToolStripMenuItem = new ToolStripMenuItem { Name = "tableBelowToolStripMenuItem", Text = "Tabelle (neuer Teil unterhalb)" };
            this.tableBelowToolStripMenuItem.Click += this.tableBelowToolStripMenuItem_Click;
            this.cellsToolStripMenuItem1 = new ToolStripMenuItem { Name = "cellsToolStripMenuItem1", Text = "Zellen" };
            this.cellsToolStripMenuItem1.Click += this.cellsToolStripMenuItem1_Click;
            this.mergeCellsToolStripMenuItem = new ToolStripMenuItem { Name = "mergeCellsToolStripMenuItem", Text = "Zellen verbinden" };
            this.mergeCellsToolStripMenuItem.Click += this.mergeCellsToolStripMenuItem_Click;
            this.toolStripSeparator38 = new ToolStripSeparator { Name = "toolStripSeparator38" };
            this.gridLinesToolStripMenuItem = new ToolStripMenuItem { Name = "gridLinesToolStripMenuItem", Text = "Gitternetzlinien" };
            this.oNToolStripMenuItem = new ToolStripMenuItem { Name = "oNToolStripMenuItem", Text = "Ein" };
            this.oNToolStripMenuItem.Click += this.gridLinesToolStripMenuItem_Click;
            this.oFFToolStripMenuItem = new ToolStripMenuItem { Name = "oFFToolStripMenuItem", Text = "Aus" };
            this.oFFToolStripMenuItem.Click += this.oFFToolStripMenuItem_Click;
            this.columnWidthToolStripMenuItem = new ToolStripMenuItem { Name = "columnWidthToolStripMenuItem", Text = "Spaltenbreite" };
            this.actualColumnToolStripMenuItem = new ToolStripMenuItem { Name = "actualColumnToolStripMenuItem", Text = "Aktuelle Spalte..." };
            this.actualColumnToolStripMenuItem.Click += this.actualColumnToolStripMenuItem_Click;
            this.allColumnsToolStripMenuItem = new ToolStripMenuItem { Name = "allColumnsToolStripMenuItem", Text = "Alle Spalten..." };
            this.allColumnsToolStripMenuItem.Click += this.allColumnsToolStripMenuItem_Click;
            this.formatToolStripMenuItem = new ToolStripMenuItem { Name = "formatToolStripMenuItem", Text = "Tabelleneigenschaften..." };
            this.formatToolStripMenuItem.Click += this.formatToolStripMenuItem_Click;
            this.viewToolStripMenuItem = new ToolStripMenuItem { Name = "viewToolStripMenuItem", Text = "&Ansicht" };
            this.normalToolStripMenuItem2 = new ToolStripMenuItem { Name = "normalToolStripMenuItem2", Text = "Normal" };
            this.normalToolStripMenuItem2.Click += this.normalToolStripMenuItem2_Click;
            this.pageViewToolStripMenuItem = new ToolStripMenuItem { Name = "pageViewToolStripMenuItem", Text = "Seitenansicht" };
            this.pageViewToolStripMenuItem.Click += this.pageViewToolStripMenuItem_Click;
            this.toolStripSeparator53 = new ToolStripSeparator { Name = "toolStripSeparator53" };
            this.marginsONToolStripMenuItem = new ToolStripMenuItem { Name = "marginsONToolStripMenuItem", Text = "Seitenränder anzeigen" };
            this.marginsONToolStripMenuItem.Click += this.marginsONToolStripMenuItem_Click;
            this.marginsOFFToolStripMenuItem = new ToolStripMenuItem { Name = "marginsOFFToolStripMenuItem", Text = "Seitenränder ausblenden" };
            this.marginsOFFToolStripMenuItem.Click += this.marginsOFFToolStripMenuItem_Click;
            this.rulerToolStripMenuItem = new ToolStripMenuItem { Name = "rulerToolStripMenuItem", Text = "Lineal" };
            this.inchToolStripMenuItem = new ToolStripMenuItem { Name = "inchToolStripMenuItem", Text = "Zoll" };
            this.inchToolStripMenuItem.Click += this.inchToolStripMenuItem_Click;
            this.centimeterToolStripMenuItem = new ToolStripMenuItem { Name = "centimeterToolStripMenuItem", Text = "Zentimeter" };
            this.centimeterToolStripMenuItem.Click += this.centimeterToolStripMenuItem_Click;
            this.pointsToolStripMenuItem = new ToolStripMenuItem { Name = "pointsToolStripMenuItem", Text = "Punkte (Schieberegler)" };
            this.pointsToolStripMenuItem.Click += this.pointsToolStripMenuItem_Click;
            this.zoomToolStripMenuItem1 = new ToolStripMenuItem { Name = "zoomToolStripMenuItem1", Text = "Zoom" };
            this.toolStripMenuItemZoom50 = new ToolStripMenuItem { Name = "toolStripMenuItemZoom50", Text = "50 %" };
            this.toolStripMenuItemZoom50.Click += this.toolStripMenuItemZoom_Click;
            this.toolStripMenuItemZoom100 = new ToolStripMenuItem { Name = "toolStripMenuItemZoom100", Text = "100 %" };
            this.toolStripMenuItemZoom100.Click += this.toolStripMenuItemZoom_Click;
            this.toolStripMenuItemZoom200 = new ToolStripMenuItem { Name = "toolStripMenuItemZoom200", Text = "200 %" };
            this.toolStripMenuItemZoom200.Click += this.toolStripMenuItemZoom_Click;
            this.toolStripSeparator31 = new ToolStripSeparator { Name = "toolStripSeparator31" };
            this.plusToolStripMenuItemZoom = new ToolStripMenuItem { Name = "plusToolStripMenuItemZoom", Text = "Vergrößern (+10 %)" };
            this.plusToolStripMenuItemZoom.Click += this.toolStripMenuItemZoom_Click;
            this.minusToolStripMenuItemZoom = new ToolStripMenuItem { Name = "minusToolStripMenuItemZoom", Text = "Verkleinern (-10 %)" };
            this.minusToolStripMenuItemZoom.Click += this.toolStripMenuItemZoom_Click;
            this.toolStripSeparator54 = new ToolStripSeparator { Name = "toolStripSeparator54" };
            this.controlCharsToolStripMenuItem = new ToolStripMenuItem { Name = "controlCharsToolStripMenuItem", Text = "Steuerzeichen anzeigen" };
            this.controlCharsToolStripMenuItem.Click += this.controlCharsToolStripMenuItem_Click;
            this.hideControlCharsToolStripMenuItem = new ToolStripMenuItem { Name = "hideControlCharsToolStripMenuItem", Text = "Steuerzeichen ausblenden", Enabled = false };
            this.hideControlCharsToolStripMenuItem.Click += this.hideControlCharsToolStripMenuItem_Click;
            this.toolStripSeparator55 = new ToolStripSeparator { Name = "toolStripSeparator55" };
            this.textFieldsToolStripMenuItem = new ToolStripMenuItem { Name = "textFieldsToolStripMenuItem", Text = "Liste der Textfelder..." };
            this.textFieldsToolStripMenuItem.Click += this.textFieldsToolStripMenuItem_Click;
            this.tableOfContentsToolStripMenuItem = new ToolStripMenuItem { Name = "tableOfContentsToolStripMenuItem", Text = "Liste des Inhaltsverzeichnisses..." };
            this.tableOfContentsToolStripMenuItem.Click += this.tableOfContentsToolStripMenuItem_Click;
            this.listOfHyperlinksToolStripMenuItem = new ToolStripMenuItem { Name = "listOfHyperlinksToolStripMenuItem", Text = "Liste der Hyperlinks..." };
            this.listOfHyperlinksToolStripMenuItem.Click += this.listOfHyperlinksToolStripMenuItem_Click;
            this.configureToolStripMenuItem = new ToolStripMenuItem { Name = "configureToolStripMenuItem", Text = "Ein&stellungen" };
            this.pageToolStripMenuItem = new ToolStripMenuItem { Name = "pageToolStripMenuItem", Text = "Seite" };
            this.pageMarginsToolStripMenuItem1 = new ToolStripMenuItem { Name = "pageMarginsToolStripMenuItem1", Text = "Seitenränder" };
            this.standardToolStripMenuItem1 = new ToolStripMenuItem { Name = "standardToolStripMenuItem1", Text = "Standard" };
            this.smallToolStripMenuItem2 = new ToolStripMenuItem { Name = "smallToolStripMenuItem2", Text = "Schmal" };
            this.normalToolStripMenuItem4 = new ToolStripMenuItem { Name = "normalToolStripMenuItem4", Text = "Normal" };
            this.largeToolStripMenuItem1 = new ToolStripMenuItem { Name = "largeToolStripMenuItem1", Text = "Breit" };
            this.pageOrientationToolStripMenuItem = new ToolStripMenuItem { Name = "pageOrientationToolStripMenuItem", Text = "Seitenausrichtung" };
            this.landscapeToolStripMenuItem = new ToolStripMenuItem { Name = "landscapeToolStripMenuItem", Text = "Querformat" };
            this.landscapeToolStripMenuItem.Click += this.pageOrientationToolStripMenuItem_Click;
            this.portraitToolStripMenuItem = new ToolStripMenuItem { Name = "portraitToolStripMenuItem", Text = "Hochformat" };
            this.portraitToolStripMenuItem.Click += this.portraitToolStripMenuItem_Click;
            this.pageSetupToolStripMenuItem2 = new ToolStripMenuItem { Name = "pageSetupToolStripMenuItem2", Text = "Seite einrichten..." };
            this.pageSetupToolStripMenuItem2.Click += this.pageSetupToolStripMenuItem_Click;
            this.columnsPerPageToolStripMenuItem = new ToolStripMenuItem { Name = "columnsPerPageToolStripMenuItem", Text = "Spalten pro Seite" };
            this.columnsPerPageToolStripMenuItem.DropDownOpened += this.columnsPerPageToolStripMenuItem_DropDownOpened;
            this.toolStripMenuItem16 = new ToolStripMenuItem { Name = "toolStripMenuItem16", Text = "1" };
            this.toolStripMenuItem16.Click += this.toolStripMenuItem16_Click;
            this.toolStripMenuItem17 = new ToolStripMenuItem { Name = "toolStripMenuItem17", Text = "2" };
            this.toolStripMenuItem17.Click += this.toolStripMenuItem17_Click;
            this.toolStripMenuItem18 = new ToolStripMenuItem { Name = "toolStripMenuItem18", Text = "3" };
            this.toolStripMenuItem18.Click += this.toolStripMenuItem18_Click;
            this.toolStripMenuItem19 = new ToolStripMenuItem { Name = "toolStripMenuItem19", Text = "4" };
            this.toolStripMenuItem19.Click += this.toolStripMenuItem19_Click;
            this.toolStripMenuItem20 = new ToolStripMenuItem { Name = "toolStripMenuItem20", Text = "6" };
            this.toolStripMenuItem20.Click += this.toolStripMenuItem20_Click;
            this.ColumnsPerPageTextBox = new ToolStripTextBox { Name = "ColumnsPerPageTextBox", Size = new Size(160, 23), ToolTipText = "Anzahl der Spalten: Eingabe mit <EINGABE> oder Doppelklick" };
            this.ColumnsPerPageTextBox.TextBox.MinimumSize = new Size(160, 0);
            this.ColumnsPerPageTextBox.TextBox.DoubleClick += this.ColumnsPerPageTextBox_DoubleClick;
            this.ColumnsPerPageTextBox.KeyUp += this.ColumnsPerPageTextBox_KeyUp;
            // Mono hands Return to KeyDown while the open menu holds the keyboard, and only its KeyUp once the menu took it
            this.ColumnsPerPageTextBox.KeyDown += this.ColumnsPerPageTextBox_KeyUp;
            this.toolStripSeparator56 = new ToolStripSeparator { Name = "toolStripSeparator56" };
            this.codePageToolStripMenuItem = new ToolStripMenuItem { Name = "codePageToolStripMenuItem", Text = "Codepage" };
            this.codePageToolStripMenuItem.Click += this.codePageToolStripMenuItem_Click;
            this.listBoxCodepages = new ToolStripComboBox { Name = "listBoxCodepages", Size = new Size(200, 23), ToolTipText = "Verfügbare Codierungen" };
            this.listBoxCodepages.Click += this.listBoxCodepages_Click;
            this.listBoxCodepages.DropDown += this.listBoxCodepages_DropDown;
            this.listBoxCodepages.DropDownClosed += this.listBoxCodepages_DropDownClosed;
            this.listBoxCodepages.Enter += this.listBoxCodepages_Enter;
            this.listBoxCodepages.SelectedIndexChanged += this.listBoxCodepages_SelectedIndexChanged;
            this.cultureToolStripMenuItem = new ToolStripMenuItem { Name = "cultureToolStripMenuItem", Text = "Kultur" };
            this.cultureToolStripMenuItem.Click += this.cultureToolStripMenuItem_Click;
            this.toolStripComboBoxCultures = new ToolStripComboBox { Name = "toolStripComboBoxCultures", Size = new Size(200, 23), ToolTipText = "Verfügbare Kulturen" };
            this.toolStripComboBoxCultures.Click += this.toolStripComboBoxCultures_Click;
            this.toolStripComboBoxCultures.DropDown += this.toolStripComboBoxCultures_DropDown;
            this.toolStripComboBoxCultures.DropDownClosed += this.toolStripComboBoxCultures_DropDownClosed;
            this.toolStripComboBoxCultures.Enter += this.toolStripComboBoxCultures_Enter;
            this.toolStripComboBoxCultures.SelectedIndexChanged += this.toolStripComboBoxCultures_SelectedIndexChanged;
            this.setLanguageToolStripMenuItem = new ToolStripMenuItem { Name = "setLanguageToolStripMenuItem", Text = "Tastatursprache" };
            this.setLanguageToolStripMenuItem.Click += this.setLanguageToolStripMenuItem_Click;
            this.languageToolStripMenuItem = new ToolStripMenuItem { Name = "languageToolStripMenuItem", Text = "Installierte Sprachen" };
            this.languageToolStripMenuItem.Click += this.languageToolStripMenuItem_Click;
            this.toolStripComboBoxLanguage = new ToolStripComboBox { Name = "toolStripComboBoxLanguage", Size = new Size(200, 23), ToolTipText = "Installierte Sprachen" };
            this.toolStripComboBoxLanguage.Click += this.toolStripComboBoxLanguage_Click;
            this.toolStripComboBoxLanguage.DropDown += this.toolStripComboBoxLanguage_DropDown;
            this.toolStripComboBoxLanguage.DropDownClosed += this.toolStripComboBoxLanguage_DropDownClosed;
            this.toolStripComboBoxLanguage.Enter += this.toolStripComboBoxLanguage_Enter;
            this.toolStripComboBoxLanguage.SelectedIndexChanged += this.toolStripComboBoxLanguage_SelectedIndexChanged;
            this.setPositionLanguageToolStripMenuItem = new ToolStripMenuItem { Name = "setPositionLanguageToolStripMenuItem", Text = "Sprache an der Schreibmarke" };
            this.setPositionLanguageToolStripMenuItem.Click += this.setPositionLanguageToolStripMenuItem_Click;
            this.setPositionLanguageToolStripMenuItem.DropDownOpening += this.setPositionLanguageToolStripMenuItem_DropDownOpening;
            this.ShowBarLangToolStripMenuItem = new ToolStripMenuItem { Name = "ShowBarLangToolStripMenuItem", Text = "Sprache an der Schreibmarke" };
            this.ShowBarLangToolStripMenuItem.Click += this.ShowBarLangToolStripMenuItem_Click;
            this.toolStripSeparator57 = new ToolStripSeparator { Name = "toolStripSeparator57" };
            this.hTMLToolStripMenuItem = new ToolStripMenuItem { Name = "hTMLToolStripMenuItem", Text = "HTML" };
            this.hTMLToolStripMenuItem.Click += this.hTMLToolStripMenuItem_Click;
            this.noCSSFileToolStripMenuItem = new ToolStripMenuItem { Name = "noCSSFileToolStripMenuItem", Text = "Ohne CSS-Datei" };
            this.inlineStylesheetToolStripMenuItem = new ToolStripMenuItem { Name = "inlineStylesheetToolStripMenuItem", Text = "Stylesheet im Dokument" };
            this.inlineStylesheetToolStripMenuItem.Click += this.inlineStylesheetToolStripMenuItem_Click;
            this.saveStylesheetAsCSSToolStripMenuItem = new ToolStripMenuItem { Name = "saveStylesheetAsCSSToolStripMenuItem", Text = "Stylesheet als CSS-Datei speichern" };
            this.saveStylesheetAsCSSToolStripMenuItem.Click += this.saveStylesheetAsCSSToolStripMenuItem_Click;
            this.toolStripTextBox1 = new ToolStripTextBox { Name = "toolStripTextBox1", Size = new Size(160, 23), ToolTipText = "Name der CSS-Datei: Übernehmen mit <EINGABE> oder Doppelklick" };
            this.toolStripTextBox1.Click += this.toolStripTextBox1_Click;
            this.toolStripTextBox1.DoubleClick += this.toolStripTextBox1_DoubleClick;
            this.toolStripTextBox1.KeyUp += this.toolStripTextBox1_KeyUp;
            // as for ColumnsPerPageTextBox: Mono may hand Return only to KeyDown while the open menu holds the keyboard
            this.toolStripTextBox1.KeyDown += this.toolStripTextBox1_KeyUp;
            this.toolStripSeparator44 = new ToolStripSeparator { Name = "toolStripSeparator44" };
            this.hTMLPicturesToolStripMenuItem = new ToolStripMenuItem { Name = "hTMLPicturesToolStripMenuItem", Text = "Bilder" };
            this.saveInlineToolStripMenuItem = new ToolStripMenuItem { Name = "saveInlineToolStripMenuItem", Text = "Eingebettet speichern" };
            this.saveInlineToolStripMenuItem.Click += this.saveInlineToolStripMenuItem_Click;
            this.saveAsPNGToolStripMenuItem = new ToolStripMenuItem { Name = "saveAsPNGToolStripMenuItem", Text = "Als PNG speichern" };
            this.saveAsPNGToolStripMenuItem.Click += this.saveAsPNGToolStripMenuItem_Click;
            this.saveAsJPGToolStripMenuItem = new ToolStripMenuItem { Name = "saveAsJPGToolStripMenuItem", Text = "Als JPG speichern" };
            this.saveAsJPGToolStripMenuItem.Click += this.saveAsJPGToolStripMenuItem_Click;
            this.toolStripSeparator52 = new ToolStripSeparator { Name = "toolStripSeparator52" };
            this.displaySettingsToolStripMenuItem = new ToolStripMenuItem { Name = "displaySettingsToolStripMenuItem", Text = "Anzeige" };
            this.changeDesignToolStripMenuItem = new ToolStripMenuItem { Name = "changeDesignToolStripMenuItem", Text = "Verwende den Vorhang" };
            this.changeDesignToolStripMenuItem.Click += this.changeDesignToolStripMenuItem_Click;
            this.toolStripSeparator14 = new ToolStripSeparator { Name = "toolStripSeparator14" };
            this.allowFadingAndIconToolStripMenuItem = new ToolStripMenuItem { Name = "allowFadingAndIconToolStripMenuItem", Text = "Ausblenden und Symbol erlauben", Enabled = false };
            this.allowFadingAndIconToolStripMenuItem.Click += this.allowFadingAndIconToolStripMenuItem_Click;
            this.forbidFadingAndIconToolStripMenuItem = new ToolStripMenuItem { Name = "forbidFadingAndIconToolStripMenuItem", Text = "Ausblenden und Symbol verbieten" };
            this.forbidFadingAndIconToolStripMenuItem.Click += this.forbidFadingAndIconToolStripMenuItem_Click;
            this.helpToolStripMenuItem = new ToolStripMenuItem { Name = "helpToolStripMenuItem", Text = "&Hilfe" };
            this.StartHelpToolStripMenuItem = new ToolStripMenuItem { Name = "StartHelpToolStripMenuItem", Text = "Hilfe" };
            this.StartHelpToolStripMenuItem.Click += this.displayReadmeToolStripMenuItem_Click;
            this.displayReadmeToolStripMenuItem = new ToolStripMenuItem { Name = "displayReadmeToolStripMenuItem", Text = "Liesmich anzeigen" };
            this.displayReadmeToolStripMenuItem.Click += this.displayReadmeToolStripMenuItem_Click;
            this.toolStripSeparator1 = new ToolStripSeparator { Name = "toolStripSeparator1" };
            this.aboutToolStripMenuItem = new ToolStripMenuItem { Name = "aboutToolStripMenuItem", Text = "Über QuariRia RichTextEdi..." };
            this.aboutToolStripMenuItem.Click += this.aboutToolStripMenuItem_Click;
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
                this.fileToolStripMenuItem, this.editToolStripMenuItem, this.insertToolStripMenuItem,
                this.fontToolStripMenuItem, this.tableToolStripMenuItem, this.viewToolStripMenuItem,
                this.configureToolStripMenuItem, this.helpToolStripMenuItem });
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.newASCIIToolStripMenuItem, this.startWithTemplateToolStripMenuItem, this.openToolStripMenuItem,
                this.LastFilesOpened, this.deleteListToolStripMenuItem, this.toolStripSeparator4, this.saveToolStripMenuItem1,
                this.saveToolStripMenuItem, this.saveSelectionAsToolStripMenuItem, this.saveAsTemplateToolStripMenuItem,
                this.toolStripSeparator16, this.openCompressedToolStripMenuItem, this.saveCompressedToolStripMenuItem,
                this.keyToolsToolStripMenuItem, this.toolStripSeparatorR2, this.pageSetupToolStripMenuItem,
                this.printPreviewToolStripMenuItem, this.printToolStripMenuItem, this.toolStripSeparator17,
                this.closeToolStripMenuItem, this.exitToolStripMenuItem });
            this.keyToolsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.cipherFileToolStripMenuItem, this.cypherFilePWToolStripMenuItem, this.decypherFileToolStripMenuItem,
                this.toolStripSeparator47, this.compressFileToolStripMenuItem, this.decompressFileToolStripMenuItem,
                this.toolStripSeparator48, this.addDigitalSignatureToolStripMenuItem,
                this.checkDigitalSignatureToolStripMenuItem, this.toolStripSeparator49, this.openEncryptedToolStripMenuItem,
                this.saveEncryptedToolStripMenuItem, this.saveEncryptedPWToolStripMenuItem, this.toolStripSeparator50,
                this.openSecureToolStripMenuItem, this.saveSecureToolStripMenuItem, this.openSecurePWToolStripMenuItem,
                this.toolStripSeparator10, this.saveEncryptedPKToolStripMenuItem, this.encryptToolStripMenuItem });
            this.editToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.undoToolStripMenuItem, this.redoToolStripMenuItem, this.toolStripSeparator6, this.cutToolStripMenuItem,
                this.copyToolStripMenuItem, this.pasteToolStripMenuItem, this.pasteToolStripMenuItem3,
                this.deleteToolStripMenuItem1, this.toolStripSeparator7, this.selectAllToolStripMenuItem,
                this.toolStripSeparator8, this.searchToolStripMenuItem, this.replaceToolStripMenuItem1,
                this.toolStripSeparator_1, this.goToPageToolStripMenuItem, this.GoToLineCol });
            this.pasteToolStripMenuItem3.DropDownItems.AddRange(new ToolStripItem[] {
                this.pasteToolStripMenuItem2, this.onlyTextToolStripMenuItem });
            this.insertToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.pictureToolStripMenuItem, this.fileToolStripMenuItem1, this.Symbol, this.chartToolStripMenuItem,
                this.drawingToolStripMenuItem, this.toolStripSeparator24, this.pageBreakToolStripMenuItem,
                this.toolStripSeparator25, this.dateToolStripMenuItem3, this.dateLongToolStripMenuItem2,
                this.timeToolStripMenuItem3, this.timeLongToolStripMenuItem3, this.dateTimeToolStripMenuItem2,
                this.dateSelectToolStripMenuItem1, this.fileNameToolStripMenuItem1, this.fileNamePathToolStripMenuItem,
                this.toolStripSeparator26, this.bulletToolStripMenuItem, this.numberingToolStripMenuItem,
                this.structuredNumberingToolStripMenuItem, this.toolStripSeparator27, this.hyperlinkToolStripMenuItem,
                this.editHyperlinkToolStripMenuItem1, this.toolStripSeparator32, this.textFieldToolStripMenuItem,
                this.contentsToolStripMenuItem, this.indexToolStripMenuItem, this.toolStripSeparator45,
                this.headerAndFooterToolStripMenuItem });
            this.dateSelectToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
                this.toolStripComboBox1 });
            this.numberingToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.toolStripMenuItem2, this.aBToolStripMenuItem, this.aBToolStripMenuItem1, this.iIiToolStripMenuItem,
                this.iIIToolStripMenuItem1, this.toolStripSeparator19, this.toolStripMenuItem3, this.aBToolStripMenuItem2,
                this.iIiToolStripMenuItem2 });
            this.structuredNumberingToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.toolStripMenuItem14, this.a2ToolStripMenuItem, this.aToolStripMenuItem, this.iToolStripMenuItem,
                this.iToolStripMenuItem1, this.toolStripSeparator43, this.toolStripMenuItem15, this.aToolStripMenuItem1,
                this.iToolStripMenuItem2 });
            this.contentsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.setForContentsToolStripMenuItem, this.automaticallyGenerateToolStripMenuItem, this.toolStripSeparator58,
                this.buildTableOfContentsToolStripMenuItem, this.insertIndexTOFileToolStripMenuItem, this.toolStripSeparator59,
                this.deleteTableOfContentsToolStripMenuItem });
            this.setForContentsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.level1UpperToolStripMenuItem, this.level2ToolStripMenuItem, this.level3ToolStripMenuItem,
                this.level4ToolStripMenuItem, this.level5ToolStripMenuItem, this.level6LowestToolStripMenuItem });
            this.automaticallyGenerateToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.level1ToolStripMenuItem, this.level2ToolStripMenuItem1, this.level3ToolStripMenuItem1,
                this.level4ToolStripMenuItem1, this.level5ToolStripMenuItem1, this.level6ToolStripMenuItem });
            this.deleteTableOfContentsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.deleteTableOfContentsToolStripMenuItem1, this.deleteIndexToolStripMenuItem });
            this.headerAndFooterToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.AddOnlyHeader, this.AddOnlyFooter, this.AddHeaderAndFooter, this.toolStripSeparator33,
                this.insertNumberOfPagesToolStripMenuItem, this.setNumberFormatToolStripMenuItem, this.toolStripSeparator34,
                this.textfieldsInHeaderToolStripMenuItem, this.textfieldInFooterToolStripMenuItem, this.toolStripSeparator40,
                this.removeHeaderToolStripMenuItem });
            this.insertNumberOfPagesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.onlyHeaderPageNOfMPagesToolStripMenuItem, this.insertPageNOfMPagesToolStripMenuItem,
                this.addFooterWithPageNOfMPagesToolStripMenuItem });
            this.setNumberFormatToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.arabicToolStripMenuItem, this.romanToolStripMenuItem });
            this.removeHeaderToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.headerToolStripMenuItem, this.footerToolStripMenuItem, this.headerAndFooterToolStripMenuItem2 });
            this.fontToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.typeToolStripMenuItem, this.sizeToolStripMenuItem, this.styleToolStripMenuItem1,
                this.verticalAlignementToolStripMenuItem, this.toolStripSeparator42, this.fontAndColorsDialogToolStripMenuItem,
                this.customizeToolStripMenuItem1, this.customizeBackgroundToolStripMenuItem, this.styleToolStripMenuItem,
                this.toolStripSeparatorR1, this.alignLeftToolStripMenuItem, this.indentToolStripMenuItem,
                this.dedentToolStripMenuItem, this.toolStripSeparator41, this.paragraphToolStripMenuItem,
                this.tabsToolStripMenuItem, this.bulletsAndNumberingToolStripMenuItem, this.formattingStyleToolStripMenuItem,
                this.toolStripSeparator46, this.pictureToolStripMenuItem1 });
            this.typeToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.MSSansSerifToolStripMenuItem, this.arialBlackToolStripMenuItem, this.courierNewToolStripMenuItem,
                this.timesNewRomanToolStripMenuItem });
            this.sizeToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.smallToolStripMenuItem, this.normalToolStripMenuItem, this.tallToolStripMenuItem,
                this.biggestToolStripMenuItem });
            this.styleToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
                this.regularToolStripMenuItem, this.boldToolStripMenuItem, this.italicToolStripMenuItem,
                this.boldItalicToolStripMenuItem, this.toolStripSeparator18, this.underlineToolStripMenuItem,
                this.strikeoutToolStripMenuItem });
            this.verticalAlignementToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.normalToolStripMenuItem1, this.superscriptToolStripMenuItem, this.subscriptToolStripMenuItem });
            this.styleToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.blackOnWhiteToolStripMenuItem, this.yellowOnBlackToolStripMenuItem, this.blueOnWhiteToolStripMenuItem,
                this.oliveToolStripMenuItem });
            this.alignLeftToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.leftToolStripMenuItem, this.centerToolStripMenuItem, this.rightToolStripMenuItem,
                this.justifyToolStripMenuItem });
            this.tableToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.tableToolStripMenuItem3, this.toolStripSeparator3, this.insertToolStripMenuItem1,
                this.selectToolStripMenuItem, this.deleteToolStripMenuItem, this.toolStripSeparator39,
                this.splitCellsToolStripMenuItem, this.mergeCellsToolStripMenuItem, this.toolStripSeparator38,
                this.gridLinesToolStripMenuItem, this.columnWidthToolStripMenuItem, this.formatToolStripMenuItem });
            this.insertToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
                this.rowAboveToolStripMenuItem, this.rowBelowToolStripMenuItem, this.toolStripSeparator35,
                this.columnToTheLeftToolStripMenuItem, this.columnToTheToolStripMenuItem });
            this.rowAboveToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.add1AboveToolStripMenuItem, this.add2AboveToolStripMenuItem, this.add4AboveToolStripMenuItem });
            this.rowBelowToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.add1BelowToolStripMenuItem, this.add2BelowToolStripMenuItem, this.add4BelowToolStripMenuItem });
            this.selectToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.tableToolStripMenuItem4, this.toolStripSeparator36, this.rowToolStripMenuItem,
                this.columnToolStripMenuItem, this.cellToolStripMenuItem });
            this.deleteToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.tableToolStripMenuItem5, this.toolStripSeparator37, this.rowToolStripMenuItem1,
                this.columnToolStripMenuItem1, this.cellsToolStripMenuItem });
            this.splitCellsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.tableAboveToolStripMenuItem, this.tableBelowToolStripMenuItem, this.cellsToolStripMenuItem1 });
            this.gridLinesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.oNToolStripMenuItem, this.oFFToolStripMenuItem });
            this.columnWidthToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.actualColumnToolStripMenuItem, this.allColumnsToolStripMenuItem });
            this.viewToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.normalToolStripMenuItem2, this.pageViewToolStripMenuItem, this.toolStripSeparator53,
                this.marginsONToolStripMenuItem, this.marginsOFFToolStripMenuItem, this.rulerToolStripMenuItem,
                this.zoomToolStripMenuItem1, this.toolStripSeparator54, this.controlCharsToolStripMenuItem,
                this.hideControlCharsToolStripMenuItem, this.toolStripSeparator55, this.textFieldsToolStripMenuItem,
                this.tableOfContentsToolStripMenuItem, this.listOfHyperlinksToolStripMenuItem });
            this.rulerToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.inchToolStripMenuItem, this.centimeterToolStripMenuItem, this.pointsToolStripMenuItem });
            this.zoomToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
                this.toolStripMenuItemZoom50, this.toolStripMenuItemZoom100, this.toolStripMenuItemZoom200,
                this.toolStripSeparator31, this.plusToolStripMenuItemZoom, this.minusToolStripMenuItemZoom });
            this.configureToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.pageToolStripMenuItem, this.toolStripSeparator56, this.codePageToolStripMenuItem,
                this.cultureToolStripMenuItem, this.setLanguageToolStripMenuItem, this.toolStripSeparator57,
                this.hTMLToolStripMenuItem, this.toolStripSeparator52, this.displaySettingsToolStripMenuItem });
            this.pageToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.pageMarginsToolStripMenuItem1, this.pageOrientationToolStripMenuItem, this.pageSetupToolStripMenuItem2,
                this.columnsPerPageToolStripMenuItem });
            this.pageMarginsToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
                this.standardToolStripMenuItem1, this.smallToolStripMenuItem2, this.normalToolStripMenuItem4,
                this.largeToolStripMenuItem1 });
            this.pageOrientationToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.landscapeToolStripMenuItem, this.portraitToolStripMenuItem });
            this.columnsPerPageToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.toolStripMenuItem16, this.toolStripMenuItem17, this.toolStripMenuItem18, this.toolStripMenuItem19,
                this.toolStripMenuItem20, this.ColumnsPerPageTextBox });
            this.codePageToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.listBoxCodepages });
            this.cultureToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.toolStripComboBoxCultures });
            this.setLanguageToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.languageToolStripMenuItem, this.setPositionLanguageToolStripMenuItem });
            this.languageToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.toolStripComboBoxLanguage });
            this.setPositionLanguageToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.ShowBarLangToolStripMenuItem });
            this.hTMLToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.noCSSFileToolStripMenuItem, this.inlineStylesheetToolStripMenuItem,
                this.saveStylesheetAsCSSToolStripMenuItem, this.toolStripTextBox1, this.toolStripSeparator44,
                this.hTMLPicturesToolStripMenuItem });
            this.hTMLPicturesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.saveInlineToolStripMenuItem, this.saveAsPNGToolStripMenuItem, this.saveAsJPGToolStripMenuItem });
            this.displaySettingsToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.changeDesignToolStripMenuItem, this.toolStripSeparator14, this.allowFadingAndIconToolStripMenuItem,
                this.forbidFadingAndIconToolStripMenuItem });
            this.helpToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.StartHelpToolStripMenuItem, this.displayReadmeToolStripMenuItem, this.toolStripSeparator1,
                this.aboutToolStripMenuItem });
            this.menuStrip1.Name = "menuStrip1";
            // 
            // toolStrip1
            // 
            this.toolStripButtonRichTNew = new ToolStripButton { Name = "toolStripButtonRichTNew", Text = "Neu", DisplayStyle = ToolStripItemDisplayStyle.Text, ToolTipText = "Neue Rich Text Datei" };
            this.toolStripButtonRichTNew.Click += this.richTextToolStripMenuItem_Click;
            this.toolStripButtonRichT = new ToolStripButton { Name = "toolStripButtonRichT", Text = "Öffnen", DisplayStyle = ToolStripItemDisplayStyle.Text, ToolTipText = "Dokument öffnen" };
            this.toolStripButtonRichT.Click += this.openRichtextToolStripMenuItem_Click;
            this.toolStripSeparator9 = new ToolStripSeparator { Name = "toolStripSeparator9" };
            this.saveButton = new ToolStripButton { Name = "saveButton", Text = "Speichern", DisplayStyle = ToolStripItemDisplayStyle.Text, ToolTipText = "Speichern" };
            this.saveButton.Click += this.saveButton_Click;
            this.closeToolButton = new ToolStripButton { Name = "closeToolButton", Text = "Schließen", DisplayStyle = ToolStripItemDisplayStyle.Text, ToolTipText = "Datei schließen" };
            this.closeToolButton.Click += this.closeToolButton_Click;
            this.toolStripSeparator_3 = new ToolStripSeparator { Name = "toolStripSeparator_3" };
            this.cutToolStripButton = new ToolStripButton { Name = "cutToolStripButton", Text = "Ausschn.", DisplayStyle = ToolStripItemDisplayStyle.Text, ToolTipText = "Ausschneiden" };
            this.cutToolStripButton.Click += this.cutToolStripMenuItem_Click;
            this.copyToolStripButton = new ToolStripButton { Name = "copyToolStripButton", Text = "Kopieren", DisplayStyle = ToolStripItemDisplayStyle.Text, ToolTipText = "Kopieren" };
            this.copyToolStripButton.Click += this.copyToolStripMenuItem_Click;
            this.pasteToolStripButton = new ToolStripButton { Name = "pasteToolStripButton", Text = "Einfügen", DisplayStyle = ToolStripItemDisplayStyle.Text, ToolTipText = "Einfügen" };
            this.pasteToolStripButton.Click += this.pasteToolStripMenuItem_Click;
            this.toolStripSeparator_2 = new ToolStripSeparator { Name = "toolStripSeparator_2" };
            this.toolStripButtonUndo = new ToolStripButton { Name = "toolStripButtonUndo", Text = "Rückg.", DisplayStyle = ToolStripItemDisplayStyle.Text, ToolTipText = "Rückgängig", Enabled = false };
            this.toolStripButtonUndo.Click += this.undoToolStripMenuItem_Click;
            this.toolStripButtonRedo = new ToolStripButton { Name = "toolStripButtonRedo", Text = "Wiederh.", DisplayStyle = ToolStripItemDisplayStyle.Text, ToolTipText = "Wiederholen", Enabled = false };
            this.toolStripButtonRedo.Click += this.redoToolStripMenuItem_Click;
            this.toolStripSeparator_4 = new ToolStripSeparator { Name = "toolStripSeparator_4" };
            this.toolStripComboBoxFontFamily = new ToolStripComboBox { Name = "toolStripComboBoxFontFamily", Size = new Size(200, 23), ToolTipText = "Installierte Schriften (Schrift - Familien)" };
            this.toolStripComboBoxFontFamily.Click += this.toolStripComboBoxFontFamily_Click;
            this.toolStripComboBoxFontFamily.DropDown += this.toolStripComboBoxFontFamily_DropDown;
            this.toolStripComboBoxFontFamily.DropDownClosed += this.toolStripComboBoxFontFamily_DropDownClosed;
            this.toolStripComboBoxFontFamily.Enter += this.toolStripComboBoxFontFamily_Enter;
            this.toolStripComboBoxFontFamily.SelectedIndexChanged += this.toolStripComboBoxFontFamily_SelectedIndexChanged;
            this.toolStripComboBoxFSize = new ToolStripComboBox { Name = "toolStripComboBoxFSize", Size = new Size(200, 23), ToolTipText = "Schritte für Schrift Größe" };
            this.toolStripComboBoxFSize.Click += this.toolStripComboBoxFSize_Click;
            this.toolStripComboBoxFSize.DropDown += this.toolStripComboBoxFSize_DropDown;
            this.toolStripComboBoxFSize.DropDownClosed += this.toolStripComboBoxFSize_DropDownClosed;
            this.toolStripComboBoxFSize.Enter += this.toolStripComboBoxFSize_Enter;
            this.toolStripComboBoxFSize.SelectedIndexChanged += this.toolStripComboBoxFSize_SelectedIndexChanged;
            this.TextBoxSize = new ToolStripTextBox { Name = "TextBoxSize", Size = new Size(45, 23), ToolTipText = "Schriftgröße: Eingabe mit <EINGABE> oder Doppelklick" };
            // Mono lays a tool-strip text box out 1 px wide unless its text box has a minimum width,
            // and hands a double-click to the text box only.
            this.TextBoxSize.TextBox.MinimumSize = new Size(45, 0);
            this.TextBoxSize.TextBox.DoubleClick += this.TextBoxSize_DoubleClick;
            this.TextBoxSize.KeyUp += this.TextBoxSize_KeyUp;
            this.TextBoxSize.Click += this.TextBoxSize_Click;
            this.toolStripButtonMinus = new ToolStripButton { Name = "toolStripButtonMinus", Text = "-", DisplayStyle = ToolStripItemDisplayStyle.Text, ToolTipText = "Schrift kleiner" };
            this.toolStripButtonMinus.Click += this.toolStripButtonMinus_Click;
            this.toolStripButtonPlus = new ToolStripButton { Name = "toolStripButtonPlus", Text = "+", DisplayStyle = ToolStripItemDisplayStyle.Text, ToolTipText = "Schrift größer" };
            this.toolStripButtonPlus.Click += this.toolStripButtonPlus_Click;
            this.toolStripSeparator15 = new ToolStripSeparator { Name = "toolStripSeparator15" };
            this.AlignLeft = new ToolStripButton { Name = "AlignLeft", Text = "L", Image = global::RichTextEdiN.Properties.Resources.LeftAlignUnChecked, DisplayStyle = ToolStripItemDisplayStyle.ImageAndText, ToolTipText = "Linksbündig" };
            this.AlignLeft.Click += this.leftToolStripMenuItem_Click;
            this.AlignCenterButton = new ToolStripButton { Name = "AlignCenterButton", Text = "Z", Image = global::RichTextEdiN.Properties.Resources.MiddleAlignUnChecked, DisplayStyle = ToolStripItemDisplayStyle.ImageAndText, ToolTipText = "Zentriert" };
            this.AlignCenterButton.Click += this.centerToolStripMenuItem_Click;
            this.AlignRightButton = new ToolStripButton { Name = "AlignRightButton", Text = "R", Image = global::RichTextEdiN.Properties.Resources.RightAlignUnChecked, DisplayStyle = ToolStripItemDisplayStyle.ImageAndText, ToolTipText = "Rechtsbündig" };
            this.AlignRightButton.Click += this.rightToolStripMenuItem_Click;
            this.AlignJustifyButton = new ToolStripButton { Name = "AlignJustifyButton", Text = "B", Image = global::RichTextEdiN.Properties.Resources.JustifyUnChecked, DisplayStyle = ToolStripItemDisplayStyle.ImageAndText, ToolTipText = "Blocksatz" };
            this.AlignJustifyButton.Click += this.justifyToolStripMenuItem_Click;
            this.toolStripSeparator_5 = new ToolStripSeparator { Name = "toolStripSeparator_5" };
            this.BulletButton = new ToolStripButton { Name = "BulletButton", Text = "•", DisplayStyle = ToolStripItemDisplayStyle.Text, ToolTipText = "Aufzählung" };
            this.BulletButton.Click += this.bulletToolStripMenuItem_Click;
            this.NumberButton = new ToolStripButton { Name = "NumberButton", Text = "1.", DisplayStyle = ToolStripItemDisplayStyle.Text, ToolTipText = "Nummerierung" };
            this.NumberButton.Click += this.NumberButton_Click;
            this.StructNumberedButton = new ToolStripButton { Name = "StructNumberedButton", Text = "1.1", DisplayStyle = ToolStripItemDisplayStyle.Text, ToolTipText = "Gegliederte Nummerierung" };
            this.StructNumberedButton.Click += this.StructNumberedButton_Click;
            this.toolStripSeparator_6 = new ToolStripSeparator { Name = "toolStripSeparator_6" };
            this.DecreaseIndent = new ToolStripButton { Name = "DecreaseIndent", Text = "<-", DisplayStyle = ToolStripItemDisplayStyle.Text, ToolTipText = "Einzug verkleinern" };
            this.DecreaseIndent.Click += this.ButtonDedent_Click;
            this.IncreaseIndent = new ToolStripButton { Name = "IncreaseIndent", Text = "->", DisplayStyle = ToolStripItemDisplayStyle.Text, ToolTipText = "Einzug vergrößern" };
            this.IncreaseIndent.Click += this.ButtonIndent_Click;
            this.toolStripSeparator_7 = new ToolStripSeparator { Name = "toolStripSeparator_7" };
            this.helpToolStripButton = new ToolStripButton { Name = "helpToolStripButton", Text = "Hilfe", DisplayStyle = ToolStripItemDisplayStyle.Text, ToolTipText = "Liesmich anzeigen" };
            this.helpToolStripButton.Click += this.displayReadmeToolStripMenuItem_Click;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStripButtonRichTNew, this.toolStripButtonRichT, this.toolStripSeparator9, this.saveButton,
                this.closeToolButton, this.toolStripSeparator_3, this.cutToolStripButton, this.copyToolStripButton,
                this.pasteToolStripButton, this.toolStripSeparator_2, this.toolStripButtonUndo, this.toolStripButtonRedo,
                this.toolStripSeparator_4, this.toolStripComboBoxFontFamily, this.toolStripComboBoxFSize, this.TextBoxSize,
                this.toolStripButtonMinus, this.toolStripButtonPlus, this.toolStripSeparator15, this.AlignLeft,
                this.AlignCenterButton, this.AlignRightButton, this.AlignJustifyButton, this.toolStripSeparator_5,
                this.BulletButton, this.NumberButton, this.StructNumberedButton, this.toolStripSeparator_6,
                this.DecreaseIndent, this.IncreaseIndent, this.toolStripSeparator_7, this.helpToolStripButton });
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.CanOverflow = false;
            this.toolStrip1.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            // 
            // contextMenuStrip1
            // 
            this.cutToolStripMenuItem1 = new ToolStripMenuItem { Name = "cutToolStripMenuItem1", Text = "Ausschneiden" };
            this.cutToolStripMenuItem1.Click += this.cutToolStripMenuItem_Click;
            this.copyToolStripMenuItem1 = new ToolStripMenuItem { Name = "copyToolStripMenuItem1", Text = "Kopieren" };
            this.copyToolStripMenuItem1.Click += this.copyToolStripMenuItem_Click;
            this.pasteToolStripMenuItem1 = new ToolStripMenuItem { Name = "pasteToolStripMenuItem1", Text = "Einfügen" };
            this.pasteToolStripMenuItem1.Click += this.pasteToolStripMenuItem_Click;
            this.toolStripSeparator28 = new ToolStripSeparator { Name = "toolStripSeparator28" };
            this.searchToolStripMenuItem2 = new ToolStripMenuItem { Name = "searchToolStripMenuItem2", Text = "Suchen..." };
            this.searchToolStripMenuItem2.Click += this.searchToolStripMenuItem_Click;
            this.insertDateTimeToolStripMenuItem1 = new ToolStripMenuItem { Name = "insertDateTimeToolStripMenuItem1", Text = "Datum und Uhrzeit einfügen" };
            this.dateToolStripMenuItem2 = new ToolStripMenuItem { Name = "dateToolStripMenuItem2", Text = "Datum" };
            this.dateToolStripMenuItem2.Click += this.dateToolStripMenuItem1_Click;
            this.timeToolStripMenuItem1 = new ToolStripMenuItem { Name = "timeToolStripMenuItem1", Text = "Uhrzeit" };
            this.timeToolStripMenuItem1.Click += this.timeToolStripMenuItem1_Click;
            this.timeLongToolStripMenuItem1 = new ToolStripMenuItem { Name = "timeLongToolStripMenuItem1", Text = "Uhrzeit (lang)" };
            this.timeLongToolStripMenuItem1.Click += this.timeLongToolStripMenuItem1_Click;
            this.dateTimeToolStripMenuItem1 = new ToolStripMenuItem { Name = "dateTimeToolStripMenuItem1", Text = "Datum und Uhrzeit" };
            this.dateTimeToolStripMenuItem1.Click += this.SetDateToolStripMenuItem_Click;
            this.dateSelectToolStripMenuItem = new ToolStripMenuItem { Name = "dateSelectToolStripMenuItem", Text = "Im Format" };
            this.RTDateCombobox = new ToolStripComboBox { Name = "RTDateCombobox", Text = "Format wählen", Size = new Size(200, 23), ToolTipText = "Format wählen" };
            this.RTDateCombobox.DropDown += this.RTDateCombobox_Click;
            this.RTDateCombobox.SelectedIndexChanged += this.RTDateCombobox_SelectedIndexChanged;
            this.toolStripMenuItem12 = new ToolStripMenuItem { Name = "toolStripMenuItem12", Visible = false };
            this.toolStripMenuItem1 = new ToolStripMenuItem { Name = "toolStripMenuItem1", Visible = false };
            this.toolStripMenuItem4 = new ToolStripMenuItem { Name = "toolStripMenuItem4", Visible = false };
            this.toolStripMenuItem5 = new ToolStripMenuItem { Name = "toolStripMenuItem5", Visible = false };
            this.toolStripMenuItem6 = new ToolStripMenuItem { Name = "toolStripMenuItem6", Visible = false };
            this.toolStripMenuItem7 = new ToolStripMenuItem { Name = "toolStripMenuItem7", Visible = false };
            this.toolStripMenuItem8 = new ToolStripMenuItem { Name = "toolStripMenuItem8", Visible = false };
            this.toolStripMenuItem9 = new ToolStripMenuItem { Name = "toolStripMenuItem9", Visible = false };
            this.toolStripMenuItem10 = new ToolStripMenuItem { Name = "toolStripMenuItem10", Visible = false };
            this.toolStripMenuItem11 = new ToolStripMenuItem { Name = "toolStripMenuItem11", Visible = false };
            this.pageBreakToolStripMenuItem1 = new ToolStripMenuItem { Name = "pageBreakToolStripMenuItem1", Text = "Seitenumbruch" };
            this.pageBreakToolStripMenuItem1.Click += this.pageBreakToolStripMenuItem_Click;
            this.toolStripSeparator29 = new ToolStripSeparator { Name = "toolStripSeparator29" };
            this.addHyperlinkToolStripMenuItem = new ToolStripMenuItem { Name = "addHyperlinkToolStripMenuItem", Text = "Hyperlink hinzufügen..." };
            this.addHyperlinkToolStripMenuItem.Click += this.addHyperlinkToolStripMenuItem_Click;
            this.editHyperlinkToolStripMenuItem = new ToolStripMenuItem { Name = "editHyperlinkToolStripMenuItem", Text = "Hyperlink bearbeiten..." };
            this.editHyperlinkToolStripMenuItem.Click += this.addHyperlinkToolStripMenuItem_Click;
            this.createTextFieldToolStripMenuItem = new ToolStripMenuItem { Name = "createTextFieldToolStripMenuItem", Text = "Textfeld erstellen..." };
            this.createTextFieldToolStripMenuItem.Click += this.textFieldToolStripMenuItem_Click;
            this.addToIndexToolStripMenuItem = new ToolStripMenuItem { Name = "addToIndexToolStripMenuItem", Text = "Zum Index hinzufügen" };
            this.addToIndexToolStripMenuItem.Click += this.indexToolStripMenuItem_Click;
            this.toolStripSeparator30 = new ToolStripSeparator { Name = "toolStripSeparator30" };
            this.formatPictureToolStripMenuItem = new ToolStripMenuItem { Name = "formatPictureToolStripMenuItem", Text = "Bild formatieren..." };
            this.formatPictureToolStripMenuItem.Click += this.formatPictureToolStripMenuItem_Click;
            this.saveImageToolStripMenuItem = new ToolStripMenuItem { Name = "saveImageToolStripMenuItem", Text = "Bild speichern..." };
            this.saveImageToolStripMenuItem.Click += this.saveImageToolStripMenuItem_Click;
            this.ContextMenTableProp = new ToolStripMenuItem { Name = "ContextMenTableProp", Text = "Tabelleneigenschaften..." };
            this.ContextMenTableProp.Click += this.formatToolStripMenuItem_Click;
            this.ContextMenTableInsert = new ToolStripMenuItem { Name = "ContextMenTableInsert", Text = "Einfügen" };
            this.ContextMenTablerowAbove = new ToolStripMenuItem { Name = "ContextMenTablerowAbove", Text = "Zeile oberhalb" };
            this.ContextMenTablerowAbove.Click += this.rowAboveToolStripMenuItem_Click;
            this.ContextMenTablecolumnLeft = new ToolStripMenuItem { Name = "ContextMenTablecolumnLeft", Text = "Spalte links" };
            this.ContextMenTablecolumnLeft.Click += this.columnToTheLeftToolStripMenuItem_Click;
            this.ContextMenTableMergeCells = new ToolStripMenuItem { Name = "ContextMenTableMergeCells", Text = "Zellen verbinden" };
            this.ContextMenTableMergeCells.Click += this.mergeCellsToolStripMenuItem_Click;
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                this.cutToolStripMenuItem1, this.copyToolStripMenuItem1, this.pasteToolStripMenuItem1,
                this.toolStripSeparator28, this.searchToolStripMenuItem2, this.insertDateTimeToolStripMenuItem1,
                this.pageBreakToolStripMenuItem1, this.toolStripSeparator29, this.addHyperlinkToolStripMenuItem,
                this.editHyperlinkToolStripMenuItem, this.createTextFieldToolStripMenuItem, this.addToIndexToolStripMenuItem,
                this.toolStripSeparator30, this.formatPictureToolStripMenuItem, this.saveImageToolStripMenuItem,
                this.ContextMenTableProp, this.ContextMenTableInsert, this.ContextMenTableMergeCells });
            this.insertDateTimeToolStripMenuItem1.DropDownItems.AddRange(new ToolStripItem[] {
                this.dateToolStripMenuItem2, this.timeToolStripMenuItem1, this.timeLongToolStripMenuItem1,
                this.dateTimeToolStripMenuItem1, this.dateSelectToolStripMenuItem, this.toolStripMenuItem12,
                this.toolStripMenuItem1, this.toolStripMenuItem4, this.toolStripMenuItem5, this.toolStripMenuItem6,
                this.toolStripMenuItem7, this.toolStripMenuItem8, this.toolStripMenuItem9, this.toolStripMenuItem10,
                this.toolStripMenuItem11 });
            this.dateSelectToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.RTDateCombobox });
            this.ContextMenTableInsert.DropDownItems.AddRange(new ToolStripItem[] {
                this.ContextMenTablerowAbove, this.ContextMenTablecolumnLeft });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Closed += this.contextMenuStrip1_Closed;
            this.contextMenuStrip1.ItemClicked += this.contextMenuStrip1_ItemClicked;
            this.contextMenuStrip1.Opened += this.contextMenuStrip1_Opened;
            // 
            // contextMenuTemplates
            // 
            this.MenuDeleteTemplate = new ToolStripMenuItem { Name = "MenuDeleteTemplate", Text = "Vorlage löschen" };
            this.MenuDeleteTemplate.Click += this.MenuDeleteTemplate_Click;
            this.MenuDeleteTGroup = new ToolStripMenuItem { Name = "MenuDeleteTGroup", Text = "Thema löschen" };
            this.MenuDeleteTGroup.Click += this.MenuDeleteTGroup_Click;
            this.toolStripSeparator51 = new ToolStripSeparator { Name = "toolStripSeparator51" };
            this.renameTemplateToolStripMenuItem = new ToolStripMenuItem { Name = "renameTemplateToolStripMenuItem", Text = "Vorlage umbenennen" };
            this.renameTemplateToolStripMenuItem.Click += this.renameTemplateToolStripMenuItem_Click;
            this.renameThemeToolStripMenuItem = new ToolStripMenuItem { Name = "renameThemeToolStripMenuItem", Text = "Thema umbenennen" };
            this.renameThemeToolStripMenuItem.Click += this.renameThemeToolStripMenuItem_Click;
            this.toolStripMenuItem13 = new ToolStripMenuItem { Name = "toolStripMenuItem13", Visible = false };
            this.toolStripMenuItem21 = new ToolStripMenuItem { Name = "toolStripMenuItem21", Visible = false };
            this.toolStripMenuItem22 = new ToolStripMenuItem { Name = "toolStripMenuItem22", Visible = false };
            this.MenuCancelTemplate = new ToolStripMenuItem { Name = "MenuCancelTemplate", Text = "Abbrechen" };
            this.MenuCancelTemplate.Click += this.MenuCancelTemplate_Click;
            this.contextMenuTemplates.Items.AddRange(new ToolStripItem[] {
                this.MenuDeleteTemplate, this.MenuDeleteTGroup, this.toolStripSeparator51,
                this.renameTemplateToolStripMenuItem, this.renameThemeToolStripMenuItem, this.toolStripMenuItem13,
                this.toolStripMenuItem21, this.toolStripMenuItem22, this.MenuCancelTemplate });
            this.contextMenuTemplates.Name = "contextMenuTemplates";
            // 
            // contextMenuSearch
            // 
            this.searchToolStripMenuItem1 = new ToolStripMenuItem { Name = "searchToolStripMenuItem1", Text = "Suchen" };
            this.searchToolStripMenuItem1.Click += this.searchToolStripMenuItem_Click;
            this.replaceToolStripMenuItem = new ToolStripMenuItem { Name = "replaceToolStripMenuItem", Text = "Ersetzen" };
            this.replaceToolStripMenuItem.Click += this.replaceToolStripMenuItem1_Click;
            this.closeToolStripMenuItem1 = new ToolStripMenuItem { Name = "closeToolStripMenuItem1", Text = "Schließen" };
            this.closeToolStripMenuItem1.Click += this.searchfindclose;
            this.contextMenuSearch.Items.AddRange(new ToolStripItem[] {
                this.searchToolStripMenuItem1, this.replaceToolStripMenuItem, this.closeToolStripMenuItem1 });
            this.contextMenuSearch.Name = "contextMenuSearch";
            // 
            // contextMenuGoTo
            // 
            this.toolStripMenuItemGoToClose = new ToolStripMenuItem { Name = "toolStripMenuItemGoToClose", Text = "Schließen" };
            this.toolStripMenuItemGoToClose.Click += this.toolStripMenuItemGoToClose_Click;
            this.contextMenuGoTo.Items.AddRange(new ToolStripItem[] {
                this.toolStripMenuItemGoToClose });
            this.contextMenuGoTo.Name = "contextMenuGoTo";
            // 
            // BitmapTrick
            // 
            this.BMTBold = new ToolStripButton { Name = "BMTBold", Image = global::RichTextEdiN.Properties.Resources.BoldChecked };
            this.BMTItalic = new ToolStripButton { Name = "BMTItalic", Image = global::RichTextEdiN.Properties.Resources.ItalicChecked };
            this.BMTUnderline = new ToolStripButton { Name = "BMTUnderline", Image = global::RichTextEdiN.Properties.Resources.Underline_Checked };
            this.BMTStrikeout = new ToolStripButton { Name = "BMTStrikeout", Image = global::RichTextEdiN.Properties.Resources.StrikeoutChecked };
            this.BMTSup = new ToolStripButton { Name = "BMTSup", Image = global::RichTextEdiN.Properties.Resources.SuperChecked };
            this.BMTSub = new ToolStripButton { Name = "BMTSub", Image = global::RichTextEdiN.Properties.Resources.SubChecked };
            this.BMTTLeft = new ToolStripButton { Name = "BMTTLeft", Image = global::RichTextEdiN.Properties.Resources.LeftAlignChecked };
            this.BMTTMiddle = new ToolStripButton { Name = "BMTTMiddle", Image = global::RichTextEdiN.Properties.Resources.MiddleAlignChecked };
            this.BMTTRight = new ToolStripButton { Name = "BMTTRight", Image = global::RichTextEdiN.Properties.Resources.RightAlignChecked };
            this.BMTTJustify = new ToolStripButton { Name = "BMTTJustify", Image = global::RichTextEdiN.Properties.Resources.JustifyChecked };
            this.BMTMenuBlue = new ToolStripButton { Name = "BMTMenuBlue", Image = global::RichTextEdiN.Properties.Resources.WindowMenuBlue };
            this.BMTMenuFire = new ToolStripButton { Name = "BMTMenuFire", Image = global::RichTextEdiN.Properties.Resources.WindowMenuFire };
            this.BMTBakcGrBlue = new ToolStripButton { Name = "BMTBakcGrBlue", Image = global::RichTextEdiN.Properties.Resources.WindowBackgroundBlue };
            this.BMTBakcGrFire = new ToolStripButton { Name = "BMTBakcGrFire", Image = global::RichTextEdiN.Properties.Resources.WindowBackgroundFire };
            this.BMTBackGrGrBlue = new ToolStripButton { Name = "BMTBackGrGrBlue", Image = global::RichTextEdiN.Properties.Resources.WindowBackgroundGradientBlue };
            this.BMTGRYellow = new ToolStripButton { Name = "BMTGRYellow", Image = global::RichTextEdiN.Properties.Resources.WindowBackgroundYellow };
            this.BMTmenuYellow = new ToolStripButton { Name = "BMTmenuYellow", Image = global::RichTextEdiN.Properties.Resources.WindowMenuYellow };
            this.BMTBKGR_Img_FlP = new ToolStripButton { Name = "BMTBKGR_Img_FlP", Image = global::RichTextEdiN.Properties.Resources.WindowBackgroundPink };
            this.BMTmenu_Img_FlP = new ToolStripButton { Name = "BMTmenu_Img_FlP", Image = global::RichTextEdiN.Properties.Resources.WindowMenuPink };
            this.BitmapTrick.Items.AddRange(new ToolStripItem[] {
                this.BMTBold, this.BMTItalic, this.BMTUnderline, this.BMTStrikeout, this.BMTSup, this.BMTSub, this.BMTTLeft,
                this.BMTTMiddle, this.BMTTRight, this.BMTTJustify, this.BMTMenuBlue, this.BMTMenuFire, this.BMTBakcGrBlue,
                this.BMTBakcGrFire, this.BMTBackGrGrBlue, this.BMTGRYellow, this.BMTmenuYellow, this.BMTBKGR_Img_FlP,
                this.BMTmenu_Img_FlP });
            this.BitmapTrick.Name = "BitmapTrick";
            this.BitmapTrick.Visible = false;
            // 
            // richTextASCII: the editor, between the rulers and the status bar; hidden until a document is open
            // 
            this.richTextASCII.AllowDrop = true;
            this.richTextASCII.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.richTextASCII.ContextMenuStrip = this.contextMenuStrip1;
            this.richTextASCII.Controls.Add(this.sidebar1);
            this.richTextASCII.Controls.Add(this.sidebar2);
            this.richTextASCII.Controls.Add(this.sidebar3);
            this.richTextASCII.Location = new Point(24, 104);
            this.richTextASCII.Name = "richTextASCII";
            this.richTextASCII.Size = new Size(1216, 574);
            this.richTextASCII.Visible = false;
            this.richTextASCII.HScroll += this.richTextASCII_HScroll;
            this.richTextASCII.ImageClicked += this.richTextASCII_ImageClicked;
            this.richTextASCII.ImageCreated += this.richTextASCII_ImageCreated;
            this.richTextASCII.ImageDeleted += this.richTextASCII_ImageDeleted;
            this.richTextASCII.ImageDeselected += this.richTextASCII_ImageDeselected;
            this.richTextASCII.ImageDoubleClicked += this.richTextASCII_ImageDoubleClicked;
            this.richTextASCII.ImageMoved += this.richTextASCII_ImageMoved;
            this.richTextASCII.ImageRightClicked += this.richTextASCII_ImageRightClicked;
            this.richTextASCII.ImageSelected += this.richTextASCII_ImageSelected;
            this.richTextASCII.ImageSized += this.richTextASCII_ImageSized;
            this.richTextASCII.KeyPress += this.richTextASCII_KeyPress;
            this.richTextASCII.KeyUp += this.richTextASCII_KeyUp;
            this.richTextASCII.MouseUp += this.richTextASCII_MouseUp;
            this.richTextASCII.PageChanged += this.richTextASCII_PageChanged;
            this.richTextASCII.ParagraphFormatChanged += this.richTextASCII_ParagraphFormatChanged;
            this.richTextASCII.TableCreated += this.richTextASCII_TableCreated;
            this.richTextASCII.TableDeleted += this.richTextASCII_TableDeleted;
            this.richTextASCII.TableFormatChanged += this.richTextASCII_TableFormatChanged;
            this.richTextASCII.TextFieldClicked += this.richTextASCII_TextFieldClicked;
            this.richTextASCII.TextFieldEntered += this.richTextASCII_TextFieldEntered;
            this.richTextASCII.TextFieldLeft += this.richTextASCII_TextFieldLeft;
            this.richTextASCII.VScroll += this.richTextASCII_VScroll;
            this.richTextASCII.Zoomed += this.richTextASCII_Zoomed;
            this.richTextASCII.DragDrop += this.richTextASCII_DragDrop;
            this.richTextASCII.DragEnter += this.richTextASCII_DragEnter;
            this.richTextASCII.Click += this.richTextASCII_Click;
            // 
            // RtAsc_Print: hidden second editor for printing the selection and reading files to insert
            // 
            this.RtAsc_Print.Location = new Point(24, 104);
            this.RtAsc_Print.Name = "RtAsc_Print";
            this.RtAsc_Print.Size = new Size(200, 100);
            this.RtAsc_Print.Visible = false;
            // 
            // sidebar1 (replace), sidebar2 (search), sidebar3 (go to): panels over the editor
            // 
            this.sidebar1.ContextMenuStrip = this.contextMenuSearch;
            this.sidebar1.Name = "sidebar1";
            this.sidebar1.Visible = false;
            this.sidebar1.MouseDown += this.search_MouseDown;
            this.sidebar1.DoubleClick += this.sidebar_DoubleClick;
            this.sidebar2.ContextMenuStrip = this.contextMenuSearch;
            this.sidebar2.Name = "sidebar2";
            this.sidebar2.Visible = false;
            this.sidebar2.MouseDown += this.search_MouseDown;
            this.sidebar2.DoubleClick += this.sidebar_DoubleClick;
            this.sidebar3.ContextMenuStrip = this.contextMenuGoTo;
            this.sidebar3.Name = "sidebar3";
            this.sidebar3.Visible = false;
            this.sidebar3.Click += this.sidebar3_Click;
            this.sidebar3.Enter += this.sidebar3_Enter;
            this.sidebar3.Leave += this.sidebar3_Leave;
            this.sidebar3.DoubleClick += this.sidebar_DoubleClick;
            // 
            // Button_Info, rulerBar2 (horizontal), trackBar1 (the curtain, same place), rulerBar1 (vertical)
            // 
            this.Button_Info.FlatStyle = FlatStyle.Flat;
            this.Button_Info.Location = new Point(0, 80);
            this.Button_Info.Name = "Button_Info";
            this.Button_Info.Size = new Size(24, 24);
            this.Button_Info.TabStop = false;
            this.Button_Info.Visible = false;
            this.rulerBar2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.rulerBar2.Location = new Point(24, 80);
            this.rulerBar2.Name = "rulerBar2";
            this.rulerBar2.Size = new Size(1216, 24);
            this.rulerBar2.Visible = false;
            this.rulerBar2.Click += this.rulerBar2_Click;
            this.rulerBar2.MouseDown += this.rulerBar2_MouseDown;
            this.rulerBar2.MouseUp += this.rulerBar2_MouseUp;
            this.trackBar1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.trackBar1.AutoSize = false;
            this.trackBar1.Location = new Point(24, 80);
            this.trackBar1.Maximum = 42;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new Size(1216, 24);
            this.trackBar1.TabStop = false;
            this.trackBar1.TickStyle = TickStyle.None;
            this.trackBar1.MouseDown += this.trackBar1_MouseDown;
            this.trackBar1.MouseUp += this.trackBar1_MouseUp;
            this.trackBar1.SizeChanged += this.trackBar1_SizeChanged;
            this.trackBar1.ValueChanged += this.trackBar1_ValueChanged;
            this.rulerBar1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.rulerBar1.Location = new Point(0, 104);
            this.rulerBar1.Name = "rulerBar1";
            this.rulerBar1.Size = new Size(24, 574);
            this.rulerBar1.Visible = false;
            this.rulerBar1.Click += this.rulerBar1_Click;
            this.rulerBar1.MouseDown += this.rulerBar1_MouseDown;
            this.rulerBar1.MouseUp += this.rulerBar1_MouseUp;
            // 
            // statusBar1
            // 
            this.statusBar1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.statusBar1.Location = new Point(0, 678);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Size = new Size(1240, 22);
            this.statusBar1.Visible = false;
            // 
            // second row: buttonBarStyles, the keyboard language buttons and the StatusBar label (header of the file)
            // 
            this.buttonBarStyles.Enabled = false;
            this.buttonBarStyles.Location = new Point(0, 51);
            this.buttonBarStyles.Name = "buttonBarStyles";
            this.buttonBarStyles.Size = new Size(220, 26);
            this.buttonBarStyles.MouseUp += this.buttonBarStyles_MouseUp;
            this.Button_LRT.FlatStyle = FlatStyle.Flat;
            this.Button_LRT.Location = new Point(232, 52);
            this.Button_LRT.Name = "Button_LRT";
            this.Button_LRT.Size = new Size(44, 24);
            this.Button_LRT.TabStop = false;
            this.Button_LRT.Text = "Text";
            this.Button_LRT.Click += this.Button_LRT_Click;
            this.Button_LPC.FlatStyle = FlatStyle.Flat;
            this.Button_LPC.Location = new Point(280, 52);
            this.Button_LPC.Name = "Button_LPC";
            this.Button_LPC.Size = new Size(44, 24);
            this.Button_LPC.TabStop = false;
            this.Button_LPC.Text = "PC";
            this.Button_LPC.Click += this.Button_LPC_Click;
            this.StatusBar.AutoSize = true;
            this.StatusBar.Location = new Point(540, 56);
            this.StatusBar.Name = "StatusBar";
            // 
            // labels and the curtain's info box, shown near the mouse
            // 
            this.Tracker_Info.BorderStyle = BorderStyle.FixedSingle;
            this.Tracker_Info.Font = new Font("Microsoft Sans Serif", 7F);
            this.Tracker_Info.Name = "Tracker_Info";
            this.Tracker_Info.ReadOnly = true;
            this.Tracker_Info.Size = new Size(100, 20);
            this.Tracker_Info.TabStop = false;
            this.Tracker_Info.Visible = false;
            this.LabelTextHyperlink.AutoSize = true;
            this.LabelTextHyperlink.BorderStyle = BorderStyle.FixedSingle;
            this.LabelTextHyperlink.Cursor = Cursors.Hand;
            this.LabelTextHyperlink.Name = "LabelTextHyperlink";
            this.LabelTextHyperlink.Visible = false;
            this.LabelTextHyperlink.Click += this.LabelTextHyperlink_Click;
            this.Label_Hyperlink.AutoSize = true;
            this.Label_Hyperlink.BorderStyle = BorderStyle.FixedSingle;
            this.Label_Hyperlink.Cursor = Cursors.Hand;
            this.Label_Hyperlink.Name = "Label_Hyperlink";
            this.Label_Hyperlink.Visible = false;
            this.Label_Hyperlink.Click += this.Label_Hyperlink_Click;
            this.nextbut.Name = "nextbut";
            this.nextbut.Text = "Weiter";
            this.nextbut.Visible = false;
            this.prevbut.Name = "prevbut";
            this.prevbut.Text = "Zurück";
            this.prevbut.Visible = false;
            // 
            // panel_DragDrop: covers the editor while a file is dragged over it; the drop point picks the action:
            // richTextASCII_DragDrop reads fixed bands (Y 50-130, X 27-237-462-647), which the buttons fill
            // 
            this.panel_DragDrop.Controls.Add(this.button_Open);
            this.panel_DragDrop.Controls.Add(this.button_Paste);
            this.panel_DragDrop.Controls.Add(this.button_Link);
            this.panel_DragDrop.Controls.Add(this.DragDropLabel);
            this.panel_DragDrop.Location = new Point(24, 104);
            this.panel_DragDrop.Name = "panel_DragDrop";
            this.panel_DragDrop.Size = new Size(1216, 574);
            this.panel_DragDrop.Visible = false;
            this.button_Open.Location = new Point(27, 50);
            this.button_Open.Name = "button_Open";
            this.button_Open.Size = new Size(201, 48);
            this.button_Open.Text = "Im Editor öffnen";
            this.button_Paste.Location = new Point(237, 50);
            this.button_Paste.Name = "button_Paste";
            this.button_Paste.Size = new Size(216, 48);
            this.button_Paste.Text = "Inhalt einfügen";
            this.button_Link.Location = new Point(462, 50);
            this.button_Link.Name = "button_Link";
            this.button_Link.Size = new Size(176, 48);
            this.button_Link.Text = "Als Verknüpfung einfügen";
            this.DragDropLabel.AutoSize = true;
            this.DragDropLabel.Name = "DragDropLabel";
            this.DragDropLabel.Text = "Datei auf eine Schaltfläche ziehen - anderswo loslassen bricht ab";
            // 
            // panelHyperlink
            // 
            this.panelHyperlink.BorderStyle = BorderStyle.FixedSingle;
            this.panelHyperlink.Controls.Add(this.Label_Hyperlinkpanel);
            this.panelHyperlink.Controls.Add(this.Label_HyperlinkPanel_Text);
            this.panelHyperlink.Controls.Add(this.textBoxHyperlink_Text);
            this.panelHyperlink.Controls.Add(this.Label_HyperlinkPanel_Hyperlink);
            this.panelHyperlink.Controls.Add(this.textBoxHyperlink_Hyperlink);
            this.panelHyperlink.Controls.Add(this.labelDeleteHPL);
            this.panelHyperlink.Controls.Add(this.buttonHyperlinkPanel_OK);
            this.panelHyperlink.Controls.Add(this.buttonHyperlinkpanel_close);
            this.panelHyperlink.Location = new Point(34, 114);
            this.panelHyperlink.Name = "panelHyperlink";
            this.panelHyperlink.Size = new Size(420, 160);
            this.panelHyperlink.Visible = false;
            this.panelHyperlink.MouseDown += this.panelHyperlink_MouseDown;
            this.Label_Hyperlinkpanel.AutoSize = true;
            this.Label_Hyperlinkpanel.Location = new Point(10, 8);
            this.Label_Hyperlinkpanel.Name = "Label_Hyperlinkpanel";
            this.Label_Hyperlinkpanel.Text = "Hyperlink";
            this.Label_HyperlinkPanel_Text.AutoSize = true;
            this.Label_HyperlinkPanel_Text.Location = new Point(10, 38);
            this.Label_HyperlinkPanel_Text.Name = "Label_HyperlinkPanel_Text";
            this.Label_HyperlinkPanel_Text.Text = "Text:";
            this.textBoxHyperlink_Text.Location = new Point(90, 35);
            this.textBoxHyperlink_Text.Name = "textBoxHyperlink_Text";
            this.textBoxHyperlink_Text.Size = new Size(315, 20);
            this.Label_HyperlinkPanel_Hyperlink.AutoSize = true;
            this.Label_HyperlinkPanel_Hyperlink.Location = new Point(10, 68);
            this.Label_HyperlinkPanel_Hyperlink.Name = "Label_HyperlinkPanel_Hyperlink";
            this.Label_HyperlinkPanel_Hyperlink.Text = "Adresse:";
            this.textBoxHyperlink_Hyperlink.Location = new Point(90, 65);
            this.textBoxHyperlink_Hyperlink.Name = "textBoxHyperlink_Hyperlink";
            this.textBoxHyperlink_Hyperlink.Size = new Size(315, 20);
            this.labelDeleteHPL.AutoSize = true;
            this.labelDeleteHPL.Location = new Point(10, 96);
            this.labelDeleteHPL.Name = "labelDeleteHPL";
            this.labelDeleteHPL.Text = "Vorhandener Hyperlink";
            this.labelDeleteHPL.Visible = false;
            this.buttonHyperlinkPanel_OK.Location = new Point(230, 122);
            this.buttonHyperlinkPanel_OK.Name = "buttonHyperlinkPanel_OK";
            this.buttonHyperlinkPanel_OK.Size = new Size(80, 26);
            this.buttonHyperlinkPanel_OK.Text = "OK";
            this.buttonHyperlinkPanel_OK.Click += this.buttonHyperlinkPanel_OK_Click;
            this.buttonHyperlinkpanel_close.Location = new Point(320, 122);
            this.buttonHyperlinkpanel_close.Name = "buttonHyperlinkpanel_close";
            this.buttonHyperlinkpanel_close.Size = new Size(85, 26);
            this.buttonHyperlinkpanel_close.Text = "Abbrechen";
            this.buttonHyperlinkpanel_close.Click += this.buttonHyperlinkpanel_close_Click;
            // 
            // panelColumnwidth
            // 
            this.panelColumnwidth.BorderStyle = BorderStyle.FixedSingle;
            this.panelColumnwidth.Controls.Add(this.ColumnWidth);
            this.panelColumnwidth.Controls.Add(this.TextBoxColumn);
            this.panelColumnwidth.Controls.Add(this.ColWidthUnit);
            this.panelColumnwidth.Controls.Add(this.buttonColumnWidthOK);
            this.panelColumnwidth.Controls.Add(this.buttonColumnWidthClose);
            this.panelColumnwidth.Location = new Point(34, 114);
            this.panelColumnwidth.Name = "panelColumnwidth";
            this.panelColumnwidth.Size = new Size(300, 80);
            this.panelColumnwidth.Visible = false;
            this.ColumnWidth.AutoSize = true;
            this.ColumnWidth.Location = new Point(10, 12);
            this.ColumnWidth.Name = "ColumnWidth";
            this.ColumnWidth.Text = "Spaltenbreite:";
            this.ColumnWidth.Visible = false;
            this.TextBoxColumn.Location = new Point(110, 9);
            this.TextBoxColumn.Name = "TextBoxColumn";
            this.TextBoxColumn.Size = new Size(80, 20);
            this.TextBoxColumn.Visible = false;
            this.TextBoxColumn.KeyUp += this.TextBoxColumn_KeyUp;
            this.TextBoxColumn.MouseDoubleClick += this.TextBoxColumn_MouseDoubleClick;
            this.ColWidthUnit.AutoSize = true;
            this.ColWidthUnit.Location = new Point(196, 12);
            this.ColWidthUnit.Name = "ColWidthUnit";
            this.ColWidthUnit.Text = "[mm]";
            this.ColWidthUnit.Visible = false;
            this.buttonColumnWidthOK.Location = new Point(110, 44);
            this.buttonColumnWidthOK.Name = "buttonColumnWidthOK";
            this.buttonColumnWidthOK.Size = new Size(80, 26);
            this.buttonColumnWidthOK.Text = "OK";
            this.buttonColumnWidthOK.Visible = false;
            this.buttonColumnWidthOK.Click += this.buttonColumnWidthOK_Click;
            this.buttonColumnWidthClose.FlatStyle = FlatStyle.Flat;
            this.buttonColumnWidthClose.Location = new Point(200, 44);
            this.buttonColumnWidthClose.Name = "buttonColumnWidthClose";
            this.buttonColumnWidthClose.Size = new Size(85, 26);
            this.buttonColumnWidthClose.Text = "Schließen";
            this.buttonColumnWidthClose.Visible = false;
            this.buttonColumnWidthClose.Click += this.buttonColumnWidthClose_Click;
            // 
            // panelPagNr: go to page
            // 
            this.panelPagNr.BorderStyle = BorderStyle.FixedSingle;
            this.panelPagNr.Controls.Add(this.PagNrLabel);
            this.panelPagNr.Controls.Add(this.textBoxPagNr);
            this.panelPagNr.Controls.Add(this.buttonPagNr);
            this.panelPagNr.Controls.Add(this.button_CancelPagNum);
            this.panelPagNr.Location = new Point(34, 114);
            this.panelPagNr.Name = "panelPagNr";
            this.panelPagNr.Size = new Size(260, 80);
            this.panelPagNr.Visible = false;
            this.PagNrLabel.AutoSize = true;
            this.PagNrLabel.Location = new Point(10, 12);
            this.PagNrLabel.Name = "PagNrLabel";
            this.PagNrLabel.Text = "Gehe zu Seite:";
            this.textBoxPagNr.Location = new Point(110, 9);
            this.textBoxPagNr.Name = "textBoxPagNr";
            this.textBoxPagNr.Size = new Size(60, 20);
            this.textBoxPagNr.KeyUp += this.textBoxPagNr_KeyUp;
            this.buttonPagNr.FlatStyle = FlatStyle.Flat;
            this.buttonPagNr.Location = new Point(80, 44);
            this.buttonPagNr.Name = "buttonPagNr";
            this.buttonPagNr.Size = new Size(80, 26);
            this.buttonPagNr.Text = "OK";
            this.buttonPagNr.Click += this.buttonPagNr_Click;
            this.button_CancelPagNum.Location = new Point(166, 44);
            this.button_CancelPagNum.Name = "button_CancelPagNum";
            this.button_CancelPagNum.Size = new Size(85, 26);
            this.button_CancelPagNum.Text = "Abbrechen";
            this.button_CancelPagNum.Click += this.button_CancelPagNum_Click;
            // 
            // SaveImagePanel: resolution and quality of the picture to save
            // 
            this.SaveImagePanel.BorderStyle = BorderStyle.FixedSingle;
            this.SaveImagePanel.Controls.Add(this.SaveImageLabelTitle);
            this.SaveImagePanel.Controls.Add(this.SaveImageLabelResolution);
            this.SaveImagePanel.Controls.Add(this.textBox1);
            this.SaveImagePanel.Controls.Add(this.SaveImageLabelUnitDPI);
            this.SaveImagePanel.Controls.Add(this.SaveImageLabelCompression);
            this.SaveImagePanel.Controls.Add(this.textBox2);
            this.SaveImagePanel.Controls.Add(this.SaveImageLabelUnitPRC);
            this.SaveImagePanel.Controls.Add(this.buttonSaveImageSettings);
            this.SaveImagePanel.Location = new Point(34, 114);
            this.SaveImagePanel.Name = "SaveImagePanel";
            this.SaveImagePanel.Size = new Size(280, 130);
            this.SaveImagePanel.Visible = false;
            this.SaveImageLabelTitle.AutoSize = true;
            this.SaveImageLabelTitle.Location = new Point(10, 8);
            this.SaveImageLabelTitle.Name = "SaveImageLabelTitle";
            this.SaveImageLabelTitle.Text = "Bild speichern";
            this.SaveImageLabelResolution.AutoSize = true;
            this.SaveImageLabelResolution.Location = new Point(10, 38);
            this.SaveImageLabelResolution.Name = "SaveImageLabelResolution";
            this.SaveImageLabelResolution.Text = "Auflösung:";
            this.textBox1.Location = new Point(110, 35);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(60, 20);
            this.SaveImageLabelUnitDPI.AutoSize = true;
            this.SaveImageLabelUnitDPI.Location = new Point(176, 38);
            this.SaveImageLabelUnitDPI.Name = "SaveImageLabelUnitDPI";
            this.SaveImageLabelUnitDPI.Text = "[dpi]";
            this.SaveImageLabelCompression.AutoSize = true;
            this.SaveImageLabelCompression.Location = new Point(10, 68);
            this.SaveImageLabelCompression.Name = "SaveImageLabelCompression";
            this.SaveImageLabelCompression.Text = "Qualität:";
            this.textBox2.Location = new Point(110, 65);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Size(60, 20);
            this.SaveImageLabelUnitPRC.AutoSize = true;
            this.SaveImageLabelUnitPRC.Location = new Point(176, 68);
            this.SaveImageLabelUnitPRC.Name = "SaveImageLabelUnitPRC";
            this.SaveImageLabelUnitPRC.Text = "[%]";
            this.buttonSaveImageSettings.FlatStyle = FlatStyle.Flat;
            this.buttonSaveImageSettings.Location = new Point(110, 96);
            this.buttonSaveImageSettings.Name = "buttonSaveImageSettings";
            this.buttonSaveImageSettings.Size = new Size(80, 26);
            this.buttonSaveImageSettings.Text = "OK";
            this.buttonSaveImageSettings.Click += this.buttonSaveImageSettings_Click;
            // 
            // PanelPW: password
            // 
            this.PanelPW.BorderStyle = BorderStyle.FixedSingle;
            this.PanelPW.Controls.Add(this.labelPWPanelInput);
            this.PanelPW.Controls.Add(this.textBoxPW);
            this.PanelPW.Controls.Add(this.labelPanelPW_Length);
            this.PanelPW.Controls.Add(this.buttonPW);
            this.PanelPW.Controls.Add(this.button1);
            this.PanelPW.Location = new Point(34, 114);
            this.PanelPW.Name = "PanelPW";
            this.PanelPW.Size = new Size(300, 100);
            this.PanelPW.Visible = false;
            this.labelPWPanelInput.AutoSize = true;
            this.labelPWPanelInput.Location = new Point(10, 12);
            this.labelPWPanelInput.Name = "labelPWPanelInput";
            this.labelPWPanelInput.Text = "Passwort:";
            this.textBoxPW.Location = new Point(90, 9);
            this.textBoxPW.Name = "textBoxPW";
            this.textBoxPW.PasswordChar = '*';
            this.textBoxPW.Size = new Size(195, 20);
            this.labelPanelPW_Length.AutoSize = true;
            this.labelPanelPW_Length.Location = new Point(10, 38);
            this.labelPanelPW_Length.Name = "labelPanelPW_Length";
            this.labelPanelPW_Length.Text = "Länge des Passworts";
            this.buttonPW.FlatStyle = FlatStyle.Flat;
            this.buttonPW.Location = new Point(110, 64);
            this.buttonPW.Name = "buttonPW";
            this.buttonPW.Size = new Size(80, 26);
            this.buttonPW.Text = "OK";
            this.button1.Location = new Point(200, 64);
            this.button1.Name = "button1";
            this.button1.Size = new Size(85, 26);
            this.button1.Text = "Abbrechen";
            this.button1.Click += this.button1_Click;
            this.button1.Click += this.button1_Click_1;
            // 
            // panelPK: public key
            // 
            this.panelPK.BorderStyle = BorderStyle.FixedSingle;
            this.panelPK.Controls.Add(this.labelPK);
            this.panelPK.Controls.Add(this.textBoxPK);
            this.panelPK.Controls.Add(this.buttonPK);
            this.panelPK.Controls.Add(this.buttonCancelPK);
            this.panelPK.Location = new Point(34, 114);
            this.panelPK.Name = "panelPK";
            this.panelPK.Size = new Size(300, 100);
            this.panelPK.Visible = false;
            this.labelPK.AutoSize = true;
            this.labelPK.Location = new Point(10, 12);
            this.labelPK.Name = "labelPK";
            this.labelPK.Text = "Öffentlicher Schlüssel:";
            this.textBoxPK.Location = new Point(10, 32);
            this.textBoxPK.Name = "textBoxPK";
            this.textBoxPK.Size = new Size(275, 20);
            this.buttonPK.FlatStyle = FlatStyle.Flat;
            this.buttonPK.Location = new Point(110, 64);
            this.buttonPK.Name = "buttonPK";
            this.buttonPK.Size = new Size(80, 26);
            this.buttonPK.Text = "OK";
            this.buttonPK.Click += this.buttonPK_Click;
            this.buttonCancelPK.Location = new Point(200, 64);
            this.buttonCancelPK.Name = "buttonCancelPK";
            this.buttonCancelPK.Size = new Size(85, 26);
            this.buttonCancelPK.Text = "Abbrechen";
            this.buttonCancelPK.Click += this.buttonCancelPK_Click;
            // 
            // CheckBoxTemplate: the list of templates by theme (Neu aus Vorlage)
            // 
            this.CheckBoxTemplate.ContextMenuStrip = this.contextMenuTemplates;
            this.CheckBoxTemplate.HideSelection = false;
            this.CheckBoxTemplate.Location = new Point(10, 90);
            this.CheckBoxTemplate.MultiSelect = false;
            this.CheckBoxTemplate.Name = "CheckBoxTemplate";
            this.CheckBoxTemplate.Size = new Size(260, 100);
            this.CheckBoxTemplate.TileSize = new Size(251, 19);
            this.CheckBoxTemplate.UseCompatibleStateImageBehavior = false;
            this.CheckBoxTemplate.View = View.Tile;
            this.CheckBoxTemplate.Visible = false;
            this.CheckBoxTemplate.ItemActivate += this.CheckBoxTemplate_ItemActivate;
            this.CheckBoxTemplate.KeyUp += this.CheckBoxTemplate_KeyUp;
            // 
            // PanelTemplate: save as template
            // 
            this.PanelTemplate.BorderStyle = BorderStyle.FixedSingle;
            this.PanelTemplate.Controls.Add(this.labelTemplate);
            this.PanelTemplate.Controls.Add(this.textBoxTemplate);
            this.PanelTemplate.Controls.Add(this.labelThemes);
            this.PanelTemplate.Controls.Add(this.TemplateThemes);
            this.PanelTemplate.Controls.Add(this.labelTemplate2);
            this.PanelTemplate.Controls.Add(this.textBoxTemplateG);
            this.PanelTemplate.Controls.Add(this.buttonTemplate);
            this.PanelTemplate.Controls.Add(this.buttonCancelTemplate);
            this.PanelTemplate.Location = new Point(10, 70);
            this.PanelTemplate.Name = "PanelTemplate";
            this.PanelTemplate.Size = new Size(340, 160);
            this.PanelTemplate.Visible = false;
            this.labelTemplate.AutoSize = true;
            this.labelTemplate.Location = new Point(10, 12);
            this.labelTemplate.Name = "labelTemplate";
            this.labelTemplate.Text = "Name der Vorlage:";
            this.textBoxTemplate.Location = new Point(130, 9);
            this.textBoxTemplate.Name = "textBoxTemplate";
            this.textBoxTemplate.Size = new Size(195, 20);
            this.labelThemes.AutoSize = true;
            this.labelThemes.Location = new Point(10, 42);
            this.labelThemes.Name = "labelThemes";
            this.labelThemes.Text = "Vorhandene Themen:";
            this.TemplateThemes.DropDownStyle = ComboBoxStyle.DropDownList;
            this.TemplateThemes.Location = new Point(130, 39);
            this.TemplateThemes.Name = "TemplateThemes";
            this.TemplateThemes.Size = new Size(195, 21);
            this.TemplateThemes.SelectedIndexChanged += this.TemplateThemes_SelectedIndexChanged;
            this.labelTemplate2.AutoSize = true;
            this.labelTemplate2.Location = new Point(10, 72);
            this.labelTemplate2.Name = "labelTemplate2";
            this.labelTemplate2.Text = "Thema:";
            this.textBoxTemplateG.Location = new Point(130, 69);
            this.textBoxTemplateG.Name = "textBoxTemplateG";
            this.textBoxTemplateG.Size = new Size(195, 20);
            this.buttonTemplate.FlatStyle = FlatStyle.Flat;
            this.buttonTemplate.Location = new Point(130, 120);
            this.buttonTemplate.Name = "buttonTemplate";
            this.buttonTemplate.Size = new Size(95, 26);
            this.buttonTemplate.Text = "Speichern";
            this.buttonTemplate.Click += this.buttonTemplate_Click;
            this.buttonCancelTemplate.Location = new Point(235, 120);
            this.buttonCancelTemplate.Name = "buttonCancelTemplate";
            this.buttonCancelTemplate.Size = new Size(90, 26);
            this.buttonCancelTemplate.Text = "Abbrechen";
            this.buttonCancelTemplate.Click += this.buttonCancelTemplate_Click;
            // 
            // panelRenameTG: rename a template or a theme
            // 
            this.panelRenameTG.BorderStyle = BorderStyle.FixedSingle;
            this.panelRenameTG.Controls.Add(this.labelRenameTG);
            this.panelRenameTG.Controls.Add(this.textBoxRenameTG);
            this.panelRenameTG.Controls.Add(this.buttonRenameTG);
            this.panelRenameTG.Controls.Add(this.buttonRenTGCancel);
            this.panelRenameTG.Location = new Point(280, 90);
            this.panelRenameTG.Name = "panelRenameTG";
            this.panelRenameTG.Size = new Size(300, 100);
            this.panelRenameTG.Visible = false;
            this.labelRenameTG.AutoSize = true;
            this.labelRenameTG.Location = new Point(10, 12);
            this.labelRenameTG.Name = "labelRenameTG";
            this.labelRenameTG.Text = "Neuer Name:";
            this.textBoxRenameTG.Location = new Point(10, 32);
            this.textBoxRenameTG.Name = "textBoxRenameTG";
            this.textBoxRenameTG.Size = new Size(275, 20);
            this.buttonRenameTG.FlatStyle = FlatStyle.Flat;
            this.buttonRenameTG.Location = new Point(100, 64);
            this.buttonRenameTG.Name = "buttonRenameTG";
            this.buttonRenameTG.Size = new Size(90, 26);
            this.buttonRenameTG.Text = "Umbenennen";
            this.buttonRenameTG.Click += this.buttonRenameTG_Click;
            this.buttonRenTGCancel.Location = new Point(200, 64);
            this.buttonRenTGCancel.Name = "buttonRenTGCancel";
            this.buttonRenTGCancel.Size = new Size(85, 26);
            this.buttonRenTGCancel.Text = "Abbrechen";
            this.buttonRenTGCancel.Click += this.buttonRenTGCancel_Click;
            // 
            // panelFieldName: name of a text field
            // 
            this.panelFieldName.BorderStyle = BorderStyle.FixedSingle;
            this.panelFieldName.Controls.Add(this.labelFieldName);
            this.panelFieldName.Controls.Add(this.textBoxFieldName);
            this.panelFieldName.Controls.Add(this.buttonFieldName);
            this.panelFieldName.Controls.Add(this.buttonCancelFN);
            this.panelFieldName.Location = new Point(34, 114);
            this.panelFieldName.Name = "panelFieldName";
            this.panelFieldName.Size = new Size(300, 100);
            this.panelFieldName.Visible = false;
            this.labelFieldName.AutoSize = true;
            this.labelFieldName.Location = new Point(10, 12);
            this.labelFieldName.Name = "labelFieldName";
            this.labelFieldName.Text = "Name des Textfeldes:";
            this.textBoxFieldName.Location = new Point(10, 32);
            this.textBoxFieldName.Name = "textBoxFieldName";
            this.textBoxFieldName.Size = new Size(275, 20);
            this.buttonFieldName.FlatStyle = FlatStyle.Flat;
            this.buttonFieldName.Location = new Point(110, 64);
            this.buttonFieldName.Name = "buttonFieldName";
            this.buttonFieldName.Size = new Size(80, 26);
            this.buttonFieldName.Text = "OK";
            this.buttonFieldName.Click += this.buttonFieldName_Click;
            this.buttonCancelFN.Location = new Point(200, 64);
            this.buttonCancelFN.Name = "buttonCancelFN";
            this.buttonCancelFN.Size = new Size(85, 26);
            this.buttonCancelFN.Text = "Abbrechen";
            this.buttonCancelFN.Click += this.buttonCancelFN_Click;
            // 
            // dialogs, timers, tray icon
            // 
            this.openFileDialog1.FileOk += this.openFileDialog1_FileOk;
            this.saveFileDialog1.FileOk += this.saveFileDialog1_FileOk;
            this.saveFileDialog2.FileOk += this.saveFileDialog2_FileOk;
            this.printDialog1.AllowCurrentPage = true;
            this.printDialog1.AllowSomePages = true;
            this.printDialog1.Document = this.printDocument1;
            this.printDialog1.UseEXDialog = true;
            this.pageSetupDialog1.Document = this.printDocument1;
            this.StartUpTimer.Enabled = true;
            this.StartUpTimer.Interval = 100;
            this.StartUpTimer.Tick += this.StartUpTimer_Tick;
            this.timer1.Interval = 50;
            this.timer1.Tick += this.timer1_Tick;
            this.LoadTimer.Interval = 100;
            this.LoadTimer.Tick += this.LoadTimer_Tick;
            this.ShowIconCorrectTime.Interval = 100;
            this.ShowIconCorrectTime.Tick += this.ShowIconCorrectTime_Tick;
            this.PosChangedTimer.Interval = 500;
            this.Timer_Trackbar.Interval = 300;
            this.Timer_Trackbar.Tick += this.Timer_Trackbar_Tick;
            this.notifyIcon2.BalloonTipText = "Klick hier öffnet das Fenster wieder.";
            this.notifyIcon2.BalloonTipTitle = "QuariRia RichTextEdi";
            this.notifyIcon2.Icon = SystemIcons.Application;
            this.notifyIcon2.Text = "QuariRia RichTextEdi";
            this.notifyIcon2.BalloonTipClicked += this.notifyIcon2_BalloonTipClicked;
            this.notifyIcon2.BalloonTipClosed += this.notifyIcon2_BalloonTipClosed;
            this.notifyIcon2.BalloonTipShown += this.notifyIcon2_BalloonTipShown;
            this.notifyIcon2.Click += this.notifyIcon2_Click;
            this.notifyIcon2.DoubleClick += this.notifyIcon2_DoubleClick;
            // 
            // RichTextEdi
            // 
            this.AllowDrop = true;
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(1240, 700);
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this.Tracker_Info);
            this.Controls.Add(this.LabelTextHyperlink);
            this.Controls.Add(this.Label_Hyperlink);
            this.Controls.Add(this.panelHyperlink);
            this.Controls.Add(this.panelColumnwidth);
            this.Controls.Add(this.panelPagNr);
            this.Controls.Add(this.SaveImagePanel);
            this.Controls.Add(this.PanelPW);
            this.Controls.Add(this.panelPK);
            this.Controls.Add(this.panelFieldName);
            this.Controls.Add(this.panelRenameTG);
            this.Controls.Add(this.PanelTemplate);
            this.Controls.Add(this.CheckBoxTemplate);
            this.Controls.Add(this.panel_DragDrop);
            this.Controls.Add(this.richTextASCII);
            this.Controls.Add(this.RtAsc_Print);
            this.Controls.Add(this.trackBar1);
            this.Controls.Add(this.rulerBar2);
            this.Controls.Add(this.rulerBar1);
            this.Controls.Add(this.Button_Info);
            this.Controls.Add(this.buttonBarStyles);
            this.Controls.Add(this.Button_LRT);
            this.Controls.Add(this.Button_LPC);
            this.Controls.Add(this.nextbut);
            this.Controls.Add(this.prevbut);
            this.Controls.Add(this.statusBar1);
            this.Controls.Add(this.BitmapTrick);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.MinimumSize = new Size(700, 400);
            this.Name = "RichTextEdi";
            this.Text = "QuariRia RichTextEdi    ";
            this.Activated += this.MainWin_Activated;
            this.Click += this.MainWin_Click;
            this.DragDrop += this.MainWin_DragDrop;
            this.DragEnter += this.MainWin_DragEnter;
            this.FormClosing += this.MainWin_FormClosing;
            this.LocationChanged += this.MainWin_LocationChanged;
            this.MouseClick += this.MainWin_MouseClick;
            this.Deactivate += this.RichTextEdi_Deactivate;
            this.DragLeave += this.RichTextEdi_DragLeave;
            this.Load += this.RichTextEdi_Load;
            this.Shown += this.RichTextEdi_Shown;
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip1.PerformLayout();
            this.contextMenuTemplates.ResumeLayout(false);
            this.contextMenuTemplates.PerformLayout();
            this.contextMenuSearch.ResumeLayout(false);
            this.contextMenuSearch.PerformLayout();
            this.contextMenuGoTo.ResumeLayout(false);
            this.contextMenuGoTo.PerformLayout();
            this.BitmapTrick.ResumeLayout(false);
            this.BitmapTrick.PerformLayout();
            this.panel_DragDrop.ResumeLayout(false);
            this.panel_DragDrop.PerformLayout();
            this.panelHyperlink.ResumeLayout(false);
            this.panelHyperlink.PerformLayout();
            this.panelColumnwidth.ResumeLayout(false);
            this.panelColumnwidth.PerformLayout();
            this.panelPagNr.ResumeLayout(false);
            this.panelPagNr.PerformLayout();
            this.SaveImagePanel.ResumeLayout(false);
            this.SaveImagePanel.PerformLayout();
            this.PanelPW.ResumeLayout(false);
            this.PanelPW.PerformLayout();
            this.panelPK.ResumeLayout(false);
            this.panelPK.PerformLayout();
            this.PanelTemplate.ResumeLayout(false);
            this.PanelTemplate.PerformLayout();
            this.panelRenameTG.ResumeLayout(false);
            this.panelRenameTG.PerformLayout();
            this.panelFieldName.ResumeLayout(false);
            this.panelFieldName.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Leaving the window starts the fading of timer1_Tick, unless deactivation is held off
        /// (Module1.DoDeactivate is false while a dialog or menu of the program is open).
        /// </summary>
        private void RichTextEdi_Deactivate(object sender, EventArgs e)
        {
            if (Module1.DoDeactivate)
                timer1.Start();
        }
    }
}
