/*
 * Runs the setup wizard for the package lying beside it. The constructor loads the package's
 * serialized objects and puts the folders and shortcuts into Globals. It turns each install screen
 * into a child form joined to three shared handlers, then picks the first screen from the
 * registry. The handlers find the sending screen and step through the wizard list, which leaves
 * out the Uninstall and Rollback screens; only the handlers reach those two. ShowScreen hides the
 * previous child and gives ProceedScreen its install data before showing it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using InstallerBase;
using Microsoft.Win32;

namespace TieSetup
{
    /// <summary>
    /// The setup's MDI host. It reads the package in AppPath (res.dll's Setup.res.ProjectID, then
    /// &lt;ProjectID&gt;.resx) and shows one screen at a time, made from the package's install
    /// screens, moving between them on each screen's Next, Back and Cancel.
    /// </summary>
    public class MainForm : Form
    {
        private string appPath;
        /// <summary>
        /// Kept open for the whole run, because ShowScreen passes it on to ProceedScreen.
        /// </summary>
        private ResXResourceReader rr;
        private TIEBase tb;
        private List<ChildBase> wizard = new List<ChildBase>();
        /// <summary>
        /// Taken from the package's Rollback screen. ShowRollback reads it each time, so a package
        /// without that screen fails when a rollback starts.
        /// </summary>
        private ScreenRollback rollbackSettings;
        private RollbackScreen rollback;
        private UninstallScreen uninstall;
        private ChildBase current;
        /// <summary>
        /// Set when the Proceed screen is first shown and never cleared, so Cancel on any later
        /// screen also starts a rollback.
        /// </summary>
        private bool installStarted;
        /// <summary>
        /// Marks a rollback started from the Uninstall screen, so the rollback's Next knows whether
        /// the install follows.
        /// </summary>
        private bool fromUninstall;

        public MainForm(string AppPath)
        {
            appPath = AppPath;
            IsMdiContainer = true;
            ClientSize = new System.Drawing.Size(464, 284);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;

            Assembly res = Assembly.LoadFile(Path.Combine(appPath, "res.dll"));
            object setup = res.CreateInstance("Setup.res");
            // The ProjectID read from res.dll names the resx file, so both must come from the same
            // package build.
            string projectID = (string)setup.GetType().GetProperty("ProjectID").GetValue(setup, null);
            Dictionary<string, object> package = new Dictionary<string, object>();
            rr = new ResXResourceReader(Path.Combine(appPath, projectID + ".resx"));
            foreach (DictionaryEntry de in rr)
                package[(string)de.Key] = Globals.Deserialize((string)de.Value);
            tb = (TIEBase)package["TIEBase"];
            Globals.allFolders = (Dictionary<string, Dictionary<string, Files>>)package["Folders"];
            Globals.shortcuts = (Dictionary<string, FilesShortcut>)package["Shortcuts"];
            Text = tb.ProjectName;

            // Screens keep the package's order, which becomes the wizard order.
            foreach (InstallScreen screen in (List<InstallScreen>)package["Screens"])
            {
                if (screen.Screentype == screentype.Rollback)
                {
                    rollbackSettings = (ScreenRollback)screen;
                    continue;
                }
                ChildBase child = CreateScreen(screen);
                Join(child);
                if (child != uninstall) wizard.Add(child);
            }

            // The key name is the project ID written as a braced GUID; an ID that is not a GUID
            // throws in Guid.Parse.
            RegistryKey rk = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WELROZO\TIE\" + Guid.Parse(tb.ID).ToString("B"));
            object build = rk == null ? null : rk.GetValue("Build");
            // The Uninstall screen comes first only when a build is recorded and the package has
            // that screen. Otherwise the first wizard screen is shown, and at least one must
            // exist.
            if (build != null && uninstall != null)
            {
                int installed = (int)build;
                // For example, installed build 1 with BuildIntern 2 gives olderVersion.
                if (installed < tb.BuildIntern) uninstall.InstallResult = InstallScreen.installResult.olderVersion;
                else if (installed > tb.BuildIntern) uninstall.InstallResult = InstallScreen.installResult.newerVersion;
                else uninstall.InstallResult = InstallScreen.installResult.sameVersion;
                uninstall.UninstallPath = (string)rk.GetValue("Uninstall");
                ShowScreen(uninstall);
            }
            else
                ShowScreen(wizard[0]);
            if (rk != null) rk.Close();
        }

        private ChildBase CreateScreen(InstallScreen screen)
        {
            string name = tb.ProjectName;
            screentype type = screen.Screentype;
            // As in ProceedScreen's constructor, the three flags are the Cancel, Next and Back
            // visibility. Welcome, Proceed, Success and Uninstall hide Back.
            switch (type)
            {
                case screentype.Welcome:
                    ScreenWelcome sw = (ScreenWelcome)screen;
                    WelcomeScreen welcome = new WelcomeScreen(true, true, false, name, type, screen.ScreenName);
                    welcome.SetWelcomeText(sw.WelcomeText);
                    welcome.SetAdditionalText(sw.AdditionalText);
                    return welcome;
                case screentype.Licence:
                    ScreenLicence sl = (ScreenLicence)screen;
                    LicenceScreen licence = new LicenceScreen(true, true, true, name, type, screen.ScreenName, appPath);
                    licence.Licence = sl.richtext ?? "";
                    licence.LicenceText = sl.LicencelabelText;
                    return licence;
                case screentype.SerialNumber:
                    ScreenSerialNumber ss = (ScreenSerialNumber)screen;
                    SerialNumberScreen serial = new SerialNumberScreen(true, true, true, name, type, screen.ScreenName, appPath);
                    serial.SerialLabel1(ss.SerialNumberText1);
                    serial.SerialLabel2(ss.SerialNumberText2);
                    serial.SerialLabel3(ss.SerialNumberText3);
                    serial.SerialNumbers = ss.Serialnumbers;
                    return serial;
                case screentype.ChangeDir:
                    ScreenChangeDir sc = (ScreenChangeDir)screen;
                    ChangeDirScreen changeDir = new ChangeDirScreen(true, true, true, name, type, screen.ScreenName);
                    changeDir.ChangeDirLabel1(sc.ChangedirLabel1);
                    changeDir.ChangeDirLabel2(sc.ChangedirLabel2);
                    changeDir.ChangeDirLabel3(sc.ChangedirLabel3);
                    changeDir.Folder = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                    return changeDir;
                case screentype.Commit:
                    CommitScreen commit = new CommitScreen(true, true, true, name, type, screen.ScreenName, appPath);
                    commit.CommitLabel1(((ScreenCommit)screen).CommitText);
                    return commit;
                case screentype.Proceed:
                    ScreenProceed sp = (ScreenProceed)screen;
                    ProceedScreen proceed = new ProceedScreen(true, true, false, name, type, screen.ScreenName);
                    proceed.ProceedText1(sp.ProceedText1);
                    proceed.ProceedText2(sp.ProceedText2);
                    return proceed;
                case screentype.Success:
                    ScreenSuccess su = (ScreenSuccess)screen;
                    SucessScreen success = new SucessScreen(true, true, false, name, type, screen.ScreenName, appPath);
                    success.SuccessText1(su.SuccessText1);
                    success.SuccessText2(su.SuccessText2);
                    return success;
                // Any other type is treated as Uninstall, and the cast throws for a screen of
                // another class. Rollback never reaches this point, because the constructor skips
                // it.
                default:
                    ScreenUninstall su1 = (ScreenUninstall)screen;
                    uninstall = new UninstallScreen(true, true, false, name, type, screen.ScreenName, appPath);
                    uninstall.UninstallText(su1.UninstallText1);
                    uninstall.NewInstallation = su1.NewInstallation;
                    uninstall.Repair = su1.Repair;
                    uninstall.Remove = su1.Remove;
                    return uninstall;
            }
        }

        private void Join(ChildBase child)
        {
            child.Next += Child_Next;
            child.Back += Child_Back;
            child.Cancel += Child_Cancel;
        }

        /// <summary>
        /// A new Rollback screen each time, as it undoes Globals.done when it loads.
        /// </summary>
        private void ShowRollback()
        {
            // Cancel and Back are hidden, so only Next leaves the rollback.
            rollback = new RollbackScreen(false, true, false, tb.ProjectName, screentype.Rollback, rollbackSettings.ScreenName, appPath);
            rollback.RollbackLabel1(rollbackSettings.RollBackText);
            rollback.RollBackFinished(rollbackSettings.RollBackTextfinished);
            rollback.TargetBase = tb;
            Join(rollback);
            ShowScreen(rollback);
        }

        private void ShowScreen(ChildBase screen)
        {
            // Screens are hidden, not closed, so a screen reached again with Back keeps what was
            // entered.
            if (current != null) current.Hide();
            current = screen;
            if (screen is ProceedScreen)
            {
                installStarted = true;
                ChangeDirScreen changeDir = (ChangeDirScreen)wizard.Find(s => s is ChangeDirScreen);
                string changedPath = changeDir == null ? "" : changeDir.Folder;
                // Parameters must come before Show, because ProceedScreen starts the install in
                // OnLoad. The array follows the order that its Parameters reads, and the chosen
                // path is empty when there is no ChangeDir screen.
                screen.Parameters(new object[] { rr, Globals.allFolders, changedPath, appPath, Globals.shortcuts, tb });
            }
            screen.MdiParent = this;
            screen.Dock = DockStyle.Fill;
            screen.Show();
        }

        private void Child_Next(object sender, EventArgs e)
        {
            if (sender == uninstall)
            {
                fromUninstall = true;
                ShowRollback();
            }
            else if (sender == rollback)
            {
                // After the maintenance rollback the install follows, unless Remove was chosen.
                if (fromUninstall && !uninstall.RemoveChecked)
                {
                    fromUninstall = false;
                    // The done list is cleared so that a later rollback starts from an empty list.
                    Globals.done.Clear();
                    ShowScreen(wizard[0]);
                }
                else
                    Close();
            }
            else
            {
                int i = wizard.IndexOf((ChildBase)sender);
                // Next on the last wizard screen closes the setup.
                if (i + 1 < wizard.Count) ShowScreen(wizard[i + 1]);
                else Close();
            }
        }

        private void Child_Back(object sender, EventArgs e)
        {
            int i = wizard.IndexOf((ChildBase)sender);
            // Back does nothing on the first wizard screen. It also does nothing on Uninstall or
            // Rollback, which are not in the list, so IndexOf gives -1.
            if (i > 0) ShowScreen(wizard[i - 1]);
        }

        private void Child_Cancel(object sender, EventArgs e)
        {
            if (installStarted)
                ShowRollback();
            else
                Close();
        }
    }
}
