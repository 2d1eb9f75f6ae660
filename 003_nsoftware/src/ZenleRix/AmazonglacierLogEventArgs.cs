using System;

namespace nsoftware.ZenleRix
{
	/// <summary>
	/// LogLevel is a plain int and LogType a free string; neither is checked against a set of
	/// values here.
	/// </summary>
	public class AmazonglacierLogEventArgs : EventArgs
	{
		#region Private Properties
	
		internal string Charset;

		internal int _LogLevel;

		internal string _Message;

		internal string _LogType;
		#endregion

		#region Public Properties
		/// <summary>
		///The level of the log message.
		/// </summary>
		public int LogLevel
		{
			get
			{
				return _LogLevel;
			}
		}

		/// <summary>
		///The log message.
		/// </summary>
		public string Message
		{
			get
			{
				return _Message;
			}
		}

		/// <summary>
		///The type of log entry.
		/// </summary>
		public string LogType
		{
			get
			{
				return _LogType;
			}
		}
		#endregion
	}
}
