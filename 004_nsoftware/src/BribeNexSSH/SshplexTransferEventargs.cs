/*
 * Progress report for a file transfer in flight. It gives the operation id, an int direction, and
 * the local file, remote file and remote path. It also carries the bytes moved so far, the percent
 * done, and the current data both as raw bytes and as Text.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH {
	public class SshplexTransferEventArgs : System.EventArgs {
		internal string Charset;
		
		#region Fields
		public string OperationId 
		{
			get { return _OperationId; }
		}
		internal string _OperationId;
		
		public int Direction 
		{
			get { return _Direction; }
		}
		internal int _Direction;
		
		public string LocalFile 
		{
			get { return _LocalFile; }
		}
		internal string _LocalFile;
		
		public string RemoteFile 
		{
			get { return _RemoteFile; }
		}
		internal string _RemoteFile;
		
		public string RemotePath 
		{
			get { return _RemotePath; }
		}
		internal string _RemotePath;
		
		/// <summary>
		/// A long, so counts beyond 2,147,483,647 bytes (the int limit, about 2 GiB) do not
		/// overflow.
		/// </summary>
		public long BytesTransferred 
		{
			get { return _BytesTransferred; }
		}
		internal long _BytesTransferred;
		
		public int PercentDone 
		{
			get { return _PercentDone; }
		}
		internal int _PercentDone;
		
		public byte[] TextB 
		{
			get { return _TextB; }
		}
		internal byte[] _TextB;
		
		/// <summary>
		/// Text is not stored; each read passes _TextB and Charset to iph200n.a and returns the
		/// result.
		/// </summary>
		public String Text 
		{
			get { return iph200n.a(_TextB, Charset); }
		}
		
		/// <summary>
		/// Cancel is the one writable property, so a handler records its choice in _Cancel, which
		/// starts false.
		/// </summary>
		public bool Cancel 
		{
			get { return _Cancel; }
			set { _Cancel = value; }
		}
		internal bool _Cancel;
		#endregion
	}
}
