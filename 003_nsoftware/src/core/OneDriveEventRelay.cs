/*
 * Forwards OneDrive resource listings to an ics200nw owner, marking resourceType 1 as a directory.
 * Drive listings are ignored, and no flag suppresses resource entries.
 */
namespace nsoftware.core
{
	internal class OneDriveEventRelay : CloudEventRelay, IOnedriveEvents, ICloudbaseEvents, ISSLEvents
	{
		private ics200nv client;

		public OneDriveEventRelay(ics200nw owner)
			: base(owner)
		{
		}

		public void SetClient(ics200nv client)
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

		public void FireDriveList(string id, string name, string description, int driveType, string ownerId, string ownerName)
		{
		}

		public void FireResourceList(string id, string name, string path, string description, int resourceType, string createdTime, string modifiedTime, long size, string eTag, bool deleted)
		{
			if (owner != null)
			{
				owner.a(name, resourceType == 1, size, modifiedTime, "");
			}
		}
	}
}
