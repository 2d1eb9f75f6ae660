/*
 * Subclasses BribeNexSSHException and passes each of its constructor forms to the matching base
 * constructor, including an internal one that takes a core.iph200kq.
 */
using System;
using System.Runtime.CompilerServices;

namespace nsoftware.BribeNexSSH {
	public class BribeNexSSHSshtunnelException : BribeNexSSHException {

		public BribeNexSSHSshtunnelException() : base() {}
		public BribeNexSSHSshtunnelException(string msg) : base(msg) {}
		public BribeNexSSHSshtunnelException(string msg, System.Exception e) : base(msg, e) {}

		internal BribeNexSSHSshtunnelException(core.iph200kq e) : base(e) {}
	}
}
