/*
 * Shows an LED whose background picture is the image-list entry indexed by its on/off state, and
 * reports state changes and repaints to subscribers. Setting Light swaps the picture first and
 * then raises ledOnOff; Paint forwards its Graphics through CrtlPaint.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GraphicControls
{
    [ToolboxBitmap(typeof(PictureBox))]
    public partial class LedBlue : UserControl, ILed
    {
        #region Skinning Interface

        private light ledlight = light.off;
        [Category("Layout")]
        public light Light
        {
            get { return ledlight; }
            set
            {
                ledlight = value;
                // The enum value is used as the image index, so off shows image 0 and on shows
                // image 1.
                BackgroundImage = new System.Drawing.Bitmap(gImageList1.GetImage((int)ledlight));
                if (ledOnOff != null)
                    ShowOnOff(value);
            }
        }

        [Category("Layout")]
        public GImageList Imagelist
        {
            get { return gImageList1; }
            set { gImageList1 = value; }
        }

        #endregion
        #region Events
        public event CrtlPaintEvent CrtlPaint;

        private void LedBlue_Paint(object sender, PaintEventArgs e)
        {
            if (this.CrtlPaint == null) return;
            this.CrtlPaint(this, e.Graphics);
        }

        public LedBlue()
        {
            InitializeComponent();
            // Shows the off picture from construction, before Light is ever set.
            BackgroundImage = new System.Drawing.Bitmap( gImageList1.GetImage((int)ledlight));
        }

        public event LedOnOff ledOnOff;

        private void ShowOnOff(light value)
        {
            if (ledOnOff != null)
                ledOnOff(this, value);
        }
        #endregion Events
    }
}
