using System;

namespace nsoftware.BribeNexSSH
{

  /// <summary> This event is fired when an SshellSSHCustomAuth packet is received during the SSH authentication process. </summary>
	public class SshellSSHCustomAuthEventArgs : EventArgs
	{
		internal string Charset;

		internal string _Packet;
		/// <summary> The contents of the SSH_MSG_USERAUTH packet. </summary>
		public string Packet
		{
		   get {
		       return _Packet;
		   }
		   // The only writable member here, so this is how a handler passes packet contents back.
		   set {
		       _Packet = value;
		   }
		}

	}
}
