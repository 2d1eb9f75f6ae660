using System;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix
{
	// Summary:
	//	Shows the progress of the secure connection.
	public class Amazons3SSLStatusEventArgs : EventArgs
	{
		/// <summary>
		/// Not read by any member of this class.
		/// </summary>
		internal String Charset;
		
		
		// Summary:
		//	Indicates the progress of the secure connection.
		public String Message
		{
			get { return _Message;}
		}
		internal String _Message = null;
	}
}
