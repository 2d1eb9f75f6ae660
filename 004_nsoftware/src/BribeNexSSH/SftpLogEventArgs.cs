/*
 * Holds a log level, message text and log type. The level is an int and the type a string.
 */
using System;
using nsoftware.core;

namespace nsoftware.BribeNexSSH {
	public class SftpLogEventArgs : EventArgs {
		internal string Charset;

		internal int _LogLevel;
		public int LogLevel { get {return _LogLevel;} }

		internal string _Message;
		public string Message { get {return _Message;} }

		internal string _LogType;
		public string LogType { get {return _LogType;} }

	}
}
