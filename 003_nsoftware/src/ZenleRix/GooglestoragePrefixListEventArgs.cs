using System;

namespace nsoftware.ZenleRix {

	/// <summary>
	/// Raised once for each common prefix found while listing objects.
	/// </summary>
	public class GooglestoragePrefixListEventArgs : EventArgs {

	internal string Charset;

		/// <summary>   The returned prefix. This value can be passed to Prefix in a subsequent call to ListObjects to filter results.</summary>
		public string Prefix {
			get { return _Prefix; }
		}
		internal string _Prefix;

	}
}
