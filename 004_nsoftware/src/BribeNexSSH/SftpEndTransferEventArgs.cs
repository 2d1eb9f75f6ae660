/*
 * Holds a transfer direction with its local and remote file paths. All are read-only to code
 * outside the assembly and set through the internal fields.
 */
using System;
using nsoftware.core;

namespace nsoftware.BribeNexSSH {
	public class SftpEndTransferEventArgs : EventArgs {
		internal string Charset;

		internal int _Direction;
		public int Direction { get {return _Direction;} }

		internal string _LocalFile;
		public string LocalFile { get {return _LocalFile;} }

		internal string _RemoteFile;
		public string RemoteFile { get {return _RemoteFile;} }

	}
}
