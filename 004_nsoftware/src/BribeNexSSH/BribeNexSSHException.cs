using System;
using nsoftware.core;

namespace nsoftware.BribeNexSSH {
	/// <summary>
	/// Base of the components' public exceptions; Code is the library error code, or -1.
	/// </summary>
	public class BribeNexSSHException : Exception {
		private static Exception GetOriginalException(Exception e) {
			while (e != null && e is iph200kq) {
				e = e.InnerException;
			}
			return e;
		}

		private int code = -1;

		public BribeNexSSHException() { }

		public BribeNexSSHException(string msg) : this(msg, null) { }

		internal BribeNexSSHException(iph200kq e) : this(e.b(), e) { }

		public BribeNexSSHException(string msg, Exception e) : base(msg, GetOriginalException(e)) {
			if (e != null && e is iph200kq) {
				code = ((iph200kq)e).a();
			}
		}

		public int Code { get { return code; } }
	}
}
