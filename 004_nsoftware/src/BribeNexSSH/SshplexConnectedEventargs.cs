/*
 * Read-only status code and description handed to handlers on connection, filled through internal
 * fields by the same assembly.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH {
	public class SshplexConnectedEventArgs : System.EventArgs {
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
