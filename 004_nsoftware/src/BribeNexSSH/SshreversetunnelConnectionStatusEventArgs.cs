/*
 * Reports a connection event name with a status code and a description. All three are public
 * read-only, backed by internal fields that only same-assembly code can set.
 */
using System;

namespace nsoftware.BribeNexSSH {
	public class SshreversetunnelConnectionStatusEventArgs : EventArgs
	{
		internal string Charset;

		internal string _ConnectionEvent;
		public string ConnectionEvent { get { return _ConnectionEvent; } }

		internal int _StatusCode;
		public int StatusCode { get { return _StatusCode; } }

		internal string _Description;
		public string Description { get { return _Description; } }
	}
}
