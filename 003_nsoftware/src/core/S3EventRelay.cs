/*
 * Shared relay for S3-style clients, generic over the bucket, object and part types of an ics200or
 * client. Bucket listings become directory entries with size 0 and creationDate as the time.
 * Object and prefix listings take the same steps as in the Azure Blob relay: a root path check
 * built from client.ay(), a trailing '/' marking a directory, then the root path step. Metadata
 * and part callbacks do nothing.
 */
using System;

namespace nsoftware.core
{
	internal abstract class S3EventRelay<TBucket, TObject, TPart> : CloudEventRelay
		where TBucket : ics200os
		where TObject : ics200ou
		where TPart : ics200ov
	{
		private ics200or<TBucket, TObject, TPart> client;

		public S3EventRelay(ics200nw owner)
			: base(owner)
		{
		}

		public void SetClient(ics200or<TBucket, TObject, TPart> client)
		{
			this.client = client;
		}

		protected internal override bool SuppressTransferEvents()
		{
			// Held back only when a client is set and its cr() returns false.
			return client == null || client.cr() ? false : true;
		}

		public void FireBucketList(string bucketName, string creationDate, string ownerId, string ownerName)
		{
			if (owner != null)
			{
				owner.a(bucketName, true, 0, creationDate, "");
			}
		}

		public void FireMetadataList(string name, string value)
		{
		}

		public void FireObjectList(string objectName, string lastModified, long size, string eTag, string ownerId, string ownerName, string uploadId, string versionId, bool latestVersion, bool deleted)
		{
			if (owner != null)
			{
				ics200d0 rootPath = new ics200d0();
				// Object and prefix callbacks read client.ay() without a null check, so SetClient
				// must have run first. Bucket callbacks never touch client.
				rootPath.e(client.ay());

				if (rootPath.f(objectName))
				{
					return;
				}

				bool isDirectory = objectName.EndsWith("/");

				if (isDirectory)
				{
					objectName = ics200ec.a(objectName, 0, objectName.Length - 1);
				}

				// Hide the root path if one is configured.
				if (rootPath.d() > 0 && objectName.StartsWith(rootPath.a()))
				{
					// With rootPath.d() equal to 5 and a name starting with rootPath.a(),
					// ics200ec.a receives the name and 5.
					objectName = ics200ec.a(objectName, rootPath.d());
				}

				owner.a(objectName, isDirectory, size, lastModified, "");
			}
		}

		public void FirePartList(int partNumber, string objectName, string lastModified, long size, string ETag, string ownerId, string ownerName)
		{
		}

		public void FirePrefixList(string prefix)
		{
			if (owner != null)
			{
				// If it ends with a slash, don't count the slash, but indicate that it's a directory.
				ics200d0 rootPath = new ics200d0();
				rootPath.e(client.ay());

				if (rootPath.f(prefix))
				{
					return;
				}

				bool isDirectory = prefix.EndsWith("/");

				if (isDirectory)
				{
					prefix = ics200ec.a(prefix, 0, prefix.Length - 1);
				}

				// Hide the root path if one is configured.
				if (rootPath.d() > 0 && prefix.StartsWith(rootPath.a()))
				{
					prefix = ics200ec.a(prefix, rootPath.d());
				}

				owner.a(prefix, isDirectory, 0, "", "");
			}
		}
	}
}
