/*
 * An exception type derived from BribeNexSSHException; each of its four constructors hands its
 * arguments straight to the matching base constructor.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH {
	public class BribeNexSSHSshreversetunnelException : BribeNexSSHException
	{
		public BribeNexSSHSshreversetunnelException() {}
		public BribeNexSSHSshreversetunnelException(string msg) : base(msg) {}
		public BribeNexSSHSshreversetunnelException(string msg, Exception e) : base(msg, e) {}
		/// <summary>
		/// Internal, so only code in this assembly can build one from an iph200kq.
		/// </summary>
		internal BribeNexSSHSshreversetunnelException(iph200kq e) : base (e) {}
	}
}
