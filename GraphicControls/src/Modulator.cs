/*
 * Turns a knob image in response to mouse drags and reports its angle, an integer from 0 to 359,
 * through ModulatorValueChanged. A left press records the screen pointer position and starts the
 * timer. Each tick compares the pointer with the last sample and passes the offset to AddDegree or
 * SubDegree, which move actDegree within one quarter and redraw the picture. Every redraw rotates
 * btnImage, the unrotated base, by the whole angle, so turns never stack. Value sets the angle
 * directly, and paint passes are forwarded to ModulatorPaint subscribers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace GraphicControls
{
    [ToolboxBitmap(typeof(PictureBox))]
    public partial class Modulator : UserControl
    {
        /// <summary>
        /// Angle in degrees. Drags keep it between 0 and 359, and the Value setter accepts only
        /// that range.
        /// </summary>
        private int actDegree = 0;
        /// <summary>
        /// Set by a left press and cleared on release, so MouseUp stops the timer only for a drag
        /// that began here.
        /// </summary>
        private bool moving = false;
        /// <summary>
        /// Last sampled pointer position in screen coordinates, the same space
        /// Control.MousePosition reports, so tick offsets are pure pointer movement.
        /// </summary>
        private Point MStart = new Point();
        /// <summary>
        /// Holds Location plus size, the control's bottom-right corner in its parent's coordinates,
        /// recomputed on every resize.
        /// </summary>
        private Point ImageCenter;
        private int imageIndex = 0;
        private Bitmap btnImage;

        public Modulator()
        {
            InitializeComponent();
            // At construction Location is still (0,0), so with the 100x100 designer size this
            // gives (100,100).
            this.ImageCenter = new Point(this.Location.X + this.Width, this.Location.Y + this.Height);
            this.BackColor = Color.Transparent;
            this.pictureBox1.BackColor = Color.Transparent;
            // new Bitmap copies the list image, so the picture box holds its own bitmap.
            this.pictureBox1.BackgroundImage = new Bitmap(gImageList1.GetImage(imageIndex));
            // The image-list copy is kept as the unrotated image that every turn starts from.
            this.btnImage = (Bitmap)pictureBox1.BackgroundImage;
        }
        [Category("Layout")]
        public int ImageIndex
        {
            get { return imageIndex; }
            set
            {
                imageIndex = value;
                // btnImage is not updated here, so the next turn or Value set still rotates the
                // base captured in the constructor.
                this.pictureBox1.BackgroundImage = new Bitmap(gImageList1.GetImage(imageIndex));
            }
        }
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag. Other buttons are ignored.
            if (e.Button == MouseButtons.Left)
            {
                this.moving = true;
                MStart = new Point(Control.MousePosition.X, Control.MousePosition.Y);
                timer1.Start();

            }
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.moving)
            {
                // Stopping the timer ends sampling, and the angle stays where the drag left it.
                timer1.Stop();
                this.moving = false;
            }
        }

        /// <summary>
        /// Offsets are measured from the mouse position of the last 200 ms tick, so the knob turns
        /// only while the mouse moves.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            int x = Control.MousePosition.X - MStart.X;
            int y = Control.MousePosition.Y - MStart.Y;
            MStart = Control.MousePosition;
            // Screen y grows downward. The four add checks and the four subtract checks each use
            // every sign pair of (x,y) once, so at most one helper runs per tick, and a tick with
            // x or y equal to zero runs neither.
            if (actDegree <= 90 && x > 0 && y > 0)//nach unten
            {
                AddDegree(x, y);
            }
            if (actDegree < 180 && actDegree >= 90 && x < 0 && y > 0)//nach rechts
            {
                AddDegree(x, y);
            }
            // From 270 on, AddDegree's matching block needs an angle below 270, so the call
            // changes nothing but still raises the value event.
            if (actDegree >= 180 && x < 0 && y < 0)//nach oben
            {
                AddDegree(x, y);
            }
            if (actDegree >= 270 && x > 0 && y < 0)//nach links
            {
                AddDegree(x, y);
            }
            ///Rueckwaertst

            if (actDegree > 0 && actDegree <= 90 && x < 0 && y < 0)//nach oben
            {
                // Subtract checks need a strictly positive angle, so at 0 no subtract check
                // matches and the knob cannot go below zero.
                SubDegree(x, y);
            }

            if (actDegree > 90 && actDegree <= 180 && x > 0 && y < 0)//nach links
            {
                SubDegree(x, y);
            }
            if (actDegree > 180 && actDegree <= 270 && x > 0 && y > 0)//nach unten
            {
                SubDegree(x, y);
            }
            if (actDegree > 270 && actDegree <= 359 && x < 0 && y > 0)//nach rechts
            {
                SubDegree(x, y);
            }
        }
        /// <summary>
        /// Takes one offset's magnitude off the angle and clamps at the lower edge of the current
        /// quarter. Example: 100 with x=30, y=-5 runs the second block, 100-30 = 70, clamped to 90.
        /// The blocks need different sign pairs, so only one changes the angle.
        /// </summary>
        private void SubDegree(int x, int y)
        {
            int tempDeg = 0;
            int oldDegree = actDegree;
            if (actDegree > 0 && actDegree <= 90 && x < 0 && y < 0)//nach oben
            {
                tempDeg = Math.Abs(y);
                actDegree -= tempDeg;
                if (actDegree < 0) actDegree = 0;
            }

            if (actDegree > 90 && actDegree <= 180 && x > 0 && y < 0)//nach links
            {
                tempDeg = Math.Abs(x);
                actDegree -= tempDeg;
                if (actDegree < 90) actDegree = 90;
            }
            if (actDegree > 180 && actDegree <= 270 && x > 0 && y > 0)//nach unten
            {
                tempDeg = Math.Abs(x);
                actDegree -= tempDeg;
                if (actDegree < 180) actDegree = 180;
            }
            if (actDegree > 270 && actDegree <= 359 && x < 0 && y > 0)//nach rechts
            {
                tempDeg = Math.Abs(y);
                actDegree -= tempDeg;
                if (actDegree < 270) actDegree = 270;
            }

            // Redraws only when the angle actually fell. A call clamped at its edge leaves the
            // image alone.
            if (actDegree < oldDegree)
            {
                // Putting the base back first makes the next line rotate the unrotated image to
                // the absolute angle, not the already-turned picture.
                pictureBox1.BackgroundImage = btnImage;
                pictureBox1.BackgroundImage = RotateImageByAngle(pictureBox1.BackgroundImage, actDegree);
            }
            // The event carries the new angle and fires even when nothing changed.
            if (ModulatorValueChanged != null) ModulatorValueChanged(this, actDegree);
        }
        /// <summary>
        /// The checks run in sequence on the updated angle, so a value clamped at a quarter edge
        /// can continue in the next block. Example: 80 with x=5, y=10 becomes 90, then 90+10 = 100.
        /// </summary>
        private void AddDegree(int x, int y)
        {
            int tempDeg = 0;
            int oldDegree = actDegree;
            if (actDegree < 90)//nach unten
            {

                // Both offsets count in the first quarter. Example: 40 with x=10, y=20 gives 70.
                tempDeg = x + y;
                actDegree = actDegree + tempDeg;
                if (actDegree > 90) actDegree = 90;

            }
            if (actDegree < 180 && actDegree >= 90)//nach rechts
            {
                // Only the downward movement counts here. Callers reaching this block pass y>0.
                tempDeg = y;
                actDegree = actDegree + tempDeg;
                if (actDegree > 180) actDegree = 180;

            }
            if (actDegree >= 180 && actDegree < 270 && x < 0 && y < 0)//nach oben
            {
                // tempDeg is still 0 whenever this block runs, because its caller needs an angle
                // of at least 180 and skips the blocks above, so += adds just |x|+|y|.
                tempDeg += Math.Abs(x) + Math.Abs(y);
                actDegree = actDegree + tempDeg;
                if (actDegree > 270) actDegree = 270;
            }
            if (actDegree >= 270 && x > 0 && y < 0)//nach links
            {
                // Example: 350 with y=-20 gives 370, capped to 359.
                tempDeg += Math.Abs(y);
                actDegree = actDegree + tempDeg;
                if (actDegree > 359) actDegree = 359;
            }

            // As in SubDegree, the value event is raised on every call.
            if (actDegree > oldDegree)
            {
                // Restoring the base before rotating keeps the picture matched to the absolute
                // angle.
                pictureBox1.BackgroundImage = btnImage;
                pictureBox1.BackgroundImage = RotateImageByAngle(pictureBox1.BackgroundImage, actDegree);
            }
            if (ModulatorValueChanged != null) ModulatorValueChanged(this, actDegree);
        }

        /// <summary>
        /// Reads or replaces only the displayed picture. btnImage is untouched, so the next turn or
        /// Value set redraws from the base and replaces an image set here.
        /// </summary>
        public Bitmap ModulatorImage
        {
            get { return (Bitmap)pictureBox1.BackgroundImage; }
            set { this.pictureBox1.BackgroundImage = value; }
        }

        /// <summary>
        /// Sets the angle without raising ModulatorValueChanged. Values outside 0..359 are ignored
        /// and leave angle and image unchanged.
        /// </summary>
        public int Value
        {
            get { return actDegree; }
            set
            {
                if (value >= 0 && value <= 359)
                {
                    // If no base has been captured yet, the current background becomes the base
                    // before it is rotated.
                    if (btnImage != null)
                        pictureBox1.BackgroundImage = btnImage;
                    else
                        this.btnImage = (Bitmap)pictureBox1.BackgroundImage;
                    this.actDegree = value;
                    pictureBox1.BackgroundImage = RotateImageByAngle(pictureBox1.BackgroundImage, actDegree);
                }
            }
        }

        /// <summary>
        /// Draws the image onto a new bitmap of the same size, turned about its centre. The
        /// translate, rotate, translate sequence moves the origin to the centre, turns, then moves
        /// it back. For a 64x64 image the pivot is (32,32), and corners that turn outside the
        /// square are cut off.
        /// </summary>
        private static Bitmap RotateImageByAngle(Image oldBitmap, float angle)
        {
            var newBitmap = new Bitmap(oldBitmap.Width, oldBitmap.Height);
            Graphics g = Graphics.FromImage(newBitmap);
            g.TranslateTransform(oldBitmap.Width / 2f, oldBitmap.Height / 2f);
            g.RotateTransform(angle);
            g.TranslateTransform(-oldBitmap.Width / 2f, -oldBitmap.Height / 2f);
            g.DrawImage(oldBitmap, new Point(0, 0));
            g.Dispose();
            return newBitmap;
        }
        /// <summary>
        /// Same rotation, but about the caller's offset point. The source resolution is copied so
        /// DrawImage keeps the pixel size. A null image throws ArgumentNullException.
        /// </summary>
        public static Bitmap RotateImage(Image image, PointF offset, float angle)
        {
            if (image == null)
                throw new ArgumentNullException("image");

            Bitmap rotatedImage = new Bitmap(image.Width, image.Height);
            rotatedImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

            Graphics gfx = Graphics.FromImage(rotatedImage);
            gfx.TranslateTransform(offset.X, offset.Y);
            gfx.RotateTransform(angle);
            gfx.TranslateTransform(-offset.X, -offset.Y);
            gfx.DrawImage(image, new PointF(0, 0));
            gfx.Dispose();
            return rotatedImage;
        }

        private void pictureBox1_Resize(object sender, EventArgs e)
        {
            ImageCenter = new Point(this.Location.X + this.Width, this.Location.Y + this.Height);
        }

        /// <summary>
        /// The int argument is the angle in degrees after the turn.
        /// </summary>
        public delegate void ModulatorRValueChanged(object sender, int e);
        public event ModulatorRValueChanged ModulatorValueChanged;

        public delegate void ModulatorPaintEvent(object sender, Graphics e);
        public event ModulatorPaintEvent ModulatorPaint;

        /// <summary>
        /// Subscribers get the paint pass's Graphics, valid only for the duration of this call.
        /// </summary>
        private void ModulatorCrtl_Paint(object sender, PaintEventArgs e)
        {
            if (this.ModulatorPaint != null) ModulatorPaint(this, e.Graphics);
        }

        /// <summary>
        /// Same formula as pictureBox1_Resize.
        /// </summary>
        private void ModulatorCrtl_Resize(object sender, EventArgs e)
        {
            ImageCenter = new Point(this.Location.X + this.Width, this.Location.Y + this.Height);
        }
    }
}
