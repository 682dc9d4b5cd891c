// Stand-in for the commercial text control's text fields: TextField, the collection TextFields with
// its base TextFieldCollectionBase and TextFieldEnumerator, and TextFieldEventArgs. A field is a
// stretch of the document's text that keeps its ID, Name and settings while the text around it is edited.
using System;
using System.Collections.Generic;

namespace TXTextControl
{
    public class TextField : IDisposable
    {
        internal TextFields owner;
        internal int pos, len;      // 0-based place in the text while the field is in a document
        string text;
        string name = "";

        public TextField(string text) { this.text = text ?? ""; }

        public int ID { get; set; }
        public string Name { get { return name; } set { name = value ?? ""; } }
        public bool Deleteable { get; set; } = true;
        public bool Editable { get; set; } = true;
        public bool ShowActivated { get; set; }
        public bool DoubledInputPosition { get; set; }
        public bool DoubleClickEvent { get; set; }

        /// <summary>1-based position of the field's first character.</summary>
        public int Start { get { Sync(); return pos + 1; } }
        public int Length { get { Sync(); return owner != null ? len : text.Length; } }

        public string Text
        {
            get { Sync(); return owner != null ? owner.tx.Text.Substring(pos, len) : text; }
            set
            {
                string t = value ?? "";
                TextFields ow = owner;
                int p = pos;
                if (ow != null) ow.tx.ObjEdit(p, len, t);
                text = t;
                if (ow == null) return;
                owner = ow;
                if (!ow.list.Contains(this)) ow.list.Add(this);
                pos = p;
                len = t.Length;
            }
        }

        /// <summary>The field's text went with an edit: it leaves the document keeping its last text.</summary>
        internal void Detach(string lastText) { owner = null; text = lastText; }

        void Sync() { if (owner != null) owner.tx.SyncObjects(); }

        /// <summary>Releases this handle only: the field stays in the document.</summary>
        public void Dispose() { }
    }

    public class TextFieldCollectionBase
    {
        internal readonly TextControl tx;
        internal readonly List<TextField> list = new List<TextField>();

        internal TextFieldCollectionBase(TextControl tx) { this.tx = tx; }

        public int Count { get { tx.SyncObjects(); return list.Count; } }

        /// <summary>The fields in the order of the text.</summary>
        internal List<TextField> Sorted()
        {
            tx.SyncObjects();
            var l = new List<TextField>(list);
            l.Sort((a, b) => a.pos.CompareTo(b.pos));
            return l;
        }

        public TextFieldEnumerator GetEnumerator() { return new TextFieldEnumerator(this); }

        /// <summary>Walks the fields in text order; Current is the first field from the start and after Reset.</summary>
        public class TextFieldEnumerator
        {
            readonly TextFieldCollectionBase c;
            List<TextField> items;
            int i;

            internal TextFieldEnumerator(TextFieldCollectionBase c) { this.c = c; Reset(); }

            /// <summary>The field at the enumerator; with no fields a blank one outside the document (ID 0), so that a
            /// caller reading Current right after Reset finds nothing to list.</summary>
            public TextField Current { get { return i < items.Count ? items[i] : items.Count == 0 ? new TextField("") : null; } }
            public bool MoveNext() { if (i < items.Count) i++; return i < items.Count; }
            public void Reset() { items = c.Sorted(); i = 0; }
        }
    }

    public class TextFields : TextFieldCollectionBase
    {
        internal TextFields(TextControl tx) : base(tx) { }

        /// <summary>A field can go at the caret unless the caret or the selection is inside another field.</summary>
        public bool CanAdd
        {
            get
            {
                tx.SyncObjects();
                int a = tx.SelectionStart, b = a + tx.SelectionLength;
                return !list.Exists(f => a < f.pos + f.len && b > f.pos || f.pos < a && a < f.pos + f.len);
            }
        }

        /// <summary>Puts the field's text in place of the selection; the caret ends up after the field.</summary>
        public bool Add(TextField textField)
        {
            if (textField.owner != null || !CanAdd) return false;
            int p = tx.SelectionStart;
            string t = textField.Text;
            tx.ObjEdit(p, tx.SelectionLength, t);
            textField.owner = this;
            textField.pos = p;
            textField.len = t.Length;
            list.Add(textField);
            return true;
        }

        public TextField GetItem(int id)
        {
            return Sorted().Find(f => f.ID == id);
        }

        /// <summary>Takes the field out of the document; with keepText its text stays as plain text.</summary>
        public bool Remove(TextField textField, bool keepText)
        {
            tx.SyncObjects();
            if (textField == null || !list.Remove(textField)) return false;
            textField.Detach(tx.Text.Substring(textField.pos, textField.len));
            if (!keepText) tx.ObjEdit(textField.pos, textField.len, "");
            return true;
        }

        /// <summary>The field holding caret position c (at its ends the caret is outside: input goes beside the field).</summary>
        internal TextField At(int c)
        {
            return list.Find(f => f.pos < c && c < f.pos + f.len);
        }

        /// <summary>The field whose text holds character index i.</summary>
        internal TextField Under(int i)
        {
            return list.Find(f => f.pos <= i && i < f.pos + f.len);
        }

        /// <summary>True when an edit of [a, b) would change a field that is not editable, or delete one that is not deleteable.</summary>
        internal bool Locked(int a, int b, bool deleting)
        {
            foreach (TextField f in list)
            {
                int e = f.pos + f.len;
                bool touches = a < e && b > f.pos || f.pos < a && a < e;
                if (!f.Editable && touches) return true;
                if (!f.Deleteable && deleting && a <= f.pos && b >= e) return true;
            }
            return false;
        }
    }

    public class TextFieldEventArgs : EventArgs
    {
        internal TextFieldEventArgs(TextField textField) { TextField = textField; }
        public TextField TextField { get; }
    }
}
