/*
 * Holds an error code and a description together with the local and remote file names involved.
 * Each is exposed read-only and set through its internal field.
 */
using System;
using System.ComponentModel;
using nsoftware.core;

namespace nsoftware.BribeNexSSH {
	public class SftpErrorEventArgs : EventArgs {
		internal string Charset;

		internal int _ErrorCode;
		public int ErrorCode { get {return _ErrorCode;} }

		internal string _Description;
		public string Description { get {return _Description;} }

		internal string _LocalFile;
		public string LocalFile { get {return _LocalFile;} }

		internal string _RemoteFile;
		public string RemoteFile { get {return _RemoteFile;} }

	}
}
