using System;

namespace nsoftware.BribeNexSSH
{

  /// <summary> This event is fired immediately after a connection completes (either successfully or not). </summary>
	public class SshellConnectedEventArgs : EventArgs
	{
		internal string Charset;

		/// <summary>
		/// Internal, with a getter-only property, so the component fills it in before raising the
		/// event and handlers can only read it.
		/// </summary>
		internal int _StatusCode;
		// <summary> The status code from the connection attempt. Zero is returned if no error occurred. </summary>
		public int StatusCode
		{
		   get {
		       return _StatusCode;
		   }
		}

		internal string _Description;
		// <summary> Text description of the status. </summary>
		public string Description
		{
		   get {
		       return _Description;
		   }
		}

	}
}
