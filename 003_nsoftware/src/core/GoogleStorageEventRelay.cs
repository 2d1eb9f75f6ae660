/*
 * S3EventRelay over GoogleStorageBucket and GoogleStorageObject, with ics200ov for parts. It adds
 * no behavior.
 */
namespace nsoftware.core
{
	internal class GoogleStorageEventRelay : S3EventRelay<GoogleStorageBucket, GoogleStorageObject, ics200ov>, IGooglestorageEvents, IS3baseEvents, ICloudbaseEvents, ISSLEvents
	{
		public GoogleStorageEventRelay(ics200nw owner)
			: base(owner)
		{
		}
	}
}
