using System;

namespace nsoftware.BribeNexSSH
{

  /// <summary> This event is fired when there is an exchange between the client and server. </summary>
	public class SshellConnectionStatusEventArgs : EventArgs
	{
		internal string Charset;

		/// <summary>
		/// These fields are internal with getter-only properties, so the component sets them before
		/// raising the event and a handler cannot change them.
		/// </summary>
		internal string _ConnectionEvent;
		// <summary> A string containing the type of information exchanged. </summary>
		public string ConnectionEvent
		{
		   get {
		       return _ConnectionEvent;
		   }
		}

		internal int _StatusCode;
		// <summary> No error information is supported, so StatusCode will always be 0. </summary>
		public int StatusCode
		{
		   get {
		       return _StatusCode;
		   }
		}

		internal string _Description;
		// <summary> String containing the exchanged information. </summary>
		public string Description
		{
		   get {
		       return _Description;
		   }
		}

	}
}
