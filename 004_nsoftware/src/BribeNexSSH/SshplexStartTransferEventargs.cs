/*
 * Announces a file transfer about to start for an operation. It gives an int direction plus the
 * local file, remote file and remote path.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH {
	public class SshplexStartTransferEventArgs : System.EventArgs {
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
		/// FilePermissions is the only writable property here, so a handler can replace the
		/// permissions string held in _FilePermissions before returning.
		/// </summary>
		public string FilePermissions 
		{
			get { return _FilePermissions; }
			set { _FilePermissions = value; }
		}
		internal string _FilePermissions;
		#endregion
	}
}
