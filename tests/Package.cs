/*
 * Test helper that builds an install package on disk under a new temporary folder. Add registers
 * each file in Folders under its partial path and its content under its ID. Install or WriteSetup
 * then writes the .TIA zip and hands the parts to the engine or to the setup screens. Undo undoes
 * an install. Only one archive is written per package, because the zip is created new each time.
 */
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
        /// <summary>
        /// AppPath is the package folder the setup reads; Target is where the install puts files.
        /// Both sit under the same new root folder.
        /// </summary>
        public string AppPath, Target;
        public TIEBase TB = new TIEBase { ProjectName = "Sample" };
        public Dictionary<string, Dictionary<string, Files>> Folders = new Dictionary<string, Dictionary<string, Files>>();
        public Dictionary<string, FilesShortcut> Shortcuts = new Dictionary<string, FilesShortcut>();
        /// <summary>
        /// Archive content by entry ID; writing an existing ID again replaces its bytes.
        /// </summary>
        Dictionary<string, byte[]> content = new Dictionary<string, byte[]>();

        public Package()
        {
            string root = Path.Combine(Path.GetTempPath(), "tie" + Guid.NewGuid().ToString("N"));
            AppPath = Path.Combine(root, "pkg");
            Target = Path.Combine(root, "target");
            Directory.CreateDirectory(AppPath);
            // The engine keeps its record of steps, GAC entries and serial number in static
            // fields, so these are cleared for each new package.
            Globals.done.Clear();
            Installer.filesgac.Clear();
            Globals.serialnumber = "";
            Globals.serialFilePath = "";
        }

        /// <summary>
        /// The file is stored in the Folders group for its partial path; adding a second file with
        /// the same ID throws, because Dictionary.Add refuses duplicate keys.
        /// </summary>
        public T Add<T>(T f, string text, Environment.SpecialFolder folder = Environment.SpecialFolder.ProgramFiles, string partialPath = "\\Sample") where T : Files
        {
            f.SpecialFolder = folder;
            f.PartialPath = partialPath;
            if (!Folders.ContainsKey(partialPath)) Folders[partialPath] = new Dictionary<string, Files>();
            Folders[partialPath].Add(f.ID, f);
            AddEntry(f.ID, text);
            return f;
        }

        public void AddEntry(string id, string text)
        {
            AddEntry(id, System.Text.Encoding.UTF8.GetBytes(text));
        }

        public void AddEntry(string id, byte[] data)
        {
            content[id] = data;
        }

        void WriteArchive()
        {
            // ZipFile.Open in Create mode refuses a file that already exists, so Install and
            // WriteSetup can write the archive only once between them.
            using (ZipArchive zip = ZipFile.Open(Path.Combine(AppPath, TB.ProjectName + ".TIA"), ZipArchiveMode.Create))
                foreach (KeyValuePair<string, byte[]> kv in content)
                    using (Stream w = zip.CreateEntry(kv.Key).Open())
                        w.Write(kv.Value, 0, kv.Value.Length);
        }

        public void Install()
        {
            WriteArchive();
            // The engine gets the folder model, the target, the package folder, the project name,
            // the shortcuts and the project settings.
            Installer.InstallFiles(null, Folders, Target, AppPath, TB.ProjectName, Shortcuts, TB);
        }

        /// <summary>
        /// Writes the package folder the setup reads: res.dll, &lt;ProjectID&gt;.resx and the archive.
        /// </summary>
        public void WriteSetup()
        {
            WriteArchive();
            // The template folder sits beside the package folder and serves as both inputs of
            // CompileRes.
            string template = Path.Combine(AppPath, "..", "template");
            Directory.CreateDirectory(template);
            TIEDom.CompileRes(template, template, AppPath, TB.ID);
            // The screens are listed in the order the setup runs them, ending with Rollback and
            // Uninstall.
            var screens = new List<InstallScreen> {
                new ScreenWelcome(screentype.Welcome, true, "Welcome"),
                new ScreenLicence(screentype.Licence, true, "Licence") { richtext = "Terms" },
                new ScreenSerialNumber(screentype.SerialNumber, true, "Serial"),
                new ScreenChangeDir(screentype.ChangeDir, true, "Folder"),
                new ScreenCommit(screentype.Commit, true, "Commit"),
                new ScreenProceed(screentype.Proceed, true, "Proceed"),
                new ScreenSuccess(screentype.Success, true, "Success"),
                new ScreenRollback(screentype.Rollback, true, "Rollback"),
                new ScreenUninstall(screentype.Uninstall, true, "Uninstall") };
            // The resource file is named after the project ID and holds the project, screens,
            // folders and shortcuts, each serialized with Globals.Serialize.
            using (var w = new System.Resources.ResXResourceWriter(Path.Combine(AppPath, TB.ID + ".resx")))
            {
                w.AddResource("TIEBase", Globals.Serialize(TB));
                w.AddResource("Screens", Globals.Serialize(screens));
                w.AddResource("Folders", Globals.Serialize(Folders));
                w.AddResource("Shortcuts", Globals.Serialize(Shortcuts));
            }
        }

        /// <summary>
        /// Undoes the install the way the engine's undo path does; false when the rollback failed.
        /// </summary>
        public bool Undo()
        {
            // The uninstaller, registry entry and templates are removed even when the rollback
            // fails; only the rollback decides the result.
            bool rolledBack = Globals.RollBack();
            Uninstaller.RemoveUninstaller(TB.ID);
            Uninstaller.RemoveRegistryEntry(TB.ID);
            Uninstaller.RemoveTemplates(TB.ID);
            return rolledBack;
        }

        /// <summary>
        /// TB.ID must parse as a GUID, which is written in braced form as the last part of the key.
        /// </summary>
        public string Key { get { return @"SOFTWARE\WELROZO\TIE\" + Guid.Parse(TB.ID).ToString("B"); } }
    }
}
