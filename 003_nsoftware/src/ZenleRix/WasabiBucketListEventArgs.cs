using System;
using nsoftware.core;

namespace nsoftware.ZenleRix {
	/// <summary>The event arguments for BucketList.</summary>
	public class WasabiBucketListEventArgs : EventArgs
	{
		/// <summary>
		/// Charset is read only by getters that turn a byte field into a string; every field here
		/// is internal, so only the component can fill them in.
		/// </summary>
		internal string Charset;
		internal string _BucketName;
		/// <summary>
		/// Kept as the raw text from the listing, so nothing here parses the date or checks its
		/// format.
		/// </summary>
		internal string _CreationDate;
		internal string _OwnerId;
		internal string _OwnerName;

    /// <summary>
    ///   The name of the bucket.
    /// </summary>
    /// <remarks>
    /// The name of the bucket.
    ///   |BucketName||||
    /// </remarks>
		public string BucketName {
			get {
				return _BucketName;
			}
		}

    /// <summary>
    ///   The creation date of the bucket.
    /// </summary>
    /// <remarks>
    /// The creation date of the bucket.
    ///   |CreationDate||||
    /// </remarks>
		public string CreationDate {
			get {
				return _CreationDate;
			}
		}

    /// <summary>
    ///   The id of the owner of this bucket.
    /// </summary>
    /// <remarks>
    /// The id of the owner of this bucket.
    ///   |OwnerID||||
    /// </remarks>
		public string OwnerId {
			get {
				return _OwnerId;
			}
		}

    /// <summary>
    ///   The name of the owner of this bucket.
    /// </summary>
    /// <remarks>
    /// The name of the owner of this bucket.
    ///   |OwnerName||||
    /// </remarks>
		public string OwnerName {
			get {
				return _OwnerName;
			}
		}
	}

}
