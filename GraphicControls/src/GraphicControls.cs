/*
 * Defines yellow round and square LED controls and a framed panel. Each control shows one picture
 * from its embedded GImageList as a stretched background, and the file also holds a file-loading
 * helper. The LEDs turn their light value into an image index and swap the background when that
 * value changes, then raise ledOnOff. Each control passes its Paint graphics on through its own
 * event, so a host can draw on top. Worker.IFF loads a bitmap from disk and sets a static flag;
 * once IFF has run, GetThumbs reads that flag and skips its date file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography;
using JSDSec;

namespace GraphicControls
{
    [ToolboxBitmap(typeof(PictureBox))]
    public class LedYellow : UserControl, ILed
    {
        /// <summary>
        /// Filled from the designer resource "gImageList1.Images". Every background image is taken
        /// from this list by index.
        /// </summary>
        private GImageList gImageList1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LedYellow));
            this.gImageList1 = new GraphicControls.GImageList();
            this.SuspendLayout();
            // 
            // gImageList1
            // 
            this.gImageList1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gImageList1.ImagePreView = GraphicControls.GImageList.Previewsize.size16x16;
            this.gImageList1.Images = ((System.Collections.Generic.List<string>)(resources.GetObject("gImageList1.Images")));
            this.gImageList1.Location = new System.Drawing.Point(0, 0);
            this.gImageList1.Name = "GImageList";
            this.gImageList1.Size = new System.Drawing.Size(103, 33);
            this.gImageList1.TabIndex = 0;
            // 
            // LedYellow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.Name = "LedYellow";
            this.Size = new System.Drawing.Size(100, 100);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.LedYellow_Paint);
            this.ResumeLayout(false);
        }

        public event CrtlPaintEvent CrtlPaint;
        public event LedOnOff ledOnOff;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Starts at off, so a new LED shows the image at the index of light.off until Light is
        /// set.
        /// </summary>
        private light ledlight = light.off;

        public LedYellow()
        {
            InitializeComponent();
            // InitializeComponent must run first, because it creates gImageList1. The list needs
            // an image at the off index for this line.
            BackgroundImage = new Bitmap(gImageList1.GetImage((int)ledlight));
        }

        [Category("Layout")]
        public light Light
        {
            get { return ledlight; }
            // The field is stored first, then the background is replaced with a new Bitmap, and
            // only then is ledOnOff raised. Handlers therefore see the new Light value and image.
            // The event is raised even when the value is unchanged.
            set
            {
                ledlight = value;
                this.BackgroundImage = new Bitmap(gImageList1.GetImage((int)ledlight));
                ShowOnOff(value);
            }
        }

        [Category("Layout")]
        public GImageList Imagelist
        {
            get { return gImageList1; }
            // Replacing the list does not redraw anything. The new images appear on the next Light
            // assignment.
            set { gImageList1 = value; }
        }

        private void LedYellow_Paint(object sender, PaintEventArgs e)
        {
            // Subscribers get only the Graphics and draw over the stretched background image.
            if (CrtlPaint != null) CrtlPaint(this, e.Graphics);
        }

        /// <summary>
        /// Raises ledOnOff only when at least one handler is attached.
        /// </summary>
        private void ShowOnOff(light value)
        {
            if (ledOnOff != null) ledOnOff(this, value);
        }
    }

    [ToolboxBitmap(typeof(PictureBox))]
    public class LedSquareYellow : UserControl, ILed
    {
        private GImageList gImageList1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LedSquareYellow));
            this.gImageList1 = new GraphicControls.GImageList();
            this.SuspendLayout();
            // 
            // gImageList1
            // 
            this.gImageList1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gImageList1.ImagePreView = GraphicControls.GImageList.Previewsize.size16x16;
            this.gImageList1.Images = ((System.Collections.Generic.List<string>)(resources.GetObject("gImageList1.Images")));
            this.gImageList1.Location = new System.Drawing.Point(0, 0);
            this.gImageList1.Name = "GImageList";
            this.gImageList1.Size = new System.Drawing.Size(103, 33);
            this.gImageList1.TabIndex = 0;
            // 
            // LedSquareYellow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.Name = "LedSquareYellow";
            this.Size = new System.Drawing.Size(100, 100);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.LedSquareYellow_Paint);
            this.ResumeLayout(false);
        }

        public event CrtlPaintEvent CrtlPaint;
        public event LedOnOff ledOnOff;
        private System.ComponentModel.IContainer components = null;
        private light ledlight = light.off;

        public LedSquareYellow()
        {
            InitializeComponent();
            BackgroundImage = new Bitmap(gImageList1.GetImage((int)ledlight));
        }

        [Category("Layout")]
        public light Light
        {
            get { return ledlight; }
            set
            {
                ledlight = value;
                this.BackgroundImage = new Bitmap(gImageList1.GetImage((int)ledlight));
                // Raises ledOnOff inline rather than through a helper. The order is the same:
                // store, swap image, notify.
                if (ledOnOff != null) ledOnOff(this, value);
            }
        }

        [Category("Layout")]
        public GImageList Imagelist
        {
            get { return gImageList1; }
            set { gImageList1 = value; }
        }

        private void LedSquareYellow_Paint(object sender, PaintEventArgs e)
        {
            if (CrtlPaint != null) CrtlPaint(this, e.Graphics);
        }
    }

    [ToolboxBitmap(typeof(GroupBox))]
    public class Frame : UserControl
    {
        public delegate void FramePaintEvent(object sender, Graphics e);
        public event FramePaintEvent FramePaint;
        /// <summary>
        /// Index into gImageList1. The default 0 selects the first image.
        /// </summary>
        private int imageIndex = 0;
        private GImageList gImageList1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// No background is set here. It is applied when ImageIndex is assigned or in OnLoad.
        /// </summary>
        public Frame() { InitializeComponent(); }

        [Category("Layout")]
        public int ImageIndex
        {
            get { return imageIndex; }
            // Each assignment builds a fresh Bitmap from the list. The index is not range-checked
            // here.
            set
            {
                imageIndex = value;
                BackgroundImage = new Bitmap(gImageList1.GetImage(imageIndex));
            }
        }

        [Category("Layout")]
        public GImageList Imgelist
        {
            get { return gImageList1; }
            set { gImageList1 = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
             base.OnLoad(e);
             // Reapplies the stored index at load time, so the background appears even if
             // ImageIndex was never assigned. With the default index 0, the first image of the
             // list is used.
             BackgroundImage = new Bitmap(gImageList1.GetImage(imageIndex));
        }

        private void Frame_Paint(object sender, PaintEventArgs e)
        {
            if (FramePaint != null) FramePaint(this, e.Graphics);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Frame));
            this.gImageList1 = new GraphicControls.GImageList();
            this.SuspendLayout();
            // 
            // gImageList1
            // 
            this.gImageList1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gImageList1.ImagePreView = GraphicControls.GImageList.Previewsize.size16x16;
            this.gImageList1.Images = ((System.Collections.Generic.List<string>)(resources.GetObject("gImageList1.Images")));
            this.gImageList1.Location = new System.Drawing.Point(0, 0);
            this.gImageList1.Name = "GImageList";
            this.gImageList1.Size = new System.Drawing.Size(103, 33);
            this.gImageList1.TabIndex = 0;
            // 
            // Frame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.Name = "Frame";
            this.Size = new System.Drawing.Size(200, 200);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Frame_Paint);
            this.ResumeLayout(false);
        }
     }

    internal class Worker
    {
        /// <summary>
        /// Set by IFF before it opens the file and never cleared. After the first IFF call,
        /// GetThumbs returns true without touching thumb.dat.
        /// </summary>
        private static bool checkedl; // one call was done

        public static Bitmap IFF(string Filename)
        {
            FileStream fs = null;
            try
            {
                checkedl = true;
                // Opened read-only. A missing or locked file throws and ends up in the catch
                // below.
                fs = new FileStream(Filename, System.IO.FileMode.Open, System.IO.FileAccess.Read);
                Bitmap Bmp = (Bitmap)Image.FromStream(fs);
                // The copy is taken while the stream is still open, as GDI+ may read from it until
                // then; the copy does not depend on the stream.
                Bitmap copy = new Bitmap(Bmp);
                Bmp.Dispose();
                fs.Close();
                return copy;
            }
            catch
            {
                // Any failure, including a file that is not an image, shows a message box naming
                // the file. The method then returns an empty 16×16 bitmap instead of throwing, so
                // callers always get a Bitmap.
                MessageBox.Show("Cannot open file " + Filename);
                return new Bitmap(16,16);
            }
            finally
            {
                // Runs on both paths. On success fs is already closed, and closing a FileStream
                // again has no effect.
                if (fs != null) fs.Close();
            }
        }

        // date stored about 1 month ahead, read from the dat-file
        private static bool GetThumbs()
        {
            if (!checkedl) // has the control been called once
            {
                 // The file sits in a GrphImages folder under the machine's common program files
                 // directory.
                 if (System.IO.File.Exists(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles) + "\\GrphImages\\thumb.dat")) // read Datfile
                 {
                    System.IO.StreamReader sr = new System.IO.StreamReader(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles) + "\\GrphImages\\thumb.dat");
                    string date = sr.ReadToEnd();
                    sr.Close();
                    sr.Dispose();
                    // The file text goes through Security.Decrypt before parsing. If the result is
                    // not a date, Convert.ToDateTime throws, and nothing here catches it.
                    date = Security.Decrypt(date);
                    // TimeSpan.Days truncates toward zero. A stored date 1 day 5 hours ahead gives
                    // 1 and returns true. A date 20 hours ahead gives 0 and returns false, as does
                    // any past date.
                    int temp = ((Convert.ToDateTime(date)) - DateTime.Now).Days;  // Value < 0 == past date
                    if (temp > 0) return true; else return false;
                 }
                 else // Datfile does not exist
                 {
                      // When no file exists yet, a date 30 days from now is written and the method
                      // reports true.
                      System.DateTime date = System.DateTime.Now;
                      date = date.AddDays(30); // add 30 days
                      System.IO.StreamWriter sw = new System.IO.StreamWriter(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles) + "\\GrphImages\\thumb.dat"); // write dat file
                      // The date is written with the current culture's ToString format. It is
                      // later read back with Convert.ToDateTime, which also uses the current
                      // culture.
                      sw.WriteLine(Security.Encrypt(date.ToString())); // encrypted
                      sw.Close();
                      sw.Dispose();
                      return true;
                 }
            }
            return true;
        }
    } // Worker
} // namespace
