/*
 * Shows two closing messages whose texts are set through SuccessText1 and SuccessText2, with
 * [projectname] already replaced. OnLoad copies them into the labels, so the setters must run
 * before the form loads.
 */
using System.Windows.Forms;
using InstallerBase;

namespace TieSetup
{
    public partial class SucessScreen : ChildBase
    {
        public SucessScreen(bool cancelISVisible, bool nextISVisible, bool backISVisible, string projectname, screentype sctype, string screenname, string apppath)
            : base(cancelISVisible, nextISVisible, backISVisible, projectname, sctype, screenname)
        {
            InitializeComponent();
            ScreenType = sctype;
            AppPath = apppath;
        }
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            lblSuccessText1.Text = Sucesstext1;
            lblSuccessText2.Text = Sucesstext2;
        }

        string Sucesstext1 = "";
        string Sucesstext2 = "";
        public void SuccessText1(string value)
        {

            // Uses ProjectName as it is when this method is called, not when the form loads.
            Sucesstext1 = value.Replace("[projectname]", ProjectName);
        }
        public void SuccessText2(string value)
        {

            Sucesstext2 = value.Replace("[projectname]", ProjectName);
        }



      




        public string AppPath { get; set; }
      
    }
}
