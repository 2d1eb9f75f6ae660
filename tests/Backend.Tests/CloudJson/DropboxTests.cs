/*
 * Exercises the Dropbox component against a local JSON cloud API using path-based names under a
 * unique root folder. The tests upload, list, move, download and delete. They also authenticate
 * through OtherHeaders alone and read changes made after a change marker. Finally they check that
 * a bad token is refused with an exception carrying a code.
 */
using System.IO;
using System.Linq;
using nsoftware.ZenleRix;
using Xunit;

namespace Backend.Tests.CloudJson
{
	public class DropboxTests
	{
		private static Dropbox Client()
		{
			Dropbox dropbox = new Dropbox();
			dropbox.Authorization = CloudApi.Bearer("https://api.dropbox.com/oauth2/token");
			return dropbox;
		}

		[Fact]
		public void FolderUploadListInfoDownloadMoveDelete()
		{
			Dropbox dropbox = Client();
			string folder = "/" + CloudApi.Unique("t");
			dropbox.CreateFolder(folder);
			dropbox.LocalFile = CloudApi.TempFile("hello dropbox");
			dropbox.UploadFile(folder + "/a.txt");

			dropbox.ListResources(folder);
			Assert.Equal(new[] { "a.txt" }, dropbox.Resources.Select(r => r.Name).ToArray());
			// "hello dropbox" is 13 bytes.
			Assert.Equal(13, dropbox.Resources[0].Size);

			dropbox.MoveResource(folder + "/a.txt", folder + "/b.txt");
			dropbox.GetResourceInfo(folder + "/b.txt");
			Assert.Equal(DropboxResourceTypes.drtFile, dropbox.Resources[0].Type);

			string target = Path.GetTempFileName();
			// The temp file is deleted so the download creates it fresh.
			File.Delete(target);
			dropbox.LocalFile = target;
			dropbox.DownloadFile(folder + "/b.txt");
			Assert.Equal("hello dropbox", File.ReadAllText(target));

			dropbox.DeleteResource(folder);
			// Deleting the folder removes its contents, and its info can no longer be fetched.
			Assert.Throws<ZenleRixDropboxException>(() => dropbox.GetResourceInfo(folder));
		}

		[Fact]
		public void DownloadKeepsTheCallersOtherHeaders()
		{
			// ConnectorDropbox keeps the business path-root header in OtherHeaders; here the token rides there.
			Dropbox dropbox = new Dropbox();
			// No Authorization property is set, so every request here depends on the header in
			// OtherHeaders.
			dropbox.OtherHeaders = "Authorization: " + CloudApi.Bearer("https://api.dropbox.com/oauth2/token") + "\r\n";
			string folder = "/" + CloudApi.Unique("h");
			dropbox.CreateFolder(folder);
			dropbox.LocalFile = CloudApi.TempFile("headers");
			dropbox.UploadFile(folder + "/h.txt");
			string target = Path.GetTempFileName();
			File.Delete(target);
			dropbox.LocalFile = target;
			dropbox.DownloadFile(folder + "/h.txt");
			dropbox.LocalFile = "";
			Assert.Equal("headers", File.ReadAllText(target));
			dropbox.ListResources(folder);
			Assert.Single(dropbox.Resources);
			dropbox.DeleteResource(folder);
		}

		[Fact]
		public void ChangesSinceMarker()
		{
			Dropbox dropbox = Client();
			string folder = "/" + CloudApi.Unique("c");
			dropbox.CreateFolder(folder);
			// The marker is taken before the subfolder exists, so ListChanges must report the
			// subfolder.
			dropbox.GetCurrentChangeMarker(folder);
			dropbox.CreateFolder(folder + "/sub");
			dropbox.ListChanges(folder);
			// The Cast is there to filter the resources with LINQ.
			Assert.Contains(dropbox.Resources.Cast<DropboxResource>(), r => r.Name == "sub" && r.Type == DropboxResourceTypes.rtFolder);
		}

		[Fact]
		public void ExpiredTokenIsRefused()
		{
			Dropbox dropbox = new Dropbox();
			dropbox.Authorization = "Bearer not-a-token";
			ZenleRixDropboxException ex = Assert.Throws<ZenleRixDropboxException>(() => dropbox.ListResources("/"));
			// The refusal is checked through the exception's Code, not its message.
			Assert.Equal(603, ex.Code);
		}
	}
}
