using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using InstallerBase;

namespace Tests
{
    /// <summary>
    /// A small package made on disk the way the setup reads it: the .TIA zip holds each file under
    /// its ID, and the folders dictionary describes where each file goes.
    /// </summary>
    class Package
    {
        public string AppPath, Target;
        public TIEBase TB = new TIEBase { ProjectName = "Sample" };
        public Dictionary<string, Dictionary<string, Files>> Folders = new Dictionary<string, Dictionary<string, Files>>();
        public Dictionary<string, FilesShortcut> Shortcuts = new Dictionary<string, FilesShortcut>();
        Dictionary<string, string> content = new Dictionary<string, string>();

        public Package()
        {
            string root = Path.Combine(Path.GetTempPath(), "tie" + Guid.NewGuid().ToString("N"));
            AppPath = Path.Combine(root, "pkg");
            Target = Path.Combine(root, "target");
            Directory.CreateDirectory(AppPath);
            Globals.done.Clear();
        }

        public T Add<T>(T f, string text, Environment.SpecialFolder folder = Environment.SpecialFolder.ProgramFiles, string partialPath = "\\Sample") where T : Files
        {
            f.SpecialFolder = folder;
            f.PartialPath = partialPath;
            if (!Folders.ContainsKey(partialPath)) Folders[partialPath] = new Dictionary<string, Files>();
            Folders[partialPath].Add(f.ID, f);
            content[f.ID] = text;
            return f;
        }

        public void AddEntry(string id, string text)
        {
            content[id] = text;
        }

        public void Install()
        {
            using (ZipArchive zip = ZipFile.Open(Path.Combine(AppPath, TB.ProjectName + ".TIA"), ZipArchiveMode.Create))
                foreach (KeyValuePair<string, string> kv in content)
                    using (StreamWriter w = new StreamWriter(zip.CreateEntry(kv.Key).Open()))
                        w.Write(kv.Value);
            Installer.InstallFiles(null, Folders, Target, AppPath, TB.ProjectName, Shortcuts, TB);
        }

        public string Key { get { return @"SOFTWARE\WELROZO\TIE\" + Guid.Parse(TB.ID).ToString("B"); } }
    }
}
