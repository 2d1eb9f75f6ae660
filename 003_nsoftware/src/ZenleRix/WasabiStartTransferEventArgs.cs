using System;
using nsoftware.core;

namespace nsoftware.ZenleRix {
	/// <summary>The event arguments for StartTransfer.</summary>
	public class WasabiStartTransferEventArgs : EventArgs
	{
		internal string Charset;
		/// <summary>
		/// Uses the same 0 and 1 coding for direction as the EndTransfer and Progress events.
		/// </summary>
		internal int _Direction;

    /// <summary>
    ///   The direction of the data (0 - download, 1 - upload).
    /// </summary>
    /// <remarks>
    /// The direction of the data (0 - download, 1 - upload).
    /// </remarks>
		public int Direction {
			get {
				return _Direction;
			}
		}
	}

}
