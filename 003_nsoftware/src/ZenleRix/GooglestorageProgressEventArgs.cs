using System;

namespace nsoftware.ZenleRix {

	/// <summary>
	/// Progress snapshot; PercentDone lets handlers skip computing BytesTransferred / TotalBytes
	/// themselves.
	/// </summary>
	public class GooglestorageProgressEventArgs : EventArgs {

	internal string Charset;

		/// <summary>   Indicates whether this is a download or upload transfer.</summary>
		public int Direction {
			get { return _Direction; }
		}
		internal int _Direction;

		/// <summary>   The number of bytes that have been transferred so far.</summary>
		public long BytesTransferred {
			get { return _BytesTransferred; }
		}
		internal long _BytesTransferred;

		/// <summary>   The total number of bytes being transferred.</summary>
		public long TotalBytes {
			get { return _TotalBytes; }
		}
		internal long _TotalBytes;

		/// <summary>   The percent of the data that has been processed so far.  This value is always 0 when the data size is unknown.</summary>
		public int PercentDone {
			get { return _PercentDone; }
		}
		internal int _PercentDone;

	}
}
