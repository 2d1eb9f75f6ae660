using System;

namespace nsoftware.BribeNexSSH
{

  /// <summary> This event is fired when there are SSH specific messages sent back from the Host. </summary>
	public class SshellSSHStatusEventArgs : EventArgs
	{
		internal string Charset;

		/// <summary>
		/// Internal and read-only to handlers; only this assembly sets the message text.
		/// </summary>
		internal string _Message;
		/// <summary> A message describing the message that has been received. </summary>
		public string Message
		{
		   get {
		       return _Message;
		   }
		}

	}
}
