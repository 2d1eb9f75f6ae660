/*
 * A subclass of ics200os with no additions, serving as the Google Storage relay's bucket type.
 */
namespace nsoftware.core
{
	internal class GoogleStorageBucket : ics200os
	{
		public GoogleStorageBucket()
		{
		}

		public GoogleStorageBucket(string bucketName, string creationDate, string ownerId, string ownerName)
			: base(bucketName, creationDate, ownerId, ownerName)
		{
		}
	}
}
