/*
 * Undoes a partial installation. When the screen loads, it walks the recorded steps in
 * Globals.done and deletes or reverses each one, writes every action to a Log, and moves a
 * progress bar as it goes. RollbackLabel1, RollBackFinished and TargetBase must all be set before
 * the form loads, because OnLoad shows the first text and runs the whole rollback at once. Next
 * stays disabled until the finally block has closed the log and removed the templates.
 */
using System.Windows.Forms;
using InstallerBase;

namespace TieSetup
{
    public partial class RollbackScreen : ChildBase
    {
        /// <summary>
        /// Keeps apppath and projectname for the Log created in RollBackEntrys, and passes the
        /// other arguments to ChildBase.
        /// </summary>
        public RollbackScreen(bool cancelISVisible, bool nextISVisible, bool backISVisible, string projectname, screentype sctype, string screenname, string apppath)
            : base(cancelISVisible, nextISVisible, backISVisible, projectname, sctype, screenname)
        {
            InitializeComponent();
            ScreenType = sctype;
            AppPath = apppath;
            projectName = projectname;
        }

        /// <summary>
        /// Held until OnLoad copies it into lblRollback, so an empty value leaves the label blank.
        /// </summary>
        private string lblrollback = "";
        /// <summary>
        /// Shown only when every entry was processed without an exception escaping the switch.
        /// </summary>
        private string rollbackfinished = "";



        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            lblRollback.Text = lblrollback;

            // Next is blocked while the rollback runs synchronously here on the UI thread, and the
            // finally block in RollBackEntrys enables it again.
            BtnNext(false);

            RollBackEntrys();
        }

        public void RollbackLabel1(string value)
        {

            // Replaces [projectname] with ProjectName as it is when this method is called, not
            // when the form loads.
            lblrollback = value.Replace("[projectname]", ProjectName);
        }

        public void RollBackFinished(string value)
        {
            rollbackfinished = value.Replace("[projectname]", ProjectName);
        }





        /// <summary>
        /// The regsitry1 and registry2 cases and RemoveTemplates all use its ID, so it must be
        /// assigned before the form loads.
        /// </summary>
        public TIEBase TargetBase { get; set; }

        private string AppPath;
        string projectName;


        public void RollBackEntrys()
        {
            // The bar counts down. With 3 entries, Maximum is 3 and the loop sets Value to 2, 1
            // and then 0, and the finally block sets it back to Maximum.
            progressBar1.Maximum = Globals.done.Count;
            progressBar1.Minimum = 0;
            // With no entries, Maximum becomes 1, the loop body never runs, and the finally block
            // sets Value to 1.
            if (progressBar1.Maximum==0) progressBar1.Maximum = 1;

            var log = new Log(ProjectName,AppPath);

            try
            {
                log.StartLog(Log.action.RollBackPackage);
                int action = progressBar1.Maximum;
                // newest step first, as Globals.RollBack does: later steps use what earlier ones made
                foreach (var item in System.Linq.Enumerable.Reverse(Globals.done))
                {
                    switch (item.action)
                    {
                        case Globals.iAction.File:
                            // Each file delete has its own try, so one failure is logged and the
                            // remaining entries are still rolled back.
                            try
                            {
                                log.WLog("Remove File " + item.TargetPath);
                                if (System.IO.File.Exists(item.TargetPath))
                                    System.IO.File.Delete(item.TargetPath);
                            }
                            catch (System.Exception ex)
                            {
                                log.WLog(ex);
                            }
                            break;
                        case Globals.iAction.shortcut:
                            try
                            {
                                log.WLog("Remove Shortcut " + item.TargetPath);
                                if (System.IO.File.Exists(item.TargetPath))
                                    System.IO.File.Delete(item.TargetPath);
                            }
                            catch (System.Exception ex)
                            {
                                log.WLog(ex);
                            }
                            break;
                        case Globals.iAction.createDir:
                            try
                            {
                                log.WLog("Remove Directory " + item.TargetPath);
                                // Delete with true is recursive, so it removes the directory
                                // together with anything still inside it.
                                if (System.IO.Directory.Exists(item.TargetPath))
                                    System.IO.Directory.Delete(item.TargetPath, true);
                            }
                            catch (System.Exception ex)
                            {
                                log.WLog(ex);
                            }
                            break;
                        case Globals.iAction.RegistryAdd:
                        case Globals.iAction.RegistryRemove:
                            // The outer catch handles this exception, so the loop stops here and
                            // the older entries still in the list are not rolled back, though the
                            // finally block still runs.
                            throw new System.Exception("Rollbackentry " + item.action.ToString() + " not supported");

                        case Globals.iAction.register:

                            // Registar_Dlls gets true and the stored reginfo, and the value it
                            // returns is only written to the log.
                            log.WLog("Unregister " + item.TargetPath + " " + Installer.Registar_Dlls(item.TargetPath, true, item.reginfo));


                            break;
                        case Globals.iAction.gac:
                            log.WLog("GAC remove " + item.TargetPath + " " + Installer.GAC(item.TargetPath, true));
                            break;
                        case Globals.iAction.regsitry1:
                            Uninstaller.RemoveUninstaller(TargetBase.ID);
                            break;
                        case Globals.iAction.registry2:
                            Uninstaller.RemoveRegistryEntry(TargetBase.ID);
                            break;
                        case Globals.iAction.regFileregister:
                            // Unlike the file cases, this one has no try of its own, so a failed
                            // delete ends the loop through the outer catch.
                            if (System.IO.File.Exists(item.TargetPath))
                                System.IO.File.Delete(item.TargetPath);
                            log.WLog("Remove RegFile " + item.TargetPath);
                            break;
                        case Globals.iAction.regFileunregister:
                            // Regedit is applied to the file before it is deleted, and a missing
                            // file skips both steps.
                            if (System.IO.File.Exists(item.TargetPath))
                            {
                                log.WLog("Registry Remove Entry: " + InstallerBase.ModReg.Regedit(item.TargetPath));
                                System.IO.File.Delete(item.TargetPath);
                            }
                            break;
                    }


                    action--;
                    if (action >= 0)
                    {
                        progressBar1.Value = action;
                        // Update repaints the bar at once, because the loop blocks the message
                        // loop while it runs.
                        progressBar1.Update();
                    }
                }
                lblRollback.Text = rollbackfinished;
            }
            catch (System.Exception ex)
            {
                log.WLog(ex);
            }
            finally
            {
                log.CloseLog();
                try
                {
                    // Runs even after an error. The log is already closed at this point, so a
                    // failure here is shown in a message box instead.
                    Uninstaller.RemoveTemplates(TargetBase.ID);
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show("Unable to remove install sources. Details:\n" + ex.Message, "Rollback");
                }
                if (progressBar1.Value< progressBar1.Maximum) progressBar1.Value = progressBar1.Maximum;
                BtnNext(true);
            }

        }
    }
}
