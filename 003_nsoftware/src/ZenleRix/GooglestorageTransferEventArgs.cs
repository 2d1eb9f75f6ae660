using System;

namespace nsoftware.ZenleRix {

	/// <summary>
	/// Delivers each chunk of transferred data together with the running progress.
	/// </summary>
	public class GooglestorageTransferEventArgs : EventArgs {

	/// <summary>
	/// Decides how TextB is decoded into Text.
	/// </summary>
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

		/// <summary>   The percent of the data that has been processed so far.  This value is always 0 when the data size is unknown.</summary>
		public int PercentDone {
			get { return _PercentDone; }
		}
		internal int _PercentDone;

		/// <summary>   The newly transferred data.</summary>
		public byte[] TextB {
			get { return _TextB; }
		}
		internal byte[] _TextB;

		/// <summary>   The newly transferred data.</summary>
		public string Text {
			get { return nsoftware.core.j2cs.CharsetConverter.BytesToString(TextB, Charset); }
		}

	}
}
