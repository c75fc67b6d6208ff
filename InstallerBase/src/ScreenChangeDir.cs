/*
 * Wizard screen for choosing the install folder; it adds three editable label texts to the base
 * screen data, each opened in the GetText editor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace InstallerBase
{
    [Serializable()]
    public class ScreenChangeDir : InstallScreen
    {
        /// <summary>
        /// Repeats the base constructor's assignments and then sets ScreenName, which the base
        /// leaves unset; ID still comes from the base.
        /// </summary>
        public ScreenChangeDir(screentype scType, bool systemscreen, string screenname) : base(scType,systemscreen)
        {
            this.Screentype = scType;
            this.SystemScreen = systemscreen;
            this.Caption = scType.ToString();
            this.ScreenName = screenname;
        }
        [Category("Screen-text")]
        [Editor(typeof(GetText), typeof(System.Drawing.Design.UITypeEditor))]
        public string ChangedirLabel1
        {
            get { return changedirlabel1; }
            set { changedirlabel1 = value; }
        }
        [Category("Screen-text")]
        [Editor(typeof(GetText), typeof(System.Drawing.Design.UITypeEditor))]
        public string ChangedirLabel2
        {
            get { return changedirlabel2; }
            set { changedirlabel2 = value; }
        }
        [Category("Screen-text")]
        [Editor(typeof(GetText), typeof(System.Drawing.Design.UITypeEditor))]
        public string ChangedirLabel3
        {
            get { return changedirlabel3; }
            set { changedirlabel3 = value; }
        }
       
        /// <summary>
        /// The defaults contain the literal [projectname] token and are kept until the property is
        /// edited.
        /// </summary>
        private  string changedirlabel1 = @"Installing [projectname] to the following folder.";
        private  string changedirlabel2 =@"To install click 'Next'. To install to a different folder, enter the folder or click Browse.";
        private  string changedirlabel3 =@"Install [projectname] for yourself, or for anyone who uses this computer.";

                
   }
}
