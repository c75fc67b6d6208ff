using System;
using System.IO;
using System.Windows.Forms;

namespace TieSetup
{
    static class Program
    {
        /// <summary>
        /// Starts the setup on the package folder given as the first argument, or on the
        /// program's own folder.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string appPath = args.Length > 0 ? Path.GetFullPath(args[0]) : Path.GetDirectoryName(Application.ExecutablePath);
            Application.Run(new MainForm(appPath));
        }
    }
}
