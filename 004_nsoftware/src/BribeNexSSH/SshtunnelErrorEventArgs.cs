/*
 * Reports an error on a connection, with its connection id, an integer error code and a
 * description. Handlers can only read these values.
 */
using System;

namespace nsoftware.BribeNexSSH {
	public class SshtunnelErrorEventArgs : EventArgs {
		internal string Charset;
		
		internal string _ConnectionId;
		public string ConnectionId { get { return _ConnectionId; } }
		
		internal int _ErrorCode;
		public int ErrorCode { get { return _ErrorCode; } }

		internal string _Description;
		public string Description { get { return _Description; } }

	}
}
