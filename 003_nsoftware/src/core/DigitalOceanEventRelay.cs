/*
 * Adds nothing to S3EventRelay beyond IDigitaloceanEvents; all forwarding is inherited.
 */
namespace nsoftware.core
{
	internal class DigitalOceanEventRelay : S3EventRelay<ics200os, ics200ou, ics200ov>, IDigitaloceanEvents, IS3baseEvents, ICloudbaseEvents, ISSLEvents
	{
		public DigitalOceanEventRelay(ics200nw owner)
			: base(owner)
		{
		}
	}
}
