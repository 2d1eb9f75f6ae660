using System;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix
{
	// Summary:
	//	This event fires once for each log message.
	public class Amazons3LogEventArgs : EventArgs
	{
		/// <summary>
		/// Unused by the members shown here.
		/// </summary>
		internal String Charset;
		
		
		// Summary:
		//	The verbosity level of the message.
		public int LogLevel
		{
			get { return _LogLevel;}
		}
		/// <summary>
		/// Defaults to zero until the component assigns a level.
		/// </summary>
		internal int _LogLevel = 0;
		
		// Summary:
		//	The text of the log message.
		public String Message
		{
			get { return _Message;}
		}
		internal String _Message = null;
		
		// Summary:
		//	The type of log entry for the message.
		public String LogType
		{
			get { return _LogType;}
		}
		internal String _LogType = null;
	}
}
