using System;

namespace nsoftware.ZenleRix {

	/// <summary>
	/// Carries an error reported during an operation; handlers can only read it.
	/// </summary>
	public class GooglestorageErrorEventArgs : EventArgs {

	internal string Charset;

		/// <summary>   The error code.</summary>
		public int ErrorCode {
			get { return _ErrorCode; }
		}
		internal int _ErrorCode;

		/// <summary>   The error description.</summary>
		public string Description {
			get { return _Description; }
		}
		internal string _Description;

	}
}
