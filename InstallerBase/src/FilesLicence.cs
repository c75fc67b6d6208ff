/*
 * A file entry carrying a serial number string and a target entry's ID, both stored as given with
 * no checks and null until set.
 */
using System;

namespace InstallerBase
{
    [Serializable()]
    public class FilesLicence : Files
    {

       string serNrBrand;

        public string SerialNumber
        {
            get { return serNrBrand; }
            set { serNrBrand = value; }
        }

       string targetFileid;

       public string TargetFileID
       {
           get { return targetFileid; }
           set { targetFileid = value; }
       }

        public FilesLicence(string Filename):
            base(Filename)
        {

        }
    }
}
