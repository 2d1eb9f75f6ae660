/*
 * Forwards Dropbox resource listings to an ics200nw owner, marking resourceType 1 as a directory.
 * No flag here suppresses listings, and shared link callbacks are ignored.
 */
namespace nsoftware.core
{
	internal class DropboxEventRelay : CloudEventRelay, IDropboxEvents, ICloudbaseEvents, ISSLEvents
	{
		private ics200np client;

		public DropboxEventRelay(ics200nw owner)
			: base(owner)
		{
		}

		public void SetClient(ics200np client)
		{
			this.client = client;
		}

		/// <summary>
		/// Transfer events are held back only when a client is set and its cr() returns false.
		/// </summary>
		protected internal override bool SuppressTransferEvents()
		{
			return client == null || client.cr() ? false : true;
		}

		public void FireResourceList(string id, string name, string path, int resourceType, string modifiedTime, long size, int accessType, string revision, string hash, bool deleted)
		{
			if (owner != null)
			{
				owner.a(name, resourceType == 1, size, modifiedTime, "");
			}
		}

		public void FireSharedLinkList(string url, string name, string id, string path, int resourceType, int visibility, string expires)
		{
		}
	}
}
