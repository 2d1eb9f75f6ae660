using System;

namespace nsoftware.ZenleRix
{
	#region AsyncCompletedEventArgs

	/// <summary>
	/// Unlike the other event types this carries no Charset, since both values arrive already as an
	/// int and a string.
	/// </summary>
	public class AmazonglacierAsyncCompletedEventArgs : System.EventArgs
	{
		#region Private Properties

		internal int _ErrorCode;

		internal string _Description;
		#endregion

		#region Public Properties
		/// <summary>
		///The error code received from the server, if any.
		/// </summary>
		public int ErrorCode
		{
			get
			{
				return _ErrorCode;
			}
		}

		/// <summary>
		///The error message from the server, if any.
		/// </summary>
		public string Description
		{
			get
			{
				return _Description;
			}
		}
		#endregion
	}
	#endregion
}
