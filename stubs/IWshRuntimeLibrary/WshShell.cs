// Stand-in for the Windows Script Host COM library IWshRuntimeLibrary (no COM here):
// CreateShortcut gives a shortcut whose Save writes a small link file holding target and icon.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string IconLocation { get; set; }
        void Save();
    }

    public class WshShell
    {
        public object CreateShortcut(string pathLink)
        {
            return new Shortcut(pathLink);
        }

        class Shortcut : IWshShortcut
        {
            readonly string fullName;
            public Shortcut(string pathLink) { fullName = pathLink; }
            public string TargetPath { get; set; }
            public string IconLocation { get; set; }

            public void Save()
            {
                File.WriteAllLines(fullName, new[] { "[InternetShortcut]", "URL=file://" + TargetPath, "IconFile=" + IconLocation });
            }
        }
    }
}
