/*
 * Describes one file entry of an installer: where it comes from (SourcePath), where it goes
 * (Destinationfolder, SpecialFolder, PartialPath), and how it is shown (ImageIndex, FileSize).
 * Assigning SourcePath fills in size, extension and image index from the file on disk. Those
 * values stay at their defaults until SourcePath is set to an existing file. The class is
 * serializable and is the base of the DLL, GAC, licence, registry and shortcut entry types.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;
using System.IO;

namespace InstallerBase
{
    [Serializable()]
    public class Files
    {
    
        /// <summary>
        /// Each instance gets a fresh GUID string as its identity; the ID setter lets callers
        /// replace it, as FilesShortcut.Clone does.
        /// </summary>
        private string id = System.Guid.NewGuid().ToString();
        private bool parentissystemfolder = false;
        private string sourcePath;
        /// <summary>
        /// Size in whole kilobytes, set from the file length by SetFileInfos or directly through
        /// FileSizeInt.
        /// </summary>
        decimal filesize;
        private string filename;
        private string partialpath;
        bool isshortcut = false;
        private string destinationfolder;
        private Environment.SpecialFolder specfolder;
        private string extension;
        /// <summary>
        /// Image index chosen per extension; 0 is both the .exe value and the value SetFileInfos
        /// treats as not yet chosen.
        /// </summary>
        private int imageindex;

        public string Filename
        { get { return filename; } set { filename = value; } }

        public string PartialPath
        {
            get
            {
                return partialpath;
            }
            set
            {
                partialpath = value;
            }
        }

        public bool isShortCut
        {
            get
            {
                return isshortcut;
            }
            set
            {
                isshortcut = value;
            }
        }

        public string Destinationfolder
        {
            get
            {
                return destinationfolder;
            }
            set
            {
                destinationfolder = value;
            }
        }

        public System.Environment.SpecialFolder SpecialFolder {
        
            get {
                return specfolder;
            }
            set {
                specfolder = value;
            }
        }

        public virtual string Extension {
        
            get {
                return extension;
            }
            set {
                extension = value;
            }
        }

        public int ImageIndex {
        
            get {
                return imageindex;
            }
            set {
                imageindex = value;
            }
        }

        /// <summary>
        /// Only the file name is set here; SourcePath, and with it size, extension and image index,
        /// must be assigned afterwards.
        /// </summary>
        public Files(string fileName) {
            this.Filename = fileName;
        }

        public virtual string SourcePath
        {
            get { return sourcePath; }
            // Every assignment rereads the file's details, so setting the same path again after
            // the file changes refreshes size and extension.
            set
            {
                sourcePath = value;
                SetFileInfos(); }
        }

        public string ID {
            get {
                return id;
            }
            set {
                this.id = value;
            }
        }



        /// <summary>
        /// Does nothing when sourcePath is null or no file exists there, leaving earlier values
        /// untouched.
        /// </summary>
        private void SetFileInfos()
        {
            if (System.IO.File.Exists(sourcePath))
            {
                System.IO.FileInfo inf = new System.IO.FileInfo(this.sourcePath);
                // Integer division on the long length truncates before conversion to decimal: 5000
                // bytes gives 5000 / 1024 = 4 KB, and anything under 1024 bytes gives 0.
                this.filesize = (inf.Length / 1024);
                this.Extension = inf.Extension.ToLower();

                // The lookup runs only while ImageIndex is 0, so an index set earlier, or by a
                // previous path, is kept; an .exe or unlisted extension leaves it at 0, so a later
                // path can still choose one.
                if (this.ImageIndex == 0) {
                
                    switch (Extension)
                    {
                        case ".exe":
                            this.ImageIndex = 0;
                            break;
                        case ".dll":
                            this.ImageIndex = 1;
                            break;
                        case ".xml":
                            this.ImageIndex = 2;
                            break;
                        case ".doc":
                            this.ImageIndex = 8;
                            break;
                        case ".docx":
                            this.ImageIndex = 8;
                            break;
                        case ".pdf":
                            this.ImageIndex = 5;
                            break;
                        case ".cs":
                            this.ImageIndex = 6;
                            break;
                        case ".chm":
                            this.ImageIndex = 9;
                            break;
                        case ".hlp":
                            this.ImageIndex = 10;
                            break;
                        case ".ini":
                            this.ImageIndex = 11;
                            break;
                        case ".ocx":
                            this.ImageIndex = 12;
                            break;
                        case ".reg":
                            this.ImageIndex = 13;
                            break;
                        case ".txt":
                            this.ImageIndex = 3;
                            break;
                        case ".bmp":
                        case ".tiff":
                        case ".jpg":
                        case ".jpeg":
                        case ".png":
                        case ".gif":
                            this.ImageIndex = 4;
                            break;

                    }
                    
                }
            

            }

        }


        /// <summary>
        /// Setting this to true derives PartialPath by removing the special folder's path from
        /// Destinationfolder (all of it when the special folder has no path, as ProgramFiles under
        /// Mono), so Destinationfolder and SpecialFolder must be set first; a null
        /// Destinationfolder throws.
        /// </summary>
        public bool ParentIsSystemfolder {
            get {
                return parentissystemfolder;
            }
            set {
                parentissystemfolder = value;
                if (parentissystemfolder)
                {
                   string systemfolder = Environment.GetFolderPath(this.SpecialFolder);
                   // Replace removes every occurrence: with the special folder at C:\Program Files
                   // and Destinationfolder C:\Program Files\App, PartialPath becomes \App.
                   PartialPath = systemfolder == "" ? this.Destinationfolder : this.Destinationfolder.Replace(systemfolder,"");
                }
            }
        }

        public decimal FileSizeInt {
            get {
                return this.filesize;
            }
            set {
                this.filesize = value;
            
            }
        }

        /// <summary>
        /// Below 1000 KB the size prints in KB, otherwise it is divided by 1000 for MB: 2500 gives
        /// "2.5 MB", 4 gives "4 KB".
        /// </summary>
        public string FileSize {
            get {
                       if (this.filesize < 1000) return this.filesize.ToString("#######0.## KB"); else return (this.FileSizeInt / 1000).ToString("####.## MB");

 
            }
            

        }
    }

}
