using System;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix
{
	// Summary:
	//	Fires per header parsed from server response.
	public class Amazons3HeaderEventArgs : EventArgs
	{
		/// <summary>
		/// Not read by any member of this class.
		/// </summary>
		internal String Charset;
		
		
		// Summary:
		//	The header field name.
		public String Field
		{
			get { return _Field;}
		}
		/// <summary>
		/// One instance per header, so a repeated header name arrives as several events.
		/// </summary>
		internal String _Field = null;
		
		// Summary:
		//	The value of this header field.
		public String Value
		{
			get { return _Value;}
		}
		internal String _Value = null;
	}
}
