// Stand-in for the commercial text control's enumerations (only the names and values the editor uses).
namespace TXTextControl
{
    public enum StreamType { RichTextFormat, PlainText, HTMLFormat, XMLFormat, InternalFormat, InternalUnicodeFormat, MSWord, WordprocessingML, AdobePDF, AdobePDFA, AllSupportedFormats }
    public enum StringStreamType { RichTextFormat }
    public enum BinaryStreamType { InternalFormat, InternalUnicodeFormat }
    public enum RulerBarScaleUnit { Centimeter, Inch }
    public enum RulerBarFormulaMode { Addition, Subtraction }
    public enum NumberFormat { ArabicNumbers, Letters, CapitalLetters, RomanNumbers, CapitalRomanNumbers }
    public enum ImageSaveMode { SaveAsData, SaveAsFileReference }
    public enum FontUnderlineStyle { None, Single, Dash, AutomaticColor }
    public enum EditMode { Edit, ReadOnly }
    public enum ViewMode { Normal, PageView }
    public enum MeasuringUnit { Twips, Centimeter, Inch }
    public enum ListType { None, Bulleted, Numbered, Structured }
    public enum ListFormatCharacter { None, Space, Tab }
    public enum HorizontalAlignment { Left, Center, Right, Justify }
    public enum TableAddPosition { Before, After }
    public enum CssSaveMode { None, CssStylesInline, CssStylesLinked }
    public enum ClipboardFormat { Text, UnicodeText }
    public enum GotoItem { Page, Line, Table }
}
