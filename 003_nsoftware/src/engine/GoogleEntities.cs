/*
 * Adds Get-named accessors to the Google Storage bucket and object classes, each forwarding to a
 * letter member of the base class, so callers can read the entities by descriptive names.
 */
namespace nsoftware.core
{
	/// <summary>Google Storage bucket record as the Googlestorage wrapper reads it (ics200oh).</summary>
	internal class GStorageBucketCore : GoogleStorageBucket
	{
		public GStorageBucketCore() { }
		public GStorageBucketCore(string name, string creationDate, string ownerId, string ownerName) : base(name, creationDate, ownerId, ownerName) { }
		public string GetName() { return a(); }
		public string GetCreationDate() { return b(); }
		public string GetOwnerId() { return c(); }
		public string GetOwnerDisplayName() { return d(); }
	}

	/// <summary>Google Storage object record as the Googlestorage wrapper reads it (ics200oi).</summary>
	internal class GStorageObjectCore : GoogleStorageObject
	{
		public GStorageObjectCore() { }
		public GStorageObjectCore(string name) : base(name) { }
		public GStorageObjectCore(string name, string lastModified, long size, string storageClass, string eTag, string ownerId, string ownerName)
		{
			// Runs the base parameterless constructor and then passes each argument to a base
			// member. c is the member SetName also calls, so this constructor and SetName assign
			// the name the same way.
			c(name); b(lastModified); a(size); f(storageClass); a(eTag); e(ownerId); d(ownerName);
		}
		public bool GetDeleted() { return b(); }
		public string GetETag() { return c(); }
		public string GetLastModified() { return d(); }
		public bool GetLatestVersion() { return e(); }
		public string GetName() { return f(); }
		public void SetName(string value) { c(value); }
		public string GetOwnerDisplayName() { return g(); }
		public string GetOwnerId() { return h(); }
		public long GetSize() { return i(); }
		public string GetStorageClass() { return j(); }
		public string GetVersionId() { return l(); }
	}
}
