/*
 * Engine tests for the two kinds of packaged entry that change the machine outside the target
 * folder: a registry file and an assembly placed in the GAC. Each builds a Package, installs it,
 * checks the machine state, and then undoes the install through the setup's Rollback screen, which
 * reads the steps the install recorded.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using InstallerBase;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    public class EngineToolsTests
    {
        [Fact]
        public void RegFileIsImportedByInstallAndUndoneByTheSetupsRollback()
        {
            var p = new Package();
            string source = Path.Combine(p.AppPath, "..", "settings.reg");
            // The file sits next to the package folder and writes under a key named after the
            // project ID, so keys from different runs do not collide; dword 0000000a is read back
            // as 10.
            File.WriteAllText(source, "Windows Registry Editor Version 5.00\r\n\r\n[HKEY_CURRENT_USER\\Software\\TieTest\\" + p.TB.ID + "]\r\n\"Mode\"=\"trial\"\r\n\"Count\"=dword:0000000a\r\n");
            Assert.True(ModReg.CheckRegFile(source));
            // The registry entry goes into the archive as the file's text under its own ID.
            var fr = p.Add(new FilesRegistry("settings.reg"), File.ReadAllText(source));
            // WriteUnregFile writes the undo file beside the source; its text is stored in the
            // archive under a new ID that the entry keeps in RegID.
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
            RollBack(p);
            Assert.Null(Registry.CurrentUser.OpenSubKey(key));
            // Regedit returns the string "Error" for a file that does not exist.
            Assert.Equal("Error", ModReg.Regedit(source + ".missing"));
        }

        /// <summary>
        /// Undoes Globals.done through the setup's Rollback screen, as the setup does on Cancel.
        /// </summary>
        static void RollBack(Package p)
        {
            // TargetBase is set so that the rollback works on this package's project;
            // RollBackEntrys then undoes the steps recorded during Install.
            new TieSetup.RollbackScreen(false, true, false, p.TB.ProjectName, screentype.Rollback, "Rollback", p.AppPath) { TargetBase = p.TB }.RollBackEntrys();
        }

        /// <summary>
        /// Runs gacutil with the given arguments and returns what it printed.
        /// </summary>
        static string Gacutil(string args)
        {
            var gacutil = Process.Start(new ProcessStartInfo("gacutil", args) { UseShellExecute = false, RedirectStandardOutput = true });
            // Output is read to the end before WaitForExit, so a full output pipe cannot block the
            // child process while the test waits on it.
            string list = gacutil.StandardOutput.ReadToEnd();
            gacutil.WaitForExit();
            return list;
        }

        [Fact]
        public void GacEntryIsInstalledAndRemovedByTheSetupsRollback()
        {
            // Without gacutil.exe in the runtime folder, the test returns early and passes without
            // checking anything.
            if (!File.Exists(Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), "gacutil.exe"))) return;
            var p = new Package();
            // a strong-named assembly, made here
            string name = "TieGac" + Guid.NewGuid().ToString("N");
            // Putting an assembly in the GAC needs a strong name, so a new 1024-bit RSA key pair,
            // private part included, is made for it.
            var an = new AssemblyName(name) { Version = new Version(1, 0, 0, 0), KeyPair = new StrongNameKeyPair(new RSACryptoServiceProvider(1024).ExportCspBlob(true)) };
            AssemblyBuilder ab = AppDomain.CurrentDomain.DefineDynamicAssembly(an, AssemblyBuilderAccess.Save, p.AppPath + "/..");
            // The module file has the same name as the assembly, so Save writes a single-file
            // assembly to the folder above AppPath.
            ab.DefineDynamicModule(name + ".dll", name + ".dll");
            ab.Save(name + ".dll");
            Files lib = p.Add(new Files(name + ".dll"), "");
            // The empty content given by Add is replaced with the bytes of the saved assembly,
            // because AddEntry overwrites by ID.
            p.AddEntry(lib.ID, File.ReadAllBytes(Path.Combine(p.AppPath, "..", name + ".dll")));
            var gac = new FilesGac(name + ".dll") { SpecialFolder = lib.SpecialFolder, PartialPath = lib.PartialPath };
            p.Folders["GAC"] = new Dictionary<string, Files> { { gac.ID, gac } };
            // the package model, FilesGac included, is stored with Globals.Serialize
            var copy = (Dictionary<string, Dictionary<string, Files>>)Globals.Deserialize(Globals.Serialize(p.Folders));
            // After a round trip through Globals.Serialize, the entry must still be a FilesGac and
            // not a plain Files.
            Assert.IsType<FilesGac>(copy["GAC"][gac.ID]);

            try
            {
                p.Install();

                Assert.Contains(name + ", Version=1.0.0.0", Gacutil("-l " + name));
                RollBack(p);
                Assert.DoesNotContain(name, Gacutil("-l " + name));
            }
            finally
            {
                // The assembly is removed from the GAC even when an assertion fails, so no test
                // assembly stays behind.
                Gacutil("-u " + name);
            }
        }
    }
}
