/*
 * A file entry for a library that also records how it is to be registered, chosen from the
 * register enum; a new instance holds DoNotRegister (0).
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace InstallerBase
{
    [Serializable()]
    public class FilesDLL : Files
    {
       
        public enum register {
        
           DoNotRegister =0,
           vsdrpCom = 1,
           vsdrpComRelativePath = 2,
           regsvr32 = 3,
           regsvr64 = 4

        }

        private register reg;

        public register Register
        {
            get { return reg; }
            set { reg = value; }
        }

        public FilesDLL(string Filename) :
            base(Filename)
        {

        }
    }
}
