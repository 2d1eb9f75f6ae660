/*
 * A subclass of ics200ou that always passes an empty eighth argument to the base. Its one-argument
 * form fills the rest with empty strings and size 0.
 */
namespace nsoftware.core
{
	internal class GoogleStorageObject : ics200ou
	{
		public GoogleStorageObject()
		{
		}

		public GoogleStorageObject(string objectName)
			: this(objectName, "", 0, "", "", "", "")
		{
		}

		public GoogleStorageObject(string objectName, string lastModified, long size, string eTag, string ownerId, string ownerName, string uploadId)
			: base(objectName, lastModified, size, eTag, ownerId, ownerName, uploadId, "")
		{
		}
	}
}
