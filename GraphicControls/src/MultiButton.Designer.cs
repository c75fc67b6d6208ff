namespace GraphicControls
{
    partial class MultiButton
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
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiButton));
            this.gImageList1 = new GraphicControls.GImageList();
            this.SuspendLayout();
            // 
            // gImageList1
            // 
            this.gImageList1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gImageList1.ImagePreView = GraphicControls.GImageList.Previewsize.size32x32;
            this.gImageList1.Images = ((System.Collections.Generic.List<string>)(resources.GetObject("gImageList1.Images")));
            this.gImageList1.Location = new System.Drawing.Point(0, 0);
            this.gImageList1.Name = "GImageList";
            this.gImageList1.Size = new System.Drawing.Size(103, 33);
            this.gImageList1.TabIndex = 0;
            // 
            // MultiButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "MultiButton";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MultiButton_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MultiButton_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MultiButton_MouseUp);
            this.Resize += new System.EventHandler(this.MultiButton_Resize);
            this.ResumeLayout(false);

        }

        #endregion

        private GImageList gImageList1;
    }
}
