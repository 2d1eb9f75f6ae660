/*
 * Runs ConnectorDropbox against the cloud endpoints with an access token from CloudApi.Bearer. The
 * tests cover quota, folder creation, upload with a set modified time, listing, download and info.
 * They also cover renaming a file and its folder, deletes, change listing and a refused token.
 * Paths start at "/".
 */
using System.Linq;
using Backend.Tests.CloudJson;
using WelvoNor;
using WelvoNor.Connectors;
using Xunit;
using static Backend.Tests.Connectors.ConnectorRunner;

namespace Backend.Tests.Connectors
{
	// ConnectorDropbox against the cloud stand-in (.ci/setup-cloudapi.sh; its host names map to 127.0.0.1).
	public class DropboxConnectorTests
	{
		private static ConnectorDropbox Connect(string token = null)
		{
			// CloudApi.Bearer returns a header value; its "Bearer " prefix (7 characters) is cut
			// off because the site takes the bare token.
			token = token ?? CloudApi.Bearer("https://api.dropbox.com/oauth2/token").Substring("Bearer ".Length);
			var site = new SiteParams { ConnectorName = "Dropbox", AccessToken = token };
			var c = new ConnectorDropbox(site, new UserParams(), null, "");
			return c.Connect() ? c : null;
		}

		[Fact]
		public void FolderUploadListInfoDownload()
		{
			var c = Connect();
			Assert.NotNull(c);
			Assert.True(c.GetQuota());
			Assert.True(c.TotalSpace > 0);
			string name = Unique("t"), dir = "/" + name;
			Select(c, dir, null, "");
			Assert.True(c.DirectoryCreate());
			Assert.True(Find(c, "/", name).IsDirectory);
			// The upload sends the local modified time, and the listing reports it.
			var t = new System.DateTime(2001, 2, 3, 4, 5, 6, System.DateTimeKind.Utc);
			Select(c, dir + "/a.txt", null, "");
			c.RemoteFileInfo.LastModifiedTime = t;
			c.LocalFile = CloudApi.TempFile("hello dropbox");
			Assert.True(c.FileUpload(c.LocalFile));

			var a = Find(c, dir, "a.txt");
			// 13 is the length of "hello dropbox".
			Assert.Equal(13, a.FileLength);
			Assert.Equal(t, a.LastModifiedTime);
			Assert.Equal("hello dropbox", Get(c, dir + "/a.txt", a, ""));
			Select(c, dir + "/a.txt", a, "");
			Assert.True(c.FileSetInfo());
			Assert.True(c.FileGetInfo());
			Assert.Equal(13, c.RemoteFileInfo.FileLength);
			Assert.Equal(a.LastModifiedTime, c.RemoteFileInfo.LastModifiedTime);
		}

		[Fact]
		public void RenameDeleteFileAndFolder()
		{
			var c = Connect();
			string name = Unique("t"), dir = "/" + name;
			Select(c, dir, null, "");
			Assert.True(c.DirectoryCreate());
			Assert.True(Put(c, dir + "/a.txt", "", "x"));
			Select(c, dir + "/a.txt", Find(c, dir, "a.txt"), "");
			c.DestinationFileSpec = dir + "/b.txt";
			Assert.True(c.FileRename());
			// Renaming the folder itself moves b.txt along, so it is then found under dir + "x".
			Select(c, dir, Find(c, "/", name), "");
			c.DestinationFileSpec = dir + "x";
			Assert.True(c.FileRename());
			var b = Find(c, dir + "x", "b.txt");
			Assert.Equal("x", Get(c, dir + "x/b.txt", b, ""));

			Select(c, dir + "x/b.txt", b, "");
			Assert.True(c.FileDelete());
			Assert.Empty(List(c, dir + "x"));
			Select(c, dir + "x", Find(c, "/", name + "x"), "");
			Assert.True(c.DirectoryDelete());
			Assert.DoesNotContain(List(c, "/"), i => i.FileSpec == name + "x");
		}

		[Fact]
		public void ChangesSinceLastCall()
		{
			var c = Connect();
			// The first call is made before the folder exists, so the second must list it as an
			// added folder.
			Assert.True(c.ListChanges());
			string name = Unique("c");
			Select(c, "/" + name, null, "");
			Assert.True(c.DirectoryCreate());
			Assert.True(c.ListChanges());
			Assert.Contains(c.Changes, ch => ch.FileSpec == "/" + name && ch.IsFolder && !ch.Removed);
		}

		[Fact]
		public void UnknownTokenFailsToConnect()
		{
			// A token the service rejects makes Connect fail, so the helper returns null.
			Assert.Null(Connect("not-a-token"));
		}
	}
}
