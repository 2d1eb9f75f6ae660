/*
 * Carries a log entry to handlers: an integer level, the message text and a log type string. Each
 * is filled internally and exposed read-only.
 */
using System;

namespace nsoftware.ZenleRix
{
	using nsoftware.core.j2cs;

	public class OnedriveLogEventArgs : EventArgs
	{
		internal string Charset;

		internal int _LogLevel;

		public int LogLevel { get { 
			return this._LogLevel;
		 } }

		internal string _Message;

		public string Message { get { 
			return this._Message;
		 } }

		internal string _LogType;

		public string LogType { get { 
			return this._LogType;
		 } }

		public OnedriveLogEventArgs() : base()
		{
		}
	}

}
