// Stand-in for the commercial text control's pictures: Image, the collection Images and ImageEventArgs.
// A picture takes one mark character in the text, a blank whose font is made big enough to keep the
// picture's room on the line; the picture itself, kept as a System.Drawing image, is shown over that mark.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace TXTextControl
{
    public class Image
    {
        internal Images owner;
        internal int pos;                           // 0-based index of the mark character
        internal System.Drawing.Image picture;
        internal Size shown;                        // size on screen in pixels at zoom 100
        internal PictureBox box;
        internal Font font;                         // the text's font where the picture went in
        internal bool marked;                       // the mark has its big font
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

        /// <summary>Size on screen in pixels (at zoom 100): the attributes dialog and the mouse on the lower right corner change it.</summary>
        public Size Size
        {
            get { return shown; }
            set
            {
                shown = value;
                if (owner == null) return;
                owner.Resize(this, value);
                owner.tx.RaiseImageSized(this);
            }
        }

        internal void Drop()
        {
            if (box != null) { box.Parent?.Controls.Remove(box); box.Dispose(); box = null; }
            owner = null;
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
        internal const char Mark = '\u3000';      // a blank as wide as high: the picture covers it
        const string MarkFont = "DejaVu Sans";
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

        /// <summary>Puts a loaded picture into the text at pos (also for a reader that finds pictures in a file).</summary>
        internal void Insert(Image image, System.Drawing.Image pic, int pos)
        {
            image.picture = pic;
            float w = pic.Width * 96f / pic.HorizontalResolution, h = pic.Height * 96f / pic.VerticalResolution;
            float k = Math.Min(1f, Math.Min(400f / w, 300f / h));
            image.shown = new Size(Math.Max(1, (int)(w * k)), Math.Max(1, (int)(h * k)));
            image.font = tx.SelectionFont ?? tx.Font;
            pos = Math.Max(0, Math.Min(pos, tx.TextLength));
            tx.ObjEdit(pos, 0, Mark.ToString());
            image.owner = this;
            image.pos = pos;
            list.Add(image);
            image.box = new PictureBox { SizeMode = PictureBoxSizeMode.Zoom, Image = pic, BackColor = tx.BackColor };
            image.box.MouseDown += (s, e) => tx.ImageMouse(image, e, true);
            image.box.MouseUp += (s, e) => tx.ImageMouse(image, e, false);
            image.box.MouseMove += (s, e) => image.box.Cursor = Corner(image, e.Location) ? Cursors.SizeNWSE : Cursors.Default;
            tx.Controls.Add(image.box);
            tx.ShowObjects();
        }

        /// <summary>Gives each mark a font big enough to keep its picture's room on the line, and text typed right
        /// after a mark the font of the text before it. (Mono's RichTextBox can't format the document's last
        /// character, so that waits until something follows.)</summary>
        internal void Marks(int p, int ins)
        {
            int n = tx.TextLength, s = tx.SelectionStart, l = tx.SelectionLength;
            tx.objBusy++;
            Image before = ins > 0 && p + ins < n ? At(p - 1) : null;
            if (before != null && before.marked) Format(p, ins, before.font);
            foreach (Image im in list)
                if (!im.marked && im.pos + 1 < n)
                {
                    Format(im.pos, 1, new Font(MarkFont, Math.Max(1f, Math.Max(im.shown.Height / 1.55f, im.shown.Width / 1.3f) * tx.Z)));
                    im.marked = true;
                }
            if (tx.SelectionStart != s || tx.SelectionLength != l) tx.Select(s, l);
            tx.objBusy--;
        }

        void Format(int pos, int len, Font f)
        {
            tx.Select(pos, len);
            tx.SelectionFont = f;
        }

        internal static bool Corner(Image im, Point p)
        {
            return p.X > im.box.Width - 8 && p.Y > im.box.Height - 8;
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
            im.marked = false;
            list.Add(im);
            Marks(0, 0);
            tx.Select(to, 1);
            return true;
        }

        /// <summary>Shows the picture at a new size (pixels at zoom 100).</summary>
        internal void Resize(Image im, Size size)
        {
            im.shown = size;
            im.marked = false;
            Marks(0, 0);
            tx.ShowObjects();
        }

        internal void Show(Image selected)
        {
            foreach (Image im in list)
            {
                if (im.box == null) continue;
                Point a = tx.GetPositionFromCharIndex(im.pos);
                var r = new Rectangle(a.X, a.Y, (int)(im.shown.Width * tx.Z), (int)(im.shown.Height * tx.Z));
                if (im.box.Bounds != r) im.box.Bounds = r;
                im.box.BorderStyle = im == selected ? BorderStyle.FixedSingle : BorderStyle.None;
                im.box.Visible = r.Bottom > 0 && r.Top < tx.ClientSize.Height;
            }
        }

        /// <summary>Writes each picture marked for export (file reference with an export name) into path.</summary>
        internal void Export(string path)
        {
            foreach (Image im in Sorted())
                if (im.SaveMode == ImageSaveMode.SaveAsFileReference && !string.IsNullOrEmpty(im.ExportFileName))
                    im.Export(Path.Combine(path, im.ExportFileName));
        }
    }

    public class ImageEventArgs : EventArgs
    {
        internal ImageEventArgs(Image image) { Image = image; }
        public Image Image { get; }
    }
}
