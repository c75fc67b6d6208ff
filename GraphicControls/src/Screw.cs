/*
 * Draws a screw: a 96 by 96 user control with a transparent back. Its background is an image taken
 * by index from its own GImageList and stretched to the control; InitializeComponent fills that
 * list from the control's resources. Setting ImageIndex and loading the control each copy the list
 * image into a new Bitmap for BackgroundImage. Each paint pass raises FramePaint with its
 * Graphics, so an owner can draw on top.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace GraphicControls
{ //&----------------------------------------------
 /// <summary>
 /// The toolbox shows the PictureBox icon for this control.
 /// </summary>
 [ToolboxBitmap(typeof(PictureBox))]
 public class Screw : UserControl
 {//===========================================================================================
  #region Constructor
  //...................................................................
  //...................................................................
  public Screw()
      {
            // Builds gImageList1, which the ImageIndex setter and OnLoad read, so it must run
            // before either of them.
            InitializeComponent();
  }
  #endregion
    //__________________________________________________________________________________________
    //_________________________________________________________________________________________
     private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Starts at 0, so the first image of the list is shown unless ImageIndex is set.
    /// </summary>
    private int imageIndex = 0;
    private GImageList gImageList1;
    #region Event Declarations
    public event FramePaintEvent FramePaint; //Declare the event
    public delegate void FramePaintEvent(object sender, Graphics e);
    #endregion
   
    

    #region Events

    #endregion


    #region Properties
    //-----------------------------------------------------------------
    [System.ComponentModel.Category("Layout")]
    public int ImageIndex
    {
        get { return imageIndex; }
        set { imageIndex = value;
        // A new bitmap is made from the image the list returns. An index with no image in the list
        // fails here.
        this.BackgroundImage = new Bitmap(gImageList1.GetImage(imageIndex)); //menghilangkan background image error
        }
    }
    //-----------------------------------------------------------------
    [System.ComponentModel.Category("Layout")]
    public GImageList Imgelist
    {
        get { return gImageList1; }
        // Replacing the list does not change the background. The new list is used at the next
        // ImageIndex set or load, and a null list makes both of them fail.
        set { gImageList1 = value; }
    }
    #endregion
    #region Methods
    //-----------------------------------------------------------------
    protected override void OnLoad(System.EventArgs e) //Created this one: otherwise background was not drawn in designer
    {
        // Load handlers run here, before the background is set again.
        base.OnLoad(e);
        // The background is set again when loading, because a value assigned only through
        // ImageIndex may not yet be showing in the designer.
        this.BackgroundImage = new Bitmap(gImageList1.GetImage(imageIndex)); //menghilangkan background image error
    }

    //-----------------------------------------------------------------
    //-- Even Handlers ------------------------------------------------
    //-----------------------------------------------------------------
    private void Screw_Paint(object sender, PaintEventArgs e)
    {
        // Handlers receive the Graphics object of this paint pass. It is only valid during the
        // call.
        if (FramePaint != null)  FramePaint(this, e.Graphics);
    }
    #endregion
    #region Generated Code
    //-----------------------------------------------------------------
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    //-----------------------------------------------------------------
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Screw));
        this.gImageList1 = new GImageList();
        this.SuspendLayout();
        // 
        // gImageList1
        // 
        this.gImageList1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        this.gImageList1.ImagePreView = GImageList.Previewsize.size16x16;
        this.gImageList1.Images = ((System.Collections.Generic.List<string>)(resources.GetObject("gImageList1.Images")));
        this.gImageList1.Location = new System.Drawing.Point(0, 0);
        this.gImageList1.Name = "GImageList";
        this.gImageList1.Size = new System.Drawing.Size(103, 33);
        this.gImageList1.TabIndex = 0;
        // 
        // Screw
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.Transparent;
        this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
        this.Name = "Screw";
        this.Size = new System.Drawing.Size(96, 96);
        this.Paint += new System.Windows.Forms.PaintEventHandler(this.Screw_Paint);
        this.ResumeLayout(false);
    }
    #endregion
 }//==========================================================================================
}
