/*
 * Data for the final wizard screen: it adds one editable completion message, whose default
 * contains the [projectname] token, and the constructor also sets ScreenName.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace InstallerBase
{
    [Serializable()]
    public class ScreenCommit : InstallScreen
    {
        public ScreenCommit(screentype scType, bool systemscreen,string screenname) : base(scType,systemscreen)
        {
            this.Screentype = scType;
            this.SystemScreen = systemscreen;
            this.Caption = scType.ToString();
            this.ScreenName = screenname;        }
        private  string commitText = @"You have succesfully installed the software. For instructions see the manual that came with [projectname].";

        [Category("Screen-text")]
        [Editor(typeof(GetText), typeof(System.Drawing.Design.UITypeEditor))]
        public string CommitText
        {
            get { return commitText; }
            set { commitText = value; }
        }
    }
}
