/*
 * Asks for a serial number and lets the wizard go on only when the entry matches one of
 * SerialNumbers, ignoring case, or when the box is left empty. In both accepted cases, an
 * encrypted record of the serial and the current time goes into Globals.serialnumber before the
 * base Next handler runs. The SerialLabel methods store the label texts and OnLoad shows them, so
 * those methods must be called before the form loads.
 */
using System;
using System.Windows.Forms;
using InstallerBase;

namespace TieSetup
{
    public partial class SerialNumberScreen : ChildBase
    { 
        public SerialNumberScreen(bool cancelISVisible, bool nextISVisible, bool backISVisible, string projectname, screentype sctype, string screenname, string apppath)
            : base(cancelISVisible, nextISVisible, backISVisible, projectname, sctype, screenname)
        {
            InitializeComponent();
            ScreenType = sctype;
            AppPath = apppath;
        }

        public string AppPath { get; set; }

        private string seriallabel1 = "";
        private string seriallabel2 = "";
        private string seriallabel3 = "";

        

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            lblserialtext1.Text = seriallabel1;
            lblserialtext2.Text = seriallabel2;
            lblserialtext3.Text = seriallabel3;
        }
   
        /// <summary>
        /// Replaces [projectname] with ProjectName as it is at call time.
        /// </summary>
        public void SerialLabel1(string value)
        {

            seriallabel1 = value.Replace("[projectname]", ProjectName);
        }
        public void SerialLabel2(string value)
        {

            seriallabel2 = value.Replace("[projectname]", ProjectName);
        }

        public void SerialLabel3(string value)
        {
            seriallabel3 = value.Replace("[projectname]", ProjectName);
        }
        private string[] serialnumbers;

        /// <summary>
        /// Null means no list was given, and a typed serial is then refused.
        /// </summary>
        public string[] SerialNumbers
        {
            get
            {
                return serialnumbers;
            }
            set
            {
                serialnumbers = value;
            }
        }

        private int successresult = 0;

        public void SuccessResult(int value)
        {
            successresult = value;
        }
        private string exePath = "";

        public void ExePath(string value)
        {
            exePath = value;
        }

        public void ExeFilename(string value)
        {
            exefilename = value;
        }

        public void ExeFileID(string value)
        {
            exeFileID = value;
        }

        private string exefilename;
        private string exeFileID;

        public override void btnNext_Click(object sender, EventArgs e)
        {
            bool blnFoundSerial = false;
            // An empty box is not checked at all and goes to the else branch.
            if (txtSerialnumber.Text!="")
            {
                if (txtSerialnumber.Text!="" && serialnumbers == null)
                {
                    MessageBox.Show("There are no serialnumbers left. Please contact the service.");
                }
                else
                {
                    foreach (var item in serialnumbers)
                    {
                        // Both sides are lowered before comparing, so "ab12" matches "AB12".
                        if (item.ToLower() == txtSerialnumber.Text.ToLower())
                        {
                            blnFoundSerial = true;
                            break;
                        }
                    }
                }
                if (blnFoundSerial)
                {
                    // The stored text is the serial, a pipe, and DateTime.Now in the current
                    // culture's format, encrypted with JSDSec.Security. The base handler is not
                    // called on the invalid path.
                    Globals.serialnumber = JSDSec.Security.Encrypt(txtSerialnumber.Text + "|" + DateTime.Now.ToString(), "ENCRYPTION_KEY_PLACEHOLDER");
                    base.btnNext_Click(sender, e);
                }
                else MessageBox.Show("Invalid serialnumber!","Serialnumber");
            }
            else
            {
                // When no serial is typed, a fixed string of eight X characters takes the serial's
                // place in the same encrypted format.
                Globals.serialnumber = JSDSec.Security.Encrypt("XXXXXXXX|" + DateTime.Now.ToString(), "ENCRYPTION_KEY_PLACEHOLDER");
                base.btnNext_Click(sender, e);
            }
         
           
        }
    }
}
