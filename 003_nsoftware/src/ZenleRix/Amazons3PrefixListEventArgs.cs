using System;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix
{
	// Summary:
	//	Returns a list of prefix in the list of common prefixes based on the Delimiter property.
	public class Amazons3PrefixListEventArgs : EventArgs
	{
		/// <summary>
		/// No member of this class reads it.
		/// </summary>
		internal String Charset;
		
		
		// Summary:
		//	The characters at the beginning of the object name, which are common to all of the objects in the object prefix.
		public String Prefix
		{
			get { return _Prefix;}
		}
		/// <summary>
		/// One prefix per event; null if the component never sets it.
		/// </summary>
		internal String _Prefix = null;
	}
}
