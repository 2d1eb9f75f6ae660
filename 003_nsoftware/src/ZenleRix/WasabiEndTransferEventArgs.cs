using System;
using nsoftware.core;

namespace nsoftware.ZenleRix {
	/// <summary>The event arguments for EndTransfer.</summary>
	public class WasabiEndTransferEventArgs : EventArgs
	{
		internal string Charset;
		/// <summary>
		/// Holds the raw integer with no enum and no range check, so values other than 0 and 1 pass
		/// through unchanged.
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
