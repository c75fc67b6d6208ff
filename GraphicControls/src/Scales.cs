/*
 * A panel showing a bitmap copy of the image at ImageIndex in an embedded GImageList, with
 * painting passed to FramePaint subscribers. Choosing an index also resizes the panel to that
 * image's pixel size, while the constructor keeps the designer size.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace GraphicControls
{
    [ToolboxBitmap(typeof(PictureBox))]
    public partial class Scales : Panel
    {
        public delegate void FramePaintEvent(object sender,Graphics e);
        public event FramePaintEvent FramePaint;

        private int imageIndex = 0;

        public Scales()
        {
            InitializeComponent();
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
                this.BackgroundImage = new Bitmap(gImageList1.GetImage(imageIndex));
                // A 48x48 image makes the panel 48x48, overriding any size set earlier.
                this.Size = this.BackgroundImage.Size;
            }
        }
        [Category("Layout")]
        public GImageList Imgelist
        {
            get { return gImageList1; }
            // Replacing the list does not reload the background until ImageIndex is set again.
            set { gImageList1 = value; }
        }

        #endregion

        private void Scales_Paint(object sender, PaintEventArgs e)
        {
            if (FramePaint != null)
                FramePaint(this, e.Graphics);
        }
    }
}
