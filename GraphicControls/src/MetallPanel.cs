/*
 * A panel whose background is a bitmap taken from an internal GImageList filled from the panel's
 * resources. The constructor and ImageIndex copy the chosen image into bmp and pass it to the base
 * class, and the BackgroundImage override always reports and applies bmp. Paint is passed on to
 * CrtlPaint subscribers together with its Graphics.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace GraphicControls
{
    [ToolboxBitmap(typeof(System.Windows.Forms.PictureBox))]
    public class MetallPanel : Panel
    {
        private GImageList gImageList1;
        private System.ComponentModel.IContainer components = null;
        private int imageindex = 0;
        private Bitmap bmp;
        public MetallPanel()
        {
            InitializeComponent();
            // Index 0 is read at construction, so an empty resource list or a missing file makes
            // GetImage throw and the panel cannot be created.
            bmp = new Bitmap(gImageList1.GetImage(imageindex));
            // Mono paints the base class's image rather than the overridden property, so the
            // skin is handed to the base as well.
            BackgroundImage = bmp;
        }
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MetallPanel));
            this.gImageList1 = new GraphicControls.GImageList();
            this.SuspendLayout();
            // 
            // GImageList
            // 
            this.gImageList1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gImageList1.ImagePreView = GraphicControls.GImageList.Previewsize.size16x16;
            this.gImageList1.Images =
                        ((System.Collections.Generic.List<string>)(resources.GetObject("gImageList1.Images")));
            this.gImageList1.Location = new System.Drawing.Point(0, 0);
            this.gImageList1.Name = "GImageList";
            this.gImageList1.Size = new System.Drawing.Size(103, 33);
            this.gImageList1.TabIndex = 0;
            // 
            // MetallPanel
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MetallPanel_Paint);
            this.ResumeLayout(false);

        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The setter ignores value and reapplies bmp, so assigning BackgroundImage from outside
        /// never changes the image; only ImageIndex does.
        /// </summary>
        public override Image BackgroundImage
        {
            get { return bmp; }
            set { base.BackgroundImage = bmp; }
        }
        [CategoryAttribute("Layout")]
        public int ImageIndex
        {
            get { return imageindex; }
            // An index outside 0 to Count - 1 makes GetImage throw.
            set { imageindex = value; bmp = new Bitmap(gImageList1.GetImage(imageindex)); BackgroundImage = bmp; }
        }
        [CategoryAttribute("Layout")]
        public GImageList Imagelist { get { return gImageList1; }  set { gImageList1 = value; } }

		public event CrtlPaintEvent CrtlPaint;

        public delegate void CrtlPaintEvent(object sender, Graphics e);

        private void MetallPanel_Paint(object sender, PaintEventArgs e)
        {
            // Subscribers draw on the same Graphics after the background has been painted.
            if(CrtlPaint!=null)CrtlPaint(this, e.Graphics);
        }
    }
}
