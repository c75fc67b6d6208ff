/*
 * A file entry for registry data that adds an unregister file path and a registry ID, both stored
 * as given and null until set; everything else comes from Files.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace InstallerBase
{
    [Serializable()]
    public class FilesRegistry : Files

    {

        private string unregisterfile;

        public string UnregisterFilePath
        {
            get { return unregisterfile; }
            set { unregisterfile = value; }
        }

        private string regid;

        public string RegID
        {
            get { return regid; }
            set { regid = value; }
        }
        public FilesRegistry(string Filename) :
            base(Filename)
        {

        }

        
       

    }
}
