using System;
using nsoftware.core;

namespace nsoftware.ZenleRix {
	/// <summary>The event arguments for MetadataList.</summary>
	public class WasabiMetadataListEventArgs : EventArgs
	{
		internal string Charset;
		/// <summary>
		/// The component fills in one name and value pair for each event raised, and this class
		/// does not check for duplicate names.
		/// </summary>
		internal string _Name;
		internal string _Value;

    /// <summary>
    ///    The name of the metadata item.
    /// </summary>
    /// <remarks>
    /// The name of the metadata item.
    /// </remarks>
		public string Name {
			get {
				return _Name;
			}
		}

    /// <summary>
    ///    The value of the metadata item.
    /// </summary>
    /// <remarks>
    /// The value of the metadata item.
    /// </remarks>
		public string Value {
			get {
				return _Value;
			}
		}
	}

}
