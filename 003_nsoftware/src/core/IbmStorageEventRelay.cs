/*
 * Adds nothing to S3EventRelay beyond IIbmstorageEvents; all forwarding is inherited.
 */
namespace nsoftware.core
{
	internal class IbmStorageEventRelay : S3EventRelay<ics200os, ics200ou, ics200ov>, IIbmstorageEvents, IS3baseEvents, ICloudbaseEvents, ISSLEvents
	{
		public IbmStorageEventRelay(ics200nw owner)
			: base(owner)
		{
		}
	}
}
