using System;

namespace nsoftware.ZenleRix {

	/// <summary>
	/// Fields are set internally before raising; handlers see them read-only.
	/// </summary>
	public class GooglestorageLogEventArgs : EventArgs {

	/// <summary>
	/// Unused in this type, present for consistency with the other event-args types.
	/// </summary>
	internal string Charset;

		/// <summary>   The log level of the message.</summary>
		public int LogLevel {
			get { return _LogLevel; }
		}
		internal int _LogLevel;

		/// <summary>   The log message.</summary>
		public string Message {
			get { return _Message; }
		}
		internal string _Message;

		/// <summary>   The type of log message.</summary>
		public string LogType {
			get { return _LogType; }
		}
		internal string _LogType;

	}
}
