/*
 * A subclass of ics200ov with no additions, used as WasabiEventRelay's part type.
 */
namespace nsoftware.core
{
	internal class WasabiPart : ics200ov
	{
		public WasabiPart()
		{
		}

		public WasabiPart(int partNumber, string objectName, string lastModified, long size, string eTag, string ownerId, string ownerName)
			: base(partNumber, objectName, lastModified, size, eTag, ownerId, ownerName)
		{
		}
	}
}
