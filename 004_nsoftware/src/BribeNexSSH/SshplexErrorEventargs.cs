/*
 * Reports a failure with an operation id, error code, description and the local and remote files
 * involved; every value is read-only to handlers.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH {
	public class SshplexErrorEventArgs : System.EventArgs {
		internal string Charset;
		
		#region Fields
		/// <summary>
		/// This property name starts lower case, unlike OperationId in the other event argument
		/// classes, so handlers must spell it operationId here.
		/// </summary>
		public string operationId 
		{
			get { return _operationId; }
		}
		internal string _operationId;
		
		public int ErrorCode 
		{
			get { return _ErrorCode; }
		}
		internal int _ErrorCode;
		
		public string Description 
		{
			get { return _Description; }
		}
		internal string _Description;
		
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
		#endregion
	}
}
