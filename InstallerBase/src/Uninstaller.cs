using System;
using System.IO;

namespace InstallerBase
{
    /// <summary>
    /// Keeps what is needed to undo an install: the install sources, the list of done steps and
    /// the registry entry, and removes them again.
    /// </summary>
    public static class Uninstaller
    {
        /// <summary>
        /// Copies the package's files from apppath into TB.UninstallDir() and returns the path of
        /// the uninstall information file that WriteUninstallInformations fills.
        /// </summary>
        public static string CreateUninstallInformations(TIEBase TB, string apppath)
        {
            string target = TB.UninstallDir();
            Directory.CreateDirectory(target);
            foreach (string file in Directory.GetFiles(apppath))
                File.Copy(file, target + Path.GetFileName(file), true);
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86) + @"\TIE\" + TB.ID + @"\uninstall.dat";
        }

        public static void WriteUninstallInformations(TIEBase TB)
        {
            Globals.SaveUninstall(TB.ID);
        }

        public static void RemoveUninstaller(string ID)
        {
            Globals.RemoveUninstall(ID);
        }

        public static void RemoveRegistryEntry(string ID)
        {
            Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\WELROZO\TIE\" + Guid.Parse(ID).ToString("B"), false);
        }

        public static void RemoveTemplates(string ID)
        {
            string folder = new TIEBase { ID = ID }.UninstallDir();
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }
    }
}
