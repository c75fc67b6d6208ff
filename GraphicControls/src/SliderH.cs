/*
 * A horizontal slider: a picture box knob over a background image, both copied by index from two
 * embedded GImageLists. On load and each resize the knob is rescaled from its unscaled size by the
 * control's size relative to 322x88, placed at the middle, left limit or right limit per
 * Direction, and that place becomes the origin. While the left button is held, a 200 ms timer
 * follows the mouse, moves the knob only while its new X stays within the limit pixels, and
 * reports the offset from the origin through SliderHValueChange.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace GraphicControls
{
    [ToolboxBitmap(typeof(PictureBox))]
    public partial class SliderH : UserControl
    {
        #region defines
        public delegate void CrtlPaintEvent(object sender, Graphics e);
        public delegate void SliderHValueChanged(object sender, int e);
        public enum crtlDirection
        {
            middle,
            left,
            right,
        }
        #endregion

        #region Properties

        private int imageIndex = 0;
        private int imageIndexButton = 0;
        /// <summary>
        /// Reference size the control is measured against; a 644x176 control scales the knob by 2
        /// in each direction.
        /// </summary>
        private Size orgSize = new Size(322, 88);
        /// <summary>
        /// Unscaled knob size, taken from the knob image at load and when ImageIndexBtn changes.
        /// </summary>
        private Size vorgSize = new Size(47, 36);
        crtlDirection direction=crtlDirection.middle;
        #endregion

        #region Members
        /// <summary>
        /// npos is the mouse travel of the last accepted tick; zLeft and zRight bound the knob's X;
        /// mx is the candidate X checked each tick.
        /// </summary>
        int npos = 0;
        int zLeft = 0;
        int mx = 0;
        int zRight = 0;
        /// <summary>
        /// Fractions of the width; with the defaults a 300-wide control allows knob X from 15 to
        /// 240.
        /// </summary>
        private double limitLeftofSize=0.05;
        private double limitRightofSize=0.8;
        #endregion

        public SliderH()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.BackgroundImage = new Bitmap(gImageList1.GetImage(imageIndex));
            pictureBox1.BackgroundImage = new Bitmap(gImageList2.GetImage(imageIndexButton));
            pictureBox1.Size = pictureBox1.BackgroundImage.Size;
            if (pictureBox1.Size.Height > this.Size.Height)
                pictureBox1.Size = new Size(pictureBox1.Size.Width, this.Size.Height - 10);
            vorgSize = pictureBox1.BackgroundImage.Size;
            bmp = (Bitmap)pictureBox1.Image;
            // Runs the resize logic once so the knob is scaled and placed for the loaded sizes.
            SliderH_Resize(this, null);
        }

        #region Events
        public event CrtlPaintEvent CrtlPaint;
 

        private void SliderH_Paint(object sender, PaintEventArgs e)
        {
            if (CrtlPaint != null)
                CrtlPaint(this, e.Graphics);
        }

        private void SliderH_Resize(object sender, EventArgs e)
        {
            
            // For the designer's 337x63 size the factors are 337/322 and 63/88, about 1.05 and
            // 0.72.
            float width = (float)this.Width/(float)orgSize.Width;
            float height = (float)this.Height/(float)orgSize.Height ;
            // first restore the known size properties
            pictureBox1.Size = vorgSize;
            //then  set the scaling factor - this is CumulativeAttribute
            SizeF factor = new SizeF(width, height);

            //set the CumulativeAttribute
            pictureBox1.Scale(factor);
            pictureBox1.Image = bmp;
            zRight = (int)(this.Width * limitRightofSize);
            zLeft = (int)(this.Width * limitLeftofSize);
            // Only half of the knob width plus 20 is taken off; for a 337-wide control and a
            // 38-wide knob, 29 is subtracted, locAvailable is 308 and the middle X is 154.
            int locAvailable = this.Width - (pictureBox1.Width + 20) / 2;
            // Half of h centres the knob vertically; a knob taller than the control gets a
            // negative Y.
            int h = this.Height - pictureBox1.Height;
            switch (direction)
            {
                case crtlDirection.middle:
                    pictureBox1.Location = new Point(locAvailable / 2, h / 2);
                    break;
                case crtlDirection.left:
                    pictureBox1.Location = new Point(zLeft, h / 2);
                    break;
                case crtlDirection.right:
                    pictureBox1.Location = new Point(zRight, h / 2);
                    break;
            }
           
            pictureBox1.BringToFront();
            // Resting place of the knob; value events report X minus this, so any resize or
            // Direction change resets the zero point.
            origLoc=pictureBox1.Location;
        }
        #endregion

        #region Members
        int mouseX;
        Point sliderloc;
        bool moving = false;
        Bitmap bmp;
        Point origLoc;
        #endregion
        /// <summary>
        /// Only the left button starts a drag; the press point is in screen coordinates, so the
        /// knob's own movement does not shift the reference.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                mouseX = Control.MousePosition.X;
                sliderloc = pictureBox1.Location;
                moving = true;
                timer1.Start();
            }
        }

        /// <summary>
        /// Any button release ends the drag and stops the timer.
        /// </summary>
        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            moving = false;
            timer1.Stop();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (moving)
            {
                // Start X plus mouse travel; a move outside zLeft to zRight is skipped, leaving
                // the knob at its last accepted spot.
                mx=sliderloc.X + (Control.MousePosition.X - mouseX);
                if (mx >= zLeft && mx <= zRight)
                {
                    npos = Control.MousePosition.X - mouseX;
                    pictureBox1.Location = new Point(sliderloc.X + npos, sliderloc.Y);
                    // Paints the knob at once instead of waiting for the message loop.
                    pictureBox1.Update();
                    // The offset is from origLoc, not the press point; with origin 154 and the
                    // knob now at 180 the value is 26.
                    if (SliderHValueChange != null)
                        SliderHValueChange(this, pictureBox1.Location.X - origLoc.X);
                }
            }
        }
        #region Public Methods
        /// <summary>
        /// Returns the travel of the last accepted tick, measured from where the knob sat at the
        /// press rather than from origLoc; it keeps its value after release.
        /// </summary>
        public int Value()
        {
            return npos;
        }
        public event SliderHValueChanged SliderHValueChange;
        [Category("Layout")]
        public crtlDirection Direction
        {
            get { return direction; }
            // Re-runs the resize logic, moving the knob and resetting origLoc.
            set { direction = value;SliderH_Resize(this, null); }
        }
        [Category("Layout")]
        public double LimitRightofSize
        {
            get { return limitRightofSize; }
            // Takes effect at the next resize, which recomputes zLeft and zRight.
            set { limitRightofSize = value; }
        }
        [Category("Layout")]
        public double LimitLeftofSize
        {
            get { return limitLeftofSize; }
            set { limitLeftofSize = value; }
        }
        [Category("Layout")]
        public GImageList Imagelist
        {
            get { return gImageList1; }
            // Replacing a list reloads nothing until the matching index property is set.
            set { gImageList1 = value; }
        }
        [Category("Layout")]
        public GImageList ImagelistBtn
        {
            get { return gImageList2; }
            set { gImageList2 = value; }
        }


        [Category("Layout")]
        public int ImageIndex
        {
            get { return imageIndex; }
            set
            {
                imageIndex = value;
                this.BackgroundImage = new Bitmap(gImageList1.GetImage(imageIndex));

            }
        }
        [Category("Layout")]
        public int ImageIndexBtn
        {
            get { return imageIndexButton; }
            set
            {
                imageIndexButton = value;
                pictureBox1.BackgroundImage = new Bitmap(gImageList2.GetImage(imageIndexButton));
                // The new knob's size becomes the unscaled size that the next resize scales from.
                vorgSize = pictureBox1.BackgroundImage.Size;
                // The knob is set to its unscaled size here; the next resize scales it.
                pictureBox1.Size = pictureBox1.BackgroundImage.Size;
            }
        }
        #endregion

        private void pictureBox1_Click(object sender, EventArgs e)
        {

        }
    }
}
