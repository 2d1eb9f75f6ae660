using System;
using nsoftware.core;

namespace nsoftware.ZenleRix {
	/// <summary>The event arguments for FragmentComplete.</summary>
	public class WasabiFragmentCompleteEventArgs : EventArgs
	{
		internal string Charset;
		internal int _FragmentNumber;
		internal int _FragmentCount;
		/// <summary>
		/// This is the only writable member of the class; a handler sets it to true to ask for the
		/// transfer to stop.
		/// </summary>
		internal bool _Interrupt;

    /// <summary>
    ///   The fragment number (0-indexed).
    /// </summary>
    /// <remarks>
    /// The fragment number (0-indexed).
    /// </remarks>
		public int FragmentNumber {
			get {
				return _FragmentNumber;
			}
		}

    /// <summary>
    ///   Total number of fragments required to complete the transfer.
    /// </summary>
    /// <remarks>
    /// Total number of fragments required to complete the transfer.
    /// </remarks>
		public int FragmentCount {
			get {
				return _FragmentCount;
			}
		}

    /// <summary>
    ///   Whether to stop uploading.
    /// </summary>
    /// <remarks>
    /// Whether to stop uploading.
    /// </remarks>
		public bool Interrupt {
			get {
				return _Interrupt;
			}
			// No check is made here; the component decides what to do with the flag after the
			// handler returns.
			set {
				_Interrupt = value;
			}
		}
	}

}
