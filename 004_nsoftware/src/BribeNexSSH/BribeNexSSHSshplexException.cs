using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH {
	/// <summary>
	/// Exception type for this component, so callers can catch its failures apart from other
	/// BribeNexSSH errors while still catching the common base type.
	/// </summary>
	public class BribeNexSSHSshplexException : BribeNexSSHException {
		public BribeNexSSHSshplexException() : base() {}

		public BribeNexSSHSshplexException(string msg) : base(msg) {}

		public BribeNexSSHSshplexException(string msg, System.Exception e) : base(msg, e) {}

		/// <summary>
		/// Wraps an internal core error so its details reach the caller through the public
		/// exception type.
		/// </summary>
		internal BribeNexSSHSshplexException(nsoftware.core.iph200kq e) : base(e) {}
	}
}
