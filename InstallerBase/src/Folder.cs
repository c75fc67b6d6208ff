/*
 * Models one node of the installer's target folder tree: a display name, a target path on this
 * machine, image indexes, flags for allowed actions, and a dictionary of the file entries placed
 * in it. The constructors cover the fixed nodes (System, Registry, GAC, special folders) and child
 * folders built from a parent TreeNode or parent Folder. Rename rewrites the name and path by
 * substring replacement and passes the new path to HandleFiles. Clone copies the node without its
 * shortcut entries.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;

namespace InstallerBase {
    [Serializable()]
    public class Folder : ICloneable
    {
        public enum foldertype {
            folder = 0, computer = 1, registry = 2, gac = 3
        }

        /// <summary>
        /// Public field set true by the GAC and special-folder constructors and false by the
        /// TreeNode one.
        /// </summary>
        public bool SystemFolder = false;

        public Environment.SpecialFolder SpecialFolder
        {
            get { return specialfolder; }
            set
            {
                specialfolder = value;

            }
        }

        public bool Removable
        {
            get { return removable; }
            set { removable = value; }
        }

        public bool CancreateShortCut
        {
            get { return cancreateshortcut; }
            set { cancreateshortcut = value; }
        }

        public bool ParentIsSystemFolder
        {
            get { return parentissystemfolder; }
            set { parentissystemfolder = value; }
        }

        string foldername;
        string targetPath;

        private Environment.SpecialFolder specialfolder;
        private bool removable = false;
        private bool cancreateshortcut = false;
        private bool parentissystemfolder = false;
        private foldertype ftype;

        private int index;

        public Folder.foldertype Foldertype
        {
            get { return ftype; }
            set { ftype = value; }
        }

        public int ImageIndex
        {
            get { return index; }
            set { index = value; }
        }

        private string id = System.Guid.NewGuid().ToString();
      
        /// <summary>
        /// File entries in this folder; Clone shares these entry objects rather than copying them.
        /// </summary>
        public System.Collections.Generic.Dictionary<string,Files> filist = new Dictionary<string, Files>();
        private bool canAddfiles = false;
        private int selectedimageindex;
        private string parent;
        


        /// <summary>
        /// Folder gets images 0/1 and no name; computer and registry get a fixed name and one image
        /// for both states; gac matches no case, leaving both indexes 0 and the name null.
        /// </summary>
        public Folder(Folder.foldertype ftype) {
        
            this.Removable = false;
            this.Foldertype = ftype;
            switch (ftype) { 
                case foldertype.folder:
                    this.ImageIndex = 0;
                    this.SelectedImageIndex = 1;
                    break;
                case foldertype.computer:
                    this.ImageIndex = 2;
                    this.SelectedImageIndex = 2;
                    this.foldername = "System";
                    break;
                case foldertype.registry:
                    this.ImageIndex = 3;
                    this.SelectedImageIndex = 3;
                    this.foldername = "Registry";
                    break;
                
            
            }
        
        }

        /// <summary>
        /// ParentNode.Tag must hold a Folder: a non-Folder tag throws InvalidCastException, and a
        /// null tag throws on the FolderName read.
        /// </summary>
        public Folder(string name, TreeNode ParentNode)
        {
          // Name and path extend the parent's with a backslash: parent ProgramFiles at C:\Program
          // Files plus name App gives ProgramFiles\App and C:\Program Files\App.
          this.foldername = ((Folder)(ParentNode.Tag)).FolderName+"\\"+name;
          this.SystemFolder = false;
          this.Removable = true;
            this.targetPath =((Folder)(ParentNode.Tag)).TargetPath+"\\"+name;
            this.ImageIndex = 0;
            // Only ParentIsSystemFolder is inherited; ParentFolder stays null, CanAddfiles stays
            // false and the special folder stays at its enum default.
            this.ParentIsSystemFolder = ((Folder)(ParentNode.Tag)).ParentIsSystemFolder;
            this.SelectedImageIndex = 1;

        }

        public string FolderName
        {
            get { return this.foldername; }
            set { this.foldername = value; }
        }

        public string ID {
            get {
               
                return id;
            }
        }

        public string TargetPath
        {
            get { return targetPath; }
            set { targetPath = value; }
        }
        /// <summary>
        /// Builds the GAC node, with targetPath under the Windows folder's
        /// Microsoft.NET\assembly\GAC_MSIL and an empty ParentFolder, as in the other root
        /// constructors.
        /// </summary>
        public Folder()
        {
            this.foldername = "Global Assembly Cache";
            this.SystemFolder = true;
            this.Foldertype = foldertype.gac;
            this.targetPath = Environment.GetFolderPath(Environment.SpecialFolder.Windows)+ @"\Microsoft.NET\assembly\GAC_MSIL\";
            this.ImageIndex = 0;
            this.SelectedImageIndex = 1;
            this.CanAddfiles = true;
            this.ParentIsSystemFolder = true;
            this.ParentFolder = "";

        }

        
        /// <summary>
        /// Special-folder roots take their name from the enum member name and their path from
        /// Environment.GetFolderPath, which is empty when the folder does not exist on this system.
        /// </summary>
        public Folder(Environment.SpecialFolder specialFolder)
        {
            this.SpecialFolder = specialFolder;
            this.foldername = this.SpecialFolder.ToString();
            this.SystemFolder = true;
            this.targetPath = Environment.GetFolderPath(specialFolder);
            this.ImageIndex = 0;
            this.SelectedImageIndex = 1;
            this.CanAddfiles = true;
            this.ParentIsSystemFolder = true;
            this.ParentFolder = "";
        }

        public Folder(Environment.SpecialFolder specialFolder, bool removable,bool CanCreateShortCut)
        {
            this.SpecialFolder = specialFolder;
            this.foldername = this.SpecialFolder.ToString();
            this.SystemFolder = true;
            this.targetPath = Environment.GetFolderPath(specialFolder);
            this.ImageIndex = 0;
            this.SelectedImageIndex = 1;
            this.CanAddfiles = true;
            this.ParentFolder = "";
            this.ParentIsSystemFolder = true;
            this.Removable = removable;
            this.CancreateShortCut = CanCreateShortCut;
        }


        public Folder(Environment.SpecialFolder specialFolder, bool removable)
        {
            this.SpecialFolder = specialFolder;
            this.foldername = this.SpecialFolder.ToString();
            this.Removable = removable;
            this.SystemFolder = true;
            this.targetPath = Environment.GetFolderPath(specialFolder);
            this.ImageIndex = 0;
            this.SelectedImageIndex = 1;
            this.CanAddfiles = true;
            this.ParentIsSystemFolder = true;
            this.ParentFolder = "";
        }

        /// <summary>
        /// A child linked by the parent's ID, starting with the parent's name and path unchanged
        /// and with the parent's special folder and ParentIsSystemFolder flag.
        /// </summary>
        public Folder(Folder parentFolder)
        
        {
          
            this.SpecialFolder = parentFolder.SpecialFolder;
            this.ParentIsSystemFolder = parentFolder.ParentIsSystemFolder;
            this.Removable = true;
            this.CanAddfiles = true;
            this.ImageIndex = 0;
            this.SelectedImageIndex = 1;
            this.ParentFolder = parentFolder.ID;
            this.foldername = parentFolder.foldername;
        this.targetPath = parentFolder.targetPath;
       
        }

        /// <summary>
        /// String.Replace changes every occurrence, not just a prefix: targetPath C:\A\B with
        /// oldPath C:\A and newPath C:\X becomes C:\X\B. The updated targetPath then goes to
        /// HandleFiles.FolderNameChanged.
        /// </summary>
        public void Rename(string oldPath, string newPath,string oldfolder,string newfolder) {
        
            foldername = foldername.Replace(oldfolder, newfolder);
            targetPath = targetPath.Replace(oldPath, newPath);
            HandleFiles.FolderNameChanged(this, targetPath);
        }

        public bool CanAddfiles
        {
            get { return canAddfiles; }
            set { canAddfiles = value; }
        }

        #region ICloneable Members

        /// <summary>
        /// Starts from the special-folder constructor, then overwrites each field it set, so the
        /// clone's path is the original's rather than a recomputed one.
        /// </summary>
        public object Clone()
        {
         System.Collections.Generic.Dictionary<string,Files> fi = new Dictionary<string, Files>();
            
            Folder clonedFolder = new Folder(this.SpecialFolder);
            clonedFolder.CanAddfiles = this.CanAddfiles;
            clonedFolder.CancreateShortCut = this.CancreateShortCut;
            foreach (KeyValuePair<string, Files> file in this.filist) {
                // Shortcut entries are left out of the copy; the other entries keep their keys and
                // are the same objects as in the original dictionary.
                if (file.Value is FilesShortcut)
                {
                   
                }
                else fi.Add(file.Key, file.Value);
            }
            clonedFolder.filist = fi;
            clonedFolder.foldername = this.foldername;
            clonedFolder.Foldertype = this.Foldertype;
            // The field is written directly because ID has no setter, so the clone keeps the
            // original's identity.
            clonedFolder.id = this.id;
            clonedFolder.ImageIndex = this.ImageIndex;
            clonedFolder.ParentFolder = this.ParentFolder;
            clonedFolder.ParentIsSystemFolder = this.ParentIsSystemFolder;
            clonedFolder.Removable = this.Removable;
            clonedFolder.SelectedImageIndex = this.SelectedImageIndex;
            clonedFolder.SystemFolder = this.SystemFolder;
            clonedFolder.targetPath = this.targetPath;
            
            return clonedFolder;
        }
       

        #endregion

        public int SelectedImageIndex
        {
            get { return selectedimageindex; }
            set { selectedimageindex = value; }
        }

        public string ParentFolder
        {
            get { return parent; }
            set { parent = value; }
        }
    }
}
