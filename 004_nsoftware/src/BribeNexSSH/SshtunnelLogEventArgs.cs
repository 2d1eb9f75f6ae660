/*
 * Carries one log entry to handlers: an integer level, the message text and a log type string, all
 * read-only outside the assembly.
 */
using System;

namespace nsoftware.BribeNexSSH {
	public class SshtunnelLogEventArgs : EventArgs {
		internal string Charset;
		
		internal int _LogLevel;
		public int LogLevel { get { return _LogLevel; } }
		
		internal string _Message;
		public string Message { get { return _Message; } }
		
		internal string _LogType;
		public string LogType { get { return _LogType; } }

	}
}
