/*
 * Declares the Dropbox and Google Drive callback interfaces on top of ICloudbaseEvents. Each adds
 * list callbacks and a FireFragmentComplete with the same signature the S3-family interfaces use.
 */
namespace nsoftware.core
{
	// Event contracts of the JSON-service components (each wrapper's Fire* methods).
	public interface IDropboxEvents : ICloudbaseEvents
	{
		void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt);
		void FireResourceList(string id, string name, string path, int resourceType, string modifiedTime, long size, int accessType, string revision, string hash, bool deleted);
		void FireSharedLinkList(string url, string name, string id, string path, int resourceType, int visibility, string expires);
	}
	public interface IGoogledriveEvents : ICloudbaseEvents
	{
		/// <summary>
		/// These five parameters match the fields of ics200n6, and FireSharedDriveList's six match
		/// those of GDriveSharedDriveCore.
		/// </summary>
		void FireChangeList(string resourceId, string sharedDriveId, bool removed, string time, int changeType);
		void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt);
		void FirePermissionList(string id, int role, int permissionType, string email, string domain, bool allowFileDiscovery);
		void FireResourceList(string id, string name, string extension, string description, int resourceType, string sharedDriveId, string createdTime, string modifiedTime, long size, bool trashed);
		void FireSharedDriveList(string id, string name, string createdTime, bool hidden, int capabilities, int restrictions);
	}
}
