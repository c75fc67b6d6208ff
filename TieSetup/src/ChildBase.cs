/*
 * Builds a borderless wizard-style screen with a bottom panel that holds Back, Cancel and Next
 * buttons. Each button click raises the matching event, with the screen as sender and null event
 * args, so a hosting form can drive navigation. Button visibility comes from flags given to the
 * second constructor, and it is applied only when the form loads. Subclasses add their own
 * controls, can override the click handlers to block navigation, and can override Parameters to
 * take extra input.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System;
using InstallerBase;
/// <summary>
/// ChildBase is the base class of all the children screens of the project.
/// </summary>
namespace TieSetup
{
    public class ChildBase : Form
    {
        /// <summary>
        /// Delegate to handle the close button click in the child screen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void CancelEvent(object sender, EventArgs e);
        /// <summary>
        /// Handlers get null EventArgs from btnCancel_Click, so they must not read e; the same
        /// holds for Next and Back.
        /// </summary>
        public event CancelEvent Cancel;
        /// <summary>
        ///  Delegate to handle the next button click in the child screen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void NextEvent(object sender, EventArgs e);
        public event NextEvent Next;
        /// <summary>
        /// Delegate to handle the back button click in the child screen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void BackEvent(object sender, EventArgs e);
        public event BackEvent Back;

        /// <summary>
        /// These three flags default to false, so a screen built with the parameterless constructor
        /// shows no buttons once Load runs.
        /// </summary>
        private bool cancelIsVisible;
        private bool nextisVisible;
        private bool backisvisible;

        private Button btnBack;
        private Button btnCancel;
        private Button btnNext;
        private Panel panel1;
        private string imagepath = "";
        private string filename = "";
        private string projectname;
        private screentype screentype;
        private string screenname;
        private string fileid = "";
        private string projectid;
        private object[] intern;

        public string ProjectName
        {
            get { return projectname; }
            set { projectname = value; }
        }

        public screentype ScreenType
        {
            get { return screentype; }
            set { screentype = value; }
        }

        public string ScreenName
        {
            get { return screenname; }
            set { screenname = value; }
        }

        public string ProjectID
        {
            get { return projectid; }
            set { projectid = value; }
        }

        public object[] Intern
        {
            get
            {
                return intern;
            }

            set
            {
                intern = value;
            }
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Any exception from building the controls is shown in a message box and swallowed, so the
        /// instance is still returned.
        /// </summary>
        public ChildBase()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The visibility flags are only stored here; ChildBase_Load copies them onto the buttons
        /// when the form loads.
        /// </summary>
        public ChildBase(bool cancelISVisible, bool nextISVisible, bool backISVisible, string projectname, screentype screenType, string screenName)
        {
            try
            {
                InitializeComponent();
                cancelIsVisible = cancelISVisible;
                nextisVisible = nextISVisible;
                backisvisible = backISVisible;
                ProjectName = projectname;
                ScreenType = screenType;
                ScreenName = screenName;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void ChildBase_Load(object sender, EventArgs e)
        {
            try
            {
                btnBack.Visible = backisvisible;
                btnCancel.Visible = cancelIsVisible;
                btnNext.Visible = nextisVisible;
                // The parent's caption changes only for an MDI child whose project name is set;
                // otherwise the parent keeps its caption.
                if ((ProjectName != null) && (MdiParent != null))
                    MdiParent.Text = ProjectName;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Virtual so a subclass can check the screen before raising Back; LicenceScreen overrides
        /// the Next handler in this way.
        /// </summary>
        public virtual void btnBack_Click(object sender, EventArgs e)
        {
            if (Back != null)
                Back(this, null);
        }

        public virtual void btnNext_Click(object sender, EventArgs e)
        {
            if (Next != null)
            {
                Next(this, null);
            }
        }

        public virtual void btnCancel_Click(object sender, EventArgs e)
        {
            if (Cancel != null)
            {
                Cancel(this, null);
            }
        }

        /// <summary>
        /// This changes Enabled, not Visible, so a button hidden at load stays hidden whatever is
        /// passed here.
        /// </summary>
        internal void BtnNext(bool enabled)
        {
            btnNext.Enabled = enabled;
        }

        internal void BtnBack(bool enabled)
        {
            btnBack.Enabled = enabled;
        }

        internal void BtnCancel(bool enabled)
        {
            btnCancel.Enabled = enabled;
        }

        /// <summary>
        /// Does nothing here; a subclass overrides it to take screen-specific values.
        /// </summary>
        public virtual void Parameters(object[] parameter)
        {

        }

        public void ImagePath(string value)
        {
            imagepath = value;
        }

        public void Filename(string value)
        {
            filename = value;
        }

        public void FileId(string value)
        {
            fileid = value;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panel is docked to the bottom and is 35 high in a 460 by 280 client area; the
        /// 75-wide buttons sit at x 223, 301 and 379, giving Back, Cancel, Next from left to right.
        /// </summary>
        private void InitializeComponent()
        {
            btnBack = new Button();
            btnCancel = new Button();
            btnNext = new Button();
            panel1 = new Panel();
            panel1.SuspendLayout();
            SuspendLayout();

            btnBack.Location = new System.Drawing.Point(223, 5);
            btnBack.Name = "btnBack";
            btnBack.Size = new System.Drawing.Size(75, 23);
            btnBack.TabIndex = 0;
            btnBack.Text = "< Back";
            btnBack.UseVisualStyleBackColor = true;
            btnBack.Click += new EventHandler(this.btnBack_Click);
        
            btnCancel.Location = new System.Drawing.Point(301, 5);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(75, 23);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(this.btnCancel_Click);
            
            btnNext.Location = new System.Drawing.Point(379, 5);
            btnNext.Name = "btnNext";
            btnNext.Size = new System.Drawing.Size(75, 23);
            btnNext.TabIndex = 2;
            btnNext.Text = "Next >";
            btnNext.UseVisualStyleBackColor = true;
            btnNext.Click += new EventHandler(this.btnNext_Click);

            panel1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            panel1.Controls.Add(btnBack);
            panel1.Controls.Add(btnNext);
            panel1.Controls.Add(btnCancel);
            panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            panel1.Location = new System.Drawing.Point(0, 245);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(460, 35);
            panel1.TabIndex = 3;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 15F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(460, 280);
            Controls.Add(panel1);
            Font = new System.Drawing.Font("Arial Narrow", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Name = "ChildBase";
            Text = "ChildBase";
            Load += new EventHandler(ChildBase_Load);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
