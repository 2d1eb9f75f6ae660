/*
 * Holds a status code and a description as read-only properties; Charset stays internal with no
 * public accessor.
 */
using System;

namespace nsoftware.BribeNexSSH {
	public class SshreversetunnelDisconnectedEventArgs : EventArgs
	{
		internal string Charset;

		internal int _StatusCode;
		public int StatusCode { get { return _StatusCode; } }

		internal string _Description;
		public string Description { get { return _Description; } }
	}
}
