namespace nsoftware.ZenleRix {
	using System;
	using nsoftware.core;

	///<summary> System Exception subclass for Box.
	/// This exception will be thrown whenever an error is reported by or through the Box class.
	/// See ZenleRixException for details.
	/// </summary>
	public class ZenleRixBoxException : ZenleRixException  {
		/// <summary>
		/// The public constructors let applications raise or wrap Box errors the same way the base
		/// exception does.
		/// </summary>
		public ZenleRixBoxException() : base() {}
		public ZenleRixBoxException(String msg) : base(msg) {}
		public ZenleRixBoxException(String msg, Exception e) : base(msg, e) {}
		/// <summary>
		/// Internal so that only the library can build this exception from its own error type.
		/// </summary>
		internal ZenleRixBoxException(ics200ee e) : base(e) {}
	}
}
