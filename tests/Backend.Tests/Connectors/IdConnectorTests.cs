/*
 * Shared tests for connectors that address items by server id. A subclass supplies the connector
 * name and constructor. It inherits folder creation, upload, listing, download, info, rename,
 * delete and a refused refresh token. The folder id from NewFolder goes in as the parent id on
 * every later call inside that folder. NewFolder and CheckInfo are the hooks a subclass can
 * change.
 */
using System.Linq;
using WelvoNor;
using WelvoNor.Connectors;
using Xunit;
using static Backend.Tests.Connectors.ConnectorRunner;

namespace Backend.Tests.Connectors
{
	/// <summary>
	/// The jobs of a connector that addresses items by server id and signs in with the site's
	/// refresh token, against the cloud stand-in (.ci/setup-cloudapi.sh; its host names map to
	/// 127.0.0.1). Each derived class names its connector.
	/// </summary>
	public abstract class IdConnectorTests
	{
		protected abstract string ConnectorName { get; }
		protected abstract Connector Create(SiteParams site);

		/// <summary>
		/// Returns null when Connect fails; the default refresh token is the one the tests sign in
		/// with.
		/// </summary>
		protected Connector Connect(string refreshToken = "cloudapi-test-refresh-token")
		{
			var c = Create(new SiteParams { ConnectorName = ConnectorName, RefreshToken = refreshToken });
			return c.Connect() ? c : null;
		}

		/// <summary>A new folder under the root; returns its id.</summary>
		protected virtual string NewFolder(Connector c, string name)
		{
			Select(c, "/" + name, null, "");
			Assert.True(c.DirectoryCreate());
			// The id is read from RemoteFileInfo as DirectoryCreate left it.
			return c.RemoteFileInfo.ServerFileId;
		}

		/// <summary>Checks what get-info reports beyond the length of an uploaded file.</summary>
		protected virtual void CheckInfo(ConnectorFileInfo listed, ConnectorFileInfo info) { }

		[Fact]
		public void FolderUploadListInfoDownload()
		{
			var c = Connect();
			Assert.NotNull(c);
			string name = Unique("t"), dir = "/" + name, id = NewFolder(c, name);
			Assert.True(Find(c, "/", name).IsDirectory);
			Assert.True(Put(c, dir + "/a.txt", id, "hello cloud"));

			var a = Find(c, dir, "a.txt", id);
			// 11 is the length of "hello cloud".
			Assert.Equal(11, a.FileLength);
			Assert.Equal("hello cloud", Get(c, dir + "/a.txt", a, id));
			Select(c, dir + "/a.txt", a, id);
			Assert.True(c.FileGetInfo());
			Assert.Equal(11, c.RemoteFileInfo.FileLength);
			CheckInfo(a, c.RemoteFileInfo);
		}

		[Fact]
		public void RenameDeleteFileAndFolder()
		{
			var c = Connect();
			string name = Unique("t"), dir = "/" + name, id = NewFolder(c, name);
			Assert.True(Put(c, dir + "/a.txt", id, "x"));
			Select(c, dir + "/a.txt", Find(c, dir, "a.txt", id), id);
			c.DestinationFileSpec = dir + "/b.txt";
			// The rename stays in the same folder, so the destination folder id is that folder's
			// id.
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
			// Built directly rather than through Connect, so the failed connector is kept for its
			// SubErrorCode.
			var c = Create(new SiteParams { ConnectorName = ConnectorName, RefreshToken = "not-a-token" });
			Assert.False(c.Connect());
			Assert.Equal(20019u, c.SubErrorCode);
		}
	}

	/// <summary>
	/// Runs every inherited test with ConnectorBox.
	/// </summary>
	public class BoxConnectorTests : IdConnectorTests
	{
		protected override string ConnectorName => "Box";
		protected override Connector Create(SiteParams site) => new ConnectorBox(site, new UserParams(), null, "");
	}

	/// <summary>
	/// Runs every inherited test with ConnectorGoogleDrive.
	/// </summary>
	public class GoogleDriveConnectorTests : IdConnectorTests
	{
		protected override string ConnectorName => "GoogleDrive";
		protected override Connector Create(SiteParams site) => new ConnectorGoogleDrive(site, new UserParams(), null, "");
	}
}
