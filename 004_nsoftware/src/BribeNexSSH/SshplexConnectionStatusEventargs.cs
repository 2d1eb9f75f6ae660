/*
 * Read-only snapshot of a connection event: the event as a string, a status code and a
 * description, all set through internal fields and exposed to handlers only by getters.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH {
	public class SshplexConnectionStatusEventArgs : System.EventArgs {
		internal string Charset;
		
		#region Fields
		public string ConnectionEvent 
		{
			get { return _ConnectionEvent; }
		}
		internal string _ConnectionEvent;
		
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
