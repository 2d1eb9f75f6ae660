using System;
using nsoftware.core;

namespace nsoftware.ZenleRix {
	/// <summary>The event arguments for Header.</summary>
	public class WasabiHeaderEventArgs : EventArgs
	{
		internal string Charset;
		/// <summary>
		/// Name and value are kept exactly as received, with no trimming and no case folding.
		/// </summary>
		internal string _Field;
		internal string _Value;

    /// <summary>
    ///   The header field name.
    /// </summary>
    /// <remarks>
    /// The header field name.
    /// </remarks>
		public string Field {
			get {
				return _Field;
			}
		}

    /// <summary>
    ///   The header field value.
    /// </summary>
    /// <remarks>
    /// The header field value.
    /// </remarks>
		public string Value {
			get {
				return _Value;
			}
		}
	}

}
