namespace GraphicControls
{
    partial class DigitalDisplay
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            if (disposing)
            {
                // the fonts and collections go before the font memory they read
                if (textbrush != null) textbrush.Dispose();
                if (textfont != null) textfont.Dispose();
                foreach (System.Drawing.Text.PrivateFontCollection fc in new[] { pfont, pfontB, pfontI, pfontT, acFont })
                    fc.Dispose();
                foreach (System.IntPtr ptr in fontmemory)
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(ptr);
                fontmemory.Clear();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DigitalDisplay));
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
            // DigitalDisplay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Name = "DigitalDisplay";
            this.Size = new System.Drawing.Size(400, 308);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.DigitalDisplay_Paint);
            this.Resize += new System.EventHandler(this.DigitalDisplay_Resize);
            this.ResumeLayout(false);

        }

        #endregion

        private GraphicControls.GImageList gImageList1;
    }
}
