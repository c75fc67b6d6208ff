/*
 * Maintains a `Folder`'s `filist` dictionary, keyed by file ID, from file dialogs and tree views.
 * `AddFiles` takes the files picked in an open dialog and turns each into a `FilesDLL`,
 * `FilesRegistry` or plain `Files`, chosen by extension and folder type. Every new entry copies
 * the folder's target path, special folder and system-folder flag. For assemblies, referenced
 * assemblies that sit next to them are gathered through `GetDependencies` and added when no entry
 * with that name exists yet. The other methods keep `filist` in step with the tree view when nodes
 * are removed or renamed, and with the folder after its settings change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace InstallerBase
{
    public class HandleFiles
    {
        /// <summary>
        /// Adds the GAC entry chosen in the selection dialog; nothing is added when the dialog is
        /// cancelled.
        /// </summary>
        public static void Addfiles(Folder fo,TreeView FolderView, ImageList imglist)
        {
            FilesGac Fgac = CreateGacFile(FolderView, imglist);
            if (Fgac != null)
                fo.filist.Add(Fgac.ID, Fgac);
        }

        public static void AddFiles(Folder fo)
        {
            #region//Dialog
            // The filter depends on the folder type, and several files may be picked at once.
            OpenFileDialog ofd = new OpenFileDialog();
            switch(fo.Foldertype)
            {
                case Folder.foldertype.registry:
                    ofd.Filter = "Registry files (*.reg)|*.reg";
                    break;
                case Folder.foldertype.gac:
                    ofd.Filter = "Registry files (*.dll)|*.dll";
                    break;
                default:
                    ofd.Filter = "All files (*.*)|*.*";
                    break;
            }
            ofd.FilterIndex = 1;
            ofd.Multiselect = true;
            #endregion

            Files f = null;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Maps a dependency's file name to its full path. It is shared by all picked
                    // files, so each dependency is gathered only once.
                    Dictionary<string,string> asmnames = new Dictionary<string,string>();

                    Cursor.Current = Cursors.WaitCursor;
                    foreach (string sourcefile in ofd.FileNames)
                    {
                        FileInfo fi = new FileInfo(sourcefile);
                        string sourcename = Path.GetFileName(sourcefile);
                        string extension = fi.Extension.ToLower();
                        switch (extension)
                        {
                            // Assemblies are matched before the folder type is checked, so in a
                            // registry folder a `.dll` still becomes a `FilesDLL`. In a GAC
                            // folder, assemblies without a strong name are reported and skipped.
                            case ".dll":
                            case ".exe":
                                if (fo.Foldertype == Folder.foldertype.gac)
                                {
                                    if (!CheckStrongName(sourcefile))
                                    {
                                        MessageBox.Show(sourcename + " has not a strong Name!\n It is only possible to store assemblies with a strong name in the GAC.","Global assembly cache");
                                        continue;
                                    }
                                }
                                
                                f = new FilesDLL(sourcename);
                                f.SourcePath = sourcefile;
                                f.Destinationfolder = fo.TargetPath;
                                f.SpecialFolder = fo.SpecialFolder;
                                f.ParentIsSystemfolder = fo.ParentIsSystemFolder;
                                fo.filist.Add(f.ID, f);

                                // Removing the file name leaves the directory with its trailing
                                // separator, e.g. `C:\bin\a.dll` gives `C:\bin\`;
                                // `GetDependencies` appends names directly to it.
                                GetDependencies(sourcefile.Replace(sourcename, ""), sourcename, sourcefile, asmnames);

                                continue;
                        }
                        // Registry files that fail `ModReg.CheckRegFile` are reported together
                        // with `Globals.LastRegAnalyse`, which is then cleared so the next report
                        // starts empty. Valid files get an unregister file from
                        // `ModReg.WriteUnregFile` and a fresh GUID as `RegID`. The `continue`
                        // keeps rejected files from falling through to plain `Files`.
                        switch (fo.Foldertype)
                        {
                            case Folder.foldertype.registry:
                                    if (!ModReg.CheckRegFile(sourcefile))
                                    {
                                        MessageBox.Show(sourcename + " is not a valid registry file!\nPlease only use exports from regedit.exe.\nDetails: " + Globals.LastRegAnalyse);
                                        Globals.LastRegAnalyse = "";
                                    }
                                    else
                                    {
                                        f = new FilesRegistry(sourcename);
                                        f.SourcePath = sourcefile;
                                        f.Destinationfolder = fo.TargetPath;
                                        f.SpecialFolder = fo.SpecialFolder;
                                        f.ParentIsSystemfolder = fo.ParentIsSystemFolder;
                                        ((FilesRegistry)f).UnregisterFilePath = ModReg.WriteUnregFile(sourcefile);
                                        ((FilesRegistry)f).RegID = Guid.NewGuid().ToString();
                                        fo.filist.Add(f.ID, f);
                                    }
                                continue;
                        }
                        // Every other file becomes a plain `Files` entry.
                        f = new Files(sourcename);
                        f.SourcePath = sourcefile;
                        f.Destinationfolder = fo.TargetPath;
                        f.SpecialFolder = fo.SpecialFolder;
                        f.ParentIsSystemfolder = fo.ParentIsSystemFolder;
                        fo.filist.Add(f.ID, f);
                    }
                    
                    // Names are checked against `filist` as it stands after the loop above, so a
                    // dependency that was also picked directly is not added twice. Keys always end
                    // in `.dll` or `.exe`, so the switch below always matches.
                    foreach (KeyValuePair<string, string> kv in asmnames)
                    {
                        if (!Globals.Contains(kv.Key, fo.filist))
                        {
                            FileInfo fi = new FileInfo(kv.Value);
                            string extension = fi.Extension.ToLower();
                            switch (extension)
                            {
                                case ".dll":
                                case ".exe":
                                    f = new FilesDLL(kv.Key);
                                    f.SourcePath = kv.Value;
                                    f.Destinationfolder = fo.TargetPath;
                                    f.SpecialFolder = fo.SpecialFolder;
                                    f.ParentIsSystemfolder = fo.ParentIsSystemFolder;
                                    fo.filist.Add(f.ID, f);
                                    continue;
                            }
                        }
                    }
                }
                catch (Exception exc)
                {
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + exc.Message);
                }
            }
        }

        /// <summary>
        /// Rewrites every file from the folder's current `TargetPath`, `SpecialFolder` and flag, so
        /// those must be updated before this call. The dictionary is rebuilt with the same keys.
        /// </summary>
        public static void FolderNameChanged(Folder fo, string newTargetPath)
        {
            Dictionary<string, Files> files = new Dictionary<string, Files>();
            foreach (KeyValuePair<string, Files> kv in fo.filist)
            {
                kv.Value.Destinationfolder = fo.TargetPath;
                kv.Value.SpecialFolder = fo.SpecialFolder;
                kv.Value.ParentIsSystemfolder = fo.ParentIsSystemFolder;
                files.Add(kv.Key, kv.Value);
            }
            fo.filist = files;
        }

        /// <summary>
        /// Copies the chosen item's fields into a new `FilesGac` with its own GUID, so the entry is
        /// separate from the picked item, and marks it as no shortcut.
        /// </summary>
        public static FilesGac CreateGacFile(TreeView FolderView, ImageList imageList2)
        {
            ShortCutSelect ss = new ShortCutSelect(FolderView, imageList2,"GAC");
            if (ss.ShowDialog() != DialogResult.Cancel)
            {
                FilesGac fi1 = new FilesGac(ss.FI.Filename);
                fi1.ID = System.Guid.NewGuid().ToString();
                fi1.ImageIndex = ss.FI.ImageIndex;
                fi1.Destinationfolder = ss.FI.Destinationfolder;
                fi1.Extension = ss.FI.Extension;
                fi1.isShortCut = false;
                fi1.PartialPath = ss.FI.PartialPath;
                fi1.SourcePath = ss.FI.SourcePath;
                fi1.SpecialFolder = ss.FI.SpecialFolder;
                fi1.ParentIsSystemfolder = ss.FI.ParentIsSystemfolder;

                return fi1;
            }
            else
                return null;
        }

        /// <summary>
        /// With checkboxes, only top-level nodes are examined. Checked nodes are collected first
        /// and removed after the loop, because removing them during the `foreach` would change the
        /// collection being enumerated. Without checkboxes, a selected node is required.
        /// </summary>
        public static void RemoveFile(Folder fo, TreeView FilesView)
        {
            string key;
            List<TreeNode> nodestoremove = new List<TreeNode>();
            if (FilesView.CheckBoxes)
            {
                foreach (TreeNode tn in FilesView.Nodes)
                {
                    if (tn.Checked)
                    {
                        key = ((Files)tn.Tag).ID;
                        if (fo.filist.ContainsKey(key))
                        {
                            fo.filist.Remove(key);
                            nodestoremove.Add(tn);
                        }
                        else
                            MessageBox.Show("could not find element [" + key + "]", "RemoveFile");
                    }
                }
                foreach (TreeNode tn in nodestoremove)
                    FilesView.Nodes.Remove(tn);
            }
            else
            {
                key = ((Files)FilesView.SelectedNode.Tag).ID;
                if (fo.filist.ContainsKey(key))
                {
                    fo.filist.Remove(key);
                    FilesView.Nodes.Remove(FilesView.SelectedNode);
                }
                else
                    MessageBox.Show("could not find element [" + key + "]", "RemoveFile");
            }
        }

        /// <summary>
        /// The entry keeps its key, its `Filename` takes the edited label, and the node's icons are
        /// reset from the entry's `ImageIndex`.
        /// </summary>
        public static void RenameFile(Folder fo, TreeView FilesView, string label)
        {
            string key = ((Files)FilesView.SelectedNode.Tag).ID;
            if (fo.filist.ContainsKey(key))
            {
                Files f = fo.filist[key];
                f.Filename = label;
                fo.filist.Remove(key);
                fo.filist.Add(key, f);

                FilesView.SelectedNode.ImageIndex = f.ImageIndex;
                FilesView.SelectedNode.SelectedImageIndex = f.ImageIndex;
            }
            else
                MessageBox.Show("could not find element [" + key + "]", "RemoveFile");
        }

        /// <summary>
        /// Loads the assembly from its bytes, so the file is not locked, then walks its references.
        /// Only `.dll` or `.exe` files with the reference's name in `dir` are recorded, and each
        /// one is searched recursively. The `ContainsKey` checks stop cycles. Any failure, such as
        /// a native file that cannot load, silently ends that branch.
        /// </summary>
        private static void GetDependencies(string dir, string fname, string full, Dictionary<string, string> asmnames)
        {
            try
            {
                byte[] data = File.ReadAllBytes(full);
                Assembly amb = Assembly.Load(data);
                AssemblyName[] refAssemblyNames = amb.GetReferencedAssemblies();
                foreach (AssemblyName an in refAssemblyNames)
                {
                    if (File.Exists(dir + an.Name + ".dll") && !asmnames.ContainsKey(an.Name + ".dll"))
                    {
                        asmnames.Add(an.Name + ".dll", dir + an.Name + ".dll");
                        GetDependencies(dir, an.Name + ".dll", dir + an.Name + ".dll", asmnames);
                    }
                    if (File.Exists(dir + an.Name + ".exe") && !asmnames.ContainsKey(an.Name + ".exe"))
                    {
                        asmnames.Add(an.Name + ".exe", dir + an.Name + ".exe");
                        GetDependencies(dir, an.Name + ".exe", dir + an.Name + ".exe", asmnames);
                    }
                }
            }
            catch { }
        }

        private static bool CheckStrongName(string filePath)
        {
            byte[] data = File.ReadAllBytes(filePath);
            Assembly refAssembly;
            // a native DLL is no assembly, so it has no strong name either
            try { refAssembly = Assembly.Load(data); }
            catch (BadImageFormatException) { return false; }
            string[] s2 = refAssembly.FullName.Split(",".ToCharArray());
            foreach (string s1 in s2)
            {
                if (s1.ToLower().IndexOf("publickey") >= 0)
                {
                    string[] s3 = s1.Split("=".ToCharArray());
                    if (s3.Length == 2 && s3[1].ToLower() == "null")
                        return false;
                    return true;
                }
            }
            return false;
        }

    }
}
