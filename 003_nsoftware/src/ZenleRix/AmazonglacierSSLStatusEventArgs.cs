using System;

namespace nsoftware.ZenleRix
{
	/// <summary>
	/// Carries only a status text, with no code or level.
	/// </summary>
	public class AmazonglacierSSLStatusEventArgs : EventArgs
	{
		#region Private Properties
	
		internal string Charset;

		internal string _Message;
		#endregion

		#region Public Properties
		/// <summary>
		///The status message from the secure server.
		/// </summary>
		public string Message
		{
			get
			{
				return _Message;
			}
		}
		#endregion
	}
}
