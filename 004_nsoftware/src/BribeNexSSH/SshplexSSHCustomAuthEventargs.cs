/*
 * Holds one packet string for custom authentication; unlike most event arguments here it has a
 * public setter, so a handler can replace the value.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH {
	public class SshplexSSHCustomAuthEventArgs : System.EventArgs {
		internal string Charset;
		
		#region Fields
		public string Packet 
		{
			get { return _Packet; }
			set { _Packet = value; }
		}
		internal string _Packet;
		#endregion
	}
}
