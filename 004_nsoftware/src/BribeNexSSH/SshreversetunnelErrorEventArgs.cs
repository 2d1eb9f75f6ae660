/*
 * Carries an error code and a description as read-only properties backed by internal fields;
 * Charset has no public accessor.
 */
using System;

namespace nsoftware.BribeNexSSH {
	public class SshreversetunnelErrorEventArgs : EventArgs
	{
		internal string Charset;

		internal int _ErrorCode;
		public int ErrorCode { get { return _ErrorCode; } }

		internal string _Description;
		public string Description { get { return _Description; } }
	}
}
