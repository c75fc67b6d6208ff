/*
 * Writes a timestamped text log for one package run to LogPath\PacketID.log. StartLog must run
 * first because it opens the writer that WLog and CloseLog use, and it overwrites any earlier log
 * of that name. CloseLog adds a footer and releases the file.
 */
using System;
using System.IO;
using System.Diagnostics;

namespace InstallerBase
{
	public class Log
	{
		private string packetid;
		private string logpath;
		private StreamWriter wr;

		/// <summary>
		/// Loglevel is never changed in this class, so exceptions are always logged with their
		/// stack trace.
		/// </summary>
		private int Loglevel = 1;

		public enum action {BuildPackage, CompilePackage, InstallPackage,RollBackPackage };

		public Log(string PacketID, string LogPath)
		{
			this.packetid = PacketID;
			this.logpath = LogPath;
		}
		public void StartLog(action ac)
		{
			wr = new StreamWriter(logpath + "\\" + packetid + ".log");
			wr.WriteLine("*************************************************************************");
			wr.WriteLine("      THE INSTALL ENGINE");
			wr.WriteLine("      Projekt: " + packetid + " " + ac.ToString());
			wr.WriteLine("      Start: " + DateTime.Now.ToString());
			wr.WriteLine("*************************************************************************");
			wr.WriteLine("");
		}
		public void WLog(string message)
		{
			wr.WriteLine(DateTime.Now.ToString() + "  " + message); 
		}
		public void WLog(Exception ex)
		{
			if (Loglevel == 0)
				wr.WriteLine(DateTime.Now.ToString() + "  " + ex.Message);
			else
				wr.WriteLine(DateTime.Now.ToString() + "  " + ex.Message + ex.StackTrace);

		}
		public void CloseLog()
		{
			wr.WriteLine("");
			wr.WriteLine("*************************************************************************");
			wr.WriteLine("      End: " + DateTime.Now.ToString());
			wr.WriteLine("*************************************************************************");
			wr.Close();
		}


	}
}
