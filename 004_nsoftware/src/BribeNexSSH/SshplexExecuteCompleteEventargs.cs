/*
 * Result of a finished remote command. Besides the operation id, error code and description, it
 * carries ExitStatus, an int held apart from ErrorCode so the two values never share a field. All
 * are read-only to handlers.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH {
	public class SshplexExecuteCompleteEventArgs : System.EventArgs {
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
		
		public int ExitStatus 
		{
			get { return _ExitStatus; }
		}
		internal int _ExitStatus;
		#endregion
	}
}
