using System;
using nsoftware.core;

namespace nsoftware.ZenleRix {
	/// <summary>The event arguments for ObjectList.</summary>
	public class WasabiObjectListEventArgs : EventArgs
	{
		internal string Charset;
		internal string _ObjectName;
		internal string _LastModified;
		/// <summary>
		/// Size is a long, so objects larger than 2 GB do not overflow; it stays 0 unless the
		/// component sets it.
		/// </summary>
		internal long _Size;
		internal string _ETag;
		internal string _OwnerId;
		internal string _OwnerName;
		/// <summary>
		/// Only some listing entries carry these fields; any field the component does not set stays
		/// null or false.
		/// </summary>
		internal string _UploadId;
		internal string _VersionId;
		/// <summary>
		/// LatestVersion and Deleted are separate flags, so a deleted entry may still be marked as
		/// the latest version.
		/// </summary>
		internal bool _LatestVersion;
		internal bool _Deleted;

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

    /// <summary>
    ///   The ID of this part in a partial multipart upload.
    /// </summary>
    /// <remarks>
    /// The ID of this part in a partial multipart (fragmented) upload, if available.
    /// </remarks>
		public string UploadId {
			get {
				return _UploadId;
			}
		}

    /// <summary>
    ///   The ID of this version of the object.
    /// </summary>
    /// <remarks>
    /// The ID of this version of the object.
    /// </remarks>
		public string VersionId {
			get {
				return _VersionId;
			}
		}

    /// <summary>
    ///   Whether this is the latest version of the object.
    /// </summary>
    /// <remarks>
    /// Whether this is the latest version of the object.
    /// </remarks>
		public bool LatestVersion {
			get {
				return _LatestVersion;
			}
		}

    /// <summary>
    ///   Whether this object version has been deleted and is being listed because IncludeDeleted is TRUE.
    /// </summary>
    /// <remarks>
    /// Whether this object version has been deleted and is being listed because IncludeDeleted is TRUE.
    /// </remarks>
		public bool Deleted {
			get {
				return _Deleted;
			}
		}
	}

}
