/*
 * Tests for the install engine and its helpers: unpacking files with a shortcut and a registry
 * entry, undoing an install, checking and reversing registry files, partial paths, version parts,
 * renaming and removing files in the project tree, and compiling the resource assembly. Most tests
 * build a Package in a temporary folder, call Install, and check the disk and the registry.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using InstallerBase;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class InstallerTests
    {
        [Fact]
        public void InstallFilesUnpacksFilesShortcutAndRegistryEntry()
        {
            var p = new Package();
            // The internal build number is expected back as the Build value under the product's
            // registry key.
            p.TB.BuildIntern = 7;
            Files a = p.Add(new Files("a.txt"), "alpha");
            p.Add(new Files("b.txt"), "beta", partialPath: "\\Sample\\Docs");
            // The shortcut's PartialPath is the target folder itself, so Alpha.lnk is created
            // directly in Target.
            var sc = new FilesShortcut("a.txt") { ShortcutText = "Alpha", PartialPath = p.Target };
            p.Shortcuts.Add(a.ID, sc);

            p.Install();

            Assert.Equal("alpha", File.ReadAllText(Path.Combine(p.Target, "Sample", "a.txt")));
            Assert.Equal("beta", File.ReadAllText(Path.Combine(p.Target, "Sample", "Docs", "b.txt")));
            // Backslashes in the shortcut file are turned into forward slashes before the file's
            // path is searched for in it.
            Assert.Contains(Path.Combine(p.Target, "Sample", "a.txt"), File.ReadAllText(Path.Combine(p.Target, "Alpha.lnk")).Replace('\\', '/'));
            using (RegistryKey rk = Registry.LocalMachine.OpenSubKey(p.Key))
            {
                Assert.Equal(7, rk.GetValue("Build"));
                Assert.True(File.Exists((string)rk.GetValue("Uninstall")));
            }
            // The install keeps a copy of the archive, named after the project, in the uninstall
            // folder.
            Assert.True(File.Exists(p.TB.UninstallDir() + "Sample.TIA"));
            Assert.Contains(Globals.done, u => u.action == Globals.iAction.shortcut);
            // Undo also cleans up the machine for the next test.
            Assert.True(p.Undo());
        }

        [Fact]
        public void UndoRemovesEverythingTheInstallRecorded()
        {
            var p = new Package();
            p.Add(new Files("a.txt"), "alpha");
            p.Install();
            // The step recorded as regsitry1 holds the path of the uninstall file that the install
            // wrote.
            string uninstallFile = Globals.done.Find(u => u.action == Globals.iAction.regsitry1).TargetPath;
            var saved = (List<Globals.uninstall>)Globals.Deserialize(File.ReadAllText(uninstallFile));
            // The uninstall file holds the whole list of recorded steps, as many as Globals.done
            // has.
            Assert.Equal(Globals.done.Count, saved.Count);

            Assert.True(p.Undo());

            Assert.False(Directory.Exists(Path.Combine(p.Target, "Sample")));
            Assert.False(File.Exists(uninstallFile));
            Assert.False(Directory.Exists(p.TB.UninstallDir()));
            Assert.Null(Registry.LocalMachine.OpenSubKey(p.Key));
        }

        [Fact]
        public void CheckRegFileAcceptsRegeditExportsOnly()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string good = Path.Combine(dir, "good.reg"), bad = Path.Combine(dir, "bad.reg");
            File.WriteAllText(good, "Windows Registry Editor Version 5.00\r\n\r\n[HKEY_CURRENT_USER\\Software\\Tie]\r\n\"Name\"=\"x\"\r\n");
            File.WriteAllText(bad, "Windows Registry Editor Version 5.00\r\nName=x\r\n");
            Assert.True(ModReg.CheckRegFile(good));
            Assert.False(ModReg.CheckRegFile(bad));
            // The analysis text names the failing line counted from 1, followed by that line's
            // text.
            Assert.Equal("Line 2 :Name=x", Globals.LastRegAnalyse);
            File.WriteAllText(bad, "[HKEY_CURRENT_USER\\Software\\Tie]\r\n");
            // A file without the header line is refused as well.
            Assert.False(ModReg.CheckRegFile(bad));

            string undo = ModReg.WriteUnregFile(good);
            // The undo file is written beside the source, with U put before the file name.
            Assert.Equal(Path.Combine(dir, "Ugood.reg"), undo.Replace('\\', '/'));
            string[] lines = File.ReadAllLines(undo);
            // Each key is reversed with a minus sign after the bracket, and each value with =-.
            Assert.Contains("[-HKEY_CURRENT_USER\\Software\\Tie]", lines);
            Assert.Contains("\"Name\"=-", lines);
        }

        [Fact]
        public void FileInASystemFolderTakesThePathBelowItAsPartialPath()
        {
            // under Mono the ProgramFiles path is empty, and the whole destination folder is the partial path
            var f = new Files("readme.txt") { SpecialFolder = Environment.SpecialFolder.ProgramFiles, Destinationfolder = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\App" };
            // Setting the flag makes the file derive its PartialPath from its destination folder
            // minus the special folder's path.
            f.ParentIsSystemfolder = true;
            Assert.Equal("\\App", f.PartialPath);
        }

        [Fact]
        public void EditingOneVersionPartKeepsTheOthers()
        {
            var tb = new TIEBase();
            tb.Minor = 2;
            tb.Build = 3;
            tb.Revision = 4;
            // Major is 1 when it is never set, so setting only the other three parts gives
            // 1.2.3.4.
            Assert.Equal(new Version(1, 2, 3, 4), tb.ProjectVersion);
            tb.ProjectVersion = new Version(5, 6, 7, 8);
            tb.Major = 9;
            // Setting Major after a whole new version keeps minor, build and revision from that
            // version.
            Assert.Equal(new Version(9, 6, 7, 8), tb.ProjectVersion);
            Assert.Equal(7, tb.Build);
        }

        [Fact]
        public void HandleFilesRenamesAndRemovesFilesAndFollowsFolderRenames()
        {
            var folder = new Folder(Folder.foldertype.folder) { FolderName = "App", TargetPath = "\\App" };
            var view = new System.Windows.Forms.TreeView();
            foreach (string name in new[] { "a.txt", "b.txt", "c.txt" })
            {
                var f = new Files(name) { Destinationfolder = folder.TargetPath };
                folder.filist.Add(f.ID, f);
                view.Nodes.Add(name).Tag = f;
            }
            view.SelectedNode = view.Nodes[0];
            // RenameFile acts on the selected node and finds its file in the folder by the ID kept
            // in the node's Tag.
            HandleFiles.RenameFile(folder, view, "first.txt");
            Assert.Equal("first.txt", folder.filist[((Files)view.Nodes[0].Tag).ID].Filename);

            // Renaming the folder also moves every file's Destinationfolder to the new path.
            folder.Rename("\\App", "\\Tools", "App", "Tools");
            Assert.Equal("\\Tools", folder.TargetPath);
            Assert.All(folder.filist.Values, f => Assert.Equal("\\Tools", f.Destinationfolder));

            view.CheckBoxes = true;
            view.Nodes[1].Checked = true;
            view.Nodes[2].Checked = true;
            // Every checked node is removed from both the folder and the tree: 3 files less 2
            // checked leaves 1.
            HandleFiles.RemoveFile(folder, view);
            Assert.Single(folder.filist);
            Assert.Single(view.Nodes);
        }

        [Fact]
        public void CompileResMakesResDllCarryingTheProjectID()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string build = Path.Combine(dir, "build");
            Directory.CreateDirectory(build);
            // The project ID contains quotes, so the compiled assembly must keep them inside its
            // string.
            Assert.True(TIEDom.CompileRes(dir, dir, build, "id-\"42\""));
            object res = Assembly.Load(File.ReadAllBytes(Path.Combine(build, "res.dll"))).CreateInstance("Setup.res");
            // The compiled type is Setup.res, and its ProjectID property returns the ID passed in.
            Assert.Equal("id-\"42\"", res.GetType().GetProperty("ProjectID").GetValue(res));
            // a second build into the same folder is refused and logged
            Assert.False(TIEDom.CompileRes(dir, dir, build, "id"));
            // The log file is named after the ID passed in, here id.log, and mentions the res.dll
            // that is already there.
            Assert.Contains("res.dll", File.ReadAllText(Path.Combine(dir, "id.log")));
        }
    }
}
