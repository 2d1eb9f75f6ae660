/*
 * Carries one status message string, read-only to handlers and set only within the assembly.
 */
using System;

namespace nsoftware.BribeNexSSH {
	public class SshreversetunnelSSHStatusEventArgs : EventArgs
	{
		internal string Charset;

		internal string _Message;
		public string Message { get { return _Message; } }
	}
}
