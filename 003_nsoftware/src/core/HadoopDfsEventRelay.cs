/*
 * Forwards Hadoop DFS resource listings to an ics200nw owner, marking resourceType 1 as a
 * directory and turning the long modifiedTime into a string via client.a.
 */
namespace nsoftware.core
{
	internal class HadoopDfsEventRelay : CloudEventRelay, IHadoopdfsEvents, ICloudbaseEvents, ISSLEvents
	{
		private ics200ns client;

		public HadoopDfsEventRelay(ics200nw owner)
			: base(owner)
		{
		}

		public void SetClient(ics200ns client)
		{
			this.client = client;
		}

		protected internal override bool SuppressTransferEvents()
		{
			return client == null || client.cr() ? false : true;
		}

		public void FireResourceList(string name, string path, int resourceType, long modifiedTime, long accessTime, long size, string permission, string owner, string group, int replication)
		{
			if (this.owner != null)
			{
				// this.owner is needed because the string parameter named owner hides the field.
				this.owner.a(name, resourceType == 1, size, client.a(modifiedTime), "");
			}
		}
	}
}
