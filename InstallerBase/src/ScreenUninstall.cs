/*
 * Holds the settings of the uninstall screen as a serializable InstallScreen. It has one
 * explanatory text and three flags, NewInstallation, Repair and Remove, stored in the fields
 * radio1 to radio3. The constructor fills the inherited screen properties and takes the caption
 * from the screen type's enum name.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;

namespace InstallerBase
{
    [Serializable]
    public class ScreenUninstall : InstallScreen
    {
        public ScreenUninstall(screentype scType, bool systemscreen, string screenname) : base(scType, systemscreen)
        {
            Screentype = scType;
            SystemScreen = systemscreen;
            Caption = scType.ToString();
            ScreenName = screenname;
        }

        string uninstalltext1 = "Your are now ready to uninstall [projectname] from your system. Press next to perform the uninstall. Press cancel to exit the uninstall.";
        /// <summary>
        /// Remove starts true and the other two start false; the setters do not clear one another,
        /// so more than one flag can be true at the same time.
        /// </summary>
        bool radio1 = false;
        bool radio2 = false;
        bool radio3 = true;


        [Category("Screen-text")]
        [Editor(typeof(GetText), typeof(System.Drawing.Design.UITypeEditor))]
        public string UninstallText1
        {
            get { return uninstalltext1; }
            set { uninstalltext1 = value; }
        }
        [Category("Screen-text")]
        public bool NewInstallation
        {
            get { return radio1; }
            set { radio1 = value; }
        }

        [Category("Screen-text")]
        public bool Repair
        {
            get { return radio2; }
            set { radio2 = value; }
        }

        [Category("Screen-text")]
        public bool Remove
        {
            get { return radio3; }
            set { radio3 = value; }
        }
    }
}
