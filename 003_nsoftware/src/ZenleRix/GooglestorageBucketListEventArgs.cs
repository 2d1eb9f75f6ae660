using System;

namespace nsoftware.ZenleRix {

	/// <summary>
	/// One instance per bucket in a listing; all values are read-only to handlers.
	/// </summary>
	public class GooglestorageBucketListEventArgs : EventArgs {

	/// <summary>
	/// Not used by any member here; kept so every event-args type carries the same field.
	/// </summary>
	internal string Charset;

		/// <summary>   The name of the bucket in the list.</summary>
		public string BucketName {
			get { return _BucketName; }
		}
		internal string _BucketName;

		/// <summary>   The creation date of the bucket.</summary>
		public string CreationDate {
			get { return _CreationDate; }
		}
		internal string _CreationDate;

		/// <summary>   The ID of the bucket owner.</summary>
		public string OwnerId {
			get { return _OwnerId; }
		}
		internal string _OwnerId;

		/// <summary>   The name of the bucket owner.</summary>
		public string OwnerName {
			get { return _OwnerName; }
		}
		internal string _OwnerName;

	}
}
