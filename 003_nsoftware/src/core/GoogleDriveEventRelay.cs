/*
 * Forwards Google Drive resource listings to an ics200nw owner while client.duy is false. Change,
 * permission and shared drive callbacks are ignored.
 */
namespace nsoftware.core
{
	internal class GoogleDriveEventRelay : CloudEventRelay, IGoogledriveEvents, ICloudbaseEvents, ISSLEvents
	{
		private ics200nq client;

		public GoogleDriveEventRelay(ics200nw owner)
			: base(owner)
		{
		}

		public void SetClient(ics200nq client)
		{
			this.client = client;
		}

		protected internal override bool SuppressTransferEvents()
		{
			return client == null || client.cr() ? false : true;
		}

		public void FireChangeList(string resourceId, string sharedDriveId, bool removed, string time, int changeType)
		{
		}

		public void FirePermissionList(string id, int role, int permissionType, string eamil, string domain, bool allowFileDiscovery)
		{
		}

		public void FireResourceList(string id, string name, string extension, string description, int resourceType, string sharedDriveId, string createdTime, string modifiedTime, long size, bool trashed)
		{
			if (owner != null && !client.duy)
			{
				// The key's index is one less than client.ak().a(). If that count is 4, b0 is
				// asked for "NormalizedFileName[3]", and the result becomes the owner's last
				// argument.
				string normalizedName = client.b0("NormalizedFileName[" + (client.ak().a() - 1) + ']');

				owner.a(name, resourceType == 1, size, modifiedTime, normalizedName);
			}
		}

		public void FireSharedDriveList(string id, string name, string createdTime, bool hidden, int capabilities, int restrictions)
		{
		}
	}
}
