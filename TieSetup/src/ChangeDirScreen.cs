/*
 * Installer wizard screen that collects an install folder and shows three lines of host-supplied
 * text. The host calls the ChangeDirLabel methods, which store text with "[projectname]" replaced.
 * OnLoad later copies that stored text into the labels. The Folder property reads and writes the
 * text box, which the Browse button can also fill from a folder dialog.
 */
using System;
using System.Windows.Forms;
using InstallerBase;
using System.Drawing;
/// <summary>
/// Changedirscreen lets user select the folder where application has to be installed.
/// </summary>
namespace TieSetup
{
    /// <summary>
    /// Lets the user pick the install folder and whether the install is for everyone or just the
    /// current user.
    /// </summary>
    class ChangeDirScreen : ChildBase
    {

        private TextBox txtFolder;
        private Label lblFolder;
        private Label lblproceed1, lblproceed2, lblproceed3;
        private RadioButton chkEveryone;
        private RadioButton chkJustme;
        private Button btnBrowseFolder;
        /// <summary>
        /// These start empty, so a label stays blank if its ChangeDirLabel method was not called
        /// before load.
        /// </summary>
        private string proceedlabel1 = "";
        private string proceedlabel2 = "";
        private string proceedlabel3 = "";

        public ChangeDirScreen(bool cancelISVisible, bool nextISVisible, bool backISVisible, string projectname, screentype sctype, string screenname)
            : base(cancelISVisible, nextISVisible, backISVisible, projectname, sctype, screenname)
        {
            InitializeComponent();
            ScreenType = sctype;
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtFolder = new System.Windows.Forms.TextBox();
            this.lblFolder = new System.Windows.Forms.Label();
            this.lblproceed1 = new System.Windows.Forms.Label();
            this.lblproceed2 = new System.Windows.Forms.Label();
            this.lblproceed3 = new System.Windows.Forms.Label();
            this.chkEveryone = new System.Windows.Forms.RadioButton();
            this.chkJustme = new System.Windows.Forms.RadioButton();
            this.btnBrowseFolder = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtFolder
            // 
            this.txtFolder.Location = new System.Drawing.Point(49, 129);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Size = new System.Drawing.Size(312, 20);
            this.txtFolder.TabIndex = 1;
            // 
            // lblFolder
            // 
            this.lblFolder.AutoSize = true;
            this.lblFolder.Location = new System.Drawing.Point(49, 110);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Size = new System.Drawing.Size(37, 15);
            this.lblFolder.TabIndex = 2;
            this.lblFolder.Text = "Folder";
            // 
            // lblproceed1
            // 
            this.lblproceed1.Location = new System.Drawing.Point(46, 23);
            this.lblproceed1.Name = "lblproceed1";
            this.lblproceed1.Size = new System.Drawing.Size(374, 32);
            this.lblproceed1.TabIndex = 3;
            // 
            // lblproceed2
            // 
            this.lblproceed2.Location = new System.Drawing.Point(46, 67);
            this.lblproceed2.Name = "lblproceed2";
            this.lblproceed2.Size = new System.Drawing.Size(374, 32);
            this.lblproceed2.TabIndex = 4;
            // 
            // lblproceed3
            // 
            this.lblproceed3.Location = new System.Drawing.Point(46, 163);
            this.lblproceed3.Name = "lblproceed3";
            this.lblproceed3.Size = new System.Drawing.Size(374, 32);
            this.lblproceed3.TabIndex = 5;
            // 
            // chkEveryone
            // 
            this.chkEveryone.AutoSize = true;
            this.chkEveryone.Location = new System.Drawing.Point(52, 208);
            this.chkEveryone.Name = "chkEveryone";
            this.chkEveryone.Size = new System.Drawing.Size(67, 19);
            this.chkEveryone.TabIndex = 6;
            this.chkEveryone.TabStop = true;
            this.chkEveryone.Text = "Everyone";
            this.chkEveryone.UseVisualStyleBackColor = true;
            // 
            // chkJustme
            // 
            this.chkJustme.AutoSize = true;
            this.chkJustme.Location = new System.Drawing.Point(175, 208);
            this.chkJustme.Name = "chkJustme";
            this.chkJustme.Size = new System.Drawing.Size(61, 19);
            this.chkJustme.TabIndex = 7;
            this.chkJustme.TabStop = true;
            this.chkJustme.Text = "Just me";
            this.chkJustme.UseVisualStyleBackColor = true;
            // 
            // btnBrowseFolder
            // 
            this.btnBrowseFolder.Location = new System.Drawing.Point(368, 128);
            this.btnBrowseFolder.Name = "btnBrowseFolder";
            this.btnBrowseFolder.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseFolder.TabIndex = 8;
            this.btnBrowseFolder.Text = "Browse";
            this.btnBrowseFolder.UseVisualStyleBackColor = true;
            this.btnBrowseFolder.Click += new System.EventHandler(this.btnBrowseFolder_Click);
            // 
            // ChangeDirScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 15F);
            this.ClientSize = new System.Drawing.Size(470, 297);
            this.Controls.Add(this.btnBrowseFolder);
            this.Controls.Add(this.chkJustme);
            this.Controls.Add(this.chkEveryone);
            this.Controls.Add(this.lblproceed3);
            this.Controls.Add(this.lblproceed2);
            this.Controls.Add(this.lblproceed1);
            this.Controls.Add(this.lblFolder);
            this.Controls.Add(this.txtFolder);
            this.Name = "ProceedScreen";
            this.Controls.SetChildIndex(this.txtFolder, 0);
            this.Controls.SetChildIndex(this.lblFolder, 0);
            this.Controls.SetChildIndex(this.lblproceed1, 0);
            this.Controls.SetChildIndex(this.lblproceed2, 0);
            this.Controls.SetChildIndex(this.lblproceed3, 0);
            this.Controls.SetChildIndex(this.chkEveryone, 0);
            this.Controls.SetChildIndex(this.chkJustme, 0);
            this.Controls.SetChildIndex(this.btnBrowseFolder, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Labels are filled only here, so the ChangeDirLabel methods must run before the screen
        /// loads; later calls do not change what is shown.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            lblproceed1.Text = proceedlabel1;
            lblproceed2.Text = proceedlabel2;
            lblproceed3.Text = proceedlabel3;
        }
        #endregion

        /// <summary>
        /// The placeholder takes ProjectName as it is at call time; a null value throws.
        /// </summary>
        public void ChangeDirLabel1 (string value)
        {
            proceedlabel1 = value.Replace("[projectname]", ProjectName);
        }

        /// <summary>
        /// Same placeholder and null rule as ChangeDirLabel1; this text goes in the label between
        /// the first one and the folder box.
        /// </summary>
        public void ChangeDirLabel2 (string value)
        {
            proceedlabel2 = value.Replace("[projectname]", ProjectName);
        }

        /// <summary>
        /// Same rule again, for the label below the folder box and above the Everyone and Just me
        /// choices.
        /// </summary>
        public void ChangeDirLabel3 (string value)
        {
            proceedlabel3 = value.Replace("[projectname]", ProjectName);
        }

        /// <summary>
        /// The install folder: the host sets its default and reads back what the user typed or
        /// browsed to.
        /// </summary>
        public string Folder
        {
            // Returned exactly as typed, with no check, so it may be empty or name a folder that
            // does not exist.
            get { return txtFolder.Text; }
            set { txtFolder.Text = value; }
        }

        private void btnBrowseFolder_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            // Seeding the dialog with the current text opens it there; on Cancel the text box
            // keeps its old value.
            fbd.SelectedPath = txtFolder.Text;
            if (fbd.ShowDialog() == DialogResult.OK)
                txtFolder.Text = fbd.SelectedPath;
        }
    }

}
