// The about window of the editor (aboutToolStripMenuItem_Click): the program's text in a read-only
// RichTextBox. Set_Colors keeps the colours of the current design for every AboutPanel made later.
using System.Drawing;
using System.Windows.Forms;

namespace RichTextEdiN
{
    public class AboutPanel : Form
    {
        static Color backColor = SystemColors.Window;
        static Color foreColor = SystemColors.WindowText;

        public RichTextBox richTextBox1;

        public AboutPanel()
        {
            richTextBox1 = new RichTextBox();
            richTextBox1.Name = "richTextBox1";
            richTextBox1.Dock = DockStyle.Fill;
            richTextBox1.ReadOnly = true;
            richTextBox1.BorderStyle = BorderStyle.None;
            richTextBox1.BackColor = backColor;
            richTextBox1.ForeColor = foreColor;
            richTextBox1.Text = "QuariRia RichTextEdi\n\n"
                + "Editor für Rich Text: öffnet RTF-, Text-, HTML-, XML-, Word- (docx) und PDF-Dateien "
                + "und speichert sie, auch komprimiert (rtfq) und als Vorlage.\n\n"
                + "Hilfe zur Bedienung: Hilfe -> Liesmich anzeigen (RichTextEdi_Liesmich.txt).";
            Controls.Add(richTextBox1);
            Name = "AboutPanel";
            Text = "Über QuariRia RichTextEdi";
            ClientSize = new Size(420, 180);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
        }

        /// <summary>Colours of the design (SetDesign) for the about panels made from now on.</summary>
        public static void Set_Colors(Color back, Color fore)
        {
            backColor = back;
            foreColor = fore;
        }
    }
}
