/*
 * Holds the project-wide settings of an installer and compiles a small resource assembly that
 * carries the project ID. TIEBase is a serializable property bag grouped by Category, with project
 * data, install-screen layout and a version. The version can be edited whole through
 * ProjectVersion or part by part through Major, Minor, Build and Revision, which rebuild it
 * through SetVersion. Each new TIEBase gets a GUID ID, which also names its uninstall folder.
 * TIEDom writes C# source holding that ID, compiles it with CodeDOM into res.dll and copies the
 * DLL to the build folder, logging each step.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using System.Drawing;

namespace InstallerBase
{
    [Serializable]
    public class TIEBase
    {
        public enum targetSystem
        {
            Bit32,
            Bit64
        }

        string author;

        string projectname = "Unnamed";
        string manufacturer;
        string manufacturerurl;

        bool allusers = true;
        System.Version version = new System.Version(1, 0, 0, 0);

        string description;
        bool dectectnewerversion;
        //Install-Screens layout
        System.Drawing.Font screenfont = new System.Drawing.Font("Arial Narrow", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        Color screenBackcolor = Color.FromKnownColor(KnownColor.Control);
        Color screenForecolor = Color.Black;
        float screencapturesize = 18.0f;
        FontStyle screencapturestyle = FontStyle.Regular;
        [Category("Project")]
        targetSystem targetsystem = targetSystem.Bit32;

        /// <summary>
        /// Each new instance gets a fresh GUID string as ID, which UninstallDir uses as its folder
        /// name.
        /// </summary>
        public TIEBase()
        {
       ID = Guid.NewGuid().ToString();
        }
        [Category("Project")]
        [Editor(typeof(GetText), typeof(System.Drawing.Design.UITypeEditor))]
        public string Manufacturer
        {
            get { return manufacturer; }
            set { manufacturer = value; }
        }
        [Category("Project")]
        public targetSystem TargetSystem
        {
            get { return targetsystem; }
            set { targetsystem = value; }
        }

        [Category("Project")]
        [Editor(typeof(GetText), typeof(System.Drawing.Design.UITypeEditor))]
        public string ManufacturerURL
        {
            get { return manufacturerurl; }
            set { manufacturerurl = value; }
        }

        [Category("Project")]
        [Editor(typeof(GetText), typeof(System.Drawing.Design.UITypeEditor))]
        public string ProjectName
        {
            get { return projectname; }
            set { projectname = value; }
        }

        [Category("Project")]
        [Editor(typeof(GetText), typeof(System.Drawing.Design.UITypeEditor))]
        public string Author
        {
            get { return author; }
            set { author = value; }
        }

        [Category("Project")]
        [Editor(typeof(GetText), typeof(System.Drawing.Design.UITypeEditor))]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        [Category("Project")]
        public bool AllUser
        {
            get { return allusers; }
            set { allusers = value; }
        }



   

        [Category("Project")]
        public bool DectectNewerVersion
        {
            get { return dectectnewerversion; }
            set { dectectnewerversion = value; }
        }

        [Category("Install-Screens layout")]
        public System.Drawing.Font ScreenFont
        {
            get { return screenfont; }
            set { screenfont = value; }
        }

        [Category("Install-Screens layout")]
        public System.Drawing.Color ScreenBackColor
        {
            get { return screenBackcolor; }
            set { screenBackcolor = value; }
        }

        [Category("Install-Screens layout")]
        public System.Drawing.Color ScreenForeColor
        {
            get { return screenForecolor; }
            set { screenForecolor = value; }
        }

        [Category("Install-Screens layout")]
        public float ScreenCaptureSize
        {
            get { return screencapturesize; }
            set { screencapturesize = value; }
        }

        [Category("Install-Screens layout")]
        public System.Drawing.FontStyle ScreenCaptureStyle
        {
            get { return screencapturestyle; }
            set { screencapturestyle = value; }
        }

        public string ID { get => id; set => id = value; }

        string id;

        [Category("Project")]
        public System.Version ProjectVersion
        {

            get
            {
                return version;
            }
            set
            {
                version = value;
                // the parts keep the whole version, so that editing one part keeps the others
                major = value.Major;
                minor = value.Minor;
                // System.Version reports -1 for a part that was not given, so new Version(2, 1)
                // has Build -1. Clamping to 0 keeps SetVersion from passing -1 to the four-part
                // constructor, which would throw.
                build = Math.Max(value.Build, 0);
                revision = Math.Max(value.Revision, 0);
            }
        }
        /// <summary>
        /// Shadow copies of the version parts: the getters read version itself, but each part
        /// setter writes here and rebuilds from all four, so these must match version.
        /// </summary>
        int major = 1;
        int minor;
        int revision;
        int build;

        [Category("Version")]
        public int Major
        {
            get { return version.Major; }
            set { major = value; SetVersion(); }
        }

        [Category("Version")]
        public int Minor
        {
            get { return version.Minor; }
            set { minor = value; SetVersion(); }
        }

        /// <summary>
        /// Revision is the fourth part and Build the third, matching the argument order in
        /// SetVersion.
        /// </summary>
        [Category("Version")]
        public int Revision
        {
            get { return version.Revision; }
            set { revision = value; SetVersion(); }
        }

        [Category("Version")]
        public int Build
        {
            get { return version.Build; }
            set { build = value; SetVersion(); }
        }

        string comments;
        [Category("Project")]
        [Editor(typeof(GetText), typeof(System.Drawing.Design.UITypeEditor))]
        public string Comments
        {
            get { return comments; }
            set { comments = value; }
        }

        string contact;
        [Category("Project")]
        [Editor(typeof(GetText), typeof(System.Drawing.Design.UITypeEditor))]
        public string Contact
        {
            get { return contact; }
            set { contact = value; }
        }

        string helplink;
        [Category("Project")]
        [Editor(typeof(GetText), typeof(System.Drawing.Design.UITypeEditor))]
        public string HelpLink
        {
            get { return helplink; }
            set { helplink = value; }
        }

        string helptel;
        [Category("Project")]
        [Editor(typeof(GetText), typeof(System.Drawing.Design.UITypeEditor))]
        public string HelpTelephone
        {
            get { return helptel; }
            set { helptel = value; }
        }

        public string UninstallDir()
        {
            // Joins the common program files folder, TIE\Uninstall\ and the project ID, ending
            // with a backslash, for example <common program files>\TIE\Uninstall\<ID>\.
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + "\\TIE\\Uninstall\\" + ID + "\\";
        }

        void SetVersion()
        {
            // Arguments go in the order major, minor, build, revision; any negative value makes
            // the constructor throw ArgumentOutOfRangeException.
            version = new System.Version(major, minor, build, revision);
        }

        public int filesize { get => fs; set => fs = value; }

        int fs;

        public int BuildIntern { get => buildint; set => buildint = value; }

        int buildint;
    }

    /// <summary>
    /// Static helpers that generate and compile the res assembly; CompileRes calls WriteTemplate
    /// itself.
    /// </summary>
    public class TIEDom
    {
        public static void WriteTemplate(string TemplatePath, string projectID)
        {
            // Generation is skipped when a file named res.cx exists in TemplatePath; otherwise
            // res.cs is created or overwritten.
            if (!File.Exists(TemplatePath + @"\res.cx"))
            {
                // Backslashes are doubled before quotes are escaped, so the ID lands as a valid C#
                // string literal: a\b becomes a\\b and ab"c becomes ab\"c. Escaping quotes first
                // would double the backslashes added for them. A null ID becomes an empty literal.
                string escapedID = projectID == null ? "" : projectID.Replace("\\", "\\\\").Replace("\"", "\\\"");
                using (StreamWriter sw = new StreamWriter(TemplatePath + @"\res.cs"))
                {
                    sw.WriteLine("            using System;");
                    sw.WriteLine("");
                    sw.WriteLine("");
                    sw.WriteLine("namespace Setup");
                    sw.WriteLine("{");
                    sw.WriteLine("    public class res");
                    sw.WriteLine("    {");
                    // The escaped ID becomes the initial value of projectID, which ProjectID
                    // exposes read-only.
                    sw.WriteLine("        private string projectID = \"" + escapedID + "\";");
                    sw.WriteLine("");
                    sw.WriteLine("        public res() ");
                    sw.WriteLine("        { }");
                    sw.WriteLine("");
                    sw.WriteLine("        public string ProjectID { get { return projectID; } }");
                    sw.WriteLine("    }");
                    sw.WriteLine("}");
                    sw.WriteLine("");
                }
            }
        }

        public static bool CompileRes(string TemplatePath, string LogPath, string BuildPath, string projectID)
        {
            // The log opened here is closed in finally, so it closes after success, compiler
            // errors and exceptions alike.
            Log Log = new Log(projectID, LogPath);
            try
            {
                Log.StartLog(Log.action.CompilePackage);
                WriteTemplate(TemplatePath, projectID);
                string filename = TemplatePath + @"\res.cs";
                Log.WLog("Template created [" + filename + "]");

                CodeDomProvider provider = new CSharpCodeProvider();
                CompilerParameters compilerParams = new CompilerParameters();
                compilerParams.ReferencedAssemblies.Add("System.dll");
                // Builds a library, not an executable, written next to the source as res.dll.
                compilerParams.GenerateExecutable = false;
                compilerParams.OutputAssembly = TemplatePath + @"\res.dll";
                CompilerResults results = provider.CompileAssemblyFromFile(compilerParams,
                  new string[] {filename});
                // Every entry is logged first. Errors also holds warnings, so any entry, warning
                // or error, makes the method return false.
                foreach (CompilerError c in results.Errors) Log.WLog("CopilerError: " + c.ErrorText);
                if (results.Errors.Count > 0) return false;
                // File.Copy without overwrite throws IOException when BuildPath already holds
                // res.dll; the catch below turns that into false.
                File.Copy(TemplatePath + @"\res.dll", BuildPath + @"\res.dll");

                return true;
            }
            catch (Exception err)
            {
                // Any exception, such as a missing folder or a locked file, is logged and reported
                // as false rather than rethrown.
                Log.WLog(err);
                return false;
            }
            finally { Log.CloseLog(); }
        }
    }
}
