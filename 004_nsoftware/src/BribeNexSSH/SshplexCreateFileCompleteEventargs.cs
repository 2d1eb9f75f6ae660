/*
 * Result holder for a finished remote file creation. Handlers read the operation id, error code,
 * error description, remote file and remote path through getters. The backing fields stay
 * internal, so only the same assembly writes them.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH {
	public class SshplexCreateFileCompleteEventArgs : System.EventArgs {
		internal string Charset;
		
		#region Fields
		public string OperationId 
		{
			get { return _OperationId; }
		}
		internal string _OperationId;
		
		public int ErrorCode 
		{
			get { return _ErrorCode; }
		}
		internal int _ErrorCode;
		
		public string ErrorDescription 
		{
			get { return _ErrorDescription; }
		}
		internal string _ErrorDescription;
		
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
