/*
 * Offers repair, new installation or removal when the product is already installed, and loads the
 * saved uninstall list into Globals.done, the list that RollbackScreen walks back through. If
 * UninstallText set no text, OnLoad picks a default message from InstallResult, then shows only
 * the radio buttons whose NewInstallation, Repair and Remove flags are true. The three buttons
 * share one CheckedChanged handler that keeps exactly one of them checked. Checking Remove and
 * pressing Next both read the file at UninstallPath and deserialize it.
 */
using System.Windows.Forms;
using InstallerBase;
using System.IO;

namespace TieSetup
{
    public partial class UninstallScreen : ChildBase
    {
        public UninstallScreen(bool cancelISVisible, bool nextISVisible, bool backISVisible, string projectname, screentype sctype, string screenname, string apppath)
            : base(cancelISVisible, nextISVisible, backISVisible, projectname, sctype, screenname)
        {
            InitializeComponent();
            ScreenType = sctype;
            AppPath = apppath;
            projectName = projectname;
        }

        /// <summary>
        /// Read only in OnLoad, and only when no custom text was set.
        /// </summary>
        public InstallerBase.InstallScreen.installResult InstallResult { get; set; }
        public string AppPath;
        private string projectName;
        private string uninstallText1 = "";
               
     
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            lblUninstall1.Text = uninstallText1;
            // A text set through UninstallText wins. The switch below supplies one only when that
            // text is empty, and any other InstallResult leaves the label blank.
            if (uninstallText1 == "")
            {
                switch (InstallResult)
                {
                    case InstallerBase.InstallScreen.installResult.olderVersion:
                        uninstallText1 = "The Install Engine has dected an older version. Press next to remove the old version first.";
                        radioInstall.Visible = false;
                        radioRepair.Visible = false;
                        radioUninstall.Visible = false;
                        break;
                    case InstallerBase.InstallScreen.installResult.newerVersion:
                        uninstallText1 = "You try to install an older version. Please press next to remove the actual version first.";
                        radioInstall.Visible = false;
                        radioRepair.Visible = false;
                        radioUninstall.Visible = false;
                        break;
                    case InstallerBase.InstallScreen.installResult.sameVersion:
                        uninstallText1 = "[projectname] is already installed. Please choose what you want to do.".Replace("[projectname]", projectName);
                        break;
                }
                lblUninstall1.Text = uninstallText1;
            }
            // These lines run after the switch, so the three flags decide visibility in every
            // case, including olderVersion and newerVersion.
            radioInstall.Visible = radio1;
            radioRepair.Visible = radio2;
            radioUninstall.Visible = radio3;

        }

        public void UninstallText(string value)
        {

            uninstallText1 = value.Replace("[projectname]", ProjectName);
        }
        /// <summary>
        /// These default to false, so a button stays hidden unless its property was set before
        /// load.
        /// </summary>
        private bool radio1, radio2, radio3;
        public string UninstallPath { get; set; }

        public bool NewInstallation
        {
            get { return radio1; }
            set { radio1 = value; }
        }
        public bool Repair
        {
            get { return radio2; }
            set { radio2 = value; }
        }
        public bool Remove
        {
            get { return radio3; }
            set { radio3 = value; }
        }

        public bool RemoveChecked
        {
            get { return radioUninstall.Checked; }
        }

        /// <summary>
        /// True while the handler itself changes Checked on the other buttons, so the
        /// CheckedChanged events this raises skip the exclusivity logic.
        /// </summary>
        bool settings = false;
        
        
        /// <summary>
        /// All three radio buttons are wired to this one handler, and sender tells which one
        /// changed.
        /// </summary>
        private void radioRepair_CheckedChanged(object sender, System.EventArgs e)
        {
            if (!settings)
            {
                if (sender == radioRepair && radioRepair.Checked)
                {
                    settings = true;
                    radioInstall.Checked = false;
                    radioUninstall.Checked = false;
                    settings = false;
                }
                if (sender == radioInstall && radioInstall.Checked == true)
                {
                    settings = true;
                    radioRepair.Checked = false;
                    radioUninstall.Checked = false;
                    settings = false;
                }
                if (sender == radioUninstall && radioUninstall.Checked)
                {
                    settings = true;
                    radioInstall.Checked = false;
                    radioRepair.Checked = false;
                    settings = false;
                }
                // If the event leaves nothing checked, Repair is checked so that a choice always
                // exists.
                if (radioRepair.Checked == false && radioUninstall.Checked == false && radioInstall.Checked == false)
                {
                    settings = true;
                    radioRepair.Checked = true;
                    settings = false;
                }
            }
            // This part runs outside the settings guard, so the file may be read more than once
            // during a single click.
            if (radioUninstall.Checked)
            {
                if (File.Exists(UninstallPath))
                {
                    var sr = new StreamReader(UninstallPath);
                    string data = sr.ReadToEnd();
                    sr.Close();
                    // Overwrites Globals.done with the deserialized list, and the cast fails if
                    // the data holds another type.
                    Globals.done = (System.Collections.Generic.List<Globals.uninstall>)Globals.Deserialize(data);
                }
                else MessageBox.Show("Unable to remove the installation. Missing " + UninstallPath);

            }
        }

        public override void btnNext_Click(object sender, System.EventArgs e)
        {
            // Reloads the list whichever button is checked, then always calls the base handler,
            // even when the file is missing.
            if (File.Exists(UninstallPath))
            {
                var sr = new StreamReader(UninstallPath);
                string data = sr.ReadToEnd();
                sr.Close();
                Globals.done = (System.Collections.Generic.List<Globals.uninstall>)Globals.Deserialize(data);
            }
            else MessageBox.Show("Unable to remove the installation. Missing " + UninstallPath);
            base.btnNext_Click(sender, e);
        }
    }
}
