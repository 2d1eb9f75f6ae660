/*
 * Carries an error code and a description as read-only properties that only same-assembly code can
 * set.
 */
using System;

namespace nsoftware.BribeNexSSH {
	public class SshreversetunnelAsyncCompletedEventArgs : EventArgs
	{
		internal int _ErrorCode;
		public int ErrorCode { get { return _ErrorCode; } }

		internal string _Description;
		public string Description { get { return _Description; } }
	}
}
