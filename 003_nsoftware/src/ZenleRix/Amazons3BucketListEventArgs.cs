using System;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix
{
	// Summary:
	//	Returns a list of objects created by the user.
	public class Amazons3BucketListEventArgs : EventArgs
	{
		/// <summary>
		/// Set by the component and read by no member of this class.
		/// </summary>
		internal String Charset;
		
		
		// Summary:
		//	The name assigned to an object on creation.
		public String BucketName
		{
			get { return _BucketName;}
		}
		/// <summary>
		/// Fields are internal so only the component fills them in; the public properties are
		/// read-only, and an unset field reads as null.
		/// </summary>
		internal String _BucketName = null;
		
		// Summary:
		//	The date the object was created.
		public String CreationDate
		{
			get { return _CreationDate;}
		}
		/// <summary>
		/// Kept as the text the service returned; nothing here parses it into a date.
		/// </summary>
		internal String _CreationDate = null;
		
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
