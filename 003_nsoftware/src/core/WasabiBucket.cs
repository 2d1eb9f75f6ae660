/*
 * A subclass of ics200os with no additions, used as WasabiEventRelay's bucket type.
 */
namespace nsoftware.core
{
	internal class WasabiBucket : ics200os
	{
		public WasabiBucket()
		{
		}

		public WasabiBucket(string bucketName, string creationDate, string ownerId, string ownerName)
			: base(bucketName, creationDate, ownerId, ownerName)
		{
		}
	}
}
