/*
 * Tests that the editor window applies its settings and keeps them, maps file extensions to stream
 * types and display modes, lists, renames and deletes templates by theme, and shows the about
 * panel and readme. Each test drives the form through App helpers that start a window, read and
 * set its members by name and invoke its handlers by name. Restart stands in for quitting and
 * starting again, so anything checked after it must have come through the settings or template
 * files. Static state such as Module1.DisableDeactivation, Module1.DispMode and the thread culture
 * outlives a window, so the tests reset it before each new start.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RichTextEdiN;
using TXTextControl;
using Xunit;

namespace RichTextEdiTests
{
    public class WindowTests
    {
        /// <summary>Exit and a fresh start, as a new process has it: static flags and the culture as at start.</summary>
        static RichTextEdi Restart(RichTextEdi f, string file = "-")
        {
            f.Dispose();
            // The static flag survives in the test process, so it is cleared here; a true value
            // seen after the restart can only come from the new start itself.
            Module1.DisableDeactivation = false;
            // Undoes the culture a test may pick, such as fr-FR, so the new window's culture has
            // to come from its saved setting.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = Application.CurrentCulture = CultureInfo.InvariantCulture;
            return App.Start(file);
        }

        /// <summary>
        /// List items carry a trailing space, so "Anschreiben" matches "Anschreiben ". The result
        /// is null when no such item exists, and SingleOrDefault throws if two items share the
        /// name, which also catches duplicate listings.
        /// </summary>
        static ListViewItem Template(RichTextEdi f, string name) =>
            App.Get<ListView>(f, "CheckBoxTemplate").Items.Cast<ListViewItem>().SingleOrDefault(i => i.Text == name + " ");

        static void SaveAsTemplate(RichTextEdi f, string name, string theme)
        {
            App.Click(f, "saveAsTemplateToolStripMenuItem_Click");
            App.Get<TextBox>(f, "textBoxTemplate").Text = name;
            App.Get<TextBox>(f, "textBoxTemplateG").Text = theme;
            // The confirm click must leave App.Answer with nothing to report.
            Assert.Empty(App.Answer(() => App.Click(f, "buttonTemplate_Click")));
            Assert.True(App.Tx(f).Focused);                             // not the hidden panel's button
        }

        static void Rename(RichTextEdi f, string handler, string name)
        {
            App.Click(f, handler);
            App.Get<TextBox>(f, "textBoxRenameTG").Text = name;
            // As with saving, the confirm click must leave App.Answer with nothing to report.
            Assert.Empty(App.Answer(() => App.Click(f, "buttonRenameTG_Click")));
        }

        static ListViewItem ListTemplate(RichTextEdi f, string name)
        {
            App.Click(f, "startWithTemplateToolStripMenuItem_Click");
            var item = Template(f, name);
            // The tests click rename, delete or activate handlers right after this, with the item
            // selected; a missing item is returned as null for the caller to assert on.
            if (item != null) item.Selected = true;
            return item;
        }

        [Fact]
        public void J15_WindowSettingsTakeEffectAndAreKept()
        {
            string txt = App.TempFile(".txt", "alt");
            var f = App.Start(txt);
            var status = App.Get<Label>(f, "StatusBar");
            var before = status.BackColor;
            App.Click(f, "changeDesignToolStripMenuItem_Click");
            // Design number after the change, compared with the value read back after the restart.
            int design = App.Get<int>(f, "MW_Design");
            Assert.NotEqual(before, status.BackColor);

            // Control characters: the toolbar toggle shows them when hidden and hides them when shown.
            bool shown = App.Tx(f).ControlChars;
            App.Click(f, "controlCharsButton_Click");
            Assert.Equal(!shown, App.Tx(f).ControlChars);
            App.Click(f, "controlCharsButton_Click");
            Assert.Equal(shown, App.Tx(f).ControlChars);

            // UTF-16 chosen: the text file is written in it.
            App.Get<ToolStripComboBox>(f, "listBoxCodepages").SelectedIndex = 1;
            App.Tx(f).Text = "Grüße";
            App.Click(f, "saveButton_Click");
            // FF FE is the UTF-16 little-endian byte order mark, followed by 'G' as the two bytes
            // 0x47, 0x00, so codepage index 1 must write UTF-16 LE with a BOM.
            Assert.Equal(new byte[] { 0xFF, 0xFE, (byte)'G', 0 }, File.ReadAllBytes(txt).Take(4));

            var cultures = App.Get<CultureInfo[]>(f, "AvailableCultures");
            // FindIndex gives -1 if fr-FR is not offered; that index would select nothing and the
            // culture assertion would fail.
            int fr = Array.FindIndex(cultures, c => c.Name == "fr-FR");
            App.Get<ToolStripComboBox>(f, "toolStripComboBoxCultures").SelectedIndex = fr;
            Assert.Equal("fr-FR", Thread.CurrentThread.CurrentCulture.Name);

            // Keyboard language: the PC button lights up, a second click marks it to take the next pick.
            var pc = App.Get<Button>(f, "Button_LPC");
            var rt = App.Get<Button>(f, "Button_LRT");
            App.Click(f, "Button_LPC_Click");
            Assert.Equal(App.Get<System.Drawing.Color>(f, "lanbutdown"), pc.BackColor);
            Assert.Equal(App.Get<System.Drawing.Color>(f, "lanbutback"), rt.BackColor);
            App.Click(f, "Button_LPC_Click");
            Assert.Equal(App.Get<System.Drawing.Color>(f, "setPClanbut"), pc.BackColor);
            App.Click(f, "Button_LRT_Click");
            Assert.Equal(App.Get<System.Drawing.Color>(f, "lanbutdown"), rt.BackColor);

            // Fading: allowed, leaving the window fades it; forbidden, it stays.
            var timer = App.Get<System.Windows.Forms.Timer>(f, "timer1");
            App.Click(f, "allowFadingAndIconToolStripMenuItem_Click");
            App.Click(f, "RichTextEdi_Deactivate");
            Assert.True(timer.Enabled);
            App.Click(f, "timer1_Tick");
            Assert.True(f.Opacity < 1);
            // The window is activated again before fading is forbidden, so the second deactivation
            // starts from an active window.
            App.Click(f, "MainWin_Activated");
            App.Click(f, "forbidFadingAndIconToolStripMenuItem_Click");
            App.Click(f, "RichTextEdi_Deactivate");
            Assert.False(timer.Enabled);

            var g = Restart(f);
            Assert.Equal(design, App.Get<int>(g, "MW_Design"));
            Assert.Equal(1, App.Get<ToolStripComboBox>(g, "listBoxCodepages").SelectedIndex);
            Assert.Equal("fr-FR", App.Get<CultureInfo[]>(g, "AvailableCultures")[App.Get<ToolStripComboBox>(g, "toolStripComboBoxCultures").SelectedIndex].Name);
            // Restart reset this flag to false, so true here means the forbid choice was kept.
            Assert.True(Module1.DisableDeactivation);
            Assert.True(App.Get<ToolStripMenuItem>(g, "allowFadingAndIconToolStripMenuItem").Enabled);

            // Puts back the values MissingOrShortSettingsFileGivesTheDefaults expects as defaults,
            // codepage index 3 and fading allowed, and starts once more with them.
            App.Get<ToolStripComboBox>(g, "listBoxCodepages").SelectedIndex = 3;
            App.Click(g, "allowFadingAndIconToolStripMenuItem_Click");
            Restart(g).Dispose();
        }

        [Fact]
        public void J15_CurtainDraggedToTheEndChangesTheDesign()
        {
            var f = App.Start();
            var bar = App.Get<TrackBar>(f, "trackBar1");
            int design = App.Get<int>(f, "MW_Design");
            // A left-button press on the track bar at x 0, y 5 starts the drag.
            App.Call(f, "trackBar1_MouseDown", bar, new MouseEventArgs(MouseButtons.Left, 1, 0, 5, 0));
            // Steps the value one at a time up to Maximum, as a drag would, rather than jumping
            // straight to the end.
            for (int v = 1; v <= bar.Maximum; v++)
                bar.Value = v;
            // Designs cycle from 1 to 9: design 4 becomes 5, and design 9 becomes 9 % 9 + 1 = 1.
            Assert.Equal(design % 9 + 1, App.Get<int>(f, "MW_Design"));
            // Reaching the end also returns the curtain to 0.
            Assert.Equal(0, bar.Value);

            var g = Restart(f);
            Assert.Equal(design % 9 + 1, App.Get<int>(g, "MW_Design"));
            g.Dispose();
        }

        [Theory]
        [InlineData(null)]
        [InlineData("5\r\n1\r\n")]
        [InlineData("5\r\n1\r\n0\r\n0\r\nTrue\r\nTrue\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n")]
        public void MissingOrShortSettingsFileGivesTheDefaults(string settings)
        {
            var f = App.Start();
            // The path is read from a running window, which is then disposed, so the file is
            // replaced while no window is open.
            string file = App.Get<string>(f, "SettingsFile");
            f.Dispose();
            if (settings == null) File.Delete(file); else File.WriteAllText(file, settings);
            Module1.DisableDeactivation = false;

            var g = App.Start();
            // Design 1, codepage index 3, fading allowed and control characters hidden are the
            // defaults every settings case must give.
            Assert.Equal(1, App.Get<int>(g, "MW_Design"));
            Assert.Equal(3, App.Get<ToolStripComboBox>(g, "listBoxCodepages").SelectedIndex);
            Assert.False(Module1.DisableDeactivation);
            Assert.False(App.Tx(g).ControlChars);
            g.Dispose();
        }

        [Theory]
        [InlineData(".rtf", StreamType.RichTextFormat, DisplayMode.FRichText, SafetyMode.NotEncoded, "Rich Text")]
        [InlineData(".TXT", StreamType.PlainText, DisplayMode.FText, SafetyMode.NotEncoded, "Text Datei")]
        [InlineData(".htm", StreamType.HTMLFormat, DisplayMode.FHtml, SafetyMode.NotEncoded, "HTML")]
        [InlineData(".xml", StreamType.XMLFormat, DisplayMode.FXaml, SafetyMode.NotEncoded, "XML")]
        [InlineData(".docx", StreamType.MSWord, DisplayMode.FMSWordA, SafetyMode.NotEncoded, "Word")]
        [InlineData(".pdf", StreamType.AdobePDF, DisplayMode.FPDF, SafetyMode.NotEncoded, "PDF")]
        [InlineData(".pdfa", StreamType.AdobePDFA, DisplayMode.FPDFA, SafetyMode.NotEncoded, "PDF")]
        [InlineData(".rtfq", StreamType.InternalFormat, DisplayMode.FRichText, SafetyMode.Compressed, "komprimierte")]
        [InlineData(".xyz", StreamType.PlainText, DisplayMode.FOTHER, SafetyMode.NotEncoded, "Fehler beim Öffnen")]
        public void ExtensionGivesStreamTypeAndDisplayMode(string ext, StreamType stream, DisplayMode mode, SafetyMode safety, string header)
        {
            var f = App.Start();
            // Compressed is set first so the cases that expect NotEncoded show that the method
            // resets the safety mode, and .rtfq shows it keeps Compressed.
            Module1.ActualSafetyMode = SafetyMode.Compressed;
            RichTextEdi.FileNameString = Path.Combine(Path.GetTempPath(), "Brief" + ext);
            // The file strings are set up before the stream type and header are chosen from them.
            App.Call(f, "SetFileStrings");
            App.Call(f, "SetStreamTypeToLoadAndHeader");
            Assert.Equal(stream, App.Get<StreamType>(f, "StreamTypeToLoad"));
            Assert.Equal(mode, Module1.DispMode);
            Assert.Equal(safety, Module1.ActualSafetyMode);
            Assert.Contains(header, App.Get<string>(f, "HeaderString"));
            f.Dispose();
        }

        [Fact]
        public void J17_TemplateIsListedUnderItsThemeAfterRestartAndStartsADocument()
        {
            // Six hex characters of a new Guid make the theme unique, so templates left in the
            // shared template folder by earlier runs do not collide with this one.
            string theme = "Thema" + Guid.NewGuid().ToString("N").Substring(0, 6);
            var f = App.NewDocument("Sehr geehrte Damen und Herren,");
            SaveAsTemplate(f, "Anschreiben", theme);

            var g = Restart(f);
            var item = ListTemplate(g, "Anschreiben");
            Assert.Equal(theme, item.Group.Header);
            App.Click(g, "CheckBoxTemplate_ItemActivate");
            Assert.Equal("Sehr geehrte Damen und Herren,", App.Tx(g).Text);
            Assert.Equal(DisplayMode.isTemplate, Module1.DispMode);

            ListTemplate(g, "Anschreiben");
            // Renames the template just selected by ListTemplate.
            Rename(g, "renameTemplateToolStripMenuItem_Click", "Bewerbung");

            SaveAsTemplate(g, "Zweite", theme);
            var h = Restart(g);
            Assert.Null(ListTemplate(h, "Anschreiben"));
            Assert.NotNull(ListTemplate(h, "Bewerbung"));
            // Deleting the theme removes both of its templates and their data files, with no error.
            string folder = App.Get<string>(h, "PathToSave").Replace('\\', '/') + "/RT_Templ";
            // Template data files before the delete; the theme holds two templates, so two files
            // must go.
            int files = Directory.GetFiles(folder, "TData*").Length;
            // Deletes the theme of the selected template, answering its question with OK.
            var boxes = App.Answer(() => App.Click(h, "MenuDeleteTGroup_Click"), DialogResult.OK);
            Assert.Single(boxes);
            Assert.Equal(files - 2, Directory.GetFiles(folder, "TData*").Length);
            var k = Restart(h);
            Assert.Null(ListTemplate(k, "Bewerbung"));
            Assert.Null(Template(k, "Zweite"));
            Assert.DoesNotContain(theme, App.Get<ComboBox>(k, "TemplateThemes").Items.Cast<string>());
            k.Dispose();

            // A theme that is the first and only one in its list file is deleted with no error, too.
            var m = App.NewDocument("Einzige Vorlage");
            // A folder of its own holds a template list in which this theme is the first and only
            // entry.
            string own = App.TempFile("");
            Directory.CreateDirectory(own + "/RT_Templ");
            App.Set(m, "PathToSave", own);
            SaveAsTemplate(m, "Einzige", "Allein");
            ListTemplate(m, "Einzige");
            Assert.Single(App.Answer(() => App.Click(m, "MenuDeleteTGroup_Click"), DialogResult.OK));
            Assert.Null(ListTemplate(m, "Einzige"));
            m.Dispose();
        }

        [Fact]
        public void TemplateFilesKeepEveryTemplateAndThemeApartAfterRestart()
        {
            // a and b share the same six characters and differ only in the first letter, so the
            // two names are distinct but similar.
            string a = "A" + Guid.NewGuid().ToString("N").Substring(0, 6), b = "B" + a.Substring(1);
            var f = App.NewDocument("Erste Vorlage");
            SaveAsTemplate(f, "Vorlage " + a, a);
            App.Tx(f).Text = "Zweite Vorlage";
            SaveAsTemplate(f, "Vorlage " + b, b);
            App.Tx(f).Text = "Ohne Thema";
            // An empty theme places the template under "Nicht kategorisiert".
            SaveAsTemplate(f, "Vorlage 0" + a, "");

            var g = Restart(f);
            ListTemplate(g, "Vorlage " + a);
            Assert.Equal(b, Template(g, "Vorlage " + b).Group.Header);
            Assert.Equal("Nicht kategorisiert", Template(g, "Vorlage 0" + a).Group.Header);
            string key = Template(g, "Vorlage " + b).ImageKey;
            // Each template has its own image key.
            Assert.NotEqual(key, Template(g, "Vorlage " + a).ImageKey);

            // Rename the second theme, delete the first: the second template keeps its theme and contents.
            ListTemplate(g, "Vorlage " + b);
            // Renames the theme of b while that template is selected.
            Rename(g, "renameThemeToolStripMenuItem_Click", b + "x");
            ListTemplate(g, "Vorlage " + a);
            // Deletes the theme of a only; b's template must keep its renamed theme and its text.
            Assert.Single(App.Answer(() => App.Click(g, "MenuDeleteTGroup_Click"), DialogResult.OK));

            var h = Restart(g);
            Assert.Null(ListTemplate(h, "Vorlage " + a));
            Assert.Equal(b + "x", ListTemplate(h, "Vorlage " + b).Group.Header);
            App.Click(h, "CheckBoxTemplate_ItemActivate");
            Assert.Equal("Zweite Vorlage", App.Tx(h).Text);

            ListTemplate(h, "Vorlage 0" + a);
            // Deletes a single template; the other template must remain.
            Assert.Single(App.Answer(() => App.Click(h, "MenuDeleteTemplate_Click"), DialogResult.OK));
            Assert.Null(Template(h, "Vorlage 0" + a));
            Assert.NotNull(Template(h, "Vorlage " + b));
            h.Dispose();
        }

        [Fact]
        public void J20_AboutPanelAndReadmeAreShown()
        {
            var f = App.Start();
            App.Click(f, "aboutToolStripMenuItem_Click");
            var about = App.Get<AboutPanel>(f, "AboutPanel_Startup");
            Assert.True(about.Visible);
            Assert.Contains("Editor", about.richTextBox1.Text);
            about.Close();

            // The desktop's opener, here one that notes what it is asked to show.
            string bin = Path.Combine(Path.GetTempPath(), "rte-open-" + Guid.NewGuid().ToString("N").Substring(0, 6)), log = bin + ".log";
            Directory.CreateDirectory(bin);
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + log + "\n");
            // The script must be executable to be found and run through PATH.
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // Putting the folder first in PATH makes the fake opener take precedence over any real
            // one.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                App.Click(f, "displayReadmeToolStripMenuItem_Click");
                // The opener runs in another process, so the log is polled for up to 50 × 100 ms,
                // that is five seconds.
                for (int i = 0; i < 50 && !File.Exists(log); i++) Thread.Sleep(100);
            }
            finally { Environment.SetEnvironmentVariable("PATH", path); }
            string shown = File.ReadAllText(log).Trim();
            Assert.EndsWith("RichTextEdi_Liesmich.txt", shown);
            // The logged path must name a readme that exists and holds the editor's text.
            Assert.Contains("Rich-Text-Editor", File.ReadAllText(shown));
            f.Dispose();
        }
    }
}
