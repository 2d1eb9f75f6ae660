/*
 * Forwards Azure File share and resource listings to an ics200nw owner, dropping both while
 * client.suppressResourceList is set. Shares are directories with size 0, and a resource is a
 * directory when resourceType is 1.
 */
namespace nsoftware.core
{
	internal class AzureFileEventRelay : CloudEventRelay, IAzurefileEvents, ICloudbaseEvents, ISSLEvents
	{
		private AzureFileStorage client;

		public AzureFileEventRelay(ics200nw owner)
			: base(owner)
		{
		}

		public void SetClient(AzureFileStorage client)
		{
			this.client = client;
		}

		protected internal override bool SuppressTransferEvents()
		{
			return client == null || client.cr() ? false : true;
		}

		public void FireResourceList(string name, string path, string share, int resourceType, string modifiedTime, long size, string eTag)
		{
			if (owner != null && !client.suppressResourceList)
			{
				owner.a(name, resourceType == 1, size, "", "");
			}
		}

		public void FireShareList(string name, string modifiedTime, string eTag, int quota)
		{
			if (owner != null && !client.suppressResourceList)
			{
				owner.a(name, true, 0, "", "");
			}
		}
	}
}
