using System;

namespace nsoftware.ZenleRix
{
	/// <summary>
	/// One instance carries one header field and its value.
	/// </summary>
	public class AmazonglacierHeaderEventArgs : EventArgs
	{
		#region Private Properties
	
		internal string Charset;

		internal string _Field;

		internal string _Value;
		#endregion

		#region Public Properties
		/// <summary>
		///The name of the service-response header.
		/// </summary>
		public string Field
		{
			get
			{
				return _Field;
			}
		}

		/// <summary>
		///The header value.
		/// </summary>
		public string Value
		{
			get
			{
				return _Value;
			}
		}
		#endregion
	}
}
