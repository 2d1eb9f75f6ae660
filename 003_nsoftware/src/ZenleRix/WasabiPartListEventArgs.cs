using System;
using nsoftware.core;

namespace nsoftware.ZenleRix {
	/// <summary>The event arguments for PartList.</summary>
	public class WasabiPartListEventArgs : EventArgs
	{
		internal string Charset;
		/// <summary>
		/// The part number is a separate int from the object fields below; those repeat the object
		/// list layout, but each value here refers to one part.
		/// </summary>
		internal int _PartNumber;
		internal string _ObjectName;
		internal string _LastModified;
		/// <summary>
		/// Size is a long, like the object size, so large parts do not wrap around.
		/// </summary>
		internal long _Size;
		internal string _ETag;
		internal string _OwnerId;
		internal string _OwnerName;

    /// <summary>
    ///   The number of this part.
    /// </summary>
    /// <remarks>
    /// The number of this part.
    /// </remarks>
		public int PartNumber {
			get {
				return _PartNumber;
			}
		}

    /// <summary>
    ///   The name of the object.
    /// </summary>
    /// <remarks>
    /// The name of the object.
    ///   |ObjectName||||
    /// </remarks>
		public string ObjectName {
			get {
				return _ObjectName;
			}
		}

    /// <summary>
    ///   The last modification timestamp of the object.
    /// </summary>
    /// <remarks>
    /// The last modification timestamp of the object.
    ///   |LastModified||||
    /// </remarks>
		public string LastModified {
			get {
				return _LastModified;
			}
		}

    /// <summary>
    ///   The size of the object.
    /// </summary>
    /// <remarks>
    /// The size of the object.
    ///   |Size||||
    /// </remarks>
		public long Size {
			get {
				return _Size;
			}
		}

    /// <summary>
    ///   The ETag of the object.
    /// </summary>
    /// <remarks>
    /// The ETag of the object.
    ///   |ETag||||
    /// </remarks>
		public string ETag {
			get {
				return _ETag;
			}
		}

    /// <summary>
    ///   The id of the owner of this object.
    /// </summary>
    /// <remarks>
    /// The id of the owner of this object.
    ///   |OwnerID||||
    /// </remarks>
		public string OwnerId {
			get {
				return _OwnerId;
			}
		}

    /// <summary>
    ///   The name of the owner of this object.
    /// </summary>
    /// <remarks>
    /// The name of the owner of this object.
    ///   |OwnerName||||
    /// </remarks>
		public string OwnerName {
			get {
				return _OwnerName;
			}
		}
	}

}
