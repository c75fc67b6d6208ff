/*
 * A Windows Forms gauge that draws a scale picture as the control's background and a needle
 * picture in a child PictureBox, turning the needle about its middle. The shared state is
 * actDegree, the needle angle: Value converts to and from it through ValueToDegree and
 * DegreeToValue. A left-button drag starts a 200 ms timer, and each tick compares the mouse with
 * its last position, then calls AddDegree or SubDegree. Every redraw rotates btnImage, the
 * unrotated needle, so rotations never stack. Pictures come from built-in lists chosen by
 * NeedleType and ScaleType, or from caller-supplied lists when custom images are enabled and
 * usable.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace GraphicControls
{ //&----------------------------------------------
 [ToolboxBitmap(typeof(PictureBox))] // View the controls as ToolBox bitmaps
 public class BigGaugeCrtl : UserControl // Define a gauge control class (derived from UserControl)
 {//=====================================================================================
  #region Constuctoe
  //.....................................................................................
  public BigGaugeCrtl() //Constructor
      {
            // This has to come first, because the image lists, the timer and pictureBox1 are all
            // created inside InitializeComponent.
            InitializeComponent(); //Initialize the user control

            ImageCenter = new Point(Location.X + Width, Location.Y + Height); //Calculate center of image for rotation (pivot point is the center of the image: you cannot set the pivot point)

            BackColor = Color.Transparent;
            pictureBox1.BackColor = Color.Transparent;

            // At this point usecustomimages still holds its initial false, so the built-in lists
            // are indexed by the enum defaults needle1 and color1, both 0.
            if ( UseCustomImages == false )
            {
             BackgroundImage = new Bitmap(imageList2.Images[(int)ScaleType]); //default
             pictureBox1.BackgroundImage = new Bitmap(imageList1.Images[(int)NeedleType]); //default
            }
            else
            {
             if ( CustomImagesUsable() )
             {
             BackgroundImage = new Bitmap(imageList4.Images[scalaindex]);
             pictureBox1.BackgroundImage = new Bitmap(imageList3.Images[needleindex]);
             }
            }
            // btnImage is assigned here and otherwise only by the Value setter when it is null, so
            // needle pictures set later through other properties are not what drags or Value
            // rotate from.
            btnImage = (Bitmap)pictureBox1.BackgroundImage; //Get the base image to rotate from when a new value comes in (to avoid image degradation) 
            // The start angle of 218 degrees is the one DegreeToValue maps to 0, so a new gauge
            // reads Value 0.
            pictureBox1.BackgroundImage = RotateImageByAngle(pictureBox1.BackgroundImage, actDegree);
  }
    #endregion
    //_________________________________________________________________________________________________
    private Bitmap btnImage ;
    private Point ImageCenter;
    /// <summary>
    /// This is the needle angle in degrees, kept between 0 and 359. The value 218 is the angle that
    /// DegreeToValue maps to 0.
    /// </summary>
    private int actDegree = 218;  //Current gauge value in degrees (above start value of gauge)
    /// <summary>
    /// moving is true from a left-button press on the needle until its release, which is the same
    /// span in which timer1 runs.
    /// </summary>
    private bool moving = false;
    private Point MStart;





            #region Events;
            //.....................................................................................
    public event BigGaugeValueRChanged BigGaugeValueChanged;
    /// <summary>
    /// The int passed is actDegree in degrees, not the number that Value returns.
    /// </summary>
    public delegate void BigGaugeValueRChanged(object sender, int e);

    public event BigGaugePaintEvent BigGaugePaint;
    /// <summary>
    /// Subscribers get the control's Graphics during its own Paint, so they can draw over the scale
    /// background.
    /// </summary>
    public delegate void BigGaugePaintEvent(object sender, Graphics e);
    #endregion
    //===============================================================================

    #region Handlers
    private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
  {
            if ( e.Button != MouseButtons.Left ) return;
            moving = true;
            // Control.MousePosition is in screen coordinates, so drag offsets are screen pixels
            // and do not depend on where the control sits.
            MStart = new Point(Control.MousePosition.X, Control.MousePosition.Y);
            timer1.Start();
  }
    //...................................................................
    private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
  {
            if ( !moving ) return;
            // A release with no matching left press finds moving false and does nothing, leaving
            // the timer state untouched.
            timer1.Stop();
            moving = false;

  }
    //...................................................................
    private void timer1_Tick(object sender, EventArgs e)
  {
            // Example: the mouse moved from (100,100) to (105,103) since the last tick, so x is 5
            // and y is 3.
            int x = Control.MousePosition.X - MStart.X; 
            int y = Control.MousePosition.Y - MStart.Y; 
            MStart = Control.MousePosition;

            // The drag direction decides the step. Movement that agrees with the needle's quadrant
            // adds degrees and opposing movement subtracts them. The offset is measured from
            // MStart, the mouse position of the last 200 ms tick, so the needle turns only while
            // the mouse moves.
            if ( ( actDegree <= 90 ) && ( x > 0 ) && ( y > 0 ) ) AddDegree(x ,y);
            if ( ( actDegree < 180 ) && ( actDegree >= 90 ) && ( x < 0 ) && ( y > 0 ) ) AddDegree(x, y);
            if ( ( actDegree >= 180 ) && ( x < 0 ) && ( y < 0 ) ) AddDegree(x, y);
            if ( ( actDegree >= 270 ) && ( x > 0 ) && ( y < 0 ) ) AddDegree(x, y);

            if ( ( actDegree > 0 ) && ( actDegree <= 90 ) && ( x < 0 ) && ( y < 0 ) ) SubDegree(x, y);
            if ( ( actDegree > 90 ) && ( actDegree <= 180 ) && ( x > 0 ) && ( y < 0 ) ) SubDegree(x, y);
            if ( ( actDegree > 180 ) && ( actDegree <= 270 ) && ( x > 0 ) && ( y > 0 ) ) SubDegree(x, y);
            if ( ( actDegree > 270 ) && ( actDegree <= 359 ) && ( x < 0 ) && ( y > 0 ) ) SubDegree(x, y);
  }
  #endregion
  #region Methods
  //................................................................... 
        private void SubDegree(int x, int y)
  {
   // At most one block below can match, because a subtraction only lowers the angle toward blocks
   // already tested, and each block is clamped to its quadrant's lower edge. Example: 200 with
   // x=15 and y=4 gives 185. The first block needs an angle above 0, so 0 is the floor.
   int d = 0;
   int lastValue = actDegree;
            if ((actDegree > 0) && (actDegree <= 90) && (x < 0) && (y < 0))
            {
                d = Math.Abs(y);
      actDegree = actDegree - d;
      if ( !(actDegree >= 0) ) actDegree = 0;
            }
            if ((actDegree > 90) && (actDegree <= 180) && (x > 0) && (y < 0))
            {
                d = Math.Abs(x);
                actDegree = actDegree - d;
                if (!(actDegree >= 90)) actDegree = 90;
            }
            if ((actDegree > 180) && (actDegree <= 270) && (x > 0) && (y > 0))
            {
                d = Math.Abs(x);
                actDegree = actDegree - d;
                if (!(actDegree >= 180)) actDegree = 180;
            }
            if ((actDegree > 270) && (actDegree <= 359) && (x < 0) && (y > 0))
            {
                d = Math.Abs(y);
                actDegree = actDegree - d;
                if (!(actDegree >= 270)) actDegree = 270;
            }
            // The needle is redrawn only when the angle actually fell. The event on the next line
            // is raised on every call, even when nothing changed.
            if (!(actDegree >= lastValue))
            {
                pictureBox1.BackgroundImage = btnImage;
                pictureBox1.BackgroundImage = RotateImageByAngle(pictureBox1.BackgroundImage, actDegree); //Use base image for rotation
            }
            if ( BigGaugeValueChanged != null ) BigGaugeValueChanged(this, actDegree);
  }
    //...................................................................
        private void AddDegree(int x, int y) //all new values are added to the existing value (positive)
  {
            int d = 0;
            int lastValue = actDegree;

            // Example: 80 with x=5 and y=10 gives 95, which is capped at 90. The next block then
            // adds y, for a final 100.
            if (actDegree < 90)
            {
            // d here is the sum of both offsets. A value that crosses 90 in this block goes on in
            // the quadrant block below, which adds y alone.
            d = x + y;
            actDegree = actDegree + d;
            if (!(actDegree <= 90)) actDegree = 90;
            }

            if ((actDegree < 180) && (actDegree >= 90))
            {
            d = y;
            actDegree = actDegree + d;
            if (!(actDegree <= 180)) actDegree = 180;
            }

            // Here the step is the sum of both magnitudes, capped at 270. Example: 250 with x=-8
            // and y=-6 gives 264.
            if ((actDegree >= 180) && (actDegree < 270) && (x < 0) && (y < 0)){
                d = d + Math.Abs(x) + Math.Abs(y);
                actDegree = actDegree + d;
                if (!(actDegree <= 270)) actDegree = 270;
            }
            if ((actDegree >= 270) && (x > 0) && (y < 0)){
      
                d = d + Math.Abs(y);
                actDegree = actDegree + d;
                // 359 is the ceiling because ValueToDegree and DegreeToValue only cover 0 to 359
                // degrees.
                if (!(actDegree <= 359))
                    actDegree = 359;

            }

                // The needle is rotated again from btnImage only when the angle grew. Rotating a
                // picture that was already rotated would make it lose quality step by step. As in
                // SubDegree, BigGaugeValueChanged is raised with the raw angle.
                if (!(actDegree <= lastValue)) {
                    pictureBox1.BackgroundImage = btnImage;
                    pictureBox1.BackgroundImage = RotateImageByAngle(pictureBox1.BackgroundImage, actDegree); //Use base image for rotation
                }
                if ( BigGaugeValueChanged != null ) BigGaugeValueChanged(this, actDegree);
  }
  #endregion
  #region Properties


    /// <summary>
    /// The getter casts to Bitmap, so an Image of another type in the PictureBox makes it throw. A
    /// needle set here is not kept as btnImage.
    /// </summary>
    public Bitmap NeedleImage
    {
        get { return (Bitmap)pictureBox1.BackgroundImage; }
        set { pictureBox1.BackgroundImage = value; }
    }   
    public Bitmap ScaleImage
    {
        get { return (Bitmap)BackgroundImage; }
        set { BackgroundImage = value; }
    }     
 
    private tNeedleType needletype = tNeedleType.needle1;
    [System.ComponentModel.Category("Layout")] 
    public tNeedleType NeedleType
    {
        get { return needletype; }
        set {
          needletype = value;
          // Both pictures are reloaded unrotated from the built-in lists, so the needle shows
          // without the actDegree turn until the next drag or Value set.
          pictureBox1.BackgroundImage = new Bitmap(imageList1.Images[(int)needletype]);
            BackgroundImage = new Bitmap(imageList2.Images[(int)scaletype]);
        }
    }
    private tScaleType scaletype = tScaleType.color1;
    [System.ComponentModel.Category("Layout")]
    public tScaleType ScaleType
    {
        get { return scaletype; }
        set
        {
            scaletype = value;
            // tScaleType values index imageList2 positions 0 to 7, as named in
            // InitializeComponent.
            BackgroundImage = new Bitmap(imageList2.Images[(int)scaletype]);
            pictureBox1.BackgroundImage = new Bitmap(imageList1.Images[(int)needletype]);
        }
    }

    int maxvalue = 300;
    [System.ComponentModel.Category("Layout")]
    public int MaxValue
    {
        get { return maxvalue; }
        // MaxValue and MinValue are checked only by the Value setter. With the defaults, values
        // from 301 up to 359 are refused even though the angle conversion accepts them.
        set { maxvalue = value; }
    }
    int minvalue = 0;
    [System.ComponentModel.Category("Layout")]
    public int MinValue
    {
        get { return minvalue; }
        set { minvalue = value; }
    }

    private bool usecustomimages = false;
    [System.ComponentModel.Category("Layout")]
    public bool UseCustomImages
    {
        get { return usecustomimages; }
        set { usecustomimages = value; }
    }

    private int needleindex = 0;
    public int IndexNeedleImage
    {
        get { return needleindex; }
        set {
            // The custom needle is shown unrotated and does not replace btnImage.
            needleindex = value;
            // CustomImagesUsable also requires UseCustomImages, so if that is off, the index is
            // stored but the needle does not change.
            if ( CustomImagesUsable() ) pictureBox1.BackgroundImage = imageList3.Images[needleindex];
        }
    }    
    
    private int scalaindex = 0;
    public int IndexScalaImage
    {
        get { return scalaindex; }
        set
        {
            scalaindex = value;
            // This behaves like IndexNeedleImage. The index is always stored, but the scale only
            // changes when CustomImagesUsable passes.
            if ( CustomImagesUsable() ) BackgroundImage = imageList4.Images[scalaindex];
        }
    }


    /// <summary>
    /// InitializeComponent adds no images to imageList3 or imageList4. CustomImagesUsable therefore
    /// fails until lists with images are supplied here or filled.
    /// </summary>
    public ImageList NeedleImages
    {
        get { return imageList3; }
        set { imageList3 = value; }
    }

    public ImageList ScalaImages
    {
        get { return imageList4; }
        set { imageList4 = value; }
    }


    //......................................................................
    public int Value
  {
        // Example: an angle of 318 degrees reads as 100, and 58 degrees reads as 200.
        get { return DegreeToValue(actDegree); }
        set
        {
            // Values outside MinValue to MaxValue are ignored silently, leaving the needle where
            // it was.
            if ( value < minvalue || value > maxvalue ) return;
            // If btnImage is set, it is restored first so the rotation starts from the unrotated
            // needle. If it is null, the current picture becomes the base.
            if (btnImage != null) pictureBox1.BackgroundImage = btnImage; else btnImage = (Bitmap)pictureBox1.BackgroundImage;
            actDegree = ValueToDegree(value);
            pictureBox1.BackgroundImage = RotateImageByAngle(pictureBox1.BackgroundImage, actDegree);
        }
  }
    #endregion
  #region Memebers
    //.........................................................................
    private static Bitmap RotateImageByAngle(Image oldBitmap, float angle)
        {
            // The new bitmap has the same size as the source, so corners turned past its edges are
            // clipped.
            Bitmap newBitmap = new Bitmap(oldBitmap.Width, oldBitmap.Height);

            Graphics g = Graphics.FromImage(newBitmap);
            // Moving the origin to the middle, rotating, and moving it back makes the image turn
            // about its middle. In GDI+ a positive angle turns clockwise on screen.
            g.TranslateTransform((float)oldBitmap.Width / 2, (float)oldBitmap.Height / 2);
            g.RotateTransform(angle);
            g.TranslateTransform(-(float)oldBitmap.Width / 2, -(float)oldBitmap.Height / 2);
            g.DrawImage(oldBitmap, new Point(0, 0));
            g.Dispose();

            return newBitmap;
        }

  private void pictureBox1_Resize(object sender, EventArgs e) //Recalculate center!
        {
            ImageCenter = new Point(Location.X + Width, Location.Y + Height); //Calculate center of image for rotation (pivot point is the center of the image: you cannot set the pivot point)
        }
        //.........................................................................
        public static Bitmap RotateImage(Image image, PointF offset, float angle) /*To know wich point of plate is rotating*/
  {
            // Unlike RotateImageByAngle, the pivot here is the caller's offset, and the source
            // resolution is copied onto the result.
            if (image == null) throw new ArgumentNullException("image");
	    Bitmap rotatedImage = new Bitmap(image.Width, image.Height);
	    rotatedImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

            Graphics gfx = Graphics.FromImage(rotatedImage);
            gfx.TranslateTransform(offset.X, offset.Y);
            gfx.RotateTransform(angle);
            gfx.TranslateTransform(-offset.X, -offset.Y);
            gfx.DrawImage(image, new PointF(0,0));
            gfx.Dispose();
            return rotatedImage;
  }
  //.................................................................
        private void BigGaugeCrtl_Paint(object sender, PaintEventArgs e)
  {
            // The event is raised only when it has subscribers, so with none the Paint handler
            // does nothing.
            if ( BigGaugePaint != null )
    BigGaugePaint(this, e.Graphics);
  }
  //.................................................................
        private void BigGaugeCrtl_Resize(object sender, EventArgs e) //Recalculate center!
  {
            // This uses the same formula as the constructor: the control's Location plus its Width
            // and Height.
            ImageCenter = new Point(Location.X + Width, Location.Y + Height); //Calculate center of image for rotation (pivot point is the center of the image: you cannot set the pivot point)
  }
    //................................................................
        private int DegreeToValue(int value)
    {
            // Angles from 218 to 359 give 0 to 141, and angles from 0 to 217 give 142 to 359.
            // Example: 58 degrees gives 200.
            if (value >= 218) return value - 218;
            if (value < 218) return value + 142;
            return 0;
    }

    //..................................................................
        private int ValueToDegree(int value) //value in degree from value in numeric 
    {
            // This inverts DegreeToValue across the wrap at 218 degrees, so 141 gives 359 and 142
            // gives 0. Anything from 359 up, or below 0, returns 0.
            if ((value >= 0) && (value <= 141)) return 218 + value;
            // Example: 300 gives 158 degrees.
            if ((value >= 142) && (value < 359)) return value - 142;
            return 0;
    }
    //..................................................................
        private bool CustomImagesUsable()
    {
            // Both custom lists must hold images even when only one custom picture is being set.
            if ((imageList3.Images.Count == 0) || (imageList4.Images.Count == 0)) return false;
            if (scalaindex > imageList4.Images.Count - 1) return false;
            if (needleindex > imageList3.Images.Count - 1) return false;
            // This is checked last, so an enabled flag alone is not enough; both indexes must also
            // lie within their lists.
            if (!usecustomimages) return false;
            return true;
    }

    #endregion
  #region Generated Code
        
        protected override void Dispose(bool disposing)
        {
            // The components container holds timer1 and the four image lists, which were created
            // with it. pictureBox1 is disposed with Controls by the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    //....................................................................
    private void InitializeComponent()
      {
          this.components = new System.ComponentModel.Container();
          System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BigGaugeCrtl));
          this.timer1 = new System.Windows.Forms.Timer(this.components);
          this.imageList1 = new System.Windows.Forms.ImageList(this.components);
          this.imageList2 = new System.Windows.Forms.ImageList(this.components);
          this.pictureBox1 = new System.Windows.Forms.PictureBox();
          this.imageList3 = new System.Windows.Forms.ImageList(this.components);
          this.imageList4 = new System.Windows.Forms.ImageList(this.components);
          ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
          this.SuspendLayout();
          // 
          // timer1
          // 
          this.timer1.Interval = 200;
          this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
          // 
          // imageList1
          // 
          this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
          this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
          this.imageList1.Images.SetKeyName(0, "n1.png");
          this.imageList1.Images.SetKeyName(1, "n8.png");
          this.imageList1.Images.SetKeyName(2, "n2.png");
          this.imageList1.Images.SetKeyName(3, "n3.png");
          this.imageList1.Images.SetKeyName(4, "n5.png");
          this.imageList1.Images.SetKeyName(5, "n8.png");
          this.imageList1.Images.SetKeyName(6, "n9.png");
          // 
          // imageList2
          // 
          this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
          this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
          this.imageList2.Images.SetKeyName(0, "Gaugeb1.png");
          this.imageList2.Images.SetKeyName(1, "gblack.png");
          this.imageList2.Images.SetKeyName(2, "color2.png");
          this.imageList2.Images.SetKeyName(3, "graysimple.png");
          this.imageList2.Images.SetKeyName(4, "blackhalf.png");
          this.imageList2.Images.SetKeyName(5, "transparent.png");
          this.imageList2.Images.SetKeyName(6, "silverBlank.png");
          this.imageList2.Images.SetKeyName(7, "plain2.png");
          // 
          // pictureBox1
          // 
          this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
          this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
          this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
          this.pictureBox1.Location = new System.Drawing.Point(10, 10);
          this.pictureBox1.Margin = new System.Windows.Forms.Padding(5);
          this.pictureBox1.Name = "pictureBox1";
          this.pictureBox1.Size = new System.Drawing.Size(180, 180);
          this.pictureBox1.TabIndex = 0;
          this.pictureBox1.TabStop = false;
          this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
          this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
          this.pictureBox1.Resize += new System.EventHandler(this.pictureBox1_Resize);
          // 
          // imageList3
          // 
          this.imageList3.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
          this.imageList3.ImageSize = new System.Drawing.Size(16, 16);
          this.imageList3.TransparentColor = System.Drawing.Color.Transparent;
          // 
          // imageList4
          // 
          this.imageList4.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
          this.imageList4.ImageSize = new System.Drawing.Size(16, 16);
          this.imageList4.TransparentColor = System.Drawing.Color.Transparent;
          // 
          // BigGaugeCrtl
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
          this.Controls.Add(this.pictureBox1);
          this.DoubleBuffered = true;
          this.Name = "BigGaugeCrtl";
          this.Size = new System.Drawing.Size(200, 200);
          this.Paint += new System.Windows.Forms.PaintEventHandler(this.BigGaugeCrtl_Paint);
          this.Resize += new System.EventHandler(this.BigGaugeCrtl_Resize);
          ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
          this.ResumeLayout(false);

    }
    #endregion
  #region Datatypes


    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.PictureBox pictureBox1;
    /// <summary>
    /// The interval is 200 ms, and the timer runs only during a left-button drag.
    /// </summary>
    private System.Windows.Forms.Timer timer1;
    /// <summary>
    /// These are the built-in needle pictures, indexed by tNeedleType.
    /// </summary>
    private System.Windows.Forms.ImageList imageList1;
    /// <summary>
    /// These are the built-in scale pictures, indexed by tScaleType.
    /// </summary>
    private System.Windows.Forms.ImageList imageList2;
    /// <summary>
    /// These are the custom needle pictures, indexed by IndexNeedleImage and exposed as
    /// NeedleImages.
    /// </summary>
    private System.Windows.Forms.ImageList imageList3;
    /// <summary>
    /// These are the custom scale pictures, indexed by IndexScalaImage and exposed as ScalaImages.
    /// </summary>
    private System.Windows.Forms.ImageList imageList4;

        #region Datatypes
    //...................................................................
    //...................................................................
    //...................................................................
        public enum tNeedleType
    {
            /// <summary>
            /// Each value is used as a position in imageList1, so the order here must match that
            /// list.
            /// </summary>
            needle1 = 0,
            needle2 = 1,
            needle3 = 2,
            needle4 = 3,
            needle5 = 4,
            needle6 = 5,
            needle7 = 6,
    }

    public enum tScaleType
    {
            /// <summary>
            /// Each value is used as a position in imageList2, so the order here must match that
            /// list.
            /// </summary>
            color1 = 0,
            black1 = 1,
            gray = 2,
            graysinple = 3,
            blackhalf = 4,
            transparent = 5,
            silverBlank = 6,
            silverWhite = 7,
    }
    //...................................................................
    //...................................................................
        #endregion
  #endregion

 }//==========================================================================================
}
