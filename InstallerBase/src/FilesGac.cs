using System.Windows.Forms;

namespace InstallerBase
{
/// <summary>
/// A file to be placed in the Global Assembly Cache.
/// </summary>
[System.Serializable()]
public class FilesGac : Files{
    public FilesGac(string FileName) :
            base(FileName)
        {
        
        }

}
}
