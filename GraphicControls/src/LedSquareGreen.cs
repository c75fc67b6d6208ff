/*
 * Green square LED control. The light value selects an image from the embedded GImageList as the
 * stretched background, and ledOnOff is raised after every assignment. CrtlPaint passes on each
 * Paint's Graphics so a host can draw over the image.
 */
#region Using directives

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
#endregion


namespace GraphicControls
{
    [ToolboxBitmap(typeof(PictureBox))]
	public class LedSquareGreen : UserControl, ILed
	{
        public event CrtlPaintEvent CrtlPaint;
        public event LedOnOff ledOnOff;
        private light ledlight = light.off;
        private System.ComponentModel.IContainer components = null;
        private GImageList gImageList1;

        [Category ("Layout")]
        public light Light
        {
            get { return ledlight; }
            set
            {
                ledlight = value;
                // The enum value is the image index. The background is swapped before handlers are
                // told, so they see the new image.
                this.BackgroundImage = new Bitmap(gImageList1.GetImage((int)ledlight));
                if (ledOnOff != null) ShowOnOff(value);
            }
        }

        [Category ("Layout")]
        public GImageList Imagelist
        {
             get { return gImageList1; }
             set { gImageList1 = value; }
        }

		public LedSquareGreen()
		{
			InitializeComponent();
            // Depends on InitializeComponent having created and filled gImageList1. It shows the
            // off image until Light changes.
            BackgroundImage = new Bitmap(gImageList1.GetImage((int)ledlight));
        }

        private void LedSquareGreen_Paint(object sender, PaintEventArgs e)
        {
            if (CrtlPaint != null) CrtlPaint(this, e.Graphics);
        }

        private void ShowOnOff(light value)
        {
            if (ledOnOff != null) ledOnOff(this, value);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LedSquareGreen));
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
            // LedSquareGreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.Name = "LedSquareGreen";
            this.Size = new System.Drawing.Size(100, 100);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.LedSquareGreen_Paint);
            this.ResumeLayout(false);
        }

        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
	}
}
