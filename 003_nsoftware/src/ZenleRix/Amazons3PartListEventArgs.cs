using System;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix
{
	// Summary:
	//	Returns a list of the partial objects in the bucket.
	public class Amazons3PartListEventArgs : EventArgs
	{
		/// <summary>
		/// Not read by any member of this class.
		/// </summary>
		internal String Charset;
		
		
		// Summary:
		//	The identifier for the part, which corresponds to a placement within the object.
		public int PartNumber
		{
			get { return _PartNumber;}
		}
		/// <summary>
		/// Zero is the default before the component sets it.
		/// </summary>
		internal int _PartNumber = 0;
		
		// Summary:
		//	The name assigned to an object by the owner.
		public String ObjectName
		{
			get { return _ObjectName;}
		}
		internal String _ObjectName = null;
		
		// Summary:
		//	The date the object was last modified.
		public String LastModified
		{
			get { return _LastModified;}
		}
		internal String _LastModified = null;
		
		// Summary:
		//	The size of the object in bytes.
		public long Size
		{
			get { return _Size;}
		}
		/// <summary>
		/// Long so part sizes past the int range do not overflow.
		/// </summary>
		internal long _Size = 0;
		
		// Summary:
		//	The ETag for the object, which represents a specific version of the object.
		public String ETag
		{
			get { return _ETag;}
		}
		/// <summary>
		/// Passed through as the service returned it, with no quote stripping or other changes.
		/// </summary>
		internal String _ETag = null;
		
		// Summary:
		//	The Amazon user ID for the object.
		public String OwnerId
		{
			get { return _OwnerId;}
		}
		internal String _OwnerId = null;
		
		// Summary:
		//	The Amazon user name for the object.
		public String OwnerName
		{
			get { return _OwnerName;}
		}
		internal String _OwnerName = null;
	}
}
