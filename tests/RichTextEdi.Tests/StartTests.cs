/*
 * Checks that a file named at start opens, and that settings and the recent list carry over to the
 * next start.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RichTextEdiN;
using Xunit;

namespace RichTextEdiTests
{
    public class StartTests
    {
        [Fact]
        public void J1_StartOpensCommandLineFileAndKeepsSettingsAndRecentFiles()
        {
            string file = App.TempFile(".txt", "Hallo von der Kommandozeile");
            var f = App.Start(file);
            Assert.Contains("Hallo von der Kommandozeile", App.Tx(f).Text);
            // Control chars are switched on here, so the next start can show that it kept the
            // setting.
            App.Click(f, "controlCharsToolStripMenuItem_Click");
            f.Dispose();

            var g = App.Start();
            // Without a file, the window starts in the FLogo display mode with the track bar
            // shown.
            Assert.Equal(DisplayMode.FLogo, Module1.DispMode);
            Assert.True(App.Get<TrackBar>(g, "trackBar1").Visible);
            Assert.Contains(App.Get<ToolStripComboBox>(g, "LastFilesOpened").Items.Cast<object>(), i => i.ToString().Contains(Path.GetFileName(file)));
            Assert.True(App.Tx(g).ControlChars);
            // The stored setting is switched off again before the window closes.
            App.Click(g, "hideControlCharsToolStripMenuItem_Click");
            g.Dispose();
        }
    }
}
