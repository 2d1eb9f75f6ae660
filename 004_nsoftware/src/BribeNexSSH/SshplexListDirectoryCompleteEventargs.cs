/*
 * Result holder for a finished directory listing. It carries only the operation id, error code,
 * error description and remote path, and holds no entry data itself.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH {
	public class SshplexListDirectoryCompleteEventArgs : System.EventArgs {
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
		
		public string RemotePath 
		{
			get { return _RemotePath; }
		}
		internal string _RemotePath;
		#endregion
	}
}
