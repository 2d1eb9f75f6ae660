/*
 * Carries a numeric log level, a message and a log type as read-only properties, set only through
 * internal fields.
 */
using System;

namespace nsoftware.BribeNexSSH {
	public class SshreversetunnelLogEventArgs : EventArgs
	{
		internal string Charset;

		internal int _LogLevel;
		public int LogLevel { get { return _LogLevel; } }

		internal string _Message;
		public string Message { get { return _Message; } }

		internal string _LogType;
		public string LogType { get { return _LogType; } }
	}
}
