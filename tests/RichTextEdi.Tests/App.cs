using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RichTextEdiN;
using TXTextControl;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace RichTextEdiTests
{
    /// <summary>Starts the editor as Program.Main does and clicks its handlers as the user's clicks would.</summary>
    static class App
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>A fresh start as Program.Main has it: the file named on the command line ("-" for none), the form, its start-up timer.</summary>
        public static RichTextEdi Start(string file = "-")
        {
            Application.EnableVisualStyles();
            Module1.DispMode = DisplayMode.FLogo;
            Module1.ActualSafetyMode = SafetyMode.NotEncoded;
            RichTextEdi.FileNameString = file;
            var f = new RichTextEdi();
            Click(f, "StartUpTimer_Tick");
            return f;
        }

        /// <summary>A started editor with a new document (J2) holding the text.</summary>
        public static RichTextEdi NewDocument(string text = "")
        {
            var f = Start();
            Click(f, "richTextToolStripMenuItem_Click");
            Tx(f).Text = text;
            return f;
        }

        public static TextControl Tx(RichTextEdi f) => Get<TextControl>(f, "richTextASCII");

        public static T Get<T>(object o, string name) => (T)o.GetType().GetField(name, All).GetValue(o);

        public static void Set(object o, string name, object value) => o.GetType().GetField(name, All).SetValue(o, value);

        public static object Call(object o, string method, params object[] args) =>
            o.GetType().GetMethods(All).First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(o, args);

        /// <summary>The handler as the control's event calls it.</summary>
        public static object Click(RichTextEdi f, string handler, EventArgs e = null) => Call(f, handler, f, e ?? EventArgs.Empty);

        /// <summary>Runs the action and answers each message box it shows with the given results, in turn (a file dialog
        /// is closed, which Mono counts as Cancel); returns their texts.</summary>
        public static string[] Answer(Action action, params DialogResult[] answers)
        {
            var seen = new System.Collections.Generic.List<string>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(b => b.Modal && (b.GetType().Name == "MessageBoxForm" || b.GetType().Name == "DialogForm")).ToArray())
                {
                    seen.Add(box.Text + "|" + string.Join(" ", box.Controls.Cast<Control>().Select(c => c.Text)));
                    box.DialogResult = seen.Count <= answers.Length ? answers[seen.Count - 1] : DialogResult.Cancel;
                }
            };
            timer.Start();
            try { action(); } finally { timer.Dispose(); }
            return seen.ToArray();
        }

        /// <summary>Types the text as the keyboard does: KeyPress, the character at the caret, KeyUp.</summary>
        public static void Type(RichTextEdi f, string text)
        {
            var tx = Tx(f);
            foreach (char c in text)
            {
                var press = new KeyPressEventArgs(c);
                Call(f, "richTextASCII_KeyPress", tx, press);
                if (!press.Handled) tx.Selection.Text = c.ToString();
                Call(f, "richTextASCII_KeyUp", tx, new KeyEventArgs(c == ' ' ? Keys.Space : c == '\r' ? Keys.Enter : (Keys)char.ToUpper(c)));
            }
        }

        public static string TempFile(string ext, string content = null)
        {
            string path = Path.Combine(Path.GetTempPath(), "rte-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ext);
            if (content != null) File.WriteAllText(path, content);
            return path;
        }
    }
}
