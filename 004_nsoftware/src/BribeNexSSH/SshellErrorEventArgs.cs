using System;

namespace nsoftware.BribeNexSSH
{

  /// <summary> Information about errors during data delivery. </summary>
	public class SshellErrorEventArgs : EventArgs
	{
		internal string Charset;

		/// <summary>
		/// Internal, so only this assembly fills in the code and description; a handler has read
		/// access only.
		/// </summary>
		internal int _ErrorCode;
		// <summary> The code associated with the error. </summary>
		public int ErrorCode
		{
		   get {
		       return _ErrorCode;
		   }
		}

		internal string _Description;
		// <summary> A description of the error. </summary>
		public string Description
		{
		   get {
		       return _Description;
		   }
		}

	}
}
