/*
 * Declares the callback interfaces a component implements to receive engine events, as a chain.
 * ICloudbaseEvents extends ISSLEvents with transfer, header, log and error callbacks.
 * IS3baseEvents adds bucket, object, prefix and metadata listings, and four service interfaces
 * derive from it. Implementing a service interface therefore means implementing every Fire method
 * up the chain.
 */
namespace nsoftware.core
{
	// Event contracts between the cores and the wrappers (each wrapper's Fire* methods).
	public interface ICloudbaseEvents : ISSLEvents
	{
		void FireEndTransfer(int direction);
		void FireError(int errorCode, string description);
		void FireHeader(string field, string value);
		void FireLog(int logLevel, string message, string logType);
		void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone);
		void FireStartTransfer(int direction);
		void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text);
	}
	public interface IS3baseEvents : ICloudbaseEvents
	{
		void FireBucketList(string bucketName, string creationDate, string ownerId, string ownerName);
		void FireMetadataList(string name, string value);
		void FireObjectList(string objectName, string lastModified, long size, string ETag, string ownerId, string ownerName, string uploadId, string versionId, bool latestVersion, bool deleted);
		void FirePrefixList(string prefix);
	}
	public interface IAmazons3Events : IS3baseEvents
	{
		/// <summary>
		/// interrupt is an array, so an implementer can set an element and the caller sees the
		/// change after the call returns; the IBM and DigitalOcean interfaces repeat this
		/// signature.
		/// </summary>
		void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt);
		void FirePartList(int partNumber, string objectName, string lastModified, long size, string ETag, string ownerId, string ownerName);
	}
	public interface IIbmstorageEvents : IS3baseEvents
	{
		void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt);
		void FirePartList(int partNumber, string objectName, string lastModified, long size, string ETag, string ownerId, string ownerName);
	}
	/// <summary>
	/// Declares no members of its own, so this contract is exactly IS3baseEvents.
	/// </summary>
	public interface IGooglestorageEvents : IS3baseEvents
	{
	}
	public interface IDigitaloceanEvents : IS3baseEvents
	{
		void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt);
		void FirePartList(int partNumber, string objectName, string lastModified, long size, string ETag, string ownerId, string ownerName);
	}
}
