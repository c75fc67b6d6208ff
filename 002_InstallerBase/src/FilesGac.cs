using System.Windows.Forms;

namespace InstallerBase
{
/// <summary>
/// A file to be placed in the Global Assembly Cache. Not marked serializable, unlike the other file
/// types.
/// </summary>
public class FilesGac : Files{
    public FilesGac(string FileName) :
            base(FileName)
        {
        
        }

}
}
