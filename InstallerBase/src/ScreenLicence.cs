/*
 * Licence-agreement screen data. It adds the agreement label and a licence file path, and setting
 * the path at once loads the file's whole text into richtext.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace InstallerBase
{
    [Serializable()]
    public class ScreenLicence : InstallScreen
    {
        private string _LicenfilePath;
        public string richtext { get; set; }

        public ScreenLicence(screentype scType, bool systemscreen, string Screenname)
            : base (scType,systemscreen)
        {
            this.Screentype = scType;
            this.SystemScreen = systemscreen;
            this.Caption = scType.ToString();
            this.ScreenName = Screenname;
        }
 
        [Editor(typeof(GetFilePath), typeof(System.Drawing.Design.UITypeEditor))]
        [Category("Data")]
        public string LicenfilePath
        {
            get { return _LicenfilePath; }
            // The file is read on every assignment; a path that does not exist leaves richtext as
            // it was.
            set { _LicenfilePath = value;GetLicenceText(); }
        }

        [Category("Screen-text")]
        [Editor(typeof(GetText), typeof(System.Drawing.Design.UITypeEditor))]
        public string LicencelabelText
        {
            get { return lbllicence; }
            set { lbllicence = value; }
        }
        private  string lbllicence = @"If you accept the terms of the agreement, click Agree to continue. You must accept the agreement to install [projectname].";
     

        /// <summary>
        /// Read errors are shown in a message box rather than thrown, so the new path is kept even
        /// when richtext was not updated.
        /// </summary>
        private void GetLicenceText()
        {
            if (File.Exists(_LicenfilePath))
            {
                try
                {
                    StreamReader sr = new StreamReader(_LicenfilePath);
                    richtext = sr.ReadToEnd();
                    sr.Close();
                }
                catch (Exception ex) { MessageBox.Show("Licence File Error ! Format have to be Rich-Text /nDetails:" + ex.Message); }
            }
        }

    }
}
