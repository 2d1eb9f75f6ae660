/*
 * Holds a packet string whose property has a setter, so an event handler can replace it.
 */
using System;
using nsoftware.core;

namespace nsoftware.BribeNexSSH {
	public class SftpSSHCustomAuthEventArgs : EventArgs {
		internal string Charset;

		internal string _Packet;
		public string Packet { get {return _Packet;} set {_Packet = value;} }

	}
}
