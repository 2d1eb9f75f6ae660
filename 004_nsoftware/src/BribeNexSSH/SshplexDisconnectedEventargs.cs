/*
 * Read-only status code and description passed to handlers on disconnection; both sit in internal
 * fields set by the same assembly.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH {
	public class SshplexDisconnectedEventArgs : System.EventArgs {
		internal string Charset;
		
		#region Fields
		public int StatusCode 
		{
			get { return _StatusCode; }
		}
		internal int _StatusCode;
		
		public string Description 
		{
			get { return _Description; }
		}
		internal string _Description;
		#endregion
	}
}
