/*
 * Holds a single read-only message string, set through its internal field.
 */
using System;
using nsoftware.core;

namespace nsoftware.BribeNexSSH {
	public class SftpSSHStatusEventArgs : EventArgs {
		internal string Charset;

		internal string _Message;
		public string Message { get {return _Message;} }

	}
}
