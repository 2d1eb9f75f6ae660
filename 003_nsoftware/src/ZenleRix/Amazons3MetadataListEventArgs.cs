using System;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix
{
	// Summary:
	//	Get the list of object/custom metadata
	public class Amazons3MetadataListEventArgs : EventArgs
	{
		/// <summary>
		/// Not read by any member here.
		/// </summary>
		internal String Charset;
		
		
		// Summary:
		//	The name assigned to the piece of metadata.
		public String Name
		{
			get { return _Name;}
		}
		/// <summary>
		/// Each event carries one name and value pair; both stay null if unset.
		/// </summary>
		internal String _Name = null;
		
		// Summary:
		//	The value of the piece of metadata.
		public String Value
		{
			get { return _Value;}
		}
		internal String _Value = null;
	}
}
