/*
 * Holds the two texts of the success screen, a serializable InstallScreen whose constructor fills
 * the inherited type, system flag and name and takes the caption from the screen type's enum name.
 */
using InstallerBase;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace InstallerBase
{
     [Serializable]
    public class ScreenSuccess :InstallScreen
    {
        public ScreenSuccess(screentype scType, bool systemscreen, string Screenname) : base(scType, systemscreen)
        {
            Screentype = scType;
            SystemScreen = systemscreen;
            Caption = scType.ToString();
            ScreenName = Screenname;
        }

        /// <summary>
        /// Both texts start empty, unlike the defaults of the other screens, and are edited through
        /// the GetText editor under Screen-text.
        /// </summary>
        string succsesstext1 = "";
        string succsesstext2 = "";

        [Category("Screen-text")]
        [Editor(typeof(GetText), typeof(System.Drawing.Design.UITypeEditor))]
        public string SuccessText1
        {
            get { return succsesstext1; }
            set { succsesstext1 = value; }
        }

        [Category("Screen-text")]
        [Editor(typeof(GetText), typeof(System.Drawing.Design.UITypeEditor))]
        public string SuccessText2
        {
            get { return succsesstext2; }
            set { succsesstext2 = value; }
        }
    }
}
