using System;

namespace nsoftware.ZenleRix {

	/// <summary>
	/// Raised for each custom metadata item, holding one name and value pair per event.
	/// </summary>
	public class GooglestorageMetadataListEventArgs : EventArgs {

	internal string Charset;

		/// <summary>   The name of the custom metadata item.</summary>
		public string Name {
			get { return _Name; }
		}
		internal string _Name;

		/// <summary>   The value set for the custom metadata item. The encoding of this value must be US-ASCII.</summary>
		public string Value {
			get { return _Value; }
		}
		internal string _Value;

	}
}
