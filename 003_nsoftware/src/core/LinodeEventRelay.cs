/*
 * Adds nothing to S3EventRelay beyond ILinodeEvents; all forwarding is inherited.
 */
namespace nsoftware.core
{
	internal class LinodeEventRelay : S3EventRelay<ics200os, ics200ou, ics200ov>, ILinodeEvents, IS3baseEvents, ICloudbaseEvents, ISSLEvents
	{
		public LinodeEventRelay(ics200nw owner)
			: base(owner)
		{
		}
	}
}
