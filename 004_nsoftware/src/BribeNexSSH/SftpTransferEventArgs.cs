/*
 * Reports a transfer's direction, file paths, bytes transferred, percent done and a raw text
 * buffer. It also carries a Cancel flag that a handler may set.
 */
using System;
using nsoftware.core;
using j2cs = nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH {
	public class SftpTransferEventArgs : EventArgs {
		internal string Charset;

		internal int _Direction;
		public int Direction { get {return _Direction;} }

		internal string _LocalFile;
		public string LocalFile { get {return _LocalFile;} }

		internal string _RemoteFile;
		public string RemoteFile { get {return _RemoteFile;} }

		internal long _BytesTransferred;
		public long BytesTransferred { get {return _BytesTransferred;} }

		internal int _PercentDone;
		public int PercentDone { get {return _PercentDone;} }

		internal byte[] _TextB;
		public byte[] TextB { get {return _TextB;} }

		/// <summary>
		/// Computed on every read from TextB and Charset through j2cs.iph200n.a. No result is
		/// stored.
		/// </summary>
		public string Text { get {return j2cs.iph200n.a(TextB, Charset);} }
		

		internal bool _Cancel;
		public bool Cancel { get {return _Cancel;} set {_Cancel = value;} }

	}
}
