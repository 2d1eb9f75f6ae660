/*
 * Read-only result holder for a finished append operation. The public getters expose internal
 * fields that only code in the same assembly can fill. Handlers get the operation id, error code
 * and error text, plus the local file, remote file and remote path involved.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH {
	public class SshplexAppendCompleteEventArgs : System.EventArgs {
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
