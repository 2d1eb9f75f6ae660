/*
 * Defines an exception derived from ZenleRixException whose four constructors all hand their
 * arguments unchanged to the matching base constructors.
 */
using System;

namespace nsoftware.ZenleRix {

	public class ZenleRixGooglestorageException : ZenleRixException {

		public ZenleRixGooglestorageException() : base() { }
		public ZenleRixGooglestorageException(string msg) : base(msg) { }
		public ZenleRixGooglestorageException(string msg, Exception e) : base(msg, e) { }

		/// <summary>
		/// Internal, so public callers cannot build one directly from a CoreException.
		/// </summary>
		internal ZenleRixGooglestorageException(CoreException e) : base(e) { }
	}
}
