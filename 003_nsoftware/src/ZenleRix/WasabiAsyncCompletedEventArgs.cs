using System;
using System.ComponentModel;
using nsoftware.core;

namespace nsoftware.ZenleRix {
	/// <summary>The event arguments for Wasabi.AsyncCompleted.</summary>
	public class WasabiAsyncCompletedEventArgs : EventArgs
	{
		/// <summary>
		/// This class has no Charset field because it holds no byte data that needs decoding.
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
