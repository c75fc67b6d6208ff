/*
 * Holds the editable data for one installer wizard screen: its type, caption, image, identifiers
 * and project link. The Category, Browsable and Editor attributes decide what a property grid
 * shows, and they open a file picker for paths. Each instance gets a fresh GUID as its ID when
 * built. CreateNode wraps the screen in a tree node whose Tag points back to it, so the UI can get
 * from a selected node to its data.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using System.Resources;
using System.ComponentModel;
using System.Security.Cryptography;

namespace InstallerBase
{
    [Serializable()]
    public class InstallScreen : IInstallScreen
    {
               
        [Browsable(false)]
        public screentype Screentype
        {
            get { return _screentype; }
            set { _screentype = value; }
        }
        [Category("Screen-text")]
        public string Caption
        {
            get { return _caption; }
            set { _caption = value; }
        }
        [Category("Image")]
        public Bitmap ScreenImage
        {
            get { return _image; }
            set { _image = value; }
        }
        [Browsable(false)]
        public bool SystemScreen
        {
            get { return _systemScreen; }
            set { _systemScreen = value; }
        }
        [Browsable(false)]
        public string ParentID
        {
            get { return _parentID; }
            set { _parentID = value; }
        }
        [Browsable(false)]
        public string ID
        {
            get { return _id; }
            set { _id = value; }
        }
        [Browsable(false)]
        public string ScreenName
        {
            get { return _screenname; }
            set { _screenname = value; }
        }

        [Browsable(false)]
        public string FileID
        {
            get { return _fileid; }
            set { _fileid = value; }
        }
        
        public string ProjectID { get { return _projetID; } set { _projetID = value; } }

        public enum installResult { first=0, sameVersion=1, olderVersion=2, newerVersion=3, failure=99 }

		private string filename;
		private string imagePath="";

		private screentype _screentype;
		private string _caption;
		private Bitmap _image;
		private bool _systemScreen;
		private string _parentID;
		private string _id;
		private string _screenname;
		private string _projetID;
		private string _fileid;


		/// <summary>
		/// Caption defaults to the screentype member's name. ID is a new GUID per instance, so two
		/// screens built with the same arguments still differ.
		/// </summary>
		public InstallScreen(screentype scType, bool systemscreen)
		{
			this.Screentype = scType;
			this.SystemScreen = systemscreen;
			this.Caption = scType.ToString();
			this.ID = Guid.NewGuid().ToString();
		}

		public TreeNode CreateNode(bool disabled)
		{
			TreeNode n= new TreeNode(this.Caption);

			// The image index is the numeric screentype value, so the tree's image list must be
			// ordered to match the enum.
			n.ImageIndex = (int)this.Screentype;
			n.SelectedImageIndex = (int)this.Screentype;
			if (this.SystemScreen) n.Checked = true;
			n.Tag = this;
			if (disabled) n.ForeColor = Color.Gray;
			return n;
		}

		[Editor(typeof(GetFilePath), typeof(System.Drawing.Design.UITypeEditor))]
		[Category("Image")]
		public string ImagePath
		{
			get	{	return imagePath; }
			// Paths that give no bitmap are ignored and the old value stays. On success the path
			// is split so ImagePath keeps only the folder and Filename the last segment.
			set
			{
				Bitmap img =  Globals.getBitmap(value);
				if (img != null)
				{
					imagePath = value;
					this.ScreenImage = new Bitmap(img);
					this.FileID = Guid.NewGuid().ToString();
					// For C:\img\logo.bmp, Filename becomes logo.bmp and ImagePath becomes C:\img\
					// with the trailing separator. A value without any backslash leaves ImagePath
					// empty. FileID is regenerated on every accepted image.
					this.filename = imagePath.Split('\\')[imagePath.Split('\\').Length - 1];
					imagePath = imagePath.Substring(0, imagePath.Length - filename.Length);
				}
			}
		}
		[Category("Image")]
		public string Filename
		{
			get { return filename;	}
			set { filename = value; }
		}



	}
}
