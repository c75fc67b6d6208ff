/*
 * Shows a welcome text and an additional text, both stored by their setters and copied into the
 * labels when the form loads.
 */
using System;
using System.Windows.Forms;
using InstallerBase;

namespace TieSetup
{
    public partial class WelcomeScreen : ChildBase
    {
        public WelcomeScreen(bool cancelISVisible, bool nextISVisible, bool backISVisible, string projectname, screentype sctype, string screenname)
            : base(cancelISVisible, nextISVisible, backISVisible, projectname, sctype, screenname)
        {
            InitializeComponent();
            ScreenType = sctype;
        }

        private string welcometext = "";
        private string additionaltext = "";

        public void SetWelcomeText(string wt)
        {
            welcometext = wt;
        }
        public void SetAdditionalText(string at)
        {
            additionaltext = at;
        }
      

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            // Only the welcome text gets [projectname] replaced, here at load time, while the
            // additional text is shown as given.
            this.lblWelcome.Text = welcometext.Replace("[projectname]",ProjectName);
            this.lblAdditional.Text = additionaltext;
        }
    }
}
