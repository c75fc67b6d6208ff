/*
 * Installs a packaged project. InstallFiles stores its arguments in static fields and walks every
 * file entry of every folder. It extracts each entry from the project archive into its destination
 * and registers DLLs or imports registry files as the entry's type asks, while putting GAC
 * assemblies aside. After the files it creates shortcuts, runs the deferred GAC installs, and
 * writes uninstall data, a registry entry and the serial key file. Each completed step is added to
 * Globals.done; the private helpers rely on the static fields InstallFiles set.
 */
using System;
using System.Security.Permissions;
using System.IO;
using System.Diagnostics;
using IWshRuntimeLibrary;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Collections.Generic;
using System.Resources;

namespace InstallerBase
{
	[PermissionSetAttribute(SecurityAction.InheritanceDemand, Name="FullTrust")]
	[PermissionSetAttribute(SecurityAction.LinkDemand, Name="FullTrust")]
	public class Installer
	{
        /// <summary>
        /// Raised once per file entry with the folder counter and the entry's file name, so a UI
        /// can show progress; with no handler nothing is raised.
        /// </summary>
        public static event ActionEvent Action;
		private static string changedpath = "";
		private static string apppath = "";
		private static string ProjectName="";
        private static string ProjectID="";
        private static TIEBase TB;

        private static int foldercount;
        public static int FolderCount { get { return foldercount; } set { foldercount = value; } }

        /// <summary>
        /// GAC entries collected during the file pass and installed only after every file has been
        /// handled.
        /// </summary>
        public static List<FilesGac> filesgac = new List<FilesGac>();

        public delegate void ActionEvent(object sender, EventArgs e,int fcount,  string action);

		public static void InstallFiles(ResXResourceReader rr, 
                                        Dictionary<string, Dictionary<string, Files>> allFolders, 
                                        string ChangedPath, 
                                        string AppPath, 
                                        string projectName, 
                                        Dictionary<string, FilesShortcut> shortcuts, 
                                        TIEBase tB)
		{
			// Counts folders, not files: it rises once per outer pass, so every file in the first
			// folder reports 0, and FolderCount gives the total for a progress bar.
			int i = 0;
            TB = tB;
            FolderCount = allFolders.Count;
			changedpath = ChangedPath;
			apppath = AppPath;
			ProjectName = projectName;
            ProjectID = TB.ID;

        //Prepare files for install
			foreach (KeyValuePair<string, Dictionary<string, Files>> keyvaluepair  in allFolders)
			{
				foreach (KeyValuePair<string, Files> item in keyvaluepair.Value)
				{
			
					object o = item.Value;
            
					// Dispatch is on the exact runtime type name, so a subclass of Files not
					// listed here gets no handling but still raises Action. FilesLicence goes
					// through HandleFile, which recognises it and records the key file path.
					switch(o.GetType().ToString())
					{
						case "InstallerBase.FilesDLL":
							FilesDLL fd = (FilesDLL)o;
                            TB.filesize += (int)fd.FileSizeInt;
							HandleDLL(fd, shortcuts);
							break;
						case "InstallerBase.FilesShortcut":
							FilesShortcut fs = (FilesShortcut)o;
							HandleShortcut(fs, shortcuts);
							break;
						case "InstallerBase.Files":
							Files f = (Files)o;
                            TB.filesize += (int)f.FileSizeInt;
							HandleFile(f, shortcuts);
							break;
                        case "InstallerBase.FilesLicence":
                            Files fij = (Files)o;
                            TB.filesize += (int)fij.FileSizeInt;
                            HandleFile(fij, shortcuts);
                            break;
						case "InstallerBase.FilesRegistry":
							FilesRegistry fr = (FilesRegistry)o;
							HandleReg(fr);
							break;
						case "InstallerBase.FilesGac":
							FilesGac fg = (FilesGac)o;
							filesgac.Add(fg);
							break;

					}
                    if (Action != null)
                    {
                        // The entry comes from a Files-typed dictionary, so the cast back to Files
                        // holds. DoEvents lets the UI repaint during this long synchronous loop.
                        Action(null, null,i ,"File: " + ((Files)o).Filename);
                        System.Windows.Forms.Application.DoEvents();
                    }
				}
                i++;
			}
        //Processing shortcuts
            foreach (KeyValuePair<string, FilesShortcut> item in shortcuts)
			{
                string ResIconPath = "";
				string partialfolderpath="";
				// For shortcuts under a system folder, the folder path and PartialPath are joined
				// with a backslash. Otherwise PartialPath is used as the whole folder path.
				if (item.Value.ParentIsSystemfolder)
					partialfolderpath = Environment.GetFolderPath(item.Value.SpecialFolder) +"\\" +item.Value.PartialPath;
				else 
					partialfolderpath = item.Value.PartialPath;

				if (item.Value.ShortCutIcon != null)
				{
					System.Drawing.Bitmap bmp =  item.Value.ShortCutIcon.ToBitmap();
					ResIconPath = item.Value.DestionationPath + item.Value.ID + ".ico";
					bmp.Save(ResIconPath, System.Drawing.Imaging.ImageFormat.Icon);
				}
                // Without ShortcutText the link is named after the file. The target file path goes
                // in as sourceFile and the folder as destPath.
                if (item.Value.ShortcutText == null || item.Value.ShortcutText == "")
                    CreateShortcut(item.Value.Filename, item.Value.DestionationPath, partialfolderpath, ResIconPath);
                else
                    CreateShortcut(item.Value.ShortcutText, item.Value.DestionationPath, partialfolderpath, ResIconPath);
			}
            //Processing gac
            foreach (FilesGac file in filesgac)
            {
                // gacutil is given the file's path in the entry's destination folder, which
                // GetDestinationFolder creates if needed; only a "Success" result is recorded.
                string p = GetDestinationFolder(file) + "\\" + file.Filename;
                string installed = GAC(p, false);
                if (installed == "Success")
                {
                    Globals.uninstall ui = new Globals.uninstall();
                    ui.action = Globals.iAction.gac;
                    ui.TargetPath = p;
                    Globals.done.Add(ui);
                }
            }
            Globals.uninstall rr1 = new Globals.uninstall();
            //create uninstaller info on harddisk(in install folder) and registry
            string UninstallPath = Uninstaller.CreateUninstallInformations(TB, apppath);
            rr1.action = Globals.iAction.regsitry1;
            rr1.TargetPath = UninstallPath;
            Globals.done.Add(rr1);

            CreateRegistryEntry(TB.ID, TB.BuildIntern, UninstallPath);
            rr1.action = Globals.iAction.registry2;
            rr1.TargetPath = "";
            Globals.done.Add(rr1);
            Uninstaller.WriteUninstallInformations(TB);

            // The key file is written only when a serial number was entered and a licence entry
            // set serialFilePath during HandleFile.
            if (Globals.serialnumber != "" && Globals.serialFilePath != "")
                PrepKeyFile();

        }

        private static void PrepKeyFile()
        {
            System.IO.StreamWriter writer = new StreamWriter(Globals.serialFilePath);
            writer.WriteLine(Globals.serialnumber);
            writer.Close();
        }

		/// <summary>
		/// Extracts a DLL and, unless it is marked DoNotRegister, registers it: the regsvr options
		/// use Registar_Dlls and the vsdrpCom options use Register_Dlls (regasm). The registration
		/// is recorded with its option, so removal can pick the same tool.
		/// </summary>
		private static void HandleDLL(FilesDLL fi, Dictionary<string, FilesShortcut> shortcuts)
		{
			Globals.uninstall ui = new Globals.uninstall();

			string destpath = GetDestinationFolder(fi);
			string registered = "";
			//write file
			CheckForShortCut(fi.ID, destpath + "\\" + fi.Filename, shortcuts);
			WELROZOCompression.SetFile(destpath + "\\" + fi.Filename, apppath + "\\" + ProjectName + ".TIA", fi.ID, false);
			//register dll
			if (fi.Register == FilesDLL.register.DoNotRegister) return;
			if (fi.Register == FilesDLL.register.regsvr32 || fi.Register == FilesDLL.register.regsvr64)
				registered = Registar_Dlls(destpath + "\\" + fi.Filename, false,fi.Register);
			if (fi.Register == FilesDLL.register.vsdrpCom || fi.Register == FilesDLL.register.vsdrpComRelativePath)
				registered = Register_Dlls(destpath + "\\" + fi.Filename, false, fi.Register);
			if (registered=="Success")
			{
				ui.action = Globals.iAction.register;
				ui.TargetPath =  destpath + "\\" + fi.Filename;
                ui.reginfo = fi.Register;
				Globals.done.Add(ui);
			}
		}

        /// <summary>
        /// Extracts the undo registry file (by RegID) and the registry file itself (by ID) into the
        /// uninstall directory, then imports the latter. Both are recorded only if regedit exits
        /// with 0.
        /// </summary>
        private static void HandleReg(FilesRegistry fi)
        {
            
            Globals.uninstall ui,ui1;
            ui = new Globals.uninstall();
            ui1 = new Globals.uninstall();
            //getmethe files into  uninstall folder
            string FileName = Path.GetFileName(fi.UnregisterFilePath);
            string TargetFile = TB.UninstallDir()+FileName ;
            WELROZOCompression.SetFile(TargetFile, apppath + "\\" + ProjectName + ".TIA", fi.RegID, true);
            ui.action = Globals.iAction.regFileunregister;
            ui.TargetPath = TargetFile ;
            
            //actual file
            FileName = fi.Filename;
            TargetFile = TB.UninstallDir() + FileName;
            WELROZOCompression.SetFile(TargetFile, apppath + "\\" + ProjectName + ".TIA", fi.ID, false);
            ui1.action = Globals.iAction.regFileregister;
            ui1.TargetPath = TargetFile;
            //regedit
            if (ModReg.Regedit(ui1.TargetPath) == "Success")
            {
                Globals.done.Add(ui);
                Globals.done.Add(ui1);
            }
        }

		private static void HandleShortcut(FilesShortcut fi, Dictionary<string, FilesShortcut> shortcuts)
		{
		}
		/// <summary>
		/// Extracts a plain file to its destination; for a licence entry it also records the
		/// installed path for PrepKeyFile.
		/// </summary>
		private static void HandleFile(Files fi, Dictionary<string, FilesShortcut> shortcuts)
		{
			string destpath = GetDestinationFolder(fi);
			//copy part from zipfile to destination
			CheckForShortCut(fi.ID, destpath + "\\" + fi.Filename, shortcuts);
			WELROZOCompression.SetFile(destpath + "\\" + fi.Filename, apppath + "\\" + ProjectName + ".TIA", fi.ID, false);
            if (fi is FilesLicence)                 
                Globals.serialFilePath = destpath + "\\" + fi.Filename;
		}
		/// <summary>
		/// A custom install path replaces only the Program Files folders. For changedpath D:\Apps
		/// and PartialPath \Tool, a ProgramFiles entry lands in D:\Apps\Tool, while an
		/// ApplicationData entry gets that folder's path plus \Tool. The folder is created if it is
		/// missing.
		/// </summary>
		private static string GetDestinationFolder(Files fi)
		{
			string destpath;
            if (changedpath != "" && (fi.SpecialFolder== System.Environment.SpecialFolder.ProgramFilesX86 || fi.SpecialFolder == System.Environment.SpecialFolder.ProgramFiles))
                destpath = changedpath + fi.PartialPath;
            else
                destpath = System.Environment.GetFolderPath(fi.SpecialFolder) + fi.PartialPath;

			if (System.IO.Directory.Exists(destpath) == false)
			{
				Globals.CreateDir(destpath);
			}

			return destpath;
		}
		/// <summary>
		/// Points the shortcut keyed by the file's ID at the file's final path. Removing and
		/// re-adding the key stores the modified object; with no shortcut for this ID nothing
		/// happens.
		/// </summary>
		private static void CheckForShortCut(string FileID, string DestinationPath, Dictionary<string, FilesShortcut> shortcuts)
		{
			if (shortcuts.ContainsKey(FileID) == true)
			{
				FilesShortcut fs = shortcuts[FileID];
				fs.DestionationPath = DestinationPath;
				shortcuts.Remove(FileID);
				shortcuts.Add(FileID, fs);
			}
		}

		/// <summary>
		/// Writes a .lnk through the Windows Script Host COM object. A trailing backslash is added
		/// if missing, so folder C:\Links and text App give C:\Links\App.lnk. An empty IconPath
		/// leaves IconLocation unset, and an empty destPath makes Substring throw.
		/// </summary>
		public static void CreateShortcut(string text, string sourceFile, string destPath, string IconPath) 
		{
			Globals.uninstall ui = new Globals.uninstall();
			ui.action = Globals.iAction.shortcut;
			if (destPath.Substring(destPath.Length - 1, 1) != "\\") destPath+="\\";
			string outPath = destPath + text + ".lnk";
			ui.TargetPath = outPath;
            var wsh = new WshShell();
			IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)wsh.CreateShortcut(outPath);
			if (IconPath != "") shortcut.IconLocation = IconPath; 
			shortcut.TargetPath = sourceFile;

			shortcut.Save();
			Globals.done.Add(ui); 
    
		}

		/// <summary>
		/// Stores Build and the uninstall path under HKLM in a key named by the project GUID in
		/// braces form. A non-GUID ID makes Guid.Parse throw before anything is written; Build,
		/// being an int, is stored as a DWORD.
		/// </summary>
		private static void CreateRegistryEntry(string projectid, int build, string uninstallPath)
		{
			Guid pi = System.Guid.Parse(projectid);
			string keyname = pi.ToString("B");
			RegistryKey rk =  Microsoft.Win32.Registry.LocalMachine.CreateSubKey(@"SOFTWARE\WELROZO\TIE\" + keyname);
			rk.SetValue("Build", build);
			rk.SetValue("Uninstall", uninstallPath);
			rk.Close();
		}


        /// <summary>
        /// Runs regsvr32 or regsvr64 silently (/s, plus /u to unregister) and waits. "Success" only
        /// means the tool started and exited, since its exit code is not read. The 64-bit option
        /// returns "OS is not 64Bit" on a 32-bit system, and a start failure returns the exception
        /// message.
        /// </summary>
        public static string Registar_Dlls(string filePath, bool uninstall, FilesDLL.register reginfo)
        {
            try
            {
                string exec_arg;
                if (uninstall)
                    exec_arg = "/s /u \"" + filePath + "\"";
                else
                    exec_arg = "/s \"" + filePath + "\"";
                Process proc = new Process();
                if (reginfo == FilesDLL.register.regsvr32)
                    proc.StartInfo.FileName = "regsvr32.exe";
                else
                {
                    if (Environment.Is64BitOperatingSystem)
                        proc.StartInfo.FileName = "regsvr64.exe";
                    else
                        return "OS is not 64Bit";
                }
                proc.StartInfo.Arguments = exec_arg;
                proc.StartInfo.UseShellExecute = false;
                proc.StartInfo.CreateNoWindow = true;
                proc.StartInfo.RedirectStandardOutput = true;
                proc.Start();
                proc.WaitForExit();
                proc.Close();

                return "Success";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }
        /// <summary>
        /// Runs gacutil from the runtime directory, with /i and the file's path to install or /u and
        /// the assembly's name (read from the file) to remove. As with the other tools, the exit
        /// code is not checked.
        /// </summary>
        public static string GAC(string filePath, bool uninstall)
		{
			try 
			{
				string exec_arg;
				if (uninstall)
					exec_arg = "/silent /u \"" + System.Reflection.AssemblyName.GetAssemblyName(filePath).FullName + "\"";
				else
					exec_arg = "/silent /i \"" + filePath + "\"";
				Process proc = new Process();
				// GetRuntimeDirectory may lack a trailing separator (as under Mono), so the file
				// name is joined with Path.Combine.
				proc.StartInfo.FileName = Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), "gacutil.exe");
				proc.StartInfo.Arguments = exec_arg;
				proc.StartInfo.UseShellExecute = false;
				proc.StartInfo.CreateNoWindow = true;
				proc.StartInfo.RedirectStandardOutput = true;
				proc.Start();
				proc.WaitForExit();
				proc.Close();

				return "Success";
			}
			catch (Exception ex)
			{
				return ex.Message;
			}
		}
		/// <summary>
		/// Runs regasm from the runtime directory. The relative-path option also exports a type
		/// library beside the DLL, so C:\App\Lib.dll gives /tlb:"C:\App\Lib.tlb". Unregistering
		/// uses /u without /tlb.
		/// </summary>
		public static string Register_Dlls(string filePath, bool uninstall, FilesDLL.register reginfo)
		{
			try 
			{
				string folder = Path.GetDirectoryName(filePath);
				string ff = Path.GetFileName(filePath).Replace(Path.GetExtension(filePath),"");
                string exec_arg;
                if (uninstall)
                    exec_arg = "/s /u \"" + filePath + "\"";
                else
                {
                    if (reginfo == FilesDLL.register.vsdrpCom)
                        exec_arg = "/s \"" + filePath + "\"";
                    else
                        exec_arg = "/s \"" + filePath + "\" /tlb:\"" + folder + "\\" + ff + ".tlb\"" ;
                }
                Process proc = new Process();
                proc.StartInfo.FileName = Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), "regasm.exe");
				proc.StartInfo.Arguments = exec_arg;
				proc.StartInfo.UseShellExecute = false;
				proc.StartInfo.CreateNoWindow = true;
				proc.StartInfo.RedirectStandardOutput = true;
				proc.Start();
				proc.WaitForExit();
				proc.Close();

				return "Success";
			}
			catch (Exception ex)
			{
				return ex.Message;
			}
		}

	}
}
