/*
 * Progress screen data with two editable texts: a main message containing the [projectname] token
 * and a short status line.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace InstallerBase
{
    [Serializable()]
    public class ScreenProceed : InstallScreen
    {
        /// <summary>
        /// Sets the same fields as the base constructor again and then ScreenName; the ID is
        /// generated by the base.
        /// </summary>
        public ScreenProceed(screentype scType, bool systemscreen, string screenname) : base(scType,systemscreen)
        {
            this.Screentype = scType;
            this.SystemScreen = systemscreen;
            this.Caption = scType.ToString();
            this.ScreenName = screenname;
        }

		[Category("Screen-text")]
		[Editor(typeof(GetText), typeof(System.Drawing.Design.UITypeEditor))]
        public string ProceedText1
        {
            get { return proceedlabel1; }
            set { proceedlabel1 = value; }
        }

		[Category("Screen-text")]
		[Editor(typeof(GetText), typeof(System.Drawing.Design.UITypeEditor))]
		public string ProceedText2
        {
            get { return proceedlabel2; }
            set { proceedlabel2 = value; }
        }
		
		private string proceedlabel1 = @"The setup application is now installing [projectname] files and required ressources. This might take several minutes.";
        private string proceedlabel2 = @"Prepearing folders and files...";

   }
}
