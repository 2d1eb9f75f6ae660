using System;
using nsoftware.core;

namespace nsoftware.ZenleRix {
	/// <summary>The event arguments for PrefixList.</summary>
	public class WasabiPrefixListEventArgs : EventArgs
	{
		internal string Charset;
		/// <summary>
		/// A prefix is listed as a plain string and is passed on without any changes.
		/// </summary>
		internal string _Prefix;

    /// <summary>
    ///   The name of the prefix.
    /// </summary>
    /// <remarks>
    /// The name of the prefix.
    /// </remarks>
		public string Prefix {
			get {
				return _Prefix;
			}
		}
	}

}
