using System;

namespace nsoftware.ZenleRix {

	/// <summary>
	/// Signals the start of a transfer, raised before any data or progress events.
	/// </summary>
	public class GooglestorageStartTransferEventArgs : EventArgs {

	internal string Charset;

		/// <summary>   Indicates whether this is a download or upload transfer.</summary>
		public int Direction {
			get { return _Direction; }
		}
		internal int _Direction;

	}
}
