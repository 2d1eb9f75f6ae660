using System.Linq;
using WelvoNor;
using WelvoNor.Connectors;
using Xunit;
using static Backend.Tests.Connectors.ConnectorRunner;

namespace Backend.Tests.Connectors
{
	// ConnectorOneDrive against the Graph stand-in (.ci/setup-cloudapi.sh; its host names map to 127.0.0.1).
	public class OneDriveConnectorTests
	{
		private static ConnectorOneDrive Connect(string refreshToken = "cloudapi-test-refresh-token")
		{
			var site = new SiteParams { ConnectorName = "OneDrive", RefreshToken = refreshToken };
			var c = new ConnectorOneDrive(site, new UserParams(), null, "");
			return c.Connect() ? c : null;
		}

		/// <summary>A new folder under the root; returns its id.</summary>
		private static string NewFolder(Connector c, string name)
		{
			Select(c, "/" + name, null, "");
			Assert.True(c.DirectoryCreate());
			return Find(c, "/", name).ServerFileId;
		}

		[Fact]
		public void FolderUploadListInfoDownload()
		{
			var c = Connect();
			Assert.NotNull(c);
			string name = Unique("t"), dir = "/" + name, id = NewFolder(c, name);
			Assert.True(Find(c, "/", name).IsDirectory);
			Assert.True(Put(c, dir + "/a.txt", id, "hello graph"));

			var a = Find(c, dir, "a.txt", id);
			Assert.Equal(11, a.FileLength);
			Assert.Equal("hello graph", Get(c, dir + "/a.txt", a, id));
			Select(c, dir + "/a.txt", a, id);
			Assert.True(c.FileGetInfo());
			Assert.Equal(11, c.RemoteFileInfo.FileLength);
			Assert.Equal(a.LastModifiedTime, c.RemoteFileInfo.LastModifiedTime);
		}

		[Fact]
		public void RenameDeleteFileAndFolder()
		{
			var c = Connect();
			string name = Unique("t"), dir = "/" + name, id = NewFolder(c, name);
			Assert.True(Put(c, dir + "/a.txt", id, "x"));
			Select(c, dir + "/a.txt", Find(c, dir, "a.txt", id), id);
			c.DestinationFileSpec = dir + "/b.txt";
			c.DestinationFolderId = id;
			Assert.True(c.FileRename());
			var b = Find(c, dir, "b.txt", id);
			Assert.Equal("x", Get(c, dir + "/b.txt", b, id));

			Select(c, dir + "/b.txt", b, id);
			Assert.True(c.FileDelete());
			Assert.Empty(List(c, dir, id));
			Select(c, dir, Find(c, "/", name), "");
			Assert.True(c.DirectoryDelete());
			Assert.DoesNotContain(List(c, "/"), i => i.FileSpec == name);
		}

		[Fact]
		public void CheckOutCheckInAndChanges()
		{
			var c = Connect();
			Assert.True(c.ListChanges());
			string name = Unique("c"), id = NewFolder(c, name);
			Assert.True(Put(c, "/" + name + "/a.txt", id, "x"));
			var a = Find(c, "/" + name, "a.txt", id);
			Select(c, "/" + name + "/a.txt", a, id);
			Assert.True(c.FileCheckOut());
			Assert.False(string.IsNullOrEmpty(c.CheckoutInfo.Token));
			Assert.True(c.FileCheckIn());

			Assert.True(c.ListChanges());
			Assert.Contains(c.Changes, ch => ch.FileSpec == name && !ch.Removed);
			Assert.Contains(c.Changes, ch => ch.Id == a.ServerFileId && ch.FileLength == 1);
		}

		[Fact]
		public void UnknownRefreshTokenFailsToConnect()
		{
			var site = new SiteParams { ConnectorName = "OneDrive", RefreshToken = "not-a-token" };
			var c = new ConnectorOneDrive(site, new UserParams(), null, "");
			Assert.False(c.Connect());
			Assert.Equal(20019u, c.SubErrorCode);
		}
	}
}
