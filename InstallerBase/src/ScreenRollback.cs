/*
 * Rollback screen data with two editable texts, one shown while changes are being undone and one
 * for when removal has finished; both defaults contain the [projectname] token.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace InstallerBase
{
    [Serializable()]
    public class ScreenRollback : InstallScreen
    {
        /// <summary>
        /// ScreenName is the only field here that the base constructor does not already set.
        /// </summary>
        public ScreenRollback(screentype scType, bool systemscreen, string screenname) : base(scType,systemscreen)
        {
            this.Screentype = scType;
            this.SystemScreen = systemscreen;
            this.Caption = scType.ToString();
            this.ScreenName = screenname;
        }
        private string lblRollback = @"The setup is rolling back all changes for [projectname]";
        private string lblRollbackfinished = @"[projectname] is removed. Press next to finish.";

        [Category("Screen-text")]
        [Editor(typeof(GetText), typeof(System.Drawing.Design.UITypeEditor))]
        public string RollBackText
        {
            get { return lblRollback; }
            set { lblRollback = value; }
        }

        [Category("Screen-text")]
        [Editor(typeof(GetText), typeof(System.Drawing.Design.UITypeEditor))]
        public string RollBackTextfinished
        {
            get { return lblRollbackfinished; }
            set { lblRollbackfinished = value; }
        }
   }
}
