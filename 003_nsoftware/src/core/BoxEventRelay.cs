/*
 * Forwards Box resource listings to an ics200nw owner while client.dtd is false, marking
 * resourceType 1 as a directory. Metadata callbacks are ignored.
 */
namespace nsoftware.core
{
	internal class BoxEventRelay : CloudEventRelay, IBoxEvents, ICloudbaseEvents, ISSLEvents
	{
		private ics200no client;

		public BoxEventRelay(ics200nw owner)
			: base(owner)
		{
		}

		public void SetClient(ics200no client)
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

		public void FireMetadataList(string name, string value, int valueType, string containerScope, string containerSchema, string resourceId)
		{
		}

		public void FireResourceList(string id, string name, string description, int resourceType, string createdTime, string modifiedTime, long size, string versionId, string eTag, string hash, bool trashed, string sharedLink)
		{
			if (owner != null && !client.dtd)
			{
				owner.a(name, resourceType == 1, size, modifiedTime, "");
			}
		}
	}
}
