/*
 * Read-only log record with an int level, the message text and a log type string, each held in an
 * internal field that only the same assembly sets.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH {
	public class SshplexLogEventArgs : System.EventArgs {
		internal string Charset;
		
		#region Fields
		public int LogLevel 
		{
			get { return _LogLevel; }
		}
		internal int _LogLevel;
		
		public string Message 
		{
			get { return _Message; }
		}
		internal string _Message;
		
		public string LogType 
		{
			get { return _LogType; }
		}
		internal string _LogType;
		#endregion
	}
}
