using System;
using nsoftware.core;

namespace nsoftware.ZenleRix {
	/// <summary>The event arguments for Progress.</summary>
	public class WasabiProgressEventArgs : EventArgs
	{
		internal string Charset;
		internal int _Direction;
		internal long _BytesTransferred;
		/// <summary>
		/// Here -1 means the total size is unknown, so any code working out a ratio must check for
		/// it first.
		/// </summary>
		internal long _TotalBytes;
		/// <summary>
		/// This is also -1 when the total is unknown; otherwise 50 means half done, as in 500 of
		/// 1000 bytes.
		/// </summary>
		internal int _PercentDone;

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

    /// <summary>
    ///   Byte count of data transferred so far.
    /// </summary>
    /// <remarks>
    /// Byte count of data transferred so far.
    /// </remarks>
		public long BytesTransferred {
			get {
				return _BytesTransferred;
			}
		}

    /// <summary>
    ///   The total byte size of the data being transferred, if known.
    /// </summary>
    /// <remarks>
    /// The total byte size of the data being transferred, if known. Because in some cases the total size may not be known, TotalBytes may be -1.
    /// </remarks>
		public long TotalBytes {
			get {
				return _TotalBytes;
			}
		}

    /// <summary>
    ///   Shows the progress in percentage made (0-100%).
    /// </summary>
    /// <remarks>
    /// Shows the progress in percentage made (0-100%). Because in some cases the total size may not be known, PercentDone may be -1.
    /// </remarks>
		public int PercentDone {
			get {
				return _PercentDone;
			}
		}
	}

}
