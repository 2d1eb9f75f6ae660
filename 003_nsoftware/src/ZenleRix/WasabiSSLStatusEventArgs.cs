using System;
using nsoftware.core;

namespace nsoftware.ZenleRix {
	/// <summary>The event arguments for SSLStatus.</summary>
	public class WasabiSSLStatusEventArgs : EventArgs
	{
		internal string Charset;
		/// <summary>
		/// This is a status message only and holds no accept or refuse decision.
		/// </summary>
		internal string _Message;

    /// <summary>
    ///    The message that describes the current SSL status.
    /// </summary>
    /// <remarks>
    /// The message that describes the current SSL status.
    /// </remarks>
		public string Message {
			get {
				return _Message;
			}
		}
	}

}
