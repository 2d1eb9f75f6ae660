using System;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix
{
	// Summary:
	//	This event is fired when an error occurs in the operation of the component.
	public class Amazons3ErrorEventArgs : EventArgs
	{
		/// <summary>
		/// Set by the component; no member of this class reads it.
		/// </summary>
		internal String Charset;
		
		
		// Summary:
		//	Shows the error code returned by the component.
		public int ErrorCode
		{
			get { return _ErrorCode;}
		}
		/// <summary>
		/// Zero is the default before the component fills it in, so a zero code may only mean it
		/// was never set.
		/// </summary>
		internal int _ErrorCode = 0;
		
		// Summary:
		//	Describes the error that occurred.
		public String Description
		{
			get { return _Description;}
		}
		internal String _Description = null;
	}
}
