/*
 * S3EventRelay over the Wasabi bucket, object and part types; adds no behavior.
 */
namespace nsoftware.core
{
	internal class WasabiEventRelay : S3EventRelay<WasabiBucket, WasabiObject, WasabiPart>, IWasabiEvents, IS3baseEvents, ICloudbaseEvents, ISSLEvents
	{
		public WasabiEventRelay(ics200nw owner)
			: base(owner)
		{
		}
	}
}
