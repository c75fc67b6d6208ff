/*
 * End-to-end tests of the setup program. Each builds a package folder with WriteSetup and drives
 * MainForm screen by screen, clicking buttons by name and pumping messages so that each click
 * moves to the next MDI child screen. They cover a full install, Cancel after install, and running
 * the setup again to remove or repair.
 */
using System;
using System.IO;
using System.Windows.Forms;
using InstallerBase;
using Microsoft.Win32;
using TieSetup;
using Xunit;

namespace Tests
{
    public class SetupTests
    {
        static Package MakePackage()
        {
            var p = new Package();
            p.Add(new Files("a.txt"), "alpha");
            // The licence file is packed with empty content; the test below shows the setup writes
            // the encrypted trial key into it during the install.
            p.Add(new FilesLicence("thumb.dat"), "");
            p.WriteSetup();
            return p;
        }

        static T Find<T>(Form screen, string name) where T : Control
        {
            // Throws IndexOutOfRangeException when no control has that name, which fails the test
            // at the missing control.
            return (T)screen.Controls.Find(name, true)[0];
        }

        static void Click(Form screen, string button)
        {
            // After the click, messages are pumped so that the next screen becomes the active MDI
            // child before the caller looks at it.
            Find<Button>(screen, button).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Goes through Welcome, Licence (Accept), Serial number (empty: trial), Change folder and
        /// Commit; the Proceed screen then runs the install.
        /// </summary>
        static MainForm InstallUpToSuccess(Package p)
        {
            var form = new MainForm(p.AppPath);
            form.Show();
            InstallFromWelcome(form, p);
            return form;
        }

        static void InstallFromWelcome(MainForm form, Package p)
        {
            Assert.IsType<WelcomeScreen>(form.ActiveMdiChild);
            // Welcome leads to Licence, where Accept must be chosen before Next goes on.
            Click(form.ActiveMdiChild, "btnNext");
            Find<RadioButton>(form.ActiveMdiChild, "radioaccept").Checked = true;
            Click(form.ActiveMdiChild, "btnNext");
            Assert.IsType<SerialNumberScreen>(form.ActiveMdiChild);
            // The serial field is left empty, which installs as a trial.
            Click(form.ActiveMdiChild, "btnNext");
            Find<TextBox>(form.ActiveMdiChild, "txtFolder").Text = p.Target;
            Click(form.ActiveMdiChild, "btnNext");
            // The Commit screen goes on with a single Next.
            Click(form.ActiveMdiChild, "btnNext");
            Assert.IsType<ProceedScreen>(form.ActiveMdiChild);
            // Next on the Proceed screen must be enabled before the install can run.
            Assert.True(Find<Button>(form.ActiveMdiChild, "btnNext").Enabled);
            Click(form.ActiveMdiChild, "btnNext");
            Assert.IsType<SucessScreen>(form.ActiveMdiChild);
        }

        [Fact]
        public void InstallPutsFilesTrialKeyAndRegistryEntryInPlace()
        {
            var p = MakePackage();
            var form = InstallUpToSuccess(p);

            Assert.Equal("alpha", File.ReadAllText(Path.Combine(p.Target, "Sample", "a.txt")));
            // The installed licence file decrypts to a key in the trial format.
            string key = JSDSec.Security.Decrypt(File.ReadAllText(Path.Combine(p.Target, "Sample", "thumb.dat")));
            Assert.StartsWith("XXXXXXXX|", key);
            Assert.NotNull(Registry.LocalMachine.OpenSubKey(p.Key));
            // Next on the success screen hides the main form.
            Click(form.ActiveMdiChild, "btnNext");
            Assert.False(form.Visible);

            RemoveThroughMaintenance(p);
        }

        [Fact]
        public void CancelAfterInstallRollsBackEveryStep()
        {
            var p = MakePackage();
            var form = InstallUpToSuccess(p);

            // Cancel on the success screen undoes the finished install and shows the Rollback
            // screen.
            Click(form.ActiveMdiChild, "btnCancel");

            Assert.IsType<RollbackScreen>(form.ActiveMdiChild);
            Assert.False(Directory.Exists(Path.Combine(p.Target, "Sample")));
            Assert.Null(Registry.LocalMachine.OpenSubKey(p.Key));
            // The rollback also removes the uninstall folder.
            Assert.False(Directory.Exists(p.TB.UninstallDir()));
            Click(form.ActiveMdiChild, "btnNext");
            Assert.False(form.Visible);
        }

        /// <summary>
        /// Run again on an installed package, the setup starts on the Uninstall screen, and Remove
        /// takes the installation away.
        /// </summary>
        static void RemoveThroughMaintenance(Package p)
        {
            var form = new MainForm(p.AppPath);
            form.Show();
            // A package with a registry entry from an earlier install opens the setup on the
            // Uninstall screen, not on Welcome.
            Assert.IsType<UninstallScreen>(form.ActiveMdiChild);
            Find<RadioButton>(form.ActiveMdiChild, "radioUninstall").Checked = true;
            Click(form.ActiveMdiChild, "btnNext");
            Assert.IsType<RollbackScreen>(form.ActiveMdiChild);
            Assert.False(File.Exists(Path.Combine(p.Target, "Sample", "a.txt")));
            Assert.Null(Registry.LocalMachine.OpenSubKey(p.Key));
            Click(form.ActiveMdiChild, "btnNext");
            Assert.False(form.Visible);
        }

        [Fact]
        public void MaintenanceRepairRemovesThenInstallsAgain()
        {
            var p = MakePackage();
            // The first form is closed only after the install is done.
            InstallUpToSuccess(p).Close();
            File.Delete(Path.Combine(p.Target, "Sample", "a.txt"));

            var form = new MainForm(p.AppPath);
            form.Show();
            Assert.IsType<UninstallScreen>(form.ActiveMdiChild);
            Find<RadioButton>(form.ActiveMdiChild, "radioRepair").Checked = true;
            Click(form.ActiveMdiChild, "btnNext");
            // The first Next starts the repair and the second goes on; the archive copy in the
            // uninstall folder is gone, and the setup is back at Welcome.
            Click(form.ActiveMdiChild, "btnNext");
            Assert.False(File.Exists(Path.Combine(p.TB.UninstallDir(), "Sample.TIA")));
            InstallFromWelcome(form, p);
            form.Close();
            // Running the install again brings back the file deleted before the repair.
            Assert.True(File.Exists(Path.Combine(p.Target, "Sample", "a.txt")));
            RemoveThroughMaintenance(p);
        }
    }
}
