using System;
using System.ComponentModel;
using nsoftware.core;

namespace nsoftware.ZenleRix {
	/// <summary>The event arguments for Error.</summary>
	public class WasabiErrorEventArgs : EventArgs
	{
		internal string Charset;
		/// <summary>
		/// Both fields are internal and have no setters, so a handler can read the error but cannot
		/// change it.
		/// </summary>
		internal int _ErrorCode;
		internal string _Description;

    /// <summary>
    ///   The Wasabi error code.
    /// </summary>
    /// <remarks>
    /// The Wasabi error code.
    /// </remarks>
		public int ErrorCode {
			get {
				return _ErrorCode;
			}
		}

    /// <summary>
    ///   The Wasabi error message.
    /// </summary>
    /// <remarks>
    /// The Wasabi error message.
    /// </remarks>
		public string Description {
			get {
				return _Description;
			}
		}
	}

}
