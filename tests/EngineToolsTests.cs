using System;
using System.Collections.Generic;
using System.IO;
using InstallerBase;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    public class EngineToolsTests
    {
        [Fact]
        public void RegFileIsImportedByInstallAndUndoneByItsUnregisterFile()
        {
            var p = new Package();
            string source = Path.Combine(p.AppPath, "..", "settings.reg");
            File.WriteAllText(source, "Windows Registry Editor Version 5.00\r\n\r\n[HKEY_CURRENT_USER\\Software\\TieTest\\" + p.TB.ID + "]\r\n\"Mode\"=\"trial\"\r\n\"Count\"=dword:0000000a\r\n");
            Assert.True(ModReg.CheckRegFile(source));
            var fr = p.Add(new FilesRegistry("settings.reg"), File.ReadAllText(source));
            fr.UnregisterFilePath = ModReg.WriteUnregFile(source);
            fr.RegID = Guid.NewGuid().ToString();
            p.AddEntry(fr.RegID, File.ReadAllText(fr.UnregisterFilePath));

            p.Install();

            string key = @"Software\TieTest\" + p.TB.ID;
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(key))
            {
                Assert.Equal("trial", rk.GetValue("Mode"));
                Assert.Equal(10, rk.GetValue("Count"));
            }
            Globals.uninstall undo = Globals.done.Find(u => u.action == Globals.iAction.regFileunregister);
            Assert.Equal("Success", ModReg.Regedit(undo.TargetPath));
            Assert.Null(Registry.CurrentUser.OpenSubKey(key));
            Assert.Equal("Error", ModReg.Regedit(source + ".missing"));
            p.Undo();
        }

        [Fact]
        public void GacStepRecordsTheInstalledFilesPath()
        {
            var p = new Package();
            Files lib = p.Add(new Files("lib.dll"), "not an assembly");
            var gac = new FilesGac("lib.dll") { SpecialFolder = lib.SpecialFolder, PartialPath = lib.PartialPath };
            p.Folders["GAC"] = new Dictionary<string, Files> { { gac.ID, gac } };
            // the package model, FilesGac included, is stored with Globals.Serialize
            var copy = (Dictionary<string, Dictionary<string, Files>>)Globals.Deserialize(Globals.Serialize(p.Folders));
            Assert.IsType<FilesGac>(copy["GAC"][gac.ID]);

            p.Install();

            Globals.uninstall entry = Globals.done.Find(u => u.action == Globals.iAction.gac);
            Assert.Equal(Path.Combine(p.Target, "Sample", "lib.dll"), entry.TargetPath.Replace('\\', '/'));
            p.Undo();
        }
    }
}
