// Stand-in for Windows' regsvr32.exe and regsvr64.exe: there is no COM host here, so it takes
// the /s and /u switches and a DLL path, registers nothing and exits 0.
namespace regsvr
{
    static class Program
    {
        static int Main(string[] args)
        {
            return 0;
        }
    }
}
