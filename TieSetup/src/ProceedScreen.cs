/*
 * Runs the whole install synchronously inside OnLoad, using the data that Parameters stored. It
 * follows Installer's static Action event for progress and detaches from it in a finally block. A
 * failure shows its message and sets cancelled. Afterwards the screen either raises Cancel through
 * the base handler, which MainForm answers with a rollback, or enables Next.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
using InstallerBase;

namespace TieSetup
{
    /// <summary>
    /// Runs the install when it loads and moves its progress bar folder by folder; Next is enabled
    /// when the install ends. A failed install, or Cancel pressed during it, raises Cancel once the
    /// install has stopped.
    /// </summary>
    public class ProceedScreen : ChildBase
    {
        private Label lblproceed1;
        private Label lblproceed2;
        private ProgressBar progressBar1;
        private string proceedlabel1 = "";
        private string proceedlabel2 = "";
        /// <summary>
        /// True only while InstallFiles runs; it makes Cancel wait until the install ends.
        /// </summary>
        private bool installing;
        private bool cancelled;

        private ResXResourceReader rr;
        private Dictionary<string, Dictionary<string, Files>> allFolders;
        private string changedPath;
        private string appPath;
        private Dictionary<string, FilesShortcut> shortcuts;
        private TIEBase tb;

        public ProceedScreen(bool cancelISVisible, bool nextISVisible, bool backISVisible, string projectname, screentype sctype, string screenname)
            : base(cancelISVisible, nextISVisible, backISVisible, projectname, sctype, screenname)
        {
            InitializeComponent();
            ScreenType = sctype;
        }

        public void ProceedText1(string value)
        {
            // Every [projectname] in the text becomes ProjectName, so "Installing [projectname]"
            // gives "Installing GraphicControlsSample". A null text throws.
            proceedlabel1 = value.Replace("[projectname]", ProjectName);
        }

        public void ProceedText2(string value)
        {
            proceedlabel2 = value.Replace("[projectname]", ProjectName);
        }

        /// <summary>
        /// The install's data, in InstallFiles' order: the package reader, the folders, the
        /// chosen folder, the package folder, the shortcuts and the package's TIEBase.
        /// </summary>
        public override void Parameters(object[] parameter)
        {
            rr = (ResXResourceReader)parameter[0];
            allFolders = (Dictionary<string, Dictionary<string, Files>>)parameter[1];
            changedPath = (string)parameter[2];
            appPath = (string)parameter[3];
            shortcuts = (Dictionary<string, FilesShortcut>)parameter[4];
            tb = (TIEBase)parameter[5];
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The texts stored by the setters reach the labels only here.
            lblproceed1.Text = proceedlabel1;
            lblproceed2.Text = proceedlabel2;
            BtnNext(false);
            installing = true;
            // The event is static, so the handler is removed in finally; otherwise it would stay
            // attached after this screen.
            Installer.Action += Installer_Action;
            try
            {
                Installer.InstallFiles(rr, allFolders, changedPath, appPath, ProjectName, shortcuts, tb);
            }
            catch (Exception ex)
            {
                lblproceed2.Text = ex.Message;
                cancelled = true;
            }
            finally
            {
                Installer.Action -= Installer_Action;
                installing = false;
                // The bar ends full after a failure as well.
                progressBar1.Value = progressBar1.Maximum;
            }
            if (cancelled)
                base.btnCancel_Click(this, null);
            else
                BtnNext(true);
        }

        private void Installer_Action(object sender, EventArgs e, int fcount, string action)
        {
            // Maximum is at least 1 and Value is capped at it, so with FolderCount 2 and fcount 3
            // the bar shows 2 of 2. Update repaints at once, because the install holds the UI
            // thread.
            progressBar1.Maximum = Math.Max(1, Installer.FolderCount);
            progressBar1.Value = Math.Min(fcount, progressBar1.Maximum);
            progressBar1.Update();
        }

        public override void btnCancel_Click(object sender, EventArgs e)
        {
            if (installing)
                cancelled = true;
            else
                base.btnCancel_Click(sender, e);
        }

        private void InitializeComponent()
        {
            this.lblproceed1 = new System.Windows.Forms.Label();
            this.lblproceed2 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lblproceed1
            // 
            this.lblproceed1.Location = new System.Drawing.Point(38, 30);
            this.lblproceed1.Name = "lblproceed1";
            this.lblproceed1.Size = new System.Drawing.Size(380, 65);
            this.lblproceed1.TabIndex = 1;
            // 
            // lblproceed2
            // 
            this.lblproceed2.Location = new System.Drawing.Point(38, 110);
            this.lblproceed2.Name = "lblproceed2";
            this.lblproceed2.Size = new System.Drawing.Size(380, 40);
            this.lblproceed2.TabIndex = 2;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(38, 167);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(380, 23);
            this.progressBar1.TabIndex = 3;
            // 
            // ProceedScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 15F);
            this.ClientSize = new System.Drawing.Size(460, 280);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.lblproceed2);
            this.Controls.Add(this.lblproceed1);
            this.Name = "ProceedScreen";
            this.Controls.SetChildIndex(this.lblproceed1, 0);
            this.Controls.SetChildIndex(this.lblproceed2, 0);
            this.Controls.SetChildIndex(this.progressBar1, 0);
            this.ResumeLayout(false);
        }
    }
}
