// Stand-in for the images of the project's resource file: blank placeholder bitmaps made in code.
// A "Checked" toolbar image is a filled square and an
// "UnChecked" one is empty, so the state stays visible; window and menu backgrounds are plain
// colour tiles of their design. The last five are the pictures of the hidden BitmapTrick buttons
// (designs 7 to 9).
using System.Drawing;

namespace RichTextEdiN.Properties
{
    internal static class Resources
    {
        static readonly Color On = Color.SteelBlue, Off = Color.Transparent;

        static Bitmap Blank(Color color)
        {
            var bitmap = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(color);
            return bitmap;
        }

        internal static Bitmap BoldChecked => Blank(On);
        internal static Bitmap ItalicChecked => Blank(On);
        internal static Bitmap Underline_Checked => Blank(On);
        internal static Bitmap StrikeoutChecked => Blank(On);
        internal static Bitmap SubChecked => Blank(On);
        internal static Bitmap SuperChecked => Blank(On);
        internal static Bitmap LeftAlignChecked => Blank(On);
        internal static Bitmap MiddleAlignChecked => Blank(On);
        internal static Bitmap RightAlignChecked => Blank(On);
        internal static Bitmap JustifyChecked => Blank(On);

        internal static Bitmap BoldUnChecked => Blank(Off);
        internal static Bitmap ItalicUnChecked => Blank(Off);
        internal static Bitmap Underline_UnChecked => Blank(Off);
        internal static Bitmap StrikeoutUnChecked => Blank(Off);
        internal static Bitmap SubUnChecked => Blank(Off);
        internal static Bitmap SuperUnChecked => Blank(Off);
        internal static Bitmap LeftAlignUnChecked => Blank(Off);
        internal static Bitmap MiddleAlignUnChecked => Blank(Off);
        internal static Bitmap RightAlignUnChecked => Blank(Off);
        internal static Bitmap JustifyUnChecked => Blank(Off);

        internal static Bitmap WindowBackgroundBlue => Blank(Color.FromArgb(170, 210, 240));
        internal static Bitmap WindowBackgroundParadise => Blank(Color.FromArgb(200, 230, 160));
        internal static Bitmap WindowBackgroundFire => Blank(Color.FromArgb(255, 200, 170));
        internal static Bitmap WindowMenuBlue => Blank(Color.FromArgb(135, 190, 230));
        internal static Bitmap WindowMenuParadise => Blank(Color.FromArgb(180, 215, 120));
        internal static Bitmap WindowMenuFire => Blank(Color.FromArgb(250, 160, 120));

        internal static Bitmap WindowBackgroundPink => Blank(Color.FromArgb(255, 200, 220));
        internal static Bitmap WindowMenuPink => Blank(Color.FromArgb(240, 170, 200));
        internal static Bitmap WindowBackgroundGradientBlue => Blank(Color.FromArgb(150, 200, 230));
        internal static Bitmap WindowBackgroundYellow => Blank(Color.FromArgb(255, 235, 150));
        internal static Bitmap WindowMenuYellow => Blank(Color.FromArgb(240, 210, 100));
    }
}
