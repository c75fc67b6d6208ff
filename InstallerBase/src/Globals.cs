/*
 * Keeps an ordered log of completed install steps in the static list `done` so that they can be
 * undone or saved. `setAction` and `CreateDir` append entries while installing. `RollBack` walks
 * the log backwards, deleting recorded files and directories and raising `UnInstallAction` to
 * report progress. `SaveUninstall` writes the log as Base64 `BinaryFormatter` text to a
 * per-project folder, and `RemoveUninstall` deletes it again. The remaining helpers serialize
 * objects and load images or icons, showing a message box and returning null when loading fails.
 */
using System;
using System.Drawing;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace InstallerBase
{
    [Serializable]
    public class Globals
    {
        /// <summary>
        /// Order matters: `RollBack` undoes entries from last to first, so a directory recorded
        /// before the files placed in it is removed only after them.
        /// </summary>
        public static List<uninstall> done = new List<uninstall>();
        public static Dictionary<string, FilesShortcut> shortcuts = new Dictionary<string, FilesShortcut>();
        public static Dictionary<string, Dictionary<string, Files>> allFolders = new Dictionary<string, Dictionary<string, Files>>();

        public static string LastRegAnalyse = "";

        /// <summary>
        /// `RollBack` acts only on `File` and `createDir`; entries with any other action are kept
        /// in the log but skipped there.
        /// </summary>
        public enum iAction
        {
            createDir,
            File,
            shortcut,
            Env,
            register,
            regFileunregister,
            regFileregister,
            gac,
            regsitry1,
            registry2,
            RegistryAdd,
            RegistryRemove,
            incomplete = 99,
        }

        [Serializable]
        public struct uninstall
        {
            public iAction action;
            public string TargetPath;
            public FilesDLL.register reginfo;
        }

        /// <summary>
        /// `allcount` is the number of log entries, `fcount` is how many have been processed so
        /// far, and `action` is the text to show.
        /// </summary>
        public delegate void UninstallEvent(object sender, EventArgs e,int allcount, int fcount,string action);

        public static event UninstallEvent UnInstallAction;

        public static string serialnumber = "";
        public static string serialFilePath = "";

        /// <summary>
        /// Creates the project folder under the 32-bit common program files folder when it is
        /// missing, then overwrites `uninstall.dat` with the whole current log as one Base64 line.
        /// </summary>
        public static void SaveUninstall(string ProjectNumber)
        {
            if (!System.IO.Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86) + @"\TIE\" + ProjectNumber))
                System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86) + @"\TIE\" + ProjectNumber);
            string data = Serialize(done);

            StreamWriter sw = new StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86) + @"\TIE\" + ProjectNumber + @"\uninstall.dat");
            sw.WriteLine(data);
            sw.Close();
        }

        /// <summary>
        /// The file is deleted first because `Directory.Delete` without the recursive flag throws
        /// when the folder still holds entries; it also throws if other files remain there.
        /// </summary>
        public static void RemoveUninstall(string ProjectNumber)
        {
            if (File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86) + @"\TIE\" + ProjectNumber + @"\uninstall.dat"))
                File.Delete(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86) + @"\TIE\" + ProjectNumber + @"\uninstall.dat");

            if (System.IO.Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86) + @"\TIE\" + ProjectNumber))
                Directory.Delete(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86) + @"\TIE\" + ProjectNumber);
        }

        /// <summary>
        /// Returns true after the whole log has been walked. The first exception stops the walk, is
        /// reported as an "Error" event with zero counts, and returns false; entries already undone
        /// stay undone, and `done` is never cleared here.
        /// </summary>
        public static bool RollBack()
        {
            try
            {
                if (UnInstallAction != null)
                    UnInstallAction.Invoke(null, null, done.Count, 0, "Rollback");

                // Runs in reverse so that a non-recursive directory delete finds the files
                // recorded after it already gone. With 3 entries, i = 2 reports `fcount` 1 and i =
                // 0 reports 3.
                for (int i = (done.Count - 1); i >= 0; i--)
                {
                    uninstall ui = done[i];
                    switch (ui.action)
                    {
                        case iAction.File:
                            if (File.Exists(ui.TargetPath))
                                File.Delete(ui.TargetPath);
                            if (UnInstallAction != null)
                                UnInstallAction.Invoke(null, null, done.Count, (done.Count-i), "Remove file " + ui.TargetPath);
                            break;
                        case iAction.createDir:
                            if (Directory.Exists(ui.TargetPath))
                                Directory.Delete(ui.TargetPath);
                            if (UnInstallAction != null)
                                UnInstallAction.Invoke(null, null, done.Count, (done.Count-i), "Remove directory " + ui.TargetPath);
                            break;
                    }
                }
                return true;
            }
            catch (Exception exc)
            {
                if(UnInstallAction!=null)
                    UnInstallAction.Invoke(null, null, 0, 0, "Error " + exc.Message);
                return false;
            }
        }

        /// <summary>
        /// Compares `filename` case-insensitively against each value's `Filename`, not against the
        /// keys, which are file IDs; the check is a linear scan.
        /// </summary>
        public static bool Contains(string filename, Dictionary<string, Files> fi)
        {
            foreach (KeyValuePair<string, Files> kv in fi)
            {
                if (filename.ToLower() == kv.Value.Filename.ToLower())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Only the action and path are set; `reginfo` keeps its default value.
        /// </summary>
        public static void setAction(iAction iac, string targetPath)
        {
            uninstall ui = new uninstall();
            ui.action = iac;
            ui.TargetPath = targetPath;
            done.Add(ui);
        }

        /// <summary>
        /// A directory is logged only when this call creates it, so rollback never removes a
        /// directory that existed before. `FullName` makes the logged path absolute.
        /// </summary>
        public static void CreateDir(string Dir)
        {
            if (!Directory.Exists(Dir))
            {
                DirectoryInfo di = Directory.CreateDirectory(Dir);
                setAction(iAction.createDir, di.FullName);
            }
        }

        /// <summary>
        /// Every object in the graph must be serializable, which is why `uninstall` and `Globals`
        /// carry `[Serializable]`.
        /// </summary>
        public static string Serialize(object value)
        {
            MemoryStream m = new MemoryStream();
            BinaryFormatter b = new BinaryFormatter();
            b.Serialize(m, value);
            return Convert.ToBase64String(m.ToArray());
        }

        /// <summary>
        /// Returns null for invalid Base64 or an unreadable stream. The byte-array overload below
        /// lets such exceptions propagate instead.
        /// </summary>
        public static object Deserialize(string value)
        {
            try
            {
                MemoryStream m = new MemoryStream(Convert.FromBase64String(value));
                BinaryFormatter b = new BinaryFormatter();
                return b.Deserialize(m);
            }
            catch
            {
                return null;
            }
        }

        public static object Deserialize(byte[] value)
        {
            MemoryStream m = new MemoryStream(value);
            BinaryFormatter b = new BinaryFormatter();
            return b.Deserialize(m);
        }

        public static Bitmap getBitmap(string sourcepath)
        {
            try
            {
                // The copy is taken while the file is open, as GDI+ reads from the stream for the
                // decoded image's lifetime; the file is closed also when it is no image.
                using (Stream b = System.IO.File.OpenRead(sourcepath))
                using (Image img = Bitmap.FromStream(b))
                {
                    // The returned copy no longer depends on the stream, so the file is neither
                    // locked nor needed afterwards.
                    Bitmap bmp = new Bitmap(img);
                    return bmp;
                }
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Not a valid Image-File !", "Image");
                return null;
            }
         }

        /// <summary>
        /// On any failure, shows a message and returns null, the same way `getBitmap` does.
        /// </summary>
        public static Icon GetIcon(string SourcePath)
        {
            try
            {
                Icon ic = new Icon(SourcePath);
                return ic;
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Not a valid Icon-File !", "Icon");
                return null;
            }
        }
    }
}
