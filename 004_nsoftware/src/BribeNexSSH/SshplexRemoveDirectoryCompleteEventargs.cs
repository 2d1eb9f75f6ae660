/*
 * Result holder for a finished directory removal. Alongside the operation id, error code and
 * description, it keeps the directory name and the remote path as two separate strings. All five
 * values are read-only outside this assembly.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH {
	public class SshplexRemoveDirectoryCompleteEventArgs : System.EventArgs {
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
		
		public string DirectoryName 
		{
			get { return _DirectoryName; }
		}
		internal string _DirectoryName;
		
		public string RemotePath 
		{
			get { return _RemotePath; }
		}
		internal string _RemotePath;
		#endregion
	}
}
