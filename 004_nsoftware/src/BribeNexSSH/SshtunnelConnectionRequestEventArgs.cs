/*
 * Gives a handler the address and port of an incoming connection request; Accept is the only
 * writable property, so it carries the handler's decision back.
 */
using System;

namespace nsoftware.BribeNexSSH {
	public class SshtunnelConnectionRequestEventArgs : EventArgs {
		internal string Charset;
		
		internal string _Address;
		public string Address { get { return _Address; } }
		
		internal int _Port;
		public int Port { get { return _Port; } }
		
		/// <summary>
		/// Starts as false, the bool default, unless the raiser sets it before handlers run.
		/// </summary>
		internal bool _Accept;
		public bool Accept { get { return _Accept; } set { _Accept = value; } }

	}
}
