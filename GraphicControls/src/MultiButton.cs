/*
 * A pressable image button whose background is a copy of an image picked by index from an embedded
 * GImageList. Mouse down shifts the control one pixel right and down, turns the image upside down
 * and raises MultiButtonDown; mouse up turns it back and restores the saved location. The four
 * limit fractions become pixel bounds x1, y1, x and y at load and on each resize. Painting is
 * handed to MultiButtonPaint subscribers with the Graphics.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace GraphicControls
{
    [ToolboxBitmap(typeof(Button))]
    public partial class MultiButton : UserControl
    {
        #region Defines

        public delegate void MultiButtonDownEvent(object sender);
        public delegate void MultiButtonPaintEvent(object sender,Graphics e);
        #endregion

        #region Members
        /// <summary>
        /// Pixel edges from the limit fractions; for a 100x40 control with the defaults, x1 is 15,
        /// x is 85, y1 is 6 and y is 34, the casts truncating.
        /// </summary>
        int x, y, x1, y1;
        double limitTopOfSize = 0.15;
        double limitBottomOfSize = 0.85;
        double limitLeftOfSize = 0.15;
        double limitRightOfSize = 0.85;
        string tvalue = "";
        Brush textbrush;
        Color textcolor = Color.DarkBlue;
        Font textFont = new Font("Arial", 8.25f);
        private int imageIndex = 0;
        /// <summary>
        /// Location saved on mouse down so mouse up can put the control back after the one-pixel
        /// press offset.
        /// </summary>
        Point loc;
        #endregion
        public MultiButton()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Bounds, brush and background are set on load rather than in the constructor, so before
        /// load x, y, x1 and y1 stay 0.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.BackgroundImageLayout = ImageLayout.Stretch;
            loc = this.Location;
            x = (int)(this.Width * limitRightOfSize);
            y = (int)(this.Height * limitBottomOfSize);
            x1 = (int)(this.Width * limitLeftOfSize);
            y1 = (int)(this.Height * limitTopOfSize);
            textbrush = new SolidBrush(textcolor);
            // The mouse handlers' RotateFlip acts on this copy.
            this.BackgroundImage = new Bitmap(gImageList1.GetImage(imageIndex));
        }

        #region Properties

        [Category("Layout")]
        public int ImageIndex
        {
            get { return imageIndex; }
            set
            {
                imageIndex = value;
                // Setting the index while pressed replaces the upside-down image with an upright
                // one, so the release then leaves the new image upside down.
                this.BackgroundImage = new Bitmap(gImageList1.GetImage(imageIndex));

            }
        }
        [Category("Layout")]
        public double LimitRightOfSize
        {
            get { return limitRightOfSize; }
            // Limit setters do not recompute the pixel bounds; a new fraction applies at the next
            // resize or load.
            set { limitRightOfSize = value; }
        }
        [Category("Layout")]
        public double LimitBottomOfSize
        {
            get { return limitBottomOfSize; }
            set { limitBottomOfSize = value; }
        }
        [Category("Layout")]
        public double LimitLeftOfSize
        {
            get { return limitLeftOfSize; }
            set { limitLeftOfSize = value; }
        }
        [Category("Layout")]
        public double LimitTopOfSize
        {
            get { return limitTopOfSize; }
            set { limitTopOfSize = value; }
        }
        [Category("Layout")]
        public Color TextColor
        {
            get { return textcolor; }
            set { textcolor = value; Invalidate(); }
        }
        [Category("Layout")]
        public string ButtonText
        {
            get { return tvalue; }
            set { tvalue = value; Invalidate(); }
        }
        [Category("Layout")]
        public Font TextFont
        {
            get { return textFont; }
            set { textFont = value; Invalidate(); }
        }
        
        #endregion

        #region Events
        public event MultiButtonDownEvent MultiButtonDown;
        public event MultiButtonPaintEvent MultiButtonPaint;
        /// <summary>
        /// Recomputes the same bounds as OnLoad and also saves the location again, so a resize
        /// between press and release changes where the release puts the control.
        /// </summary>
        private void MultiButton_Resize(object sender, EventArgs e)
        {
            loc = this.Location;
            x = (int)(this.Width * limitRightOfSize);
            y = (int)(this.Height * limitBottomOfSize);
            x1 = (int)(this.Width * limitLeftOfSize);
            y1 = (int)(this.Height * limitTopOfSize);
            this.Invalidate();
        }

        private void MultiButton_MouseUp(object sender, MouseEventArgs e)
        {
            // Images 9 and 13 stay unflipped on press and release; any other index is turned 180
            // degrees on press and back on release, so both handlers must list the same cases.
            switch (imageIndex)
            {
                case 9:
                case 13:
                    break;
                default:
                    this.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    // the bitmap changed in place, so the control is told to draw it again
                    this.Invalidate();
                    break;
            }
            // Returns the control to the spot saved on mouse down, undoing the one-pixel shift.
            this.Location = loc;
        }

        private void MultiButton_MouseDown(object sender, MouseEventArgs e)
        {
            // The location is read before shifting, so a control at (10,20) moves to (11,21) while
            // pressed.
            loc = this.Location;
            this.Location = new Point(loc.X + 1, loc.Y + 1);
            switch (imageIndex)
            {
                case 9:
                case 13:
                    break;
                default:
                    this.BackgroundImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    // the bitmap changed in place, so the control is told to draw it again
                    this.Invalidate();
                    break;
            }
            // Raised after the move and flip, and only on press.
            if (MultiButtonDown != null)
                MultiButtonDown(this);
        }



        private void MultiButton_Paint(object sender, PaintEventArgs e)
        {
            if (MultiButtonPaint != null)
                MultiButtonPaint(this, e.Graphics);
        }
        #endregion

    }
}
