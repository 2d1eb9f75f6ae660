using System;
using nsoftware.core;

namespace nsoftware.BribeNexSSH 
{
	/// <summary>
	/// Exception raised by the file-transfer client, derived from the shared BribeNexSSHException.
	/// </summary>
	public class BribeNexSSHSftpException : BribeNexSSHException
  	{
		public BribeNexSSHSftpException() : base() {}

		public BribeNexSSHSftpException(string msg) : base(msg) {}

		public BribeNexSSHSftpException(string msg, Exception e) : base(msg, e) {}

		/// <summary>
		/// Internal constructor that wraps the library's own error object.
		/// </summary>
		internal BribeNexSSHSftpException(iph200kq e) : base(e) {}
	}
}
