using System;
using nsoftware.core;

namespace nsoftware.ZenleRix {
	/// <summary>The event arguments for Transfer.</summary>
	public class WasabiTransferEventArgs : EventArgs
	{
		internal string Charset;
		internal int _Direction;
		internal long _BytesTransferred;
		/// <summary>
		/// Unlike Progress, this has no documented -1 value for an unknown total.
		/// </summary>
		internal int _PercentDone;
		/// <summary>
		/// Holds the raw chunk; the documentation says it is empty for data that is not text.
		/// </summary>
		internal byte[] _TextB;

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
    ///   Shows the progress in percentage made (0-100%).
    /// </summary>
    /// <remarks>
    /// Shows the progress in percentage made (0-100%).
    /// </remarks>
		public int PercentDone {
			get {
				return _PercentDone;
			}
		}

    /// <summary>
    ///   The piece of the text being transferred.
    /// </summary>
    /// <remarks>
    /// The piece of the text being transferred. If the data being transferred is not text, this field is empty.
    /// </remarks>
		public byte[] TextB {
			get {
				return _TextB;
			}
		}

    /// <summary>
    ///   The piece of the text being transferred.
    /// </summary>
    /// <remarks>
    /// The piece of the text being transferred. If the data being transferred is not text, this field is empty.
    /// </remarks>
		public string Text {
			// Decodes TextB again with Charset on each read, so cache the result if it is used
			// more than once per event.
			get {
				return nsoftware.core.j2cs.ics200k.a(TextB, Charset);
			}
		}
	}

}
