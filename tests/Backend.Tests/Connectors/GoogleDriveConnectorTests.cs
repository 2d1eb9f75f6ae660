using System.Linq;
using WelvoNor;
using WelvoNor.Connectors;
using Xunit;
using static Backend.Tests.Connectors.ConnectorRunner;

namespace Backend.Tests.Connectors
{
	// ConnectorGoogleDrive against the cloud stand-in (.ci/setup-cloudapi.sh; its host names map to 127.0.0.1).
	public class GoogleDriveConnectorTests
	{
		private static ConnectorGoogleDrive Connect()
		{
			var site = new SiteParams { ConnectorName = "GoogleDrive", RefreshToken = "cloudapi-test-refresh-token" };
			var c = new ConnectorGoogleDrive(site, new UserParams(), null, "");
			return c.Connect() ? c : null;
		}

		/// <summary>A new folder under the root; returns its id.</summary>
		private static string NewFolder(Connector c, string name)
		{
			Select(c, "/" + name, null, "");
			Assert.True(c.DirectoryCreate());
			return c.RemoteFileInfo.ServerFileId;
		}

		[Fact]
		public void FolderUploadListInfoDownload()
		{
			var c = Connect();
			Assert.NotNull(c);
			string name = Unique("t"), dir = "/" + name, id = NewFolder(c, name);
			Assert.True(Find(c, "/", name).IsDirectory);
			Assert.True(Put(c, dir + "/a.txt", id, "hello cloud"));

			var a = Find(c, dir, "a.txt", id);
			Assert.Equal(11, a.FileLength);
			Assert.Equal("hello cloud", Get(c, dir + "/a.txt", a, id));
			Select(c, dir + "/a.txt", a, id);
			Assert.True(c.FileGetInfo());
			Assert.Equal(11, c.RemoteFileInfo.FileLength);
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
		public void UnknownRefreshTokenFailsToConnect()
		{
			var site = new SiteParams { ConnectorName = "GoogleDrive", RefreshToken = "not-a-token" };
			var c = new ConnectorGoogleDrive(site, new UserParams(), null, "");
			Assert.False(c.Connect());
			Assert.Equal(20019u, c.SubErrorCode);
		}
	}
}
