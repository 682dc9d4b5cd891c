using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using TXTextControl;

namespace RichTextEdiN
{
    public partial class RichTextEdi : Form
    {
        // TLst.rtx (themes) and TList.rtx (templates) hold each character minus 19 as one byte, 255
        // between the records and 0 at the end. A theme is its 3-digit group key and its name. A
        // template is the group key of its theme ("000": not categorised), its name, 255 and its
        // 2-digit key (the file TData<key>.rtt), so after each 255 the next name starts 5 bytes later
        // (buttonRenameTG_Click). Read, a 255 gives the character 274.
        private string TemplatePath(string name)
        {
            return this.PathToSave + "\\RT_Templ\\" + name;
        }

        private string[] ReadTemplateFile(string name)
        {
            string s = "";
            byte[] b = File.Exists(TemplatePath(name)) ? File.ReadAllBytes(TemplatePath(name)) : new byte[1];
            for (int i = 0; b[i] != 0; i++)
            {
                s = s + (char)(b[i] + 19);
            }

            return s.Length == 0 ? new string[0] : s.Split((char)274);
        }

        private void WriteTemplateFile(string name, string s)
        {
            byte[] b = new byte[s.Length + 1];
            for (int i = 0; i < s.Length; i++)
            {
                b[i] = s[i] == (char)274 ? (byte)255 : (byte)(Convert.ToByte(s[i]) - 19U);
            }

            File.WriteAllBytes(TemplatePath(name), b);
        }

        // Each template as { group key, name, key }.
        private List<string[]> ReadTemplates()
        {
            string[] p = ReadTemplateFile("TList.rtx");
            List<string[]> t = new List<string[]>();
            for (int i = 0; i + 1 < p.Length; i++)
            {
                string r = i == 0 ? p[i] : p[i].Substring(2);
                t.Add(new string[] { r.Substring(0, 3), r.Substring(3), p[i + 1].Substring(0, 2) });
            }

            return t;
        }

        private void WriteTemplates(List<string[]> t)
        {
            string s = "";
            foreach (string[] r in t)
            {
                s = s + r[0] + r[1] + (char)274 + r[2];
            }

            WriteTemplateFile("TList.rtx", s);
        }

        /// <summary>
        /// Fills the template list (groups by theme, Text = name + " ", ImageKey = key) and the theme
        /// box from TLst.rtx and TList.rtx. Templates whose theme is gone are left out.
        /// </summary>
        private void TemplateList_Init()
        {
            this.CheckBoxTemplate.Items.Clear();
            this.CheckBoxTemplate.Groups.Clear();
            this.TemplateThemes.Items.Clear();
            this.TemplateThemes.Items.Add("Nicht kategorisiert");
            this.CheckBoxTemplate.Groups.Add("000", "Nicht kategorisiert");
            this.LastGrpIndex = 0;
            foreach (string theme in ReadTemplateFile("TLst.rtx"))
            {
                this.CheckBoxTemplate.Groups.Add(theme.Substring(0, 3), theme.Substring(3));
                this.TemplateThemes.Items.Add(theme.Substring(3));
                this.LastGrpIndex = Math.Max(this.LastGrpIndex, Convert.ToInt32(theme.Substring(0, 3)));
            }

            foreach (string[] t in ReadTemplates())
            {
                if (this.CheckBoxTemplate.Groups[t[0]] != null)
                {
                    this.CheckBoxTemplate.Items.Add(new ListViewItem(t[1] + " ", t[2], this.CheckBoxTemplate.Groups[t[0]]) { ToolTipText = t[1] + " " });
                }
            }

            this.NumTemplates = this.CheckBoxTemplate.Items.Count;
            this.CheckBoxTemplate_Resize();
        }

        /// <summary>
        /// Saves the document as template textBoxTemplate under the theme textBoxTemplateG (a new
        /// theme gets the next group key; empty: not categorised) and the first free key.
        /// </summary>
        private void buttonTemplate_Click(object sender, EventArgs e)
        {
            string name = this.textBoxTemplate.Text, theme = this.textBoxTemplateG.Text, gkey = "000";
            byte[] doc;
            if (name.Length < 3)
            {
                MessageBox.Show(this, "Die Länge der Eingabe war falsch!", string.Concat("FEHLER: Vorlage", "        "),
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            try
            {
                List<string> themes = new List<string>(ReadTemplateFile("TLst.rtx"));
                if (theme.Length > 0)
                {
                    string old = themes.Find(t => t.Substring(3).ToLower().Equals(theme.ToLower()));
                    if (old != null)
                    {
                        gkey = old.Substring(0, 3);
                    }
                    else
                    {
                        this.LastGrpIndex = this.LastGrpIndex + 1;
                        gkey = this.LastGrpIndex.ToString("D3");
                        themes.Add(gkey + theme);
                        WriteTemplateFile("TLst.rtx", string.Join(((char)274).ToString(), themes));
                    }
                }

                List<string[]> templates = ReadTemplates();
                int k = 0;
                while (templates.Exists(t => t[2] == k.ToString("D2")))
                {
                    k = k + 1;
                }

                this.richTextASCII.Save(out doc, BinaryStreamType.InternalUnicodeFormat);
                File.WriteAllBytes(TemplatePath("TData" + k.ToString("D2") + ".rtt"), TEdiCompress(doc, name, false));
                templates.Add(new string[] { gkey, name, k.ToString("D2") });
                WriteTemplates(templates);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Als Vorlage speichern: " + ex.Message, string.Concat("FEHLER: Vorlage", "        "),
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            this.buttonCancelTemplate_Click(sender, e);
        }

        // Removes the templates whose field (0 group key, 2 key) is key from TList.rtx with their
        // TData files, and fills the list again.
        private void RemoveTemplates(int field, string key)
        {
            List<string[]> templates = ReadTemplates();
            foreach (string[] t in templates.FindAll(t => t[field] == key))
            {
                File.Delete(TemplatePath("TData" + t[2] + ".rtt"));
            }

            templates.RemoveAll(t => t[field] == key);
            WriteTemplates(templates);
            this.TemplateList_Init();
        }

        private void MenuDeleteTemplate_Click(object sender, EventArgs e)
        {
            if (this.CheckBoxTemplate.SelectedIndices.Count != 1)
            {
                GC.KeepAlive(this);
                return;
            }

            this.Forbid_Deactivation_Main();
            if (MessageBox.Show(this, "Soll " + this.CheckBoxTemplate.SelectedItems[0].Text + "gelöscht werden?",
                    "Gewählte Vorlage löschen ", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
            {
                try
                {
                    this.RemoveTemplates(2, this.CheckBoxTemplate.SelectedItems[0].ImageKey);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, "Versuche zu löschen: " + ex.Message,
                        string.Concat("Initialisierung der Vorlagen Liste", "        "), MessageBoxButtons.OK,
                        MessageBoxIcon.Hand);
                }
            }

            this.contextMenuTemplates.Close();
            this.contextMenuTemplates.Visible = false;
            this.CheckBoxTemplate.BringToFront();
            this.CheckBoxTemplate.Focus();
            Module1.DoDeactivate = Module1.DisableDeactivation ? Module1.DoDeactivate : true;
            GC.KeepAlive(this);
        }
    }
}
