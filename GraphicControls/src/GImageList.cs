/*
 * Keeps an ordered list of image file names relative to a shared folder under the common program
 * files directory, and GetImage turns an index into a Bitmap when asked. The first GetImage call
 * runs CheckLicence, which reads and decrypts a data file in the same folder. A failed check shows
 * a message box, leaves ischecked false and is run again on the next call. The nested designer
 * gives the control a design-time verb and a default action.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Security.Permissions;
using System.Windows.Forms;
using System.IO;
using JSDSec;
namespace GraphicControls
{
    /// <summary>
    /// Attaches the nested GImageListDesigner as the control's designer, so the design surface uses
    /// its Verbs and DoDefaultAction.
    /// </summary>
    [DesignerAttribute(typeof(GImageList.GImageListDesigner))]
    [System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.ImageList))]
	public class GImageList: System.Windows.Forms.UserControl 
    {
        /// <summary>
        /// Becomes true only after a successful CheckLicence and is never reset, so the data file
        /// is read on every GetImage call until the first success.
        /// </summary>
        private bool ischecked = false;
        public enum Previewsize { size16x16, size32x32 }
        /// <summary>
        /// Bare file names relative to imagepath; the position of a name is the index GetImage
        /// takes.
        /// </summary>
        private List<string> images=new List<string>();
        private Previewsize preview = Previewsize.size16x16;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Every name in images is appended to this folder path, and the trailing separator lets a
        /// bare file name be added directly. ImageListForm builds the same path, so the two must
        /// stay in step.
        /// </summary>
        private string imagepath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles)
                                        + "\\GrphImages\\";

        public GImageList()
        {
            InitializeComponent();
        }
        public Bitmap GetImage(int index)
        {
            // The message does not stop the lookup below; the outcome only decides whether
            // ischecked is set.
            if (!ischecked)
            {
                if (CheckLicence()) ischecked = true;
                else
                    System.Windows.Forms.MessageBox.Show("You have reached the end of the trial period!\nPlease visit http://licensing.example to obtain a full licence.");
            }
            // Valid indexes run from 0 to Count - 1; with three names, index 3 or -1 throws, and
            // the message carries the control's Name.
            if (index >= 0 && index < images.Count)
            {
                // Existence is checked at call time, so a name can be listed and still throw here
                // if its file is no longer in the folder.
                if (File.Exists(imagepath + images[index]))
                {
                    // Returns whatever Worker.IFF yields for the full path; MetallPanel copies the
                    // result into its own Bitmap.
                    return Worker.IFF(imagepath + images[index]);
                }
                else throw new Exception("Bitmap [" + imagepath + images[index] + "] does not exist.");
            }
            else throw new Exception("Index [" + index.ToString() + "] [" + Name + "] does not exist.");

        }
        [CategoryAttribute("Layout")]
        [Editor(typeof(ImageCollectionEditor), typeof(UITypeEditor))]
        public List<string> Images
        {
            get { return images; }
            // The setter keeps the reference rather than copying it, so the control and the caller
            // then share one list and edits through either are seen by both.
            set { images = value; }
        }
        [CategoryAttribute("Layout")]
        public int Count
        { get { return images.Count; } }
        [CategoryAttribute("Layout")]
        public Previewsize ImagePreView { get { return preview; } set { preview = value; } }
        /// <summary>
        /// Returns false when the data file is missing or when its decrypted text does not split on
        /// '|' into exactly two parts. With two parts, any first part other than the fixed marker
        /// passes. With the marker, the second part is parsed as a date and the check fails once
        /// more than 30 days have passed, so a date 40 days back gives false and one 10 days back
        /// falls through to true.
        /// </summary>
        private bool CheckLicence()
        {
            if (File.Exists( imagepath + "thumb.dat"))
            {
                StreamReader sr = new StreamReader(imagepath + "\\thumb.dat");
                string data=sr.ReadToEnd();
                sr.Close();
                string v = Security.Decrypt(data);
                string[] d = v.Split("|".ToCharArray());
                if (d.Length == 2)
                {
                    if (d[0] == "XXXXXXXX")
                    {
                        // A date that cannot be parsed throws here, and the exception leaves
                        // GetImage uncaught.
                        DateTime dt = Convert.ToDateTime(d[1]);
                        if ((DateTime.Now - dt).TotalDays > 30) return false;
                    }
                    else return true;
                }
                else return false;

            }
            else return false;
            // Reached only by the marker branch inside the 30-day window.
            return true;
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // GImageList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Name = "GImageList";
            this.Size = new System.Drawing.Size(103, 33);
            this.ResumeLayout(false);

        }
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        public class GImageListDesigner : IDesigner, IDisposable
        {
        
            IComponent _component;

            #region IDesigner Members
            public IComponent Component
            {
                get { return _component; }
            }
            
            public GImageListDesigner(){}

            /// <summary>
            /// The design host calls this before any other member, and Component stays null until
            /// then; ShowComponentName checks for that null.
            /// </summary>
            public void Initialize(IComponent component)
            {
                _component = component;
            }


            /// <summary>
            /// The design host runs this as the control's default action; it only shows a fixed
            /// message.
            /// </summary>
            public void DoDefaultAction()
            {
                System.Windows.Forms.MessageBox.Show("GImageList (c) by W.Telrefen 2015");
            }

            public DesignerVerbCollection Verbs
            {
                get        
                {
                    // A new collection holding one verb is built on every read, and the verb calls
                    // ShowComponentName.
                    DesignerVerbCollection coll = new DesignerVerbCollection();
                    DesignerVerb dsv = new DesignerVerb("Display Component Name",
                        new EventHandler(ShowComponentName));
             
                        coll.Add(dsv);
                  return coll;
                }
            }

            private void ShowComponentName(object sender, EventArgs e)
            {
                if (Component != null)
                    MessageBox.Show(Component.Site.Name, "Bimap Editor");
            }

            #endregion

            #region IDisposable Members

            /// <summary>
            /// Nothing to release, because the designer holds only a reference to the component.
            /// </summary>
            public void Dispose()
            {
            }

            #endregion
        }
	}
}
