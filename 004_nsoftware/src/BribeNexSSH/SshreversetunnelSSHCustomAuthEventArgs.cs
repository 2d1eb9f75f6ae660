/*
 * Packet is a plain string with both a getter and a setter, so a handler can replace it.
 */
using System;

namespace nsoftware.BribeNexSSH {
	public class SshreversetunnelSSHCustomAuthEventArgs : EventArgs
	{
		internal string Charset;

		internal string _Packet;

		public string Packet { get { return _Packet; } set { _Packet = value; } }
	}
}
