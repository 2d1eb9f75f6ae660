using System;

namespace nsoftware.ZenleRix
{
	/// <summary>
	/// Values stay as set by the raiser; no field is checked or converted here.
	/// </summary>
	public class AmazonglacierErrorEventArgs : EventArgs
	{
		#region Private Properties
	
		internal string Charset;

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
}
