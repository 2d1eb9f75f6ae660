/*
 * Reports a connection's id, status code and description when it disconnects. Code inside the
 * assembly sets the internal fields, and handlers get read-only getters.
 */
using System;

namespace nsoftware.BribeNexSSH {
	public class SshtunnelDisconnectedEventArgs : EventArgs {
		internal string Charset;
		
		internal string _ConnectionId;
		public string ConnectionId { get { return _ConnectionId; } }
		
		internal int _StatusCode;
		public int StatusCode { get { return _StatusCode; } }

		internal string _Description;
		public string Description { get { return _Description; } }

	}
}
