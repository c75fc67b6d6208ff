/*
 * Describes a shortcut entry, adding display text, an icon and the target file's ID, name and
 * destination path to the base file entry. Changing the text or icon raises PathChanged.
 * SourcePath and Extension are overridden only to mark them read-only in a property grid. Clone
 * produces a copy that keeps the same ID.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;



namespace InstallerBase{
[Serializable()]
    public class FilesShortcut : Files, ICloneable
    {
        public delegate void PathChangedEvent(object sender);

        private string iconsourcepath;
        private string shortcuttext;
    
        /// <summary>
        /// Raised with this instance as sender after ShortcutText changes or an icon loads, even
        /// when the new value equals the old one.
        /// </summary>
        public event PathChangedEvent PathChanged;
		public FilesShortcut(string FileName) :
            base(FileName)
        {
        
        }

        [Category("Data")]
        public string ShortcutText
        {
            get
            {
                return this.shortcuttext;
            }
            set
            {
              this.shortcuttext = value;
              if(PathChanged != null) PathChanged(this);
            }
        }

        [Editor(typeof(GetFilePath), typeof(UITypeEditor))]
        [Category("Data")]
        public string IconSourcePath
        {
            get
            {
                return this.iconsourcepath;
            }
            set
            {
               // Globals.GetIcon resolves the path; when it returns null the new path is dropped
               // silently, the previous path and icon stay, and no event fires.
               Icon ic = Globals.GetIcon(value);
               if (ic != null)
                {
                    ShortCutIcon = new Icon(ic, ic.Size);
                    this.iconsourcepath = value;
                    if (PathChanged != null) PathChanged(this);
                }
            }

        }

        /// <summary>
        /// Only the getter is overridden, so assigning SourcePath still runs the base setter and
        /// SetFileInfos; the override adds the ReadOnly attribute.
        /// </summary>
        [ReadOnly(true)]
        public override string SourcePath
        {
            get
            {
                return base.SourcePath;
            }

        }

          [ReadOnly(true)]
        public override string Extension
        {
            get
            {
                return base.Extension;
            }
            set
            {
                base.Extension = value    ;
            }

        }

        private Icon shortcutIcon;

        public Icon ShortCutIcon
        {
            get { return shortcutIcon; }
            set { shortcutIcon = value; }
        }

      


        private string targetFileid;

        public string TargetFileID
        {
            get { return targetFileid; }
            set { targetFileid = value; }
        }


        private string destionationPath;

        public string DestionationPath
        {
            get { return destionationPath; }
            set { destionationPath= value; }
        }

        private string targetFileName;

        public string TargetFileName
        {
            get { return targetFileName; }
            set { targetFileName = value;}
        }

        public object Clone()
        {
            // Text and icon path are copied through fields, so no event fires and GetIcon is not
            // called; the icon object is shared with the original and PathChanged subscribers are
            // not carried over.
            FilesShortcut clonedshortcut = new FilesShortcut(this.Filename);
            clonedshortcut.Destinationfolder = this.Destinationfolder;
            clonedshortcut.DestionationPath = this.DestionationPath;
            clonedshortcut.Extension = this.Extension;
            clonedshortcut.Filename = this.Filename;
            clonedshortcut.iconsourcepath = this.iconsourcepath;
            clonedshortcut.ID = this.ID;
            clonedshortcut.ImageIndex = this.ImageIndex;
            clonedshortcut.isShortCut = this.isShortCut;
            clonedshortcut.ParentIsSystemfolder = this.ParentIsSystemfolder;
            clonedshortcut.PartialPath = this.PartialPath;
            clonedshortcut.ShortCutIcon = this.ShortCutIcon;
            clonedshortcut.shortcuttext = this.shortcuttext;
            // Setting SourcePath reruns SetFileInfos, which is the only way the clone gets a file
            // size; ImageIndex was copied first, so a nonzero index is kept rather than
            // recomputed.
            clonedshortcut.SourcePath = this.SourcePath;
            clonedshortcut.SpecialFolder = this.SpecialFolder;
            clonedshortcut.TargetFileID = this.TargetFileID;
            clonedshortcut.TargetFileName = this.TargetFileName;
            return clonedshortcut;
        }
    }
}
