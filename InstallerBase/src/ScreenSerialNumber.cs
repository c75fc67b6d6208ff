/*
 * Holds the settings of the serial-number install screen as a serializable InstallScreen. It keeps
 * three display texts, the list of accepted serial numbers, a validation flag, and an external
 * program described by folder, file name, generated ID and expected result code. Properties are
 * grouped by Category, and the texts are edited through the GetText type editor. Assigning ExePath
 * is the one setter with side effects: it splits the path and issues a fresh EXEFileID.
 */
using InstallerBase;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace InstallerBase
{
    [Serializable]
    public class ScreenSerialNumber :InstallScreen
    {
        string[] serialnumbers = null;
        bool customervaldiation = false;
        int successresult = 0;
        /// <summary>
        /// Fills the inherited properties and uses the screen type's enum member name as the
        /// caption.
        /// </summary>
        public ScreenSerialNumber(screentype scType, bool systemscreen, string Screenname) : base(scType, systemscreen)
        {
            Screentype = scType;
            SystemScreen = systemscreen;
            Caption = scType.ToString();
            ScreenName = Screenname;
        }

        string serialnumbertext1 = "The following information must be entered before installation of [projectname]";
        string serialnumbertext2 = "Enter the product´s serial number";
        string serialnumbertext3 = "If you do not enter the serial number, [projectname] will work in the trial mode for 30 days.";
        string exePath = "";
        string exefilename = "";
        string ar;
        /// <summary>
        /// Null until ExePath is first assigned; every ExePath assignment replaces it with a new
        /// GUID string.
        /// </summary>
        public string EXEFileID { get => ar; set => ar = value; }

        [Category("Security")]
        public string[] Serialnumbers
        {
            get { return serialnumbers; }
            set { serialnumbers = value; }
        }

        [Category("Security")]
        public bool CustomerValidation
        {
            get { return customervaldiation; }
            set { customervaldiation = value; }
        }
        [Category("Screen-text")]
        [Editor(typeof(GetText), typeof(System.Drawing.Design.UITypeEditor))]
        public string SerialNumberText1
        {
            get { return serialnumbertext1; }
            set { serialnumbertext1 = value; }
        }

        [Category("Screen-text")]
        [Editor(typeof(GetText), typeof(System.Drawing.Design.UITypeEditor))]
        public string SerialNumberText2
        {
            get { return serialnumbertext2; }
            set { serialnumbertext2 = value; }
        }

        [Category("Screen-text")]
        [Editor(typeof(GetText), typeof(System.Drawing.Design.UITypeEditor))]
        public string SerialNumberText3
        {
            get { return serialnumbertext3; }
            set { serialnumbertext3 = value; }
        }

        [Category("SHELL")]
        [Editor(typeof(GetFilePath), typeof(System.Drawing.Design.UITypeEditor))]
        public string ExePath
        {
            get { return exePath; }
            set
            {
                exePath = value;
                EXEFileID = Guid.NewGuid().ToString();
                // Takes the text after the last backslash as the file name, so C:\Tools\app.exe
                // gives app.exe, and a value with no backslash becomes the whole name.
                exefilename = exePath.Split('\\')[exePath.Split('\\').Length - 1];
                // Removes every occurrence of that name from the stored text, so C:\Tools\app.exe
                // leaves C:\Tools\ with its trailing backslash.
                exePath = exePath.Replace(exefilename, "");
            }
        }

        [Category("SHELL")]
        public string ExeFilename
        {
            get { return exefilename; }
            // Sets only the name; the folder and EXEFileID stay as they were.
            set { exefilename = value ; }
        }

        [Category("SHELL")]
        public int SuccessResult
        {
            get { return successresult; }
            set { successresult = value; }
        }
    }
}
