using System;

using nsoftware.core;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix
{
	// Summary:
	//	Returns a list of the objects in the Bucket.
	public class Amazons3ObjectListEventArgs : EventArgs
	{
		/// <summary>
		/// Not read by any member of this class.
		/// </summary>
		internal String Charset;
		
		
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
		/// <summary>
		/// Left as the service's text; no date parsing happens here.
		/// </summary>
		internal String _LastModified = null;
		
		// Summary:
		//	The size of the object in bytes.
		public long Size
		{
			get { return _Size;}
		}
		/// <summary>
		/// Long rather than int so sizes above about 2 GB do not overflow.
		/// </summary>
		internal long _Size = 0;
		
		// Summary:
		//	The ETag for the object, which represents a specific version of the object.
		public String ETag
		{
			get { return _ETag;}
		}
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
		
		// Summary:
		//	The ID of the object's upload.
		public String UploadId
		{
			get { return _UploadId;}
		}
		internal String _UploadId = null;
		
		// Summary:
		//	The version ID of the object.
		public String VersionId
		{
			get { return _VersionId;}
		}
		internal String _VersionId = null;
		
		// Summary:
		//	Whether the version of the object is the most recent.
		public bool LatestVersion
		{
			get { return _LatestVersion;}
		}
		/// <summary>
		/// Both flags default to false, so an unset field looks the same as a real false from the
		/// service.
		/// </summary>
		internal bool _LatestVersion = false;
		
		// Summary:
		//	Whether the object is deleted.
		public bool Deleted
		{
			get { return _Deleted;}
		}
		internal bool _Deleted = false;
	}
}
