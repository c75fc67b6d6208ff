/*
 * Builds an install package from the files lying beside this program. Main fills a TIEBase and the
 * screen list, then registers each installed file through Add, which files it under its target
 * folder and in the packed map. Only after that does it write the setup's program files, a zip
 * archive of the packed map, res.dll compiled from a temporary folder named by the project ID, and
 * a resx of the serialized objects that MainForm reads. It returns 0 on success, and 1 on a wrong
 * argument count or a failed res.dll build.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Resources;
using InstallerBase;

namespace SamplePackage
{
    /// <summary>
    /// Builds a package folder that the setup installs: the setup's own program files, res.dll,
    /// &lt;ProjectID&gt;.resx and &lt;ProjectName&gt;.TIA. The package installs the controls
    /// library and its example into Program Files, the controls' images and a trial licence file
    /// into CommonProgramFiles\GrphImages, and a shortcut to the example into the home folder.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Every source file is read relative to the folder of this program, including the
        /// GrphImages pictures and the setup's own files.
        /// </summary>
        static string source = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Maps each file ID to its source path; Add fills it, and it is written out as the
        /// archive. A null path makes an empty entry, and a repeated ID throws.
        /// </summary>
        static Dictionary<string, string> packed = new Dictionary<string, string>();

        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.WriteLine("usage: SamplePackage.exe <package folder>");
                return 1;
            }
            string package = Path.GetFullPath(args[0]);
            Directory.CreateDirectory(package);

            TIEBase tb = new TIEBase();
            tb.ProjectName = "GraphicControlsSample";
            tb.Manufacturer = "TIE sample";
            tb.ProjectVersion = new Version(1, 0, 0, 0);
            // MainForm compares this number with the Build value of an existing install. A lower
            // installed number reports an older version, an equal one the same version, and a
            // higher one a newer version.
            tb.BuildIntern = 1;

            // MainForm turns this order into its wizard order. It holds the Rollback screen apart
            // and shows the Uninstall screen only when an install is found.
            List<InstallScreen> screens = new List<InstallScreen>();
            screens.Add(new ScreenWelcome(screentype.Welcome, true, "Welcome"));
            ScreenLicence licence = new ScreenLicence(screentype.Licence, true, "Licence");
            licence.richtext = "Sample licence: the GraphicControls sample may be installed and tried for 30 days.";
            screens.Add(licence);
            screens.Add(new ScreenSerialNumber(screentype.SerialNumber, true, "Serial number"));
            screens.Add(new ScreenChangeDir(screentype.ChangeDir, true, "Folder"));
            ScreenCommit commit = new ScreenCommit(screentype.Commit, true, "Commit");
            commit.CommitText = "Setup is ready to install [projectname]. Click Next to start the installation.";
            screens.Add(commit);
            screens.Add(new ScreenProceed(screentype.Proceed, true, "Proceed"));
            ScreenSuccess success = new ScreenSuccess(screentype.Success, true, "Success");
            success.SuccessText1 = "[projectname] is installed.";
            success.SuccessText2 = "The controls example is in its program folder, with a shortcut to it in your home folder.";
            screens.Add(success);
            screens.Add(new ScreenRollback(screentype.Rollback, true, "Rollback"));
            ScreenUninstall maintenance = new ScreenUninstall(screentype.Uninstall, true, "Uninstall");
            maintenance.NewInstallation = true;
            maintenance.Repair = true;
            screens.Add(maintenance);

            Folder app = new Folder(Environment.SpecialFolder.ProgramFiles);
            Files example = null;
            Files library = null;
            foreach (string name in new[] { "ControlsExample.exe", "GraphicControls.dll", "JSDSec.dll", "System.Resources.Extensions.dll",
                                            "System.Memory.dll", "System.Buffers.dll", "System.Numerics.Vectors.dll", "System.Runtime.CompilerServices.Unsafe.dll" })
            {
                // Names ending in .dll become FilesDLL and the rest plain Files; each goes to the
                // ProgramFiles target path plus \GraphicControlsSample.
                Files f = name.EndsWith(".dll") ? new FilesDLL(name) : new Files(name);
                Add(app, f, name, "\\" + tb.ProjectName);
                // These two files are kept because the licence and the shortcut need their IDs. If
                // these names leave the list, both stay null and the lines that read them throw.
                if (name == "ControlsExample.exe") example = f;
                if (name == "GraphicControls.dll") library = f;
            }

            Folder images = new Folder(Environment.SpecialFolder.CommonProgramFiles);
            foreach (string png in Directory.GetFiles(Path.Combine(source, "GrphImages"), "*.png"))
                Add(images, new Files(Path.GetFileName(png)), Path.Combine("GrphImages", Path.GetFileName(png)), "\\GrphImages");
            FilesLicence thumb = new FilesLicence("thumb.dat");
            thumb.TargetFileID = library.ID;
            // thumb.dat has no source, so it is packed as an empty entry; TargetFileID ties it to
            // the library.
            Add(images, thumb, null, "\\GrphImages");

            FilesShortcut shortcut = new FilesShortcut("ControlsExample.exe");
            shortcut.ShortcutText = "GraphicControls example";
            shortcut.TargetFileID = example.ID;
            shortcut.TargetFileName = example.Filename;
            shortcut.SpecialFolder = Environment.SpecialFolder.Personal;
            // This path is resolved on the machine that builds the package, while SpecialFolder
            // names the kind of folder.
            shortcut.Destinationfolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            shortcut.ParentIsSystemfolder = true;
            Dictionary<string, FilesShortcut> shortcuts = new Dictionary<string, FilesShortcut>();
            shortcuts.Add(example.ID, shortcut);

            Dictionary<string, Dictionary<string, Files>> folders = new Dictionary<string, Dictionary<string, Files>>();
            folders.Add(app.ID, app.filist);
            folders.Add(images.ID, images.filist);

            // The setup's own program files
            foreach (string name in new[] { "TieSetup.exe", "InstallerBase.dll", "IWshRuntimeLibrary.dll", "JSDSec.dll" })
                File.Copy(Path.Combine(source, name), Path.Combine(package, name), true);

            string archive = Path.Combine(package, tb.ProjectName + ".TIA");
            // ZipFile.Open in Create mode fails if the file already exists, so an archive left
            // from an earlier build is deleted first.
            File.Delete(archive);
            using (ZipArchive zip = ZipFile.Open(archive, ZipArchiveMode.Create))
                foreach (KeyValuePair<string, string> kv in packed)
                {
                    // Entries are named by file ID, not by file name.
                    if (kv.Value == null) zip.CreateEntry(kv.Key);
                    else zip.CreateEntryFromFile(kv.Value, kv.Key);
                }

            string template = Path.Combine(Path.GetTempPath(), "tie-" + tb.ID);
            Directory.CreateDirectory(template);
            // A res.dll from an earlier run is removed first, so after a failed build no res.dll
            // remains in the package.
            File.Delete(Path.Combine(package, "res.dll"));
            if (!TIEDom.CompileRes(template, template, package, tb.ID))
            {
                Console.WriteLine("res.dll could not be built, see " + Path.Combine(template, tb.ID + ".log"));
                return 1;
            }

            // The resx is named by the project ID that res.dll carries, and its four keys must
            // match the names MainForm looks up.
            using (ResXResourceWriter writer = new ResXResourceWriter(Path.Combine(package, tb.ID + ".resx")))
            {
                writer.AddResource("TIEBase", Globals.Serialize(tb));
                writer.AddResource("Screens", Globals.Serialize(screens));
                writer.AddResource("Folders", Globals.Serialize(folders));
                writer.AddResource("Shortcuts", Globals.Serialize(shortcuts));
            }
            Console.WriteLine("Package " + tb.ProjectName + " (" + tb.ID + ") written to " + package);
            return 0;
        }

        /// <summary>
        /// Puts a file into a folder of the package and into the archive under its ID; a file with
        /// no source goes in empty.
        /// </summary>
        static void Add(Folder folder, Files f, string sourceName, string partialPath)
        {
            if (sourceName != null) f.SourcePath = Path.Combine(source, sourceName);
            f.SpecialFolder = folder.SpecialFolder;
            f.Destinationfolder = folder.TargetPath + partialPath;
            f.PartialPath = partialPath;
            folder.filist.Add(f.ID, f);
            packed.Add(f.ID, f.SourcePath);
        }
    }
}
