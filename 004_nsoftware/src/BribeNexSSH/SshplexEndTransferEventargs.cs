/*
 * Marks the end of a file transfer for an operation. It gives the direction as a plain int plus
 * the local file, remote file and remote path. It has no error fields and no progress counts.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH {
	public class SshplexEndTransferEventArgs : System.EventArgs {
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
		#endregion
	}
}
