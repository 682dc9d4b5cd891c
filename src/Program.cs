using System;
using System.Windows.Forms;

namespace RichTextEdiN
{
    static class Program
    {
        /// <summary>
        /// Start of the editor: the file named on the command line goes to FileNameString, which
        /// StartUpTimer_Tick opens when it is longer than 3 characters ("-" = no file).
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            RichTextEdi.FileNameString = args.Length > 0 ? args[0] : "-";
            Application.Run(new RichTextEdi());
        }
    }
}
