namespace GraphicControls
{
    partial class MettallPanelSmall
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MettallPanelSmall));
            this.gImageList1 = new GraphicControls.GImageList();
            this.SuspendLayout();
            // 
            // gImageList1
            // 
            this.gImageList1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.gImageList1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gImageList1.ImagePreView = GraphicControls.GImageList.Previewsize.size16x16;
            this.gImageList1.Images = ((System.Collections.Generic.List<string>)(resources.GetObject("gImageList1.Images")));
            this.gImageList1.Location = new System.Drawing.Point(0, 0);
            this.gImageList1.Name = "GImageList";
            this.gImageList1.Size = new System.Drawing.Size(103, 33);
            this.gImageList1.TabIndex = 0;
            // 
            // MettallPanelSmall
            // 
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MettallPanelSmall_Paint);
            this.ResumeLayout(false);

        }

        #endregion

        private GImageList gImageList1;
    }
}
