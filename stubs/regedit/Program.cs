// Stand-in for Windows' regedit.exe: `regedit /s file.reg` imports a regedit export (keys,
// "name"="value", dword: values, deleted keys [-...] and deleted values =-) into the registry
// that Mono provides. Exits 1 on a file it cannot read.
using System;
using System.IO;
using Microsoft.Win32;

namespace regedit
{
    static class Program
    {
        static int Main(string[] args)
        {
            try
            {
                // Only the last argument is read, so /s is ignored and nothing is ever asked,
                // unlike regedit, which asks first when /s is missing.
                string file = args[args.Length - 1];
                string[] lines = File.ReadAllLines(file);
                if (lines.Length == 0 || !lines[0].Contains("Windows Registry") && !lines[0].Contains("REGEDIT"))
                    return 1;
                RegistryKey key = null;
                foreach (string raw in lines)
                {
                    string line = raw.Trim();
                    if (line.StartsWith("[-"))
                    {
                        Close(ref key);
                        string path;
                        RegistryKey root = Root(line.Substring(2, line.Length - 3), out path);
                        root.DeleteSubKeyTree(path, false);
                    }
                    else if (line.StartsWith("["))
                    {
                        Close(ref key);
                        string path;
                        key = Root(line.Substring(1, line.Length - 2), out path).CreateSubKey(path);
                    }
                    else if (key != null && (line.StartsWith("\"") || line.StartsWith("@")))
                        SetValue(key, line);
                }
                Close(ref key);
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
        }

        static void Close(ref RegistryKey key)
        {
            if (key != null) key.Close();
            key = null;
        }

        static RegistryKey Root(string fullPath, out string path)
        {
            int i = fullPath.IndexOf('\\');
            path = fullPath.Substring(i + 1);
            switch (fullPath.Substring(0, i))
            {
                case "HKEY_LOCAL_MACHINE": return Registry.LocalMachine;
                case "HKEY_CURRENT_USER": return Registry.CurrentUser;
                case "HKEY_CLASSES_ROOT": return Registry.ClassesRoot;
                case "HKEY_USERS": return Registry.Users;
                case "HKEY_CURRENT_CONFIG": return Registry.CurrentConfig;
                default: throw new ArgumentException("Unknown root key " + fullPath);
            }
        }

        static void SetValue(RegistryKey key, string line)
        {
            int eq = line.StartsWith("@") ? 1 : line.IndexOf("\"=", 1) + 1;
            string name = line.StartsWith("@") ? "" : Unescape(line.Substring(1, eq - 2));
            string data = line.Substring(eq + 1);
            // Data written as hex: or hex(n): is stored here as a string cut at both ends, unlike
            // regedit, which imports it as binary or typed values.
            if (data == "-")
                key.DeleteValue(name, false);
            else if (data.StartsWith("dword:"))
                key.SetValue(name, Convert.ToInt32(data.Substring(6), 16), RegistryValueKind.DWord);
            else
                key.SetValue(name, Unescape(data.Substring(1, data.Length - 2)));
        }

        static string Unescape(string s)
        {
            return s.Replace("\\\"", "\"").Replace("\\\\", "\\");
        }
    }
}
