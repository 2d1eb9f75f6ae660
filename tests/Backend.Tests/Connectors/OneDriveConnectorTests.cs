/*
 * Runs the id-based connector tests with ConnectorOneDrive, reading new folder ids from the root
 * listing and also checking the modified time. It adds a test of check-out, check-in and the
 * change list.
 */
using WelvoNor;
using WelvoNor.Connectors;
using Xunit;
using static Backend.Tests.Connectors.ConnectorRunner;

namespace Backend.Tests.Connectors
{
	// ConnectorOneDrive against the Graph stand-in (.ci/setup-cloudapi.sh; its host names map to 127.0.0.1).
	public class OneDriveConnectorTests : IdConnectorTests
	{
		protected override string ConnectorName => "OneDrive";
		protected override Connector Create(SiteParams site) => new ConnectorOneDrive(site, new UserParams(), null, "");

		/// <summary>A new folder under the root; its id is read back from the root's listing.</summary>
		protected override string NewFolder(Connector c, string name)
		{
			Select(c, "/" + name, null, "");
			Assert.True(c.DirectoryCreate());
			return Find(c, "/", name).ServerFileId;
		}

		/// <summary>
		/// Get-info must report the same modified time as the listing.
		/// </summary>
		protected override void CheckInfo(ConnectorFileInfo listed, ConnectorFileInfo info)
		{
			Assert.Equal(listed.LastModifiedTime, info.LastModifiedTime);
		}

		[Fact]
		public void CheckOutCheckInAndChanges()
		{
			// The cast gives access to check-out, check-in and the change list.
			var c = (ConnectorOneDrive)Connect();
			Assert.True(c.ListChanges());
			string name = Unique("c"), id = NewFolder(c, name);
			Assert.True(Put(c, "/" + name + "/a.txt", id, "x"));
			var a = Find(c, "/" + name, "a.txt", id);
			Select(c, "/" + name + "/a.txt", a, id);
			Assert.True(c.FileCheckOut());
			Assert.False(string.IsNullOrEmpty(c.CheckoutInfo.Token));
			Assert.True(c.FileCheckIn());

			Assert.True(c.ListChanges());
			// Changes names the folder without a leading "/", and reports the file by id with
			// length 1, the size of "x".
			Assert.Contains(c.Changes, ch => ch.FileSpec == name && !ch.Removed);
			Assert.Contains(c.Changes, ch => ch.Id == a.ServerFileId && ch.FileLength == 1);
		}
	}
}
