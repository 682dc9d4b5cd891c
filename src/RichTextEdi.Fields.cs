#define UseSearchDialog             //to activate compile option for Search/Replace Dialog

using System;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using System.Drawing.Drawing2D;


#if UseSearchDialog
#endif

namespace RichTextEdiN
{
     public partial class RichTextEdi : Form
    {
        public static System.Threading.Thread MainThread;

    
        public AboutPanel AboutPanel_Startup = new AboutPanel(); 

        System.Windows.Forms.MessageBox AboutBox;

        System.IO.FileInfo OpenFileInfo = new System.IO.FileInfo(FileNameString); //needed for file information (file date, creation date...)

        //Colors for Buttonbar depending on designs 

        System.Drawing.Color TBForeColor = System.Drawing.Color.White;
        System.Drawing.Color TBBackColor = System.Drawing.Color.Crimson;
        System.Drawing.Color Info_Button_ActiveColor = System.Drawing.Color.DarkCyan;

        //Colors for form /Edit-Field depending on design

        System.Drawing.Color DesignForeColor = System.Drawing.Color.White;
        System.Drawing.Color BarsBackgroundColor = System.Drawing.Color.DarkBlue;
        System.Drawing.Color Darkcolor = Color.SlateBlue;
        System.Drawing.Color GradMiddleColor = Color.Chocolate;

        System.Drawing.FontStyle RichTFontStyle = System.Drawing.FontStyle.Regular;
        
        private System.Drawing.Point MousePositionClick; //to scroll

        private System.ValueType MousePositionStart; //point where Dragging started and ended
        private System.ValueType MousePositionEnd;

        System.Drawing.Point HYPERMousePositionClick; //For Hyperlink dialogue

        private System.ValueType HYPERMousePositionStart; //For Hyperlink dialogue
        private System.ValueType HYPERMousePositionEnd;

        System.Text.EncodingInfo[] EncodInfo = System.Text.Encoding.GetEncodings();

        public static  System.Text.Encoding ActualEncoding = System.Text.Encoding.Default;
        public static  System.Text.Encoding SetEncoding = System.Text.Encoding.Default;
        public static  System.Text.Encoding Encoding_Listed = System.Text.Encoding.Default;

        //T-T-T- all non-Unicode character sets (or somehow part of Unicode) MIND: ALL OF THEM MUST BE !!!UPPERCASE!!! names to create a set of available charsets

        private string[] Basic_Encodings_Names = new string[] {"ASCII","ISO-8859-6","GB2312","WINDOWS-31J","WINDOWS-874","WINDOWS-1255","WINDOWS-1256","WINDOWS-1250","GEORGIAN-AS","GEORGIAN-PS","X-MAC-TURKISH","ARMSCII-8","KOI8-U","X-MAC-CYRILLIC", "BIG-5" };
        private System.Text.Encoding[] Basic_Encodings; //filled by CodePageDropDownInit (several of the names above are unknown to Mono)


      
        InputLanguage[] AvailableLanguages = System.Windows.Forms.InputLanguage.InstalledInputLanguages.Cast<System.Windows.Forms.InputLanguage>().ToArray();
        System.Globalization.CultureInfo[] AvailableCultures = System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.AllCultures);


        private float[] TRBLines = new float[] { 0F, 0F };

        public static System.Globalization.CultureInfo MainCultureInfo = System.Globalization.CultureInfo.InvariantCulture;
        public static System.Globalization.CultureInfo MainProgramLangCult = System.Globalization.CultureInfo.InvariantCulture;
        public static System.Globalization.CultureInfo StartPCProgramCult = System.Globalization.CultureInfo.InvariantCulture; 


        #region global ACTIONS

        public static string FileNameString; //the name of the file we want to use (make sure it is in the same folder as the application or change the path!)

        public static string PathNameString;

        public static string OnlyFileName;
        public static string FileType;
        public static string InsertFileLink;
        public static string InsertFilePath;
        public static string InsertFileName;
        public static string InsertFileType;

        public static string ShowFileString;
        public static string HelpFileString;

        public static string HeaderString; //The typical header for App-files
        public static string SavetimeString;

        public static string FilePKString; //Private Key to decrypt


        private static string SettingsFile = null; //To be exchanged with text according to change of project name 
        private static string DebugFile = null; //To be exchanged with text according to change of project name 

        private string  GeneralStringBuffy;        
        private string RTFontFamily = "Microsoft Sans Serif";

        public string MachineName = Environment.MachineName; 
        public string DomainName = Environment.UserDomainName;

        private string FormattedNumberToSet;
        private string FormattedPagesToSet;
        private string PathToSave;
        private string TempEntry;
        private string[] ReadSettingsLines;

        private static bool UndoOK = false;
        private static bool FirstStarted = true;

        private System.ValueType SysIntBuffy;
 
        private byte PosChangedCounter;

        private float FontSize = 10F;
        private float RTFontSize = 10.5F;

        private int SetBarIconCounter;

        private byte ShowIconCorrectionTimer = 1;

        private bool DragStarted;
        private bool HYPERDragStarted; //For Hyperlink panel

        private int SearchFoundIndex;
        private int SearchAgainPoint;

        private bool wrap; //search & replace

        private int ActualCursorPosition = 0;

        private int CodePageIndex;

        private int CultureIndex;
        private int LanguageIndex;

        private bool Culture_Set;
        private bool Encoding_Set;
        private bool Language_Set;
        private bool FontFam_Set = false; // to preset what will be later loaded
        private bool FontSize_Set = false; // to preset what will be later loaded
     
        private bool DoNotSetFontSizeDropDown; //to avoid undoing the change to font size after selecting a new size in the field or via dialogue


        private bool DisplayBox_Touched = false;        
        private bool FirstStart = true;

        private System.Windows.Forms.RichTextBoxStreamType RTStremType = System.Windows.Forms.RichTextBoxStreamType.RichText;
        private bool DoNotBuffer = false;

        private bool TextFontFamSizeDropDownAct;

        private bool PrintPageNr = false;
        private bool PrintTriggered;

        private bool SetTrackerbar;

        private bool PictureLink = false; //to prevent from opening a dialog box while clicking on a link

        private bool ContextItemClicked = false; //to prevent from opening another dialog box while simply canceling a link-command while the dialog is open

        public System.Drawing.FontFamily[] ExistingFontFamilies;

        private int RT_Selection_Start;
        private int RT_Selection_Length;

        public static bool Search_replace = false;

        bool AskSaveFile; //unsaved changes: ask to save before the document is closed
        DialogResult GetResultFromVoidFunctions;

        public static bool OpenWeb; //open but no save

        private string PrintString;
        private string PrintString_Sel;
        private sbyte PrintSelection;

        ushort PageNr = 1;


        static bool IsEnumeration; //for enumeration
        static byte EnumLevel;  //for enumeration

        static bool SuBPScriptSet = false; //for super and subscript

        static int LastFSize = 0; //to remember last font size

        #region   TRACKER BAR         

        System.Drawing.Graphics graf;
        System.Drawing.Graphics buffygraf;
        
        System.Drawing.Rectangle drawrect;
        System.Drawing.Pen TRBPen;
        System.Drawing.Pen MarkPen;

        System.Drawing.PointF LineUp;
        System.Drawing.PointF LineLeft;
        System.Drawing.PointF MarginRight;
        System.Drawing.PointF MarginDown;
        System.Drawing.PointF MarginLeft;
        System.Drawing.PointF MarginTop;


        System.Drawing.Drawing2D.LinearGradientBrush RBrush;

        double TRB_resolution;
        int TextBarDiff;
        double TRB_Unit;
        double big_line;

      #endregion

        // end of TRACKER BAR 

        TXTextControl.FontUnderlineStyle UnderlineStyleSet = TXTextControl.FontUnderlineStyle.None;

        //Images & Checks

        System.Drawing.Image BoldChecked = RichTextEdiN.Properties.Resources.BoldChecked;
        System.Drawing.Image ItalicChecked = RichTextEdiN.Properties.Resources.ItalicChecked;
        System.Drawing.Image Underline_Checked = RichTextEdiN.Properties.Resources.Underline_Checked;
        System.Drawing.Image StrikeoutChecked = RichTextEdiN.Properties.Resources.StrikeoutChecked;
        System.Drawing.Image SubChecked = RichTextEdiN.Properties.Resources.SubChecked;
        System.Drawing.Image SuperChecked = RichTextEdiN.Properties.Resources.SuperChecked;

        System.Drawing.Image LeftChecked = RichTextEdiN.Properties.Resources.LeftAlignChecked;
        System.Drawing.Image MiddleChecked = RichTextEdiN.Properties.Resources.MiddleAlignChecked;
        System.Drawing.Image RightChecked = RichTextEdiN.Properties.Resources.RightAlignChecked;
        System.Drawing.Image JustifyChecked = RichTextEdiN.Properties.Resources.JustifyChecked;

        System.Drawing.Image BoldUnChecked = RichTextEdiN.Properties.Resources.BoldUnChecked;
        System.Drawing.Image ItalicUnChecked = RichTextEdiN.Properties.Resources.ItalicUnChecked;
        System.Drawing.Image Underline_UnChecked = RichTextEdiN.Properties.Resources.Underline_UnChecked;
        System.Drawing.Image StrikeoutUnChecked = RichTextEdiN.Properties.Resources.StrikeoutUnChecked;
        System.Drawing.Image SubUnChecked = RichTextEdiN.Properties.Resources.SubUnChecked;
        System.Drawing.Image SuperUnChecked = RichTextEdiN.Properties.Resources.SuperUnChecked;

        System.Drawing.Image LeftUnChecked = RichTextEdiN.Properties.Resources.LeftAlignUnChecked;
        System.Drawing.Image MiddleUnChecked = RichTextEdiN.Properties.Resources.MiddleAlignUnChecked;
        System.Drawing.Image RightUnChecked = RichTextEdiN.Properties.Resources.RightAlignUnChecked;
        System.Drawing.Image JustifyUnChecked = RichTextEdiN.Properties.Resources.JustifyUnChecked;


        System.Drawing.Image WindowBackgroundBlue = RichTextEdiN.Properties.Resources.WindowBackgroundBlue;
        System.Drawing.Image WindowBackgroundParadise = RichTextEdiN.Properties.Resources.WindowBackgroundParadise;
        System.Drawing.Image WindowBackgroundFire = RichTextEdiN.Properties.Resources.WindowBackgroundFire;


        System.Drawing.Image WindowMenuBlue = RichTextEdiN.Properties.Resources.WindowMenuBlue;
        System.Drawing.Image WindowMenuParadise = RichTextEdiN.Properties.Resources.WindowMenuParadise;
        System.Drawing.Image WindowMenuFire = RichTextEdiN.Properties.Resources.WindowMenuFire;


        int Cortina_Counter = 12; //to be in opacity and picture range /not in the beginning!

        int MW_Design = 1; //According to color values --> set in file and reloaded


        TXTextControl.StreamType StreamTypeToLoad;

        bool OtherFormat = false;

        //HYPERLINK
        bool Show_Margins_On = false;
        private Color LinkColor;
        bool IsHyperlinkEdit;
        TXTextControl.TextField NewTextfield;
        float TRBXpos = 1;

        TXTextControl.Image LinkImage;

        string LinkBuffer;
        string LinkBuffer_prev;
        string LinkEnd;        
        string LinkCheck;

        bool HLFound; //true if a hyperlink is found
        bool HLChecked = false; //To prevent Hyperlink dialog from opening as soon as cursor pos changes        

        private bool keyhandled;
        int Linkstart;
        int Linklen;
        bool HeaderSet;
        bool FooterSet;

        bool PasteFile;
        bool EncodedOpen;
        float columnwidth;
        byte C_Caller;

        TXTextControl.SaveSettings CssSettings = new TXTextControl.SaveSettings();
        TXTextControl.SaveSettings OpenSaveSettings = new TXTextControl.SaveSettings();

        int SetCompression;
        int SetResolution;

        byte StartupTimerReason;
        byte ExportImagetype;
        bool HTML_PictSet;

        bool FileLoaded = false;
   
        RSAParameters RSAKeyInfo;          
        System.Security.SecureString PWString;
        bool PWSet;
        byte[] PWValue;
        RSACryptoServiceProvider RSA_Decode;                     
        byte[] StreamEnc;
        byte[] PWHash;

        string[] TabContStyles;

        bool IsDecipher = false;
        bool IsFileCiph = false;
        bool PrivateKeyExternal;
      
        int RememberPaper; //to allow pagebreak only if paper is standard paper 
        int LastTempIndex; //to remember last template used

        int NumTemplates; //Number of templates in the actual group
        int LastGrpIndex;  //to remember last template index used
        bool TemplateLoad = true; //to avoid messagebox on first caller of index changed event

        bool IsTemplate; //To tell OpenRTF_File, that all file extensions but template-file are possible

        TXTextControl.MeasuringUnit SetPageUnit;

        System.Enum GetGoToDialog;

        private Button nextbut;
        private Button prevbut;

      
        #region Experimental Styles on window and bars 

        System.Drawing.Color[,,,,,,] DesignColors = new System.Drawing.Color[,,,,,,]
                                    {{{{{ //Index: designs_t (themestyle), Index: 0-1 (defaults to text and backgroundcolors) 2: titlebar middlecolor, 3: barbackground color, 4: barselection color 5: barselectiontextcolor
                                            {{Color.White,Color.DarkBlue,Color.SlateBlue,Color.DarkBlue,Color.CadetBlue,Color.White,Color.White},{Color.White,Color.DarkBlue,Color.SlateBlue,Color.DarkBlue,Color.CadetBlue,Color.White,Color.Gray}},
                                            {{Color.Black,Color.Linen,Color.BurlyWood,Color.Tan,Color.BurlyWood,Color.Black,Color.Black},{Color.Black,Color.Linen,Color.BurlyWood,Color.Tan,Color.BurlyWood,Color.Black,Color.Gray}}, //Olive/Parchment GradTitlebar 
                                            {{Color.White,Color.Crimson,Color.Chocolate,Color.Crimson,Color.MistyRose,Color.White,Color.White},{Color.White,Color.Crimson,Color.Chocolate,Color.Crimson,Color.MistyRose,Color.White,Color.Gray}},  // Danger GradTitlebar 
                                            {{Color.White,Color.Navy,Color.SkyBlue,Color.Navy,Color.IndianRed,Color.White,Color.White},{Color.White,Color.Navy,Color.SkyBlue,Color.Navy,Color.IndianRed,Color.White,Color.Gray}},
                                            {{Color.Black,Color.White,Color.Orange,Color.Yellow,Color.Yellow,Color.Black,Color.Black},{Color.Black,Color.DarkGray,Color.Orange,Color.DarkGray,Color.PapayaWhip,Color.Black,Color.Gray}},
                                            {{Color.Black,Color.Honeydew,Color.OliveDrab,Color.GreenYellow,Color.Khaki,Color.Black,Color.Black},{Color.Black,Color.WhiteSmoke,Color.OliveDrab,Color.GreenYellow,Color.Khaki,Color.Black,Color.Gray}}
                                    }}}}};


        System.Drawing.Image[,] DesignBackGrounds = new System.Drawing.Image[,] { {RichTextEdiN.Properties.Resources.WindowBackgroundBlue, RichTextEdiN.Properties.Resources.WindowMenuBlue},
                                                                               {RichTextEdiN.Properties.Resources.WindowBackgroundParadise, RichTextEdiN.Properties.Resources.WindowMenuParadise},
                                                                               {RichTextEdiN.Properties.Resources.WindowBackgroundFire, RichTextEdiN.Properties.Resources.WindowMenuFire} };

        Color lanbutback;
        Color lanbutover;
        Color lanbutdown;
        Color setPClanbut;

        #endregion

        #region Settings of keyboards language

        //The following applies to the display of the actual font was written in using Unicode charsets (all utf or standard ANSI):

        //Using the sets gained above we try to change the keyboard to the same language as the font     
        public static InputLanguage activeLanguage = InputLanguage.CurrentInputLanguage; //important to be set

        //We set a field to determine what the last inputlanguage in the RTdisplay was

        public static InputLanguage RT_Language = InputLanguage.CurrentInputLanguage;

        public static InputLanguage PC_Language = InputLanguage.CurrentInputLanguage;

        //button to set the PCi language to program keyboard leep track on Button_LPC_clicked (false=green button pressed, else = red button was pressed)
        bool Button_LPC_clicked = false;

        bool setPC_defaultLanguage;

        //We need to track both language select buttons and a new variable to be sure the size of the form is not changed by loading the sidebar depending on the sidebar mode (Sidebar.isclosed==SideBarModes.Icon_Mode)
        Point SyncEvents;

        //For language switch timer

        System.Globalization.CultureInfo KeyLanCulture; //The one of RTDisplay used to change the culture
        System.Globalization.CultureInfo BarCulture; //The one of RTDisplay used to change the culture

        #endregion Settings of keyboards language


        byte PWcount = 0; //Counter for Password login tries



        #endregion global ACTIONS

        #region //global controllers

        private ToolStripMenuItem searchToolStripMenuItem;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator4;
        private ListView CheckBoxTemplate;
        private Panel PanelTemplate;

        private OpenFileDialog openFileDialog1;
        private ToolStrip toolStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem StartHelpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private MenuStrip menuStrip1;
        private SaveFileDialog saveFileDialog1;
        private ToolStripButton closeToolButton;
        private ToolStripSeparator toolStripSeparator_3;
        private ToolStripButton saveButton;
        private ToolStripButton cutToolStripButton;
        private ToolStripButton copyToolStripButton;
        private ToolStripButton pasteToolStripButton;
        private ToolStripSeparator toolStripSeparator_2;
        private ToolStripButton helpToolStripButton;
        private ToolStripSeparator toolStripSeparator_1;
        private System.Windows.Forms.Timer timer1;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem selectAllToolStripMenuItem;
        private ToolStripMenuItem undoToolStripMenuItem;
        private ToolStripMenuItem redoToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem configureToolStripMenuItem;
        private ToolStripMenuItem alignLeftToolStripMenuItem;
        private ToolStripMenuItem leftToolStripMenuItem;
        private ToolStripMenuItem centerToolStripMenuItem;
        private ToolStripMenuItem rightToolStripMenuItem;
        private ToolStripMenuItem styleToolStripMenuItem;
        private ToolStripMenuItem blackOnWhiteToolStripMenuItem;
        private ToolStripMenuItem yellowOnBlackToolStripMenuItem;
        private ToolStripMenuItem blueOnWhiteToolStripMenuItem;
        private ToolStripMenuItem oliveToolStripMenuItem;
        private System.Windows.Forms.Timer PosChangedTimer;
        private ToolStripMenuItem fontToolStripMenuItem;
        private ToolStripMenuItem typeToolStripMenuItem;
        private ToolStripMenuItem MSSansSerifToolStripMenuItem;
        private ToolStripMenuItem arialBlackToolStripMenuItem;
        private ToolStripMenuItem courierNewToolStripMenuItem;
        private ToolStripMenuItem timesNewRomanToolStripMenuItem;
        private ToolStripMenuItem sizeToolStripMenuItem;
        private ToolStripMenuItem smallToolStripMenuItem;
        private ToolStripMenuItem normalToolStripMenuItem;
        private ToolStripMenuItem tallToolStripMenuItem;
        private ToolStripMenuItem biggestToolStripMenuItem;
        private ToolStripMenuItem styleToolStripMenuItem1;
        private ToolStripMenuItem regularToolStripMenuItem;
        private ToolStripMenuItem boldToolStripMenuItem;
        private ToolStripMenuItem italicToolStripMenuItem;
        private ToolStripMenuItem cultureToolStripMenuItem;
        private System.Windows.Forms.Timer StartUpTimer;
        private ToolStripMenuItem newASCIIToolStripMenuItem;
        private NotifyIcon notifyIcon2;
        private System.Windows.Forms.Timer ShowIconCorrectTime;
        private ToolStripMenuItem customizeToolStripMenuItem1;
        private ColorDialog colorDialog1;
        private ToolStripMenuItem customizeBackgroundToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem replaceToolStripMenuItem1;
        private ToolStripMenuItem codePageToolStripMenuItem;
        private ToolStripComboBox listBoxCodepages;
        private ToolStripComboBox toolStripComboBoxCultures;
        private ToolStripMenuItem languageToolStripMenuItem;
        private ToolStripComboBox toolStripComboBoxLanguage;
        private ToolStripMenuItem displaySettingsToolStripMenuItem;
        private ToolStripButton toolStripButtonRichT;
        private ToolStripButton toolStripButtonRichTNew;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem saveToolStripMenuItem1;
        private ToolStripMenuItem boldItalicToolStripMenuItem;
        private ToolStripButton toolStripButtonUndo;
        private ToolStripButton toolStripButtonRedo;
        private ToolStripSeparator toolStripSeparator_4;
        private ToolStripComboBox toolStripComboBoxFontFamily;
        private ToolStripComboBox toolStripComboBoxFSize;
        private ToolStripButton toolStripButtonMinus;
        private ToolStripButton toolStripButtonPlus;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripMenuItem printPreviewToolStripMenuItem;
        private ToolStripMenuItem printToolStripMenuItem;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private PrintDialog printDialog1;
        private ToolStripSeparator toolStripSeparatorR2;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem copyToolStripMenuItem1;
        private ToolStripMenuItem pasteToolStripMenuItem1;
        private ToolStripMenuItem cutToolStripMenuItem1;
        private ToolStripMenuItem searchToolStripMenuItem2;
        private ToolStripMenuItem insertDateTimeToolStripMenuItem1;
        private System.Diagnostics.Process StartApp;
        private ToolStripMenuItem toolStripMenuItem12;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem4;
        private ToolStripMenuItem toolStripMenuItem5;
        private ToolStripMenuItem toolStripMenuItem6;
        private ToolStripMenuItem toolStripMenuItem7;
        private ToolStripMenuItem toolStripMenuItem8;
        private ToolStripMenuItem toolStripMenuItem9;
        private ToolStripMenuItem toolStripMenuItem10;
        private ToolStripMenuItem toolStripMenuItem11;
        private ToolStripMenuItem insertToolStripMenuItem;
        private ToolStripMenuItem bulletToolStripMenuItem;
        private ToolStripMenuItem numberingToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem2;
        private ToolStripMenuItem aBToolStripMenuItem;
        private ToolStripMenuItem iIiToolStripMenuItem;
        private ToolStripMenuItem aBToolStripMenuItem1;
        private ToolStripMenuItem iIIToolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem3;
        private ToolStripMenuItem aBToolStripMenuItem2;
        private ToolStripMenuItem iIiToolStripMenuItem2;
        private ToolStripMenuItem strikeoutToolStripMenuItem;
        private ToolStripMenuItem underlineToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator18;
        private ToolStripSeparator toolStripSeparator19;
        private ToolStripMenuItem indentToolStripMenuItem;
        private ToolStripMenuItem dedentToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator14;
        private ToolStripTextBox TextBoxSize;
        private ToolStripMenuItem verticalAlignementToolStripMenuItem;
        private ToolStripMenuItem normalToolStripMenuItem1;
        private ToolStripMenuItem superscriptToolStripMenuItem;
        private ToolStripMenuItem subscriptToolStripMenuItem;
        public TrackBar trackBar1;
        private ToolStripMenuItem rulerToolStripMenuItem;
        private ToolStripMenuItem inchToolStripMenuItem;
        private ToolStripMenuItem centimeterToolStripMenuItem;
        private ToolStripMenuItem pointsToolStripMenuItem;
        private TextBox Tracker_Info;
        private ToolStripMenuItem pictureToolStripMenuItem;
        private System.Windows.Forms.Timer Timer_Trackbar;
        private TXTextControl.StatusBar statusBar1;
        private TXTextControl.TextControl richTextASCII;
        private TXTextControl.RulerBar rulerBar1;
        private TXTextControl.RulerBar rulerBar2;
        private Panel panel_DragDrop;
        private Label StatusBar;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem normalToolStripMenuItem2;
        private ToolStripMenuItem pageViewToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator_5;
        private ToolStripButton AlignLeft;
        private ToolStripButton AlignCenterButton;
        private ToolStripButton AlignRightButton;
        private ToolStripButton AlignJustifyButton;
        private ToolStripSeparator toolStripSeparator_6;
        private ToolStripButton BulletButton;
        private ToolStripButton NumberButton;
        private ToolStripButton StructNumberedButton;
        private ToolStripSeparator toolStripSeparator_7;
        private ToolStripMenuItem justifyToolStripMenuItem;
        private ToolStripMenuItem structuredNumberingToolStripMenuItem;
        private ToolStripSeparator toolStripSeparatorR1;
        private ToolStripMenuItem tableToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator24;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripSeparator toolStripSeparator25;
        private ToolStripMenuItem toolStripMenuItem14;
        private ToolStripMenuItem a2ToolStripMenuItem;
        private ToolStrip BitmapTrick;
        private ToolStripButton BMTBold;
        private ToolStripButton BMTItalic;
        private ToolStripButton BMTUnderline;
        private ToolStripButton BMTStrikeout;
        private ToolStripButton BMTSup;
        private ToolStripButton BMTSub;
        private ToolStripButton BMTTLeft;
        private ToolStripButton BMTTMiddle;
        private ToolStripButton BMTTRight;
        private ToolStripButton BMTTJustify;
        private ToolStripButton BMTMenuBlue;
        private ToolStripButton BMTMenuFire;
        private ToolStripButton BMTBakcGrBlue;
        private ToolStripButton BMTBakcGrFire;
        private ToolStripMenuItem marginsONToolStripMenuItem;
        private ToolStripMenuItem marginsOFFToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator26;
        private ToolStripMenuItem hyperlinkToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator27;
        private ToolStripMenuItem paragraphToolStripMenuItem;
        private ToolStripMenuItem pageSetupToolStripMenuItem;
        private PageSetupDialog pageSetupDialog1;
        private ToolStripMenuItem dateSelectToolStripMenuItem;
        private ToolStripComboBox RTDateCombobox;
        private ToolStripMenuItem timeToolStripMenuItem1;
        private ToolStripMenuItem timeLongToolStripMenuItem1;
        private ToolStripMenuItem dateTimeToolStripMenuItem1;
        private ToolStripMenuItem dateSelectToolStripMenuItem1;
        private ToolStripComboBox toolStripComboBox1;
        private ToolStripMenuItem dateToolStripMenuItem2;
        private Button button_Link;
        private Button button_Paste;
        private Button button_Open;
        private Label DragDropLabel;
        public Panel panelHyperlink;
        private TextBox textBoxHyperlink_Hyperlink;
        private Label Label_HyperlinkPanel_Hyperlink;
        private Label Label_HyperlinkPanel_Text;
        private Button buttonHyperlinkpanel_close;
        private Label Label_Hyperlinkpanel;
        private Button buttonHyperlinkPanel_OK;
        private TextBox textBoxHyperlink_Text;
        private ToolStripMenuItem editHyperlinkToolStripMenuItem;
        private ToolStripMenuItem addHyperlinkToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator28;
        private ToolStripSeparator toolStripSeparator29;
        private ToolStripSeparator toolStripSeparator30;
        private ToolStripSeparator toolStripSeparator31;
        private ToolStripMenuItem formatPictureToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator33;
        private ToolStripSeparator toolStripSeparator34;
        private Label Label_Hyperlink;
        private ToolStripMenuItem pictureToolStripMenuItem1;
        private ToolStripMenuItem headerAndFooterToolStripMenuItem;
        private ToolStripMenuItem AddHeaderAndFooter;
        private ToolStripMenuItem AddOnlyFooter;
        private ToolStripMenuItem onlyHeaderPageNOfMPagesToolStripMenuItem;
        private ToolStripMenuItem AddOnlyHeader;
        private ToolStripMenuItem insertNumberOfPagesToolStripMenuItem;
        private ToolStripMenuItem dateLongToolStripMenuItem2;
        private ToolStripMenuItem dateToolStripMenuItem3;
        private ToolStripMenuItem timeToolStripMenuItem3;
        private ToolStripMenuItem timeLongToolStripMenuItem3;
        private ToolStripMenuItem dateTimeToolStripMenuItem2;
        private ToolStripMenuItem fileNameToolStripMenuItem1;
        private ToolStripMenuItem fileNamePathToolStripMenuItem;
        private ToolStripMenuItem insertToolStripMenuItem1;
        private ToolStripMenuItem tableToolStripMenuItem3;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem rowAboveToolStripMenuItem;
        private ToolStripMenuItem rowBelowToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator35;
        private ToolStripMenuItem columnToTheLeftToolStripMenuItem;
        private ToolStripMenuItem columnToTheToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator39;
        private ToolStripMenuItem selectToolStripMenuItem;
        private ToolStripMenuItem tableToolStripMenuItem4;
        private ToolStripSeparator toolStripSeparator36;
        private ToolStripMenuItem rowToolStripMenuItem;
        private ToolStripMenuItem columnToolStripMenuItem;
        private ToolStripMenuItem cellToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem tableToolStripMenuItem5;
        private ToolStripSeparator toolStripSeparator37;
        private ToolStripMenuItem rowToolStripMenuItem1;
        private ToolStripMenuItem columnToolStripMenuItem1;
        private ToolStripMenuItem cellsToolStripMenuItem;
        private ToolStripMenuItem splitCellsToolStripMenuItem;
        private ToolStripMenuItem tableAboveToolStripMenuItem;
        private ToolStripMenuItem tableBelowToolStripMenuItem;
        private ToolStripMenuItem cellsToolStripMenuItem1;
        private ToolStripMenuItem mergeCellsToolStripMenuItem;
        private ToolStripMenuItem gridLinesToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator38;
        private ToolStripMenuItem formatToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator41;
        private ToolStripMenuItem deleteToolStripMenuItem1;
        private ToolStripMenuItem pageBreakToolStripMenuItem;
        private ToolStripMenuItem fileToolStripMenuItem1;
        private ToolStripMenuItem bulletsAndNumberingToolStripMenuItem;
        private ToolStripMenuItem tabsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator40;
        private ToolStripMenuItem pageToolStripMenuItem;
        private ToolStripMenuItem pageMarginsToolStripMenuItem1;
        private ToolStripMenuItem standardToolStripMenuItem1;
        private ToolStripMenuItem smallToolStripMenuItem2;
        private ToolStripMenuItem normalToolStripMenuItem4;
        private ToolStripMenuItem largeToolStripMenuItem1;
        private ToolStripMenuItem pageOrientationToolStripMenuItem;
        private ToolStripMenuItem pageSetupToolStripMenuItem2;
        private ToolStripMenuItem insertPageNOfMPagesToolStripMenuItem;
        private ToolStripMenuItem addFooterWithPageNOfMPagesToolStripMenuItem;
        private ToolStripMenuItem setNumberFormatToolStripMenuItem;
        private ToolStripMenuItem arabicToolStripMenuItem;
        private ToolStripMenuItem romanToolStripMenuItem;
        private ToolStripMenuItem removeHeaderToolStripMenuItem;
        private ToolStripMenuItem textfieldsInHeaderToolStripMenuItem;
        private ToolStripMenuItem textfieldInFooterToolStripMenuItem;
        private ToolStripMenuItem headerToolStripMenuItem;
        private ToolStripMenuItem footerToolStripMenuItem;
        private ToolStripMenuItem headerAndFooterToolStripMenuItem2;
        private ToolStripMenuItem add2AboveToolStripMenuItem;
        private ToolStripMenuItem add4AboveToolStripMenuItem;
        private ToolStripMenuItem add2BelowToolStripMenuItem;
        private ToolStripMenuItem add4BelowToolStripMenuItem;
        private ToolStripMenuItem add1AboveToolStripMenuItem;
        private ToolStripMenuItem add1BelowToolStripMenuItem;
        private ToolStripMenuItem oNToolStripMenuItem;
        private ToolStripMenuItem oFFToolStripMenuItem;
        private ToolStripMenuItem columnWidthToolStripMenuItem;
        private ToolStripMenuItem actualColumnToolStripMenuItem;
        private ToolStripMenuItem allColumnsToolStripMenuItem;
        private TextBox TextBoxColumn;
        private Label ColumnWidth;
        private Label ColWidthUnit;
        private ToolStripComboBox LastFilesOpened;
        private ToolStripMenuItem hTMLToolStripMenuItem;
        private ToolStripMenuItem noCSSFileToolStripMenuItem;
        private ToolStripMenuItem inlineStylesheetToolStripMenuItem;
        private ToolStripMenuItem saveStylesheetAsCSSToolStripMenuItem;
        private ToolStripTextBox toolStripTextBox1;
        private ToolStripMenuItem landscapeToolStripMenuItem;
        private ToolStripMenuItem portraitToolStripMenuItem;
        private ToolStripMenuItem formattingStyleToolStripMenuItem;
        private Button buttonColumnWidthClose;
        private ToolStripMenuItem fontAndColorsDialogToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator42;
        private ToolStripSeparator toolStripSeparator43;
        private ToolStripMenuItem iToolStripMenuItem;
        private ToolStripMenuItem aToolStripMenuItem;
        private ToolStripMenuItem iToolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItem15;
        private ToolStripMenuItem aToolStripMenuItem1;
        private ToolStripMenuItem iToolStripMenuItem2;
        private ToolStripMenuItem saveImageToolStripMenuItem;
        private Panel SaveImagePanel;
        private Button buttonSaveImageSettings;
        private Label SaveImageLabelUnitPRC;
        private Label SaveImageLabelUnitDPI;
        private TextBox textBox2;
        private TextBox textBox1;
        private Label SaveImageLabelCompression;
        private Label SaveImageLabelResolution;
        private Label SaveImageLabelTitle;
        private SaveFileDialog saveFileDialog2;
        private ToolStripMenuItem saveSelectionAsToolStripMenuItem;
        private TXTextControl.TextControl RtAsc_Print;
        private ToolStripMenuItem columnsPerPageToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem16;
        private ToolStripMenuItem toolStripMenuItem17;
        private ToolStripMenuItem toolStripMenuItem18;
        private ToolStripMenuItem toolStripMenuItem19;
        private ToolStripMenuItem toolStripMenuItem20;
        private ToolStripMenuItem allowFadingAndIconToolStripMenuItem;
        private ToolStripMenuItem forbidFadingAndIconToolStripMenuItem;
        private Label LabelTextHyperlink;
        private System.Windows.Forms.Timer LoadTimer;
        private ToolStripTextBox ColumnsPerPageTextBox;
        private ToolStripMenuItem controlCharsToolStripMenuItem;
        private ToolStripMenuItem hideControlCharsToolStripMenuItem;
        private ToolStripMenuItem onlyTextToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem3;
        private ToolStripMenuItem pasteToolStripMenuItem2;
        private ToolStripSeparator toolStripSeparator44;
        private ToolStripMenuItem hTMLPicturesToolStripMenuItem;
        private ToolStripMenuItem saveInlineToolStripMenuItem;
        private ToolStripMenuItem saveAsPNGToolStripMenuItem;
        private ToolStripMenuItem saveAsJPGToolStripMenuItem;
        private Panel panelPagNr;
        private Label PagNrLabel;
        private Button buttonPagNr;
        private TextBox textBoxPagNr;
        private Button button_CancelPagNum;
        private ToolStripSeparator toolStripSeparator46;
        private Panel PanelPW;
        private Button buttonPW;
        private TextBox textBoxPW;
        private Label labelPanelPW_Length;
        private Label labelPWPanelInput;
        private ToolStripMenuItem keyToolsToolStripMenuItem;
        private ToolStripMenuItem cipherFileToolStripMenuItem;
        private ToolStripMenuItem cypherFilePWToolStripMenuItem;
        private ToolStripMenuItem decypherFileToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator47;
        private ToolStripMenuItem compressFileToolStripMenuItem;
        private ToolStripMenuItem decompressFileToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator48;
        private ToolStripMenuItem addDigitalSignatureToolStripMenuItem;
        private ToolStripMenuItem checkDigitalSignatureToolStripMenuItem;
        private ToolStripMenuItem openEncryptedToolStripMenuItem;
        private ToolStripMenuItem saveEncryptedToolStripMenuItem;
        private ToolStripMenuItem saveEncryptedPWToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator49;
        private ToolStripMenuItem openCompressedToolStripMenuItem;
        private ToolStripMenuItem saveCompressedToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator50;
        private ToolStripMenuItem openSecureToolStripMenuItem;
        private ToolStripMenuItem saveSecureToolStripMenuItem;
        private ToolStripMenuItem openSecurePWToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator10;
        private Button button1;
        private ToolStripMenuItem saveEncryptedPKToolStripMenuItem;
        private ToolStripMenuItem encryptToolStripMenuItem;
        private Panel panelPK;
        private Button buttonCancelPK;
        private Button buttonPK;
        private TextBox textBoxPK;
        private Label labelPK;
        private ToolStripMenuItem startWithTemplateToolStripMenuItem;
        private ToolStripMenuItem saveAsTemplateToolStripMenuItem;
        private Button buttonCancelTemplate;
        private Button buttonTemplate;
        private TextBox textBoxTemplate;
        private Label labelTemplate;
        private TextBox textBoxTemplateG;
        private Label labelTemplate2;
        private ContextMenuStrip contextMenuTemplates;
        private ToolStripMenuItem MenuDeleteTemplate;
        private ToolStripMenuItem MenuDeleteTGroup;
        private ToolStripMenuItem MenuCancelTemplate;
        private ToolStripMenuItem renameTemplateToolStripMenuItem;
        private ToolStripMenuItem renameThemeToolStripMenuItem;
        private ToolStripMenuItem toolStripMenuItem13;
        private ToolStripMenuItem toolStripMenuItem21;
        private ToolStripMenuItem toolStripMenuItem22;
        private ToolStripMenuItem deleteListToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator51;
        private ToolStripSeparator toolStripSeparator52;
        private ToolStripMenuItem textFieldToolStripMenuItem;
        private Panel panelRenameTG;
        private Button buttonRenTGCancel;
        private Button buttonRenameTG;
        private TextBox textBoxRenameTG;
        private Label labelRenameTG;
        private ToolStripMenuItem textFieldsToolStripMenuItem;
        private ToolStripMenuItem tableOfContentsToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator53;
        private ToolStripMenuItem contentsToolStripMenuItem;
        private ToolStripMenuItem setForContentsToolStripMenuItem;
        private ToolStripMenuItem deleteTableOfContentsToolStripMenuItem;
        private ToolStripMenuItem listOfHyperlinksToolStripMenuItem;
        private ToolStripMenuItem level1UpperToolStripMenuItem;
        private ToolStripMenuItem level2ToolStripMenuItem;
        private ToolStripMenuItem level3ToolStripMenuItem;
        private ToolStripMenuItem level4ToolStripMenuItem;
        private ToolStripMenuItem level5ToolStripMenuItem;
        private ToolStripMenuItem level6LowestToolStripMenuItem;
        private ToolStripMenuItem indexToolStripMenuItem;
        private Panel panelFieldName;
        private Button buttonCancelFN;
        private Label labelFieldName;
        private Button buttonFieldName;
        private TextBox textBoxFieldName;
        private ToolStripSeparator toolStripSeparator54;
        private ToolStripSeparator toolStripSeparator55;
        private ToolStripSeparator toolStripSeparator56;
        private ToolStripSeparator toolStripSeparator57;
        private ToolStripMenuItem goToPageToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator58;
        private ToolStripMenuItem buildTableOfContentsToolStripMenuItem;
        private ToolStripMenuItem insertIndexTOFileToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator59;
        private ToolStripMenuItem level1ToolStripMenuItem;
        private ToolStripMenuItem level2ToolStripMenuItem1;
        private ToolStripMenuItem level3ToolStripMenuItem1;
        private ToolStripMenuItem level4ToolStripMenuItem1;
        private ToolStripMenuItem level5ToolStripMenuItem1;
        private ToolStripMenuItem level6ToolStripMenuItem;
        private ToolStripMenuItem automaticallyGenerateToolStripMenuItem;
        private ToolStripMenuItem deleteIndexToolStripMenuItem;
        private ToolStripMenuItem deleteTableOfContentsToolStripMenuItem1;
        private ToolStripMenuItem editHyperlinkToolStripMenuItem1;
        private ToolStripMenuItem zoomToolStripMenuItem1;
        private ToolStripMenuItem toolStripMenuItemZoom100;
        private ToolStripMenuItem toolStripMenuItemZoom50;
        private ToolStripMenuItem toolStripMenuItemZoom200;
        private ToolStripMenuItem plusToolStripMenuItemZoom;
        private ToolStripMenuItem minusToolStripMenuItemZoom;
        private ToolStripSeparator toolStripSeparator32;
        private ToolStripMenuItem pageBreakToolStripMenuItem1;
        private ToolStripMenuItem createTextFieldToolStripMenuItem;
        private ToolStripMenuItem addToIndexToolStripMenuItem;
        private Label labelDeleteHPL;
        private ToolStripSeparator toolStripSeparator45;
        private ToolStripMenuItem changeDesignToolStripMenuItem;
        private ToolStripMenuItem Symbol;
        private ToolStripButton DecreaseIndent;
        private ToolStripButton IncreaseIndent;
        private TXTextControl.Windows.Forms.Sidebar sidebar1;
        private TXTextControl.Windows.Forms.Sidebar sidebar2;
        private TXTextControl.Windows.Forms.Sidebar sidebar3;
        private TXTextControl.ButtonBar buttonBarStyles;
        private ToolStripMenuItem GoToLineCol;
        private Panel panelColumnwidth;
        private ToolStripMenuItem openToolStripMenuItem;
        private Button Button_Info;
        private ContextMenuStrip contextMenuSearch;
        private ToolStripMenuItem searchToolStripMenuItem1;
        private ToolStripMenuItem replaceToolStripMenuItem;
        private ToolStripMenuItem closeToolStripMenuItem1;
        private ContextMenuStrip contextMenuGoTo;
        private ToolStripMenuItem toolStripMenuItemGoToClose;
        private ToolStripButton BMTBackGrGrBlue;
        private ToolStripButton BMTGRYellow;
        private ToolStripButton BMTBKGR_Img_FlP;
        private ToolStripButton BMTmenu_Img_FlP;
        private ToolStripButton BMTmenuYellow;
        private ToolStripMenuItem ContextMenTableProp;
        private ToolStripMenuItem ContextMenTableInsert;
        private ToolStripMenuItem ContextMenTablerowAbove;
        private ToolStripMenuItem ContextMenTablecolumnLeft;
        private ToolStripMenuItem ContextMenTableMergeCells;
        private Button buttonColumnWidthOK;
        private Button Button_LRT;
        private Button Button_LPC;
        private ToolStripMenuItem chartToolStripMenuItem;
        private ToolStripMenuItem drawingToolStripMenuItem;
        private ToolStripMenuItem setLanguageToolStripMenuItem;
        private ToolStripMenuItem setPositionLanguageToolStripMenuItem;
        private ToolStripMenuItem ShowBarLangToolStripMenuItem;
        private Label labelThemes;
        private ComboBox TemplateThemes;
        private ToolStripMenuItem displayReadmeToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private System.ComponentModel.IContainer components;

        #endregion



    }
}
