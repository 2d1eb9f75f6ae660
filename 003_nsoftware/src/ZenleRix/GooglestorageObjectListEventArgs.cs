using System;

namespace nsoftware.ZenleRix {

	/// <summary>
	/// One instance per listed object. Most fields are read-only strings; numbers and flags use
	/// value types, so they default to 0 or false if never set.
	/// </summary>
	public class GooglestorageObjectListEventArgs : EventArgs {

	internal string Charset;

		/// <summary>   The name of the object.</summary>
		public string ObjectName {
			get { return _ObjectName; }
		}
		internal string _ObjectName;

		/// <summary>   The timestamp of the last modification to the object.</summary>
		public string LastModified {
			get { return _LastModified; }
		}
		internal string _LastModified;

		/// <summary>   The size of the object.</summary>
		public long Size {
			get { return _Size; }
		}
		/// <summary>
		/// A long, so object sizes beyond 2 GB do not overflow.
		/// </summary>
		internal long _Size;

		/// <summary>   The &lt;a href&equals;&quot;https&colon;&sol;&sol;cloud&period;google&period;com&sol;storage&sol;docs&sol;json_api&sol;v1&sol;objects&num;etag&quot;&gt;ETag&lt;&sol;a&gt; of the object.</summary>
		public string ETag {
			get { return _ETag; }
		}
		internal string _ETag;

		/// <summary>   The ID of the object owner.</summary>
		public string OwnerId {
			get { return _OwnerId; }
		}
		internal string _OwnerId;

		/// <summary>   The name of the object owner.</summary>
		public string OwnerName {
			get { return _OwnerName; }
		}
		internal string _OwnerName;

		/// <summary>   If the MultipleUpload flag is set, this contains the ID of the upload.  If the MultipleUpload flag is not set, this will be empty.   This is the same Id that can be set for UploadId to continue an interrupted upload.</summary>
		public string UploadId {
			get { return _UploadId; }
		}
		/// <summary>
		/// Empty unless multipart uploads are being listed; the value can be reused to resume an
		/// upload.
		/// </summary>
		internal string _UploadId;

		/// <summary>   If versioning is enabled for the bucket, the ID of the object version.  If versioning is not enabled, this field will be empty.</summary>
		public string VersionId {
			get { return _VersionId; }
		}
		internal string _VersionId;

		/// <summary>   This is true if the object is the most recent version and false if the object is not the most recent version.</summary>
		public bool LatestVersion {
			get { return _LatestVersion; }
		}
		/// <summary>
		/// Together with Deleted, this is meaningful only when versioning is enabled; otherwise
		/// both stay false.
		/// </summary>
		internal bool _LatestVersion;

		/// <summary>   Is true if the object has been deleted. Only valid in version-enabled buckets.</summary>
		public bool Deleted {
			get { return _Deleted; }
		}
		internal bool _Deleted;

	}
}
