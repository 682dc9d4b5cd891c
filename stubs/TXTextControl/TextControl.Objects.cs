// Stand-in for the commercial text control's TextControl, its object part: the Tables, Images and
// TextFields collections, the Image*, Table* and TextField* events, and the bookkeeping that keeps
// the objects' places in step with edits of the text and shows them (pictures, grid lines).
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TXTextControl
{
    public delegate void ImageEventHandler(object sender, ImageEventArgs e);
    public delegate void TableEventHandler(object sender, TableEventArgs e);
    public delegate void TextFieldEventHandler(object sender, TextFieldEventArgs e);

    public partial class TextControl
    {
        Tables tables;
        Images images;
        TextFields textFields;
        string objText;             // the text as the objects last saw it
        internal int objBusy;       // > 0 while the objects edit the text themselves
        internal Table objHold;     // the table being edited by its own members: kept even when its text goes
        bool showQueued;
        TextField activeField;      // the field that holds the caret
        Image selImage;             // the image that is selected

        public Tables Tables { get { HookObjects(); return tables; } }
        public Images Images { get { HookObjects(); return images; } }
        public TextFields TextFields { get { HookObjects(); return textFields; } }

        public event ImageEventHandler ImageClicked, ImageDoubleClicked, ImageRightClicked, ImageSelected,
            ImageDeselected, ImageCreated, ImageDeleted, ImageMoved, ImageSized;
        public event TableEventHandler TableCreated, TableDeleted, TableFormatChanged;
        public event TextFieldEventHandler TextFieldEntered, TextFieldLeft, TextFieldClicked;

        void HookObjects()
        {
            if (tables != null) return;
            tables = new Tables(this);
            images = new Images(this);
            textFields = new TextFields(this);
            objText = Text;
            TextChanged += (s, e) => { SyncObjects(); QueueShow(); };
            SelectionChanged += (s, e) => { SyncObjects(); CheckCaretObjects(); QueueShow(); };
            VScroll += (s, e) => QueueShow();
            HScroll += (s, e) => QueueShow();
            Resize += (s, e) => QueueShow();
            Invalidated += (s, e) => QueueShow();
            MouseClick += (s, e) =>
            {
                TextField f = e.Button == MouseButtons.Left ? textFields.Under(GetCharIndexFromPosition(e.Location)) : null;
                if (f != null) TextFieldClicked?.Invoke(this, new TextFieldEventArgs(f));
            };
            KeyPress += (s, e) => { if (textFields.Locked(SelectionStart, SelectionStart + SelectionLength, false)) e.Handled = true; };
            KeyDown += (s, e) =>
            {
                int a = SelectionStart, b = a + SelectionLength;
                if (a == b) { if (e.KeyCode == Keys.Back) a--; else if (e.KeyCode == Keys.Delete) b++; else return; }
                else if (e.KeyCode != Keys.Back && e.KeyCode != Keys.Delete) return;
                if (textFields.Locked(a, b, true)) e.Handled = e.SuppressKeyPress = true;
            };
        }

        /// <summary>Drops all objects without events (a new document is loaded or the contents reset).</summary>
        internal void ClearObjects()
        {
            if (tables == null) return;
            tables.list.Clear();
            foreach (Image im in images.list.ToArray()) images.Drop(im);
            textFields.list.Clear();
            activeField = null;
            selImage = null;
            objText = Text;
            ShowObjects();
        }

        /// <summary>Writes the pictures marked for export to imageSavePath (called by Save with SaveSettings).</summary>
        internal void ExportImages(string imageSavePath)
        {
            if (images != null && !string.IsNullOrEmpty(imageSavePath)) images.Export(imageSavePath);
        }

        internal void RaiseTableFormatChanged(Table t) { TableFormatChanged?.Invoke(this, new TableEventArgs(t)); }
        internal void RaiseTableCreated(Table t) { TableCreated?.Invoke(this, new TableEventArgs(t)); }
        internal void RaiseTableDeleted(Table t) { TableDeleted?.Invoke(this, new TableEventArgs(t)); }
        internal void RaiseImageCreated(Image im) { ImageCreated?.Invoke(this, new ImageEventArgs(im)); }
        internal void RaiseImageSized(Image im) { ImageSized?.Invoke(this, new ImageEventArgs(im)); }

        // where the table with that number (1-based, in text order) starts
        partial void FindTable(int number, ref int position)
        {
            if (tables == null) return;
            SyncObjects();
            List<Table> l = new List<Table>(tables.list);
            l.Sort((a, b) => a.pos.CompareTo(b.pos));
            if (number >= 1 && number <= l.Count) position = l[number - 1].pos;
        }

        Image dragImage;
        bool sizing;

        /// <summary>Mouse on a picture: selects it and raises ImageClicked, ImageDoubleClicked or ImageRightClicked
        /// (before the context menu opens); dragging it elsewhere moves it, dragging its lower right corner sizes it.</summary>
        internal void ImageMouse(Image im, MouseEventArgs e, bool down)
        {
            var a = new ImageEventArgs(im);
            if (down)
            {
                Select(im.pos, 1);
                dragImage = null;
                if (e.Button == MouseButtons.Right) ImageRightClicked?.Invoke(this, a);
                else if (e.Button == MouseButtons.Left && e.Clicks > 1) ImageDoubleClicked?.Invoke(this, a);
                else if (e.Button == MouseButtons.Left)
                {
                    ImageClicked?.Invoke(this, a);
                    dragImage = im;
                    sizing = images.Corner(im, e.Location);
                }
                return;
            }
            if (dragImage != im || e.Button != MouseButtons.Left) return;
            dragImage = null;
            System.Drawing.Rectangle r = images.Bounds(im);
            if (sizing) { if (!images.Corner(im, e.Location)) im.Size = new System.Drawing.Size(Math.Max(8, e.X - r.X), Math.Max(8, e.Y - r.Y)); }
            else if (!r.Contains(e.Location) && images.Move(im, GetCharIndexFromPosition(e.Location))) ImageMoved?.Invoke(this, a);
            else Select(im.pos, 1);
        }

        /// <summary>Replaces len characters at pos by s on behalf of an object; the others follow the edit.</summary>
        internal void ObjEdit(int pos, int len, string s)
        {
            objBusy++;
            SyncObjects();
            Select(pos, len);
            SelectedText = s;
            SyncObjects();
            objBusy--;
        }

        /// <summary>Brings the places of the objects up to the text: finds what the last edit replaced and moves them.</summary>
        internal void SyncObjects()
        {
            if (tables == null) return;
            string n = Text, o = objText;
            if (n == o) return;
            if (n.Length == 0 && busy > 0) return;    // the control reloads its own text: wait for the result
            objText = n;
            if (tables.list.Count + images.list.Count + textFields.list.Count == 0) return;
            int caret = Math.Min(SelectionStart, n.Length);
            int max = Math.Min(n.Length, o.Length), p = 0;
            while (p < max && n[p] == o[p]) p++;
            int s = 0;
            while (s < max - p && n[n.Length - 1 - s] == o[o.Length - 1 - s]) s++;
            int r = o.Length - p - s, ins = n.Length - p - s;
            // within a run of equal characters the caret tells where the edit was
            if (r == 0) while (p + ins > caret && p > 0 && n[p - 1] == n[p - 1 + ins]) p--;
            else if (ins == 0) while (p > caret && o[p - 1] == o[p - 1 + r]) p--;
            foreach (TextField f in textFields.list.ToArray())
            {
                string was = o.Substring(f.pos, f.len);
                if (Shift(ref f.pos, ref f.len, p, r, ins, false)) continue;
                textFields.list.Remove(f);
                f.Detach(was);
                if (f == activeField) activeField = null;
            }
            foreach (Image im in images.list.ToArray())
            {
                int one = 1;
                if (!Shift(ref im.pos, ref one, p, r, ins, false))
                {
                    images.Drop(im);
                    if (im == selImage) selImage = null;
                    ImageDeleted?.Invoke(this, new ImageEventArgs(im));
                }
            }
            foreach (Table t in tables.list.ToArray())
                if (!Shift(ref t.pos, ref t.len, p, r, ins, true))
                {
                    if (t == objHold) { t.pos = p; t.len = ins; continue; }
                    tables.list.Remove(t);
                    TableDeleted?.Invoke(this, new TableEventArgs(t));
                }
            if (images.list.Count > 0) images.Show(selImage);     // text put in next to a picture may have gone into its tag
        }

        // Moves the range [pos, pos + len) over an edit that replaced r characters at p by ins characters.
        // A table grows with text typed at its ends, a field or picture does not. False: the range went with the deletion.
        static bool Shift(ref int pos, ref int len, int p, int r, int ins, bool grows)
        {
            int d = ins - r, s = pos, e = pos + len, ns, ne;
            if (grows)
            {
                ns = s <= p ? s : s >= p + r ? s + d : p;
                ne = e < p || (e == p && r > 0) ? e : e >= p + r ? e + d : p + ins;
            }
            else
            {
                ns = s < p ? s : s >= p + r ? s + d : p + ins;
                ne = e <= p ? e : e >= p + r ? e + d : p;
            }
            if (len == 0 ? r > 0 && s > p && s < p + r : ne <= ns) return false;
            pos = ns;
            len = Math.Max(0, ne - ns);
            return true;
        }

        /// <summary>Raises TextFieldEntered/Left and ImageSelected/Deselected when the caret or selection moves.</summary>
        void CheckCaretObjects()
        {
            if (busy > 0 || objBusy > 0) return;
            if (activeField != null && activeField.owner == null) activeField = null;
            TextField f = textFields.At(SelectionStart);
            if (f != activeField)
            {
                TextField old = activeField;
                activeField = f;
                if (old != null) TextFieldLeft?.Invoke(this, new TextFieldEventArgs(old));
                if (f != null) TextFieldEntered?.Invoke(this, new TextFieldEventArgs(f));
            }
            Image im = SelectionLength == 1 ? images.At(SelectionStart) : null;
            if (im != selImage)
            {
                Image old = selImage;
                selImage = im;
                if (old != null) ImageDeselected?.Invoke(this, new ImageEventArgs(old));
                if (im != null) ImageSelected?.Invoke(this, new ImageEventArgs(im));
            }
        }

        void QueueShow()
        {
            if (showQueued || !IsHandleCreated || busy > 0 || objBusy > 0) return;
            showQueued = true;
            BeginInvoke((Action)(() => { showQueued = false; ShowObjects(); }));
        }

        /// <summary>Puts the pictures over their marks and the grid lines around the table cells.</summary>
        internal void ShowObjects()
        {
            if (tables == null || busy > 0 || objBusy > 0) return;
            SyncObjects();
            images.Show(selImage);
            tables.Show();
        }
    }
}
