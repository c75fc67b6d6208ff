/*
 * Shows licence text in a rich text box, a prompt label underneath, and Accept and Decline radio
 * buttons. The Next button raises the inherited Next event only while Accept is checked; otherwise
 * it shows a message box. LicenceText and LicencelblText both read and write the same prompt
 * field. Its "[projectname]" placeholder is filled in when the form loads, so the prompt must be
 * set before the screen is shown.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using InstallerBase;
/// <summary>
/// Licensescreen displays the tie's licence agreements and gets user's confirmation to proceed
/// further in the installation.
/// </summary>
namespace TieSetup
{
    public class LicenceScreen : ChildBase
    {
        private Label lbllice;
        private RichTextBox richLicence;
        private RadioButton radiodecline;
        private RadioButton radioaccept;
        private string AppPath;
        private string projectName;
        private string licencetext = "";
        private string lbllicence = "";

        public LicenceScreen(bool cancelISVisible, bool nextISVisible, bool backISVisible, string projectname, screentype sctype, string screenname, string apppath)
            : base(cancelISVisible, nextISVisible, backISVisible, projectname, sctype, screenname)
        {
            InitializeComponent();
            ScreenType = sctype;
            AppPath = apppath;
            projectName = projectname;
        }

        public string Licence
        {
            get
            {
                return licencetext;
            }

            set
            {
                licencetext = value;
                // The box is updated at once so the text shows even after load, and OnLoad writes
                // it again in case it was set before load.
                richLicence.Text = licencetext;
            }
        }

        public string LicenceText
        {
            get
            {
                return lbllicence;
            }

            set
            {
                lbllicence = value;
            }
        }

        private void InitializeComponent()
        {
            this.lbllice = new System.Windows.Forms.Label();
            this.richLicence = new System.Windows.Forms.RichTextBox();
            this.radiodecline = new System.Windows.Forms.RadioButton();
            this.radioaccept = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // lbllice
            // 
            this.lbllice.Location = new System.Drawing.Point(21, 170);
            this.lbllice.Name = "lbllice";
            this.lbllice.Size = new System.Drawing.Size(409, 38);
            this.lbllice.TabIndex = 4;
            // 
            // richLicence
            // 
            this.richLicence.Location = new System.Drawing.Point(21, 24);
            this.richLicence.Name = "richLicence";
            this.richLicence.Size = new System.Drawing.Size(409, 143);
            this.richLicence.TabIndex = 5;
            this.richLicence.Text = "";
            // 
            // radiodecline
            // 
            this.radiodecline.AutoSize = true;
            this.radiodecline.Location = new System.Drawing.Point(291, 211);
            this.radiodecline.Name = "radiodecline";
            this.radiodecline.Size = new System.Drawing.Size(59, 19);
            this.radiodecline.TabIndex = 6;
            this.radiodecline.TabStop = true;
            this.radiodecline.Text = "Decline";
            this.radiodecline.UseVisualStyleBackColor = true;
            this.radiodecline.CheckedChanged += new System.EventHandler(this.radiodecline_CheckedChanged);
            // 
            // radioaccept
            // 
            this.radioaccept.AutoSize = true;
            this.radioaccept.Location = new System.Drawing.Point(374, 211);
            this.radioaccept.Name = "radioaccept";
            this.radioaccept.Size = new System.Drawing.Size(56, 19);
            this.radioaccept.TabIndex = 7;
            this.radioaccept.TabStop = true;
            this.radioaccept.Text = "Accept";
            this.radioaccept.UseVisualStyleBackColor = true;
            this.radioaccept.CheckedChanged += new System.EventHandler(this.radioaccept_CheckedChanged);
            // 
            // LicenceScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 15F);
            this.ClientSize = new System.Drawing.Size(460, 280);
            this.Controls.Add(this.radioaccept);
            this.Controls.Add(this.radiodecline);
            this.Controls.Add(this.richLicence);
            this.Controls.Add(this.lbllice);
            this.Name = "LicenceScreen";
           this.Controls.SetChildIndex(this.lbllice, 0);
            this.Controls.SetChildIndex(this.richLicence, 0);
            this.Controls.SetChildIndex(this.radiodecline, 0);
            this.Controls.SetChildIndex(this.radioaccept, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The prompt field starts as an empty string, so this works when no prompt was set;
            // setting it to null would make this throw.
            lbllice.Text = (lbllicence.Replace("[projectname]", ProjectName));
            richLicence.Text = licencetext;
        }

        public string LicencelblText
        {
            get
            { return lbllicence; }
            set
            { lbllicence = value; }
        }

        /// <summary>
        /// Neither radio button starts checked, so Next stays blocked until the user picks Accept.
        /// </summary>
        public override void btnNext_Click(object sender, EventArgs e)
        {
            if (radioaccept.Checked)
            {
                base.btnNext_Click(sender, e);
            }
            else
            {
                MessageBox.Show("Please accept the licence agreement to continue.");
            }
        }

        private void radiodecline_CheckedChanged(object sender, EventArgs e)
        {
            // This clears Accept whenever both end up checked, so at most one of the two stays
            // selected; the Accept handler does the same in reverse.
            if (radiodecline.Checked && radioaccept.Checked)
                radioaccept.Checked = false;
        }

        private void radioaccept_CheckedChanged(object sender, EventArgs e)
        {
            if (radioaccept.Checked && radiodecline.Checked)
                radiodecline.Checked = false;
        }
    }
}
