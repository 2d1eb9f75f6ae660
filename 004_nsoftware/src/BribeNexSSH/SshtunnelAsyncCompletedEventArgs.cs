/*
 * Carries an integer error code and a description for an async completion; code inside the
 * assembly sets them, and handlers can only read them.
 */
using System;

namespace nsoftware.BribeNexSSH {
	public class SshtunnelAsyncCompletedEventArgs : EventArgs {
		internal int _ErrorCode;
		public int ErrorCode { get { return _ErrorCode; } }

		internal string _Description;
		public string Description { get { return _Description; } }

	}
}
