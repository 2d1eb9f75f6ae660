/*
 * Read-only error code and description reported when an asynchronous call completes; only code in
 * this assembly can set the internal fields.
 */
using System;
using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.BribeNexSSH {
	public class SshplexAsyncCompletedEventArgs : System.EventArgs {

		#region Fields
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
		#endregion
	}
}
