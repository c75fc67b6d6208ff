 namespace GraphicControls
{
    partial class SliderH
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SliderH));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.gImageList1 = new GraphicControls.GImageList();
            this.gImageList2 = new GraphicControls.GImageList();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Location = new System.Drawing.Point(152, 13);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(36, 36);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // timer1
            // 
            this.timer1.Interval = 200;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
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
            // gImageList2
            // 
            this.gImageList2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gImageList2.ImagePreView = GraphicControls.GImageList.Previewsize.size16x16;
            this.gImageList2.Images = ((System.Collections.Generic.List<string>)(resources.GetObject("gImageList2.Images")));
            this.gImageList2.Location = new System.Drawing.Point(0, 0);
            this.gImageList2.Name = "GImageList";
            this.gImageList2.Size = new System.Drawing.Size(103, 33);
            this.gImageList2.TabIndex = 0;
            // 
            // SliderH
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.pictureBox1);
            this.DoubleBuffered = true;
            this.Name = "SliderHSmall";
            this.Size = new System.Drawing.Size(337, 63);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SliderH_Paint);
            this.Resize += new System.EventHandler(this.SliderH_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Timer timer1;
        private GImageList gImageList1;
        private GImageList gImageList2;
    }
}
