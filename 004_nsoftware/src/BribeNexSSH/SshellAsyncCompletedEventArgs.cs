using System;

namespace nsoftware.BribeNexSSH
{

  /// <summary> This event is fired when an async operation completes. </summary>
	public class SshellAsyncCompletedEventArgs : EventArgs
	{
		/// <summary>
		/// Internal fields with getter-only properties: the component sets the outcome, and
		/// handlers only read it.
		/// </summary>
		internal int _ErrorCode;
		/// <summary> Zero if no error occurred, otherwise an SSH error code. </summary>
		public int ErrorCode
		{
		   get {
		       return _ErrorCode;
		   }
		}

		internal string _Description;
		/// <summary> Text description of the error if there was one, or an empty string if no error. </summary>
		public string Description
		{
		   get {
		       return _Description;
		   }
		}

	}
}
