/*
 * Adds nothing to S3EventRelay beyond IAmazons3Events; all forwarding is inherited.
 */
namespace nsoftware.core
{
	internal class AmazonS3EventRelay : S3EventRelay<ics200os, ics200ou, ics200ov>, IAmazons3Events, IS3baseEvents, ICloudbaseEvents, ISSLEvents
	{
		public AmazonS3EventRelay(ics200nw owner)
			: base(owner)
		{
		}
	}
}
