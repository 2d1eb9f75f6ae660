using System;

namespace nsoftware.ZenleRix {

	/// <summary>
	/// Raised once for each HTTP header; Field and Value come as one pair.
	/// </summary>
	public class GooglestorageHeaderEventArgs : EventArgs {

	internal string Charset;

		/// <summary>   The name of the HTTP header.</summary>
		public string Field {
			get { return _Field; }
		}
		internal string _Field;

		/// <summary>   The value of the HTTP header.</summary>
		public string Value {
			get { return _Value; }
		}
		internal string _Value;

	}
}
