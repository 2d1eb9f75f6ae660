/*
 * Wraps a single status message string that handlers can only read.
 */
using System;

namespace nsoftware.BribeNexSSH {
	public class SshtunnelSSHStatusEventArgs : EventArgs {
		internal string Charset;
		
		internal string _Message;
		public string Message { get { return _Message; } }

	}
}
