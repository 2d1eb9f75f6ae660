/*
 * Exception type with no members of its own; each constructor passes its arguments straight to
 * ZenleRixException.
 */
using System;

using nsoftware.core;

namespace nsoftware.ZenleRix
{
	public class ZenleRixAmazons3Exception : ZenleRixException
	{
		public ZenleRixAmazons3Exception() : base() {}
		public ZenleRixAmazons3Exception(String msg) : base(msg) {}
		public ZenleRixAmazons3Exception(String msg, Exception e) : base(msg, e) {}
		/// <summary>
		/// Internal, so only code in this assembly can create one from an ics200ee value.
		/// </summary>
		internal ZenleRixAmazons3Exception(ics200ee e) : base(e) {}
	}
}
