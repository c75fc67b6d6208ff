/*
 * Shows one label with the text displayed before setup runs, plus the navigation buttons inherited
 * from ChildBase. CommitLabel1 stores the text with the project name filled in, and OnLoad copies
 * it to the label. Call CommitLabel1 before the screen is shown, because a later call does not
 * update a label that is already displayed.
 */
using System;
using System.Windows.Forms;
using InstallerBase;
/// <summary>
/// commitscreen shows the text displayed before the setup is carried out.
/// </summary>
namespace TieSetup
{
    public class CommitScreen : ChildBase
    {
        private string commitlabeltext;
        private string appPath;
        private Label lblcommit;

        public string AppPath
        {
            get
            {
                return appPath;
            }

            set
            {
                appPath = value;
            }
        }

        public CommitScreen(bool cancelISVisible, bool nextISVisible, bool backISVisible, string projectname, screentype sctype, string screenname, string apppath)
            : base(cancelISVisible, nextISVisible, backISVisible, projectname, sctype, screenname)
        {
            InitializeComponent();
            ScreenType = sctype;
            AppPath = apppath;
        }

        private void InitializeComponent()
        {
            this.lblcommit = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblcommit
            // 
            this.lblcommit.Location = new System.Drawing.Point(38, 47);
            this.lblcommit.Name = "lblcommit";
            this.lblcommit.Size = new System.Drawing.Size(363, 114);
            this.lblcommit.TabIndex = 1;
            this.lblcommit.Text = "";
            // 
            // CommitScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 15F);
            this.ClientSize = new System.Drawing.Size(460, 280);
            this.Controls.Add(this.lblcommit);
            this.Name = "CommitScreen";
            this.Controls.SetChildIndex(this.lblcommit, 0);
            this.ResumeLayout(false);

        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // base.OnLoad runs first, which raises Load so that ChildBase_Load sets the buttons
            // before the label text is applied.
            lblcommit.Text = commitlabeltext;
        } 

        public void CommitLabel1(string value)
        {
            // ProjectName is read at call time. For example, "Install [projectname]" with
            // ProjectName "Tie" becomes "Install Tie". A null ProjectName removes the placeholder,
            // and a null value throws.
            commitlabeltext = value.Replace("[projectname]", ProjectName);
        }
    }
}
