// Stand-in for the commercial text control's pictures: Image, the collection Images and ImageEventArgs.
// A picture takes one mark character in the text; the picture itself is kept as a System.Drawing image and
// shown over that mark. The mark gets a picture tag of Mono's RichTextBox, which gives it the picture's room.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace TXTextControl
{
    public class Image
    {
        internal Images owner;
        internal int pos;                           // 0-based index of the mark character
        internal System.Drawing.Image picture;
        internal Size shown;                        // size on screen in pixels
        internal PictureBox box;
        string name = "";

        public string FileName { get; set; }
        public int FilterIndex { get; set; }
        public ImageSaveMode SaveMode { get; set; }
        public string Name { get { return name; } set { name = value ?? ""; } }
        /// <summary>100000 for the first picture of the text, 100001 for the next, ...</summary>
        public int ID { get { return owner == null ? 0 : 100000 + owner.Sorted().IndexOf(this); } }
        /// <summary>1-based position of the picture in the text.</summary>
        public int TextPosition { get { if (owner != null) owner.tx.SyncObjects(); return pos + 1; } }
        public string ExportFileName { get; set; }
        public int ExportFilterIndex { get; set; }
        public int ExportMaxResolution { get; set; }
        public int ExportCompressionQuality { get; set; }

        /// <summary>Size on screen in pixels: the attributes dialog and the mouse on the lower right corner change it.</summary>
        public Size Size
        {
            get { return shown; }
            set
            {
                shown = value;
                if (owner == null) return;
                box.Size = value;
                owner.tx.ShowObjects();
                owner.tx.RaiseImageSized(this);
            }
        }

        /// <summary>Writes the picture in the format of ExportFilterIndex: 1 bmp, 3 png, 4 jpg, 6 tif, 7 gif (2 wmf and 5 emf can't be written).</summary>
        internal void Export(string file)
        {
            ImageFormat format;
            switch (ExportFilterIndex)
            {
                case 1: format = ImageFormat.Bmp; break;
                case 3: format = ImageFormat.Png; break;
                case 4: format = ImageFormat.Jpeg; break;
                case 6: format = ImageFormat.Tiff; break;
                case 7: format = ImageFormat.Gif; break;
                default: throw new NotSupportedException("Bildformat " + ExportFilterIndex + " kann nicht geschrieben werden.");
            }
            float dpi = picture.HorizontalResolution;
            float scale = ExportMaxResolution > 0 && dpi > ExportMaxResolution ? ExportMaxResolution / dpi : 1f;
            using (var bmp = new Bitmap(picture, Math.Max(1, (int)(picture.Width * scale)), Math.Max(1, (int)(picture.Height * scale))))
            {
                bmp.SetResolution(dpi * scale, picture.VerticalResolution * scale);
                ImageCodecInfo jpeg = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Jpeg.Guid);
                if (format == ImageFormat.Jpeg && ExportCompressionQuality > 0 && jpeg != null)
                {
                    var ps = new EncoderParameters(1);
                    ps.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)ExportCompressionQuality);
                    bmp.Save(file, jpeg, ps);
                }
                else bmp.Save(file, format);
            }
        }
    }

    public class Images
    {
        internal const char Mark = '\uFFFC';        // the object replacement character stands for the picture
        internal readonly TextControl tx;
        internal readonly List<Image> list = new List<Image>();

        internal Images(TextControl tx) { this.tx = tx; }

        public int Count { get { tx.SyncObjects(); return list.Count; } }

        /// <summary>Loads the picture from image.FileName and puts it at the 0-based text position.</summary>
        public bool Add(Image image, int textPosition)
        {
            if (image.owner != null) return false;
            var pic = System.Drawing.Image.FromStream(new MemoryStream(File.ReadAllBytes(image.FileName)));
            Insert(image, pic, textPosition);
            tx.RaiseImageCreated(image);
            return true;
        }

        /// <summary>Puts a loaded picture into the text at pos.</summary>
        internal void Insert(Image image, System.Drawing.Image pic, int pos)
        {
            image.picture = pic;
            image.shown = Natural(pic);
            pos = Math.Max(0, Math.Min(pos, tx.TextLength));
            tx.ObjEdit(pos, 0, Mark.ToString());
            image.pos = pos;
            Place(image);
        }

        /// <summary>The size a picture comes in at: its own at 96 dpi, at most 400 x 300 pixels.</summary>
        internal static Size Natural(System.Drawing.Image pic)
        {
            float w = pic.Width * 96f / pic.HorizontalResolution, h = pic.Height * 96f / pic.VerticalResolution;
            float k = Math.Min(1f, Math.Min(400f / w, 300f / h));
            return new Size(Math.Max(1, (int)(w * k)), Math.Max(1, (int)(h * k)));
        }

        /// <summary>Shows the picture over its mark at image.pos (also for a reader that finds pictures in a file).</summary>
        internal void Place(Image image)
        {
            image.owner = this;
            list.Add(image);
            var box = image.box = new PictureBox { SizeMode = PictureBoxSizeMode.StretchImage, Image = image.picture, Size = image.shown, ContextMenuStrip = tx.ContextMenuStrip };
            box.MouseDown += (s, e) => tx.ImageMouse(image, Moved(box, e), true);
            box.MouseUp += (s, e) => tx.ImageMouse(image, Moved(box, e), false);
            box.MouseMove += (s, e) => box.Cursor = Corner(image, Moved(box, e).Location) ? Cursors.SizeNWSE : Cursors.Default;
            tx.Controls.Add(box);
            tx.ShowObjects();
        }

        static MouseEventArgs Moved(Control box, MouseEventArgs e) { return new MouseEventArgs(e.Button, e.Clicks, e.X + box.Left, e.Y + box.Top, e.Delta); }

        /// <summary>The picture leaves the document.</summary>
        internal void Drop(Image im)
        {
            list.Remove(im);
            im.owner = null;
            if (im.box == null) return;
            tx.Controls.Remove(im.box);
            im.box.Dispose();
            im.box = null;
        }

        /// <summary>The selected picture (its mark is the selection), or null.</summary>
        public Image GetItem()
        {
            tx.SyncObjects();
            return tx.SelectionLength == 1 ? At(tx.SelectionStart) : null;
        }

        public Image GetItem(int id)
        {
            List<Image> l = Sorted();
            return id >= 100000 && id - 100000 < l.Count ? l[id - 100000] : null;
        }

        internal Image At(int i) { return list.Find(im => im.pos == i); }

        internal List<Image> Sorted()
        {
            tx.SyncObjects();
            var l = new List<Image>(list);
            l.Sort((a, b) => a.pos.CompareTo(b.pos));
            return l;
        }

        /// <summary>Where the picture is on screen.</summary>
        internal Rectangle Bounds(Image im)
        {
            Point a = tx.GetPositionFromCharIndex(im.pos);
            return new Rectangle(a, im.shown);
        }

        internal bool Corner(Image im, Point p)
        {
            Rectangle r = Bounds(im);
            return p.X > r.Right - 8 && p.Y > r.Bottom - 8 && r.Contains(p);
        }

        /// <summary>Moves the picture's mark to the 0-based text position to.</summary>
        internal bool Move(Image im, int to)
        {
            tx.SyncObjects();
            if (to == im.pos || to == im.pos + 1) return false;
            list.Remove(im);
            tx.ObjEdit(im.pos, 1, "");
            if (to > im.pos) to--;
            tx.ObjEdit(to, 0, Mark.ToString());
            im.pos = to;
            list.Add(im);
            tx.ShowObjects();
            tx.Select(to, 1);
            return true;
        }

        /// <summary>Writes each picture marked for export (file reference with an export name) into path.</summary>
        internal void Export(string path)
        {
            foreach (Image im in Sorted())
                if (im.SaveMode == ImageSaveMode.SaveAsFileReference && !string.IsNullOrEmpty(im.ExportFileName))
                    im.Export(Path.Combine(path, im.ExportFileName));
        }

        // ----- drawing: Mono's RichTextBox has a tag that draws a picture in a line; each mark gets one -----

        const BindingFlags F = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
        static readonly Assembly Swf = typeof(TextBoxBase).Assembly;
        static readonly Type LineT = Swf.GetType("System.Windows.Forms.Line"), TagT = Swf.GetType("System.Windows.Forms.LineTag"),
            PicTagT = Swf.GetType("System.Windows.Forms.PictureTag"), PicT = Swf.GetType("System.Windows.Forms.RTF.Picture");
        static readonly FieldInfo DocF = typeof(TextBoxBase).GetField("document", F), Kerning = LineT?.GetField("kerning_fonts", F), LTags = LineT?.GetField("tags", F),
            LRecalc = LineT?.GetField("recalc", F), PicField = PicTagT?.GetField("picture", F), TNext = TagT?.GetField("next", F), TPrev = TagT?.GetField("previous", F),
            TStart = TagT?.GetField("start", F), PImage = PicT?.GetField("image", F), PWidth = PicT?.GetField("width", F), PHeight = PicT?.GetField("height", F);
        static readonly MethodInfo GetLine = DocF?.FieldType.GetMethod("GetLine", F), ToLine = DocF?.FieldType.GetMethod("CharIndexToLineTag", F),
            Break = TagT?.GetMethod("Break", F), CopyFormat = TagT?.GetMethod("CopyFormattingFrom", F),
            Recalc = DocF?.FieldType.GetMethod("RecalculateDocument", F, null, new[] { typeof(Graphics) }, null);
        static readonly PropertyInfo LinesP = DocF?.FieldType.GetProperty("Lines", F), TLength = TagT?.GetProperty("Length", F);
        static readonly ConstructorInfo PicTagNew = PicTagT?.GetConstructor(F, null, new[] { LineT, typeof(int), PicT }, null);
        static bool Ok => Kerning != null && PicTagNew != null && PicField != null && PImage != null && PWidth != null && PHeight != null && Recalc != null && LinesP != null && TLength != null && Break != null && CopyFormat != null;

        bool tagged;                                // picture tags were made: they may need taking away

        /// <summary>Mono's table of fonts whose lines are measured as whole strings, kept empty.</summary>
        class ByCharacter : System.Collections.Hashtable
        {
            public override bool ContainsKey(object key) { return false; }
            public override bool Contains(object key) { return false; }
            public override void Add(object key, object value) { }
        }

        /// <summary>Puts each picture over its mark, framed when it is selected.</summary>
        internal void Show(Image selected)
        {
            Tag();
            foreach (Image im in list)
            {
                Rectangle r = Bounds(im);
                if (im.box.Bounds != r) im.box.Bounds = r;
                im.box.BorderStyle = im == selected ? BorderStyle.FixedSingle : BorderStyle.None;
            }
        }

        /// <summary>Gives each mark its picture tag (anew when an edit near it moved it) and drops stale ones.</summary>
        void Tag()
        {
            if (!Ok || !tx.IsHandleCreated || list.Count == 0 && !tagged) return;
            object doc = DocF.GetValue(tx);
            int n = tx.TextLength;
            var want = new List<string>();
            var have = new List<string>();
            foreach (Image im in list)
            {
                if (im.pos >= n) continue;
                object[] a = { im.pos, null, null, 0 };
                ToLine.Invoke(doc, a);
                want.Add(Key(a[1], (int)a[3] + 1, 1, im.shown.Width, im.shown.Height));
            }
            var tags = new List<object[]>();        // {line, picture tag}
            for (int i = 1, lines = (int)LinesP.GetValue(doc, null); i <= lines; i++)
            {
                object line = GetLine.Invoke(doc, new object[] { i });
                for (object tag = LTags.GetValue(line); tag != null; tag = TNext.GetValue(tag))
                {
                    if (tag.GetType() != PicTagT) continue;
                    object pic = PicField.GetValue(tag);
                    have.Add(Key(line, (int)TStart.GetValue(tag), (int)TLength.GetValue(tag, null), (int)(float)PWidth.GetValue(pic), (int)(float)PHeight.GetValue(pic)));
                    tags.Add(new[] { line, tag });
                }
            }
            want.Sort();
            have.Sort();
            if (string.Join("|", want) == string.Join("|", have)) return;
            // a line measured as a whole string in one font would not make room for the picture: measure by character
            if (!(Kerning.GetValue(null) is ByCharacter)) Kerning.SetValue(null, new ByCharacter());
            foreach (object[] lt in tags)
            {   // the tag before takes the mark back
                object prev = TPrev.GetValue(lt[1]), next = TNext.GetValue(lt[1]);
                if (prev == null && next == null) continue;
                if (prev != null) TNext.SetValue(prev, next);
                else { LTags.SetValue(lt[0], next); TStart.SetValue(next, TStart.GetValue(lt[1])); }
                if (next != null) TPrev.SetValue(next, prev);
                LRecalc.SetValue(lt[0], true);
            }
            foreach (Image im in list)
            {
                if (im.pos >= n) continue;
                object[] a = { im.pos, null, null, 0 };
                ToLine.Invoke(doc, a);
                object line = a[1];
                int at = (int)a[3] + 1;             // 1-based place of the mark in its line
                object tag = LTags.GetValue(line);
                while ((int)TStart.GetValue(tag) + (int)TLength.GetValue(tag, null) <= at && TNext.GetValue(tag) != null) tag = TNext.GetValue(tag);
                object mid = (int)TStart.GetValue(tag) == at ? tag : Break.Invoke(tag, new object[] { at });
                if ((int)TStart.GetValue(mid) + (int)TLength.GetValue(mid, null) > at + 1 || TNext.GetValue(mid) == null) Break.Invoke(mid, new object[] { at + 1 });
                object pic = Activator.CreateInstance(PicT, true);
                PImage.SetValue(pic, im.picture);
                PWidth.SetValue(pic, (float)im.shown.Width);
                PHeight.SetValue(pic, (float)im.shown.Height);
                object pt = PicTagNew.Invoke(new object[] { line, at, pic });
                CopyFormat.Invoke(pt, new object[] { mid });
                object prev = TPrev.GetValue(mid), next = TNext.GetValue(mid);
                TPrev.SetValue(pt, prev);
                TNext.SetValue(pt, next);
                if (prev != null) TNext.SetValue(prev, pt); else LTags.SetValue(line, pt);
                if (next != null) TPrev.SetValue(next, pt);
                LRecalc.SetValue(line, true);
            }
            tagged = list.Count > 0;
            Relayout(doc);
            tx.Select(tx.SelectionStart, tx.SelectionLength);   // the caret takes its tag anew
            tx.Invalidate();
        }

        /// <summary>Lays the lines out anew; twice, as the first pass may join lines that a picture's tag had wrapped.</summary>
        void Relayout(object doc)
        {
            using (Graphics g = tx.CreateGraphics())
                for (int k = 0; k < 2; k++)
                {
                    for (int i = (int)LinesP.GetValue(doc, null); i >= 1; i--) LRecalc.SetValue(GetLine.Invoke(doc, new object[] { i }), true);
                    Recalc.Invoke(doc, new object[] { g });
                }
        }

        static string Key(object line, int start, int len, int w, int h)
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(line) + ":" + start + ":" + len + ":" + w + ":" + h;
        }
    }

    public class ImageEventArgs : EventArgs
    {
        internal ImageEventArgs(Image image) { Image = image; }
        public Image Image { get; }
    }
}
