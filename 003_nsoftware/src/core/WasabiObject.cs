/*
 * A subclass of ics200ou that, unlike GoogleStorageObject, forwards versionId to the base. The
 * one-argument form passes empty strings and size 0.
 */
namespace nsoftware.core
{
	internal class WasabiObject : ics200ou
	{
		public WasabiObject()
		{
		}

		public WasabiObject(string objectName)
			: this(objectName, "", 0, "", "", "", "", "")
		{
		}

		public WasabiObject(string objectName, string lastModified, long size, string eTag, string ownerId, string ownerName, string uploadId, string versionId)
			: base(objectName, lastModified, size, eTag, ownerId, ownerName, uploadId, versionId)
		{
		}
	}
}
