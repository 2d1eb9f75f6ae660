/*
 * Reports a connection's id, status code and description when it connects. Code inside the
 * assembly fills the internal fields, and the public getters give handlers read-only access.
 */
using System;

namespace nsoftware.BribeNexSSH {
	public class SshtunnelConnectedEventArgs : EventArgs {
		internal string Charset;
		
		internal string _ConnectionId;
		public string ConnectionId { get { return _ConnectionId; } }
		
		internal int _StatusCode;
		public int StatusCode { get { return _StatusCode; } }

		internal string _Description;
		public string Description { get { return _Description; } }

	}
}
