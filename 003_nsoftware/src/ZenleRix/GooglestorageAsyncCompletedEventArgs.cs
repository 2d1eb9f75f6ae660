using System;

namespace nsoftware.ZenleRix {

	/// <summary>
	/// Reports how an asynchronous operation ended; unlike the other event-args types it has no
	/// Charset field.
	/// </summary>
	public class GooglestorageAsyncCompletedEventArgs : EventArgs {

		/// <summary>   An output parameter indicating the errorcode or success of the async operation.</summary>
		public int ErrorCode { get { return _ErrorCode; } }
		internal int _ErrorCode;

		/// <summary>   An output parameter to be filled with a descriptor of the async operation when relevant.</summary>
		public string Description { get { return _Description; } }
		internal string _Description;

	}
}
