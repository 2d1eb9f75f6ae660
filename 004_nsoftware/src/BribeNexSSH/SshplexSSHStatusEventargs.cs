/*
 * Holds a single read-only status message string, set through an internal field by code in the
 * same assembly.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH {
	public class SshplexSSHStatusEventArgs : System.EventArgs {
		internal string Charset;
		
		#region Fields
		public string Message 
		{
			get { return _Message; }
		}
		internal string _Message;
		#endregion
	}
}
