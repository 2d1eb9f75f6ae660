using System;

namespace nsoftware.ZenleRix {

	/// <summary>
	/// Signals the end of a transfer; Direction matches the value given at its start.
	/// </summary>
	public class GooglestorageEndTransferEventArgs : EventArgs {

	internal string Charset;

		/// <summary>   Indicates whether this is a download or upload transfer.</summary>
		public int Direction {
			get { return _Direction; }
		}
		internal int _Direction;

	}
}
