using System;
using nsoftware.core;

namespace nsoftware.ZenleRix {
	/// <summary>The event arguments for Log.</summary>
	public class WasabiLogEventArgs : EventArgs
	{
		internal string Charset;
		/// <summary>
		/// Stored as a plain int, so levels outside the documented 0 to 3 reach the handler
		/// unchanged.
		/// </summary>
		internal int _LogLevel;
		internal string _Message;
		/// <summary>
		/// This is free text with no fixed set of values enforced here.
		/// </summary>
		internal string _LogType;

    /// <summary>
    ///   The log level of the message (0-None, 1-Info, 2-Verbose, 3-Debug).
    /// </summary>
    /// <remarks>
    /// The log level of the message (0-None, 1-Info, 2-Verbose, 3-Debug).
    /// </remarks>
		public int LogLevel {
			get {
				return _LogLevel;
			}
		}

    /// <summary>
    ///   The actual log message.
    /// </summary>
    /// <remarks>
    /// The actual log message.
    /// </remarks>
		public string Message {
			get {
				return _Message;
			}
		}

    /// <summary>
    ///   The type of log message.
    /// </summary>
    /// <remarks>
    /// The type of log message.
    /// </remarks>
		public string LogType {
			get {
				return _LogType;
			}
		}
	}

}
