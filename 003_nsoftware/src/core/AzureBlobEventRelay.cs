/*
 * Forwards Azure Blob container, blob and prefix listings to an ics200nw owner as entries of name,
 * directory flag, size, time string and an empty final string. Error, log, progress, SSL and
 * transfer callbacks are inherited from CloudEventRelay. While the AzureBlobStorage passed to
 * SetClient has suppressBlobList set, blob and prefix entries are dropped. Container entries
 * ignore that flag.
 */
using System;

namespace nsoftware.core
{
	internal class AzureBlobEventRelay : CloudEventRelay, IAzureblobEvents, ICloudbaseEvents, ISSLEvents
	{
		private AzureBlobStorage client;

		public AzureBlobEventRelay(ics200nw owner)
			: base(owner)
		{
		}

		public void SetClient(AzureBlobStorage client)
		{
			this.client = client;
		}

		/// <summary>
		/// Transfer events are held back only when a client is set and its cr() returns false. With
		/// no client set, nothing is held back.
		/// </summary>
		protected internal override bool SuppressTransferEvents()
		{
			return client == null || client.cr() ? false : true;
		}

		public void FireBlobList(string name, string container, int blobType, string snapshot, long contentLength, string contentType, string createdTime, string modifiedTime, string eTag, bool softDeleted, bool isLeased, int leaseState)
		{
			// Reads client fields without a null check, so SetClient must run before the first
			// blob callback.
			if (owner != null && !client.suppressBlobList)
			{
				// A fresh ics200d0 is built from client.aq() on each call. Names for which
				// rootPath.f returns true never reach the owner.
				ics200d0 rootPath = new ics200d0();
				rootPath.e(client.aq());

				if (rootPath.f(name))
				{
					return;
				}

				bool isDirectory = name.EndsWith("/");

				// For a name such as 'docs/' (Length 5), ics200ec.a receives 0 and 4.
				if (isDirectory)
				{
					name = ics200ec.a(name, 0, name.Length - 1);
				}

				// Hide the root path if one is configured.
				if (rootPath.d() > 0 && name.StartsWith(rootPath.a()))
				{
					name = ics200ec.a(name, rootPath.d());
				}

				owner.a(name, isDirectory, contentLength, modifiedTime, "");
			}
		}

		public void FireBlockList(string id, int blockType, int size)
		{
		}

		public void FireContainerList(string name, string modifiedTime, string eTag, bool isLeased, int leaseState)
		{
			if (owner != null)
			{
				// Containers are reported as directories with size 0, without the suppression flag
				// or the root path check.
				owner.a(name, true, 0, modifiedTime, "");
			}
		}

		public void FireMetadataList(string container, string blob, string snapshot, string name, string value)
		{
		}

		public void FirePrefixList(string prefix)
		{
			if (owner != null && !client.suppressBlobList)
			{
				// If it ends with a slash, don't count the slash, but indicate that it's a directory.
				ics200d0 rootPath = new ics200d0();
				rootPath.e(client.aq());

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
