using System;

namespace nsoftware.BribeNexSSH
{

  /// <summary> This event is fired once for each log message. </summary>
	public class SshellLogEventArgs : EventArgs
	{
		internal string Charset;

		/// <summary>
		/// All three fields are internal with getter-only properties, so a handler can read the log
		/// entry but cannot rewrite it.
		/// </summary>
		internal int _LogLevel;
		// <summary> The log level of the message. </summary>
		public int LogLevel
		{
		   get {
		       return _LogLevel;
		   }
		}

		internal string _Message;
		// <summary> This is the log message, which may be of any length. </summary>
		public string Message
		{
		   get {
		       return _Message;
		   }
		}

		internal string _LogType;
		// <summary> The type of log message. </summary>
		public string LogType
		{
		   get {
		       return _LogType;
		   }
		}

	}
}
