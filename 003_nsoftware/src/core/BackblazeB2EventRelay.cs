/*
 * Forwards Backblaze B2 bucket and file listings to an ics200nw owner, dropping both while
 * client.dta is true. Key, metadata and part callbacks are ignored. Buckets become directories
 * with size 0. SetClient must run first because the listing handlers read client fields without a
 * null check.
 */
using System;

namespace nsoftware.core
{
	internal class BackblazeB2EventRelay : CloudEventRelay, IBackblazeb2Events, ICloudbaseEvents, ISSLEvents
	{
		private ics200nn client;

		public BackblazeB2EventRelay(ics200nw owner)
			: base(owner)
		{
		}

		public void SetClient(ics200nn client)
		{
			this.client = client;
		}

		protected internal override bool SuppressTransferEvents()
		{
			return client == null || client.cr() ? false : true;
		}

		public void FireAppKeyList(string keyId, string keyName, string capabilities, string allowedBucketId, string allowedPrefix, long expirationTime)
		{
		}

		public void FireBucketList(string id, string name, string kind, long revision)
		{
			if (owner != null && !client.dta)
			{
				owner.a(name, true, 0, "", "");
			}
		}

		public void FireFileList(string id, string name, string bucketId, long size, string contentType, long createdTime, long modifiedTime, string kind, string sha1Hash)
		{
			if (owner != null && !client.dta)
			{
				ics200d0 rootPath = new ics200d0();
				rootPath.e(client.an());

				if (rootPath.f(name))
				{
					return;
				}

				// The directory flag comes from kind equal to "folder", not from a trailing '/'. A
				// file name ending in '/' therefore is not passed to ics200ec.a here.
				bool isDirectory = kind.Equals("folder");

				if (isDirectory && name.EndsWith("/"))
				{
					name = ics200ec.a(name, 0, name.Length - 1);
				}

				// Hide the root path if one is configured.
				if (rootPath.d() > 0 && name.StartsWith(rootPath.a()))
				{
					name = ics200ec.a(name, rootPath.d());
				}

				// createdTime, a long, goes through client.a to become the time string, and
				// modifiedTime is not used.
				owner.a(name, isDirectory, size, client.a(createdTime), "");
			}
		}

		public void FireMetadataList(string bucketId, string fileId, string name, string value)
		{
		}

		public void FirePartList(int partNumber, string fileId, long size, long createdTime, string sha1Hash)
		{
		}
	}
}
