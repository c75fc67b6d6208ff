/*
 * A panel whose background is a bitmap copy of the image at ImageIndex in an embedded GImageList,
 * which the designer code fills from resources; painting is passed on to CrtlPaint subscribers
 * with the raw Graphics. The constructor must run InitializeComponent before the first image
 * lookup, since the list exists only after it.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace GraphicControls
{
    [ToolboxBitmap(typeof(PictureBox))]
    public partial class MettallPanelSmall : Panel
    {
        public delegate void CrtlPaintEvent(object sender, Graphics e);
        public event CrtlPaintEvent CrtlPaint;
      

        private int imageindex = 0;

        private IContainer components = null;

        public MettallPanelSmall()
        {
            InitializeComponent();
            this.BackgroundImage = new Bitmap(gImageList1.GetImage(imageindex));
        }

        #region Properties

        [Category("Layout")]
        public int ImageIndex
        {
            get { return imageindex; }
            set
            {
                imageindex = value;
                // Each set builds a new Bitmap copy and replaces the previous background.
                this.BackgroundImage = new Bitmap(gImageList1.GetImage(imageindex));

            }
        }
        [Category("Layout")]
        public GImageList Imagelist
        {
            get { return gImageList1; }
            // Swapping the list does not reload the background; the new list is used at the next
            // ImageIndex set.
            set { gImageList1 = value; }
        }
        #endregion

        private void MettallPanelSmall_Paint(object sender, PaintEventArgs e)
        {
            if (CrtlPaint != null)
                CrtlPaint(this, e.Graphics);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
