/*
 * A control that draws a text string inside an inner rectangle over a stretched background image.
 * The rectangle is given as fractions of the control's width and height. Its four pixel bounds are
 * recomputed from those fractions on construction, on Resize and whenever a fraction changes.
 * Paint draws the text inside them and then raises MonitorPaint, so subscribers can draw on top.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace GraphicControls
{
    [ToolboxBitmap(typeof(System.Windows.Forms.PictureBox))]
    public class Monitor :UserControl 
	{
        /// <summary>
        /// x and y are the right and bottom bounds in pixels, and x1 and y1 the left and top;
        /// Monitor_Paint draws into a box at x1, y1 sized x - x1 by y - y1.
        /// </summary>
        private int x = 0;
        private int y = 0;
        private int x1 = 0;
        private int y1 = 0;
        /// <summary>
        /// With the default 280 by 126 size, these fractions give left 42, right 238, top 18 (126 ×
        /// 0.15 = 18.9, cut to 18) and bottom 107, so the text box is 196 by 89 pixels.
        /// </summary>
        private double limitTopOfSize = 0.15;
        private double limitBottomOfSize = 0.85;
        private double limitLeftOfSize = 0.15;
        private double limitRightOfSize = 0.85;
        private string tvalue = "Test 0003 on DEVICE #B23U890";
        /// <summary>
        /// Built from textcolor and rebuilt by TextColor; this control owns it and disposes it in
        /// Dispose.
        /// </summary>
        private Brush textbrush;
        private Color textcolor = Color.LightGreen;
        private Font textFont = new Font("System", 8.25f);
        private System.ComponentModel.IContainer components = null;
		public event MonitorPaintEvent MonitorPaint;

        public delegate void MonitorPaintEvent(object sender, Graphics e);

        public Monitor()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the 280 by 126 size set there is already in
            // place.
            x = (int)(this.Width * limitRightOfSize);
            y = (int)(this.Height * limitBottomOfSize);
            x1 = (int)(this.Width * limitLeftOfSize);
            y1 = (int)(this.Height * limitTopOfSize);
            textbrush = new SolidBrush(textcolor);
        }

        private void Monitor_Paint(object sender, PaintEventArgs e)
        {
            // The text wraps within the rectangle and is clipped to it.
            e.Graphics.DrawString(tvalue, textFont, textbrush,
              new RectangleF(x1, y1, x - x1, y - y1));
			if (MonitorPaint != null) MonitorPaint(this, e.Graphics);
        }
        private void Monitor_Resize(object sender, EventArgs e)
        {
            // The int casts truncate, so a bound can fall up to one pixel short of the exact
            // product.
            x = (int)(this.Width * limitRightOfSize);
            y = (int)(this.Height * limitBottomOfSize);
            x1 = (int)(this.Width * limitLeftOfSize);
            y1 = (int)(this.Height * limitTopOfSize);
        }
		
        [CategoryAttribute("Layout")]
        public double LimitRightOfSize
        {
            get { return limitRightOfSize; }
            // Fractions are stored as given, with no range check and no check that left stays
            // below right; the bounds are recomputed at once and a repaint is queued.
            set { limitRightOfSize = value; Monitor_Resize(this, null); this.Invalidate(); }
        }
        [CategoryAttribute("Layout")]
        public double LimitBottomOfSize
        {
            get { return limitBottomOfSize; }
            set { limitBottomOfSize = value; Monitor_Resize(this, null); this.Invalidate(); }
        }
        [CategoryAttribute("Layout")]
        public double LimitLeftOfSize
        {
            get { return limitLeftOfSize; }
            set { limitLeftOfSize = value; Monitor_Resize(this, null); this.Invalidate(); }
        }
        [CategoryAttribute("Layout")]
        public double LimitTopOfSize
        {
            get { return limitTopOfSize; }
            set { limitTopOfSize = value; Monitor_Resize(this, null); this.Invalidate(); }
        }
        [CategoryAttribute("Layout")]
        public Color TextColor
        {
            get { return textcolor; }
            // The old brush is disposed before the new one replaces it, so only one brush is ever
            // held.
            set { textcolor = value; textbrush.Dispose(); textbrush = new SolidBrush(textcolor); this.Invalidate(); }
        }
        [CategoryAttribute("Layout")]
        public string MonitorText
        {
            get { return tvalue; }
            set { tvalue = value; this.Invalidate(); }
        }
        [CategoryAttribute("Layout")]
        public Font TextFont
        {
            get { return textFont; }
            // The text is drawn with this font; the control's own Font, set in
            // InitializeComponent, is not used for it.
            set { textFont = value; this.Invalidate(); }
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
            // textbrush is created in the constructor and is always non-null here, so it is
            // disposed whenever disposing is true.
            if (disposing) textbrush.Dispose();
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Monitor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = GraphicControls.Properties.Resources.M11;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Symbol", 8.25F);
            this.Name = "Monitor";
            this.Size = new System.Drawing.Size(280, 126);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Monitor_Paint);
            this.Resize += new System.EventHandler(this.Monitor_Resize);
            this.ResumeLayout(false);

        }
	}
}
