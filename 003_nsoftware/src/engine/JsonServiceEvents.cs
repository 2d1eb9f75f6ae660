namespace nsoftware.core
{
	// Event contracts of the JSON-service components (each wrapper's Fire* methods).
	public interface IDropboxEvents : ICloudbaseEvents
	{
		void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt);
		void FireResourceList(string id, string name, string path, int resourceType, string modifiedTime, long size, int accessType, string revision, string hash, bool deleted);
		void FireSharedLinkList(string url, string name, string id, string path, int resourceType, int visibility, string expires);
	}
}
