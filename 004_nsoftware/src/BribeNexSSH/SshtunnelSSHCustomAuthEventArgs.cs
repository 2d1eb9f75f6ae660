/*
 * Passes a Packet string to a custom-auth handler, which may replace it through the public setter.
 */
using System;

namespace nsoftware.BribeNexSSH {
	public class SshtunnelSSHCustomAuthEventArgs : EventArgs {
		internal string Charset;
		
		internal string _Packet;
		public string Packet { get { return _Packet; } set { _Packet = value; } }

	}
}
