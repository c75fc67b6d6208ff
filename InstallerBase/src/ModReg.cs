/*
 * Works on .reg files for the installer. CheckRegFile checks a file's layout line by line, and
 * WriteUnregFile derives an undo file that deletes the keys and values the original sets. Regedit
 * imports a file silently through regedit.exe. The undo file is written next to the source, with a
 * U added in front of its name.
 */
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;

namespace InstallerBase
{
    public class ModReg
    {
        /// <summary>
        /// waiting marks that a value line was rewritten in the current key, so later space-led
        /// continuation lines are dropped until the next key.
        /// </summary>
        public enum keystatus { undifined, waiting };

        public static string WriteUnregFile(string filepath)
        {
            string line = "";
            keystatus done = keystatus.undifined;
            string folder = Path.GetDirectoryName(filepath);
            string filename = Path.GetFileName(filepath);
            int i = 0;
            if (File.Exists(filepath))
            {
                StreamReader wr = new StreamReader(filepath);
                StreamWriter wu;
                // the source is released also when the undo file cannot be made
                try { wu = new StreamWriter(folder + @"\U" + filename); }
                catch { wr.Close(); throw; }
                // The header line is copied as read. Keys become deletions, so
                // [HKEY_CURRENT_USER\Software\A] becomes [-HKEY_CURRENT_USER\Software\A], and
                // "Path"="C:\\x" becomes "Path"=-. Blank lines stay, and space-led lines are kept
                // only before the key's first value.
                while (line != null)
                {
                    line = wr.ReadLine();
                    if (i == 0) wu.WriteLine(line);
                    if (line != null)
                    {
                        if (line != "")
                        {
                            if (line[0] == '[')
                            {
                                line = HandleKey(line);
                                done = keystatus.undifined;
                            }
                            if (line[0] == '"' || line[0] == '@')
                            {
                                line = HandleValue(line, ref done);
                            }

                            if (line[0] == '[' || line[0] == '"' || line[0] == '@')
                                wu.WriteLine(line);
                            if (line[0] == ' ' && done == keystatus.undifined)
                                wu.WriteLine(line);
                        }
                        else
                            wu.WriteLine("");
                    }
                    i++;
                }
                wr.Close();
                wu.Close();
            }
            // The undo path is returned even when filepath does not exist and nothing was written.
            return folder + @"\U" + filename;
        }

        private static string HandleKey(string line)
        {
            line = "[-" + line.Substring(1, line.Length - 1);
            return line;
        }
        private static string HandleValue(string line, ref keystatus done)
        {
            int l = line.IndexOf('=');
            line = line.Substring(0, l + 1) + "-";
            done = keystatus.waiting;
            return line;
        }

        public static bool CheckRegFile(string filePath)
        {
            string line = "";
            int i = 0;
            bool valid = true;
            StreamReader reader = new StreamReader(filePath);
            while (line != null)
            {
                line = reader.ReadLine();
                if (line!= null)
                {
                    if (i == 0 && line.IndexOf("Windows Registry") < 0)
                        valid =false;
                    if (line != "" && i > 0)
                    {
                        if (line[0] == ' ' || line[0] == '[' || line[0] == '"' || line[0] == '@')
                            valid = true;
                        else
                        {
                            valid = false;
                            Globals.LastRegAnalyse = "Line " + (i + 1).ToString() + " :" + line;
                        }
                    }
                    if (valid == false)
                    {
                        reader.Close();
                        return valid;
                    }
                    i++;
                }
            }
            reader.Close();
            return valid;
        }

        /// <summary>
        /// This reads regedit's exit code: 0 gives "Success", anything else gives "Error", and a
        /// failure to start returns the exception message.
        /// </summary>
        public static string Regedit(string filePath)
        {
            try
            {
                string exec_arg = "/s \"" + filePath + "\"";
                Process proc = new Process();
                proc.StartInfo.FileName = "regedit.exe";
                proc.StartInfo.Arguments = exec_arg;
                proc.StartInfo.UseShellExecute = false;
                proc.StartInfo.CreateNoWindow = true;
                proc.StartInfo.RedirectStandardOutput = true;
                proc.Start();
                proc.WaitForExit();
                string result;
                if (proc.ExitCode == 0)
                    result = "Success";
                else
                    result = "Error";
                proc.Close();
                return result;
            }
            catch (Exception ex) { return ex.Message; }
        }


    }
}
