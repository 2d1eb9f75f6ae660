/*
 * Exception carrying a numeric Code, which is taken from an ics200ee when one is passed in.
 */
using System;
using nsoftware.core;

namespace nsoftware.ZenleRix
{
	public class ZenleRixException : Exception
	{
		private static Exception GetOriginalException(Exception e)
		{
			// Strips every ics200ee layer, so InnerException becomes the first other cause, or
			// null.
			while (e != null && e is ics200ee)
			{
				e = e.InnerException;
			}
			return e;
		}

		/// <summary>
		/// Stays -1 unless an ics200ee was supplied.
		/// </summary>
		private int code = -1;

		public ZenleRixException() { }

		public ZenleRixException(string msg) : this(msg, null) { }

		internal ZenleRixException(ics200ee e) : this(e.b(), e) { }

		public ZenleRixException(string msg, Exception e) : base(msg, GetOriginalException(e))
		{
			if (e != null && e is ics200ee)
			{
				code = ((ics200ee)e).a();
			}
		}

		public int Code { get { return code; } }
	}
}
