/*
 * Draws a two-line text readout, a large main string and a smaller sub string, over a background
 * picture taken from an embedded image list. The text uses one of several fonts loaded from
 * embedded resources. OnLoad copies each font resource into unmanaged memory and registers it with
 * its own PrivateFontCollection, then setFont points acFont at one of them and picks the style.
 * Paint builds fresh fonts from acFont on every repaint, draws both strings and then raises
 * DigitalDisplayPaint so a host can draw on top. Each property setter stores its value and calls
 * Invalidate, so the next paint picks up the change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using GraphicControls.Properties;

namespace GraphicControls
{
    [ToolboxBitmap(typeof(PictureBox))]
    public partial class DigitalDisplay : UserControl
    {
        #region Variables
        /// <summary>
        /// Raised after the built-in text is drawn and passed the same Graphics, so handlers draw
        /// over the text.
        /// </summary>
        public delegate void DigitalDisplayPaintEvent(object sender, Graphics e);
        public event DigitalDisplayPaintEvent DigitalDisplayPaint;

        /// <summary>
        /// Chosen through DigitalFont; setFont maps each value to one of the font collections and a
        /// FontStyle.
        /// </summary>
        public enum fonttype
        {
            standard,
            bold,
            italic
        }

        /// <summary>
        /// One collection per embedded font resource, each filled once in OnLoad; after setFont
        /// runs, acFont refers to one of these same objects.
        /// </summary>
        private PrivateFontCollection pfont = new PrivateFontCollection();
        private PrivateFontCollection pfontB = new PrivateFontCollection();
        private PrivateFontCollection pfontI = new PrivateFontCollection();
        private PrivateFontCollection pfontT = new PrivateFontCollection();
        private PrivateFontCollection acFont = new PrivateFontCollection();
        /// <summary>
        /// The unmanaged copies of the font resources; a collection reads its font from this
        /// memory for as long as it lives, so it is freed only at Dispose.
        /// </summary>
        private System.Collections.Generic.List<IntPtr> fontmemory = new System.Collections.Generic.List<IntPtr>();
        /// <summary>
        /// The selected font type, read only by setFont; standard by default.
        /// </summary>
        private fonttype pfonttype = fonttype.standard;
        private int imageIndex;
        private Color textcolor = Color.Black;
        private Color textcolor1 = Color.DarkGray;
        private Brush textbrush;
        private Font textfont;
        /// <summary>
        /// Layout rectangles in control pixels, handed straight to DrawString, which wraps and
        /// clips each string inside its rectangle.
        /// </summary>
        private RectangleF maintextarea = new RectangleF(50f,60f, 300f, 300f);
        private RectangleF subtextarea = new RectangleF(50f, 200f, 300f, 100f);
        /// <summary>
        /// Point sizes for the main and sub fonts; both are read again on every paint.
        /// </summary>
        private float textSize = 42.25F;
        private float subtextsize = 12.25F;
        private FontStyle pst = FontStyle.Regular;

        private string digitext = "14:34";
        private string digisubtext = "ALARM";
        #endregion Variables

        #region Functions

        public DigitalDisplay()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Paint reads acFont.Families[0], so the collections must be filled and setFont must have
        /// run before the text can be drawn.
        /// </summary>
        protected override unsafe void OnLoad(EventArgs e)
        {
            base.OnLoad(e);


            var f = Resources.DS_DIGI;
            var b = Resources.DS_DIGIB;
            var i = Resources.DS_DIGII;
            var t = Resources.DS_DIGIT;


            // The MemoryStream only wraps the resource bytes; ToArray below copies them out again
            // for the unmanaged write.
            var ms = new MemoryStream(f);
            if (ms != null)
            {
                ms.Position = 0;
                // The block stays allocated while the collection uses it; Dispose frees it.
                var ptr = Marshal.AllocHGlobal((int)ms.Length);
                var p = (byte*)ptr.ToPointer();
                // Opened for writing over exactly ms.Length bytes, so the single Write below fills
                // the whole block.
                var us = new UnmanagedMemoryStream(p, ms.Length, ms.Length, FileAccess.Write);

                us.Write(ms.ToArray(), 0, (int)ms.Length);
                us.Close();
                // The collection keeps reading from ptr after this call, so the pointer is
                // recorded for Dispose to free after the collections.
                pfont.AddMemoryFont(ptr, (int)ms.Length);
                fontmemory.Add(ptr);
            }


            // The same copy-and-register steps repeat for the remaining three resources, each into
            // its own collection.
            ms = new MemoryStream(b);
            if (ms != null)
            {
                ms.Position = 0;
                var ptr = Marshal.AllocHGlobal((int)ms.Length);
                var p = (byte*)ptr.ToPointer();
                var us = new UnmanagedMemoryStream(p, ms.Length, ms.Length, FileAccess.Write);

                us.Write(ms.ToArray(), 0, (int)ms.Length);
                us.Close();
                pfontB.AddMemoryFont(ptr, (int)ms.Length);
                fontmemory.Add(ptr);
            }

            ms = new MemoryStream(i);
            if (ms != null)
            {
                ms.Position = 0;
                var ptr = Marshal.AllocHGlobal((int)ms.Length);
                var p = (byte*)ptr.ToPointer();
                var us = new UnmanagedMemoryStream(p, ms.Length, ms.Length, FileAccess.Write);

                us.Write(ms.ToArray(), 0, (int)ms.Length);
                us.Close();
                pfontI.AddMemoryFont(ptr, (int)ms.Length);
                fontmemory.Add(ptr);
            }

            ms = new MemoryStream(t);
            if (ms != null)
            {
                ms.Position = 0;
                var ptr = Marshal.AllocHGlobal((int)ms.Length);
                var p = (byte*)ptr.ToPointer();
                var us = new UnmanagedMemoryStream(p, ms.Length, ms.Length, FileAccess.Write);

                us.Write(ms.ToArray(), 0, (int)ms.Length);
                us.Close();
                pfontT.AddMemoryFont(ptr, (int)ms.Length);
                fontmemory.Add(ptr);
            }

            // This brush is built once from the colour at load time and draws only the subtext;
            // the main text gets a new brush from textcolor on every paint.
            textbrush = new SolidBrush(textcolor);
            textfont = new Font(pfont.Families[0], 42.25F, FontStyle.Bold);
            setFont();
            // The background is the image-list entry at the current ImageIndex; new Bitmap gives
            // the control its own copy.
            BackgroundImage = new Bitmap(gImageList1.GetImage(imageIndex));
        }

        /// <summary>
        /// Maps pfonttype to a collection and style: bold uses pfont with Bold, standard uses
        /// pfontB with Bold, and italic uses pfontI with Italic. A value outside the enum leaves
        /// acFont and pst unchanged.
        /// </summary>
        private void setFont()
        {
            switch (pfonttype)
            {
                case fonttype.bold:
                    acFont = pfont;
                    pst = FontStyle.Bold;
                    break;
                case fonttype.standard:
                    acFont = pfontB;
                    pst = FontStyle.Bold;
                    break;
                case fonttype.italic:
                    acFont = pfontI;
                    pst = FontStyle.Italic;
                    break;

            }
            this.Invalidate();
        }
        #endregion

        #region Implement Interface ICtrl

        [Category("Layout")]
        public Int32 ImageIndex
        {
            get { return imageIndex; }
            set
            {
                imageIndex = value;
                // Changing the index reloads the background at once from the current image list.
                BackgroundImage = new Bitmap(gImageList1.GetImage(imageIndex));
            }
        }

        [Category("Layout")]
        public GImageList Imagelist
        {
            get { return gImageList1; }
            // Replacing the list does not change the background; the new list is used the next
            // time ImageIndex is set or the control loads.
            set { gImageList1 = value; }
        }

        #endregion
        #region Propeties

        [Category("Layout")]
        public Color TextColor
        {
            get { return textcolor; }
            // Only the main text follows this colour, because the subtext is drawn with textbrush,
            // which was fixed in OnLoad.
            set
            {
                textcolor = value;
                this.Invalidate();
            }
        }

        [Category("Layout")]
        public float MainTextSize
        {
            get { return textSize; }
            set
            {
                textSize = value;
                this.Invalidate();
            }
        }

        [Category("Layout")]
        public string Maintext
        {
            get { return digitext; }
            set
            {
                digitext = value;
                this.Invalidate();
            }
        }

        [Category("Layout")]
        public string Subtext
        {
            get { return digisubtext; }
            set
            {
                digisubtext = value;
                this.Invalidate();
            }
        }

        [Category("Layout")]
        public float SubTextSize
        {
            get { return subtextsize; }
            set
            {
                subtextsize = value;
                this.Invalidate();
            }
        }

        [Category("Layout")]
        public RectangleF MaintextArea
        {
            get { return maintextarea; }
            set
            {
                maintextarea = value;
                this.Invalidate();
            }
        }

        [Category("Layout")]
        public RectangleF SubtextArea
        {
            get { return subtextarea; }
            set
            {
                subtextarea = value;
                this.Invalidate();
            }
        }

        [Category("Layout")]
        public SizeF SubtextAreaSize
        {
            get { return subtextarea.Size; }
            set
            {
                // Assigning Size in place works because subtextarea is a field; a property would
                // hand back a copy of the struct.
                subtextarea.Size = value;
                this.Invalidate();
            }
        }

        [Category("Layout")]
        public Point SubtextAreaLocation
        {
            // The location is truncated to whole pixels, so an X of 50.7 reads back as 50.
            get { return new Point((int)subtextarea.Location.X, (int)subtextarea.Location.Y); }
            set
            {
                subtextarea.Location = new PointF(value.X, value.Y);
                this.Invalidate();
            }
        }

        [Category("Layout")]
        public SizeF MaintextAreaSize
        {
            get { return maintextarea.Size; }
            set
            {
                maintextarea.Size = value;
                this.Invalidate();
            }
        }

        [Category("Layout")]
        public Point MaintextAreaLocation
        {
            get { return new Point((int)maintextarea.Location.X, (int)maintextarea.Location.Y); }
            set
            {
                maintextarea.Location = new PointF(value.X, value.Y);
                this.Invalidate();
            }
        }

        [Category("Layout")]
        public fonttype DigitalFont
        {
            get { return pfonttype; }
            set
            {
                pfonttype = value;
                // setFont moves acFont and pst to the new type before the next paint uses them.
                setFont();
                this.Invalidate();

            }
        }

        #endregion Properties

        #region Events

        [Category("Layout")]
        private void DigitalDisplay_Resize(object sender, EventArgs e)
        {

        }

        private void DigitalDisplay_Paint(object sender, PaintEventArgs e)
        {
            // A new Font and brush are created on every paint from the current size, style and
            // colour, and released after it.
            using (Font mainfont = new Font(acFont.Families[0], textSize, pst), subfont = new Font(acFont.Families[0], subtextsize, pst))
            using (Brush mainbrush = new SolidBrush(textcolor))
            {
                e.Graphics.DrawString(digitext, mainfont, mainbrush, maintextarea);
                e.Graphics.DrawString(digisubtext, subfont, textbrush, subtextarea);
            }
            // Host handlers run after both strings are drawn, so their drawing lies on top; with
            // no subscribers the method ends here.
            if (DigitalDisplayPaint == null) return;
            DigitalDisplayPaint(this, e.Graphics);
        }
        #endregion
    }
}
