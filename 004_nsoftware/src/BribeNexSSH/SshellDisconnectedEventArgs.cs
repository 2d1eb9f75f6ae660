using System;

namespace nsoftware.BribeNexSSH
{

  /// <summary> This event is fired immediately after a connection closes. </summary>
	public class SshellDisconnectedEventArgs : EventArgs
	{
		internal string Charset;

		/// <summary>
		/// Set by code in this assembly before the event is raised; handlers only see it through
		/// the read-only property.
		/// </summary>
		internal int _StatusCode;
		// <summary> A code indicating the reason for the disconnect. Zero is returned if no error occurred. </summary>
		public int StatusCode
		{
		   get {
		       return _StatusCode;
		   }
		}

		internal string _Description;
		// <summary> Text description of StatusCode. </summary>
		public string Description
		{
		   get {
		       return _Description;
		   }
		}

	}
}
