using nsoftware.core;

namespace nsoftware.BribeNexSSH
{

	/// <summary> Thrown by the Sshell class when errors occur. </summary>
	public class BribeNexSSHSshellException : BribeNexSSHException
	{

		/// <summary> Creates a new BribeNexSSHSshellException with no message and a default error code. </summary>
		public BribeNexSSHSshellException() : base() {}

		/// <summary> Creates a new BribeNexSSHSshellException with the given message and a default error code. </summary>
		public BribeNexSSHSshellException(string msg) : base(msg) {}

		/// <summary> Creates a new BribeNexSSHSshellException with the given message and base exception. </summary>
		public BribeNexSSHSshellException(string msg, System.Exception e) : base(msg, e) {}

		/// <summary>
		/// Internal, so only code in this assembly can build the exception from an iph200kq;
		/// callers outside use the public constructors.
		/// </summary>
		internal BribeNexSSHSshellException(iph200kq e) : base(e) { }
	}
}
