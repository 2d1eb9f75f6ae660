/*
 * Holds a transfer direction and its local and remote file paths. They are exposed read-only and
 * set through the internal fields.
 */
using System;
using nsoftware.core;

namespace nsoftware.BribeNexSSH {
	public class SftpStartTransferEventArgs : EventArgs {
		internal string Charset;

		internal int _Direction;
		public int Direction { get {return _Direction;} }

		internal string _LocalFile;
		public string LocalFile { get {return _LocalFile;} }

		internal string _RemoteFile;
		public string RemoteFile { get {return _RemoteFile;} }

	}
}
