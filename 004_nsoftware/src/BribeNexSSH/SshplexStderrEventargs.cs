/*
 * Carries standard error output for an operation as raw bytes; Text is worked out on each read by
 * passing those bytes and Charset to iph200n.a.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH {
	public class SshplexStderrEventArgs : System.EventArgs {
		internal string Charset;
		
		#region Fields
		public string OperationId 
		{
			get { return _OperationId; }
		}
		internal string _OperationId;
		
		public byte[] TextB 
		{
			get { return _TextB; }
		}
		internal byte[] _TextB;
		
		public String Text 
		{
			get { return iph200n.a(_TextB, Charset); }
		}
		#endregion
	}
}
