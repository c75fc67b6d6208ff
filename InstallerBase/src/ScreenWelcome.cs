/*
 * Holds the welcome screen's settings, a serializable InstallScreen with a greeting text and an
 * additional notice text, both under Screen-text and edited through the GetText editor. The
 * constructor fills the inherited screen properties and uses the screen type's enum name as the
 * caption.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace InstallerBase
{
    [Serializable]
    public class ScreenWelcome : InstallScreen
    {
        public ScreenWelcome(screentype scType, bool systemscreen, string screenname):base(scType, systemscreen)
        {
            Screentype = scType;
            SystemScreen = systemscreen;
            Caption = scType.ToString();
            ScreenName = screenname;
        }

        /// <summary>
        /// The default greeting carries the literal [projectname] token, as the texts of the other
        /// screens do.
        /// </summary>
        string welcometext = "Welcome to the [projectname] Setup, which will guide you through the rest of the Setup. To begin, click Next.";
        string additionalText = "WARNING: This computer program is protected by copyright law and international teaties. Unauthorized duplication or distribution of this program, or any portion of it, may result in severe civil or criminal penalties, and will be prosecuted to the maximum extend possible under the law.";

        [Category("Screen-text")]
        [Editor(typeof(GetText), typeof(System.Drawing.Design.UITypeEditor))]
        public string WelcomeText
        {
            get { return welcometext; }
            set { welcometext = value; }
        }

        [Category("Screen-text")]
        [Editor(typeof(GetText), typeof(System.Drawing.Design.UITypeEditor))]
        public string AdditionalText
        {
            get { return additionalText; }
            set { additionalText = value; }
        }
    }
}
