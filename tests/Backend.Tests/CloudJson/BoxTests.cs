/*
 * Exercises the Box component against a local JSON cloud API, with a bearer token from CloudApi.
 * Each test makes its own uniquely named folder and deletes it at the end. Uploads read from
 * LocalFile or an upload stream. Download sends a file to a fresh temp path and reads it back. The
 * tests cover move, copy, versions, chunked upload, a token carried only in OtherHeaders, cloned
 * resource lists and account info.
 */
using System.IO;
using System.Linq;
using nsoftware.ZenleRix;
using Xunit;

namespace Backend.Tests.CloudJson
{
	public class BoxTests
	{
		private static Box Client()
		{
			Box box = new Box();
			box.Authorization = CloudApi.Bearer("https://api.box.com/oauth2/token");
			return box;
		}

		private static string Download(Box box, string fileId)
		{
			// GetTempFileName creates the file, so it is deleted to let the download create it.
			// LocalFile is cleared afterwards so later calls don't write to that path.
			string target = Path.GetTempFileName();
			File.Delete(target);
			box.LocalFile = target;
			box.DownloadFile(fileId);
			box.LocalFile = "";
			return File.ReadAllText(target);
		}

		[Fact]
		public void FolderUploadListInfoDownloadMoveCopyDelete()
		{
			Box box = Client();
			// The folder id returned here is the parent for every upload in this test.
			string folder = box.CreateFolder(CloudApi.Unique("t"), "");
			box.LocalFile = CloudApi.TempFile("hello box");
			string file = box.UploadFile("a.txt", folder);
			box.LocalFile = "";

			box.ListResources(folder);
			Assert.Equal(new[] { "a.txt" }, box.Resources.Select(r => r.Name).ToArray());
			// "hello box" is 9 bytes.
			Assert.Equal(9, box.Resources[0].Size);

			// The move keeps the same folder and only renames, so the file id stays valid for the
			// calls that follow.
			box.MoveResource(file, folder, "b.txt");
			box.GetResourceInfo(file);
			Assert.Equal("b.txt", box.Resources[0].Name);
			Assert.Equal(BoxResourceTypes.brtFile, box.Resources[0].Type);
			Assert.Equal("hello box", Download(box, file));

			string copy = box.CopyResource(file, folder, "c.txt");
			box.ListResources(folder);
			// The names are sorted because the test does not rely on the server's listing order.
			Assert.Equal(new[] { "b.txt", "c.txt" }, box.Resources.Select(r => r.Name).OrderBy(n => n).ToArray());
			Assert.Equal("hello box", Download(box, copy));

			box.DeleteResource(folder);
			// Deleting the folder takes its files with it; asking for its info afterwards throws.
			Assert.Throws<ZenleRixBoxException>(() => box.GetResourceInfo(folder));
		}

		[Fact]
		public void NewVersionFromStream()
		{
			Box box = Client();
			string folder = box.CreateFolder(CloudApi.Unique("v"), "");
			box.SetUploadStream(new MemoryStream(System.Text.Encoding.UTF8.GetBytes("one")));
			string file = box.UploadFile("v.txt", folder);
			box.GetResourceInfo(file);
			box.SetUploadStream(new MemoryStream(System.Text.Encoding.UTF8.GetBytes("version two")));
			box.UpdateResource(file);
			// The stream is cleared before downloading so it plays no part in the next transfer.
			box.SetUploadStream(null);
			Assert.Equal("version two", Download(box, file));
			box.DeleteResource(folder);
		}

		[Fact]
		public void ChunkedUploadSession()
		{
			Box box = Client();
			string folder = box.CreateFolder(CloudApi.Unique("u"), "");
			// 8 MiB of 'x' plus "tail" gives 8388612 characters, a size that does not fill whole 8
			// MiB chunks.
			string content = new string('x', 8 * 1024 * 1024) + "tail";
			box.LocalFile = CloudApi.TempFile(content);
			box.UseResumableUpload = true;
			string file = box.UploadFile("big.txt", folder);
			box.LocalFile = "";
			box.GetResourceInfo(file);
			Assert.Equal(content.Length, box.Resources[0].Size);
			// the session's offset stays at the end of the upload, so a new client downloads
			Assert.Equal(content, Download(Client(), file));
			box.DeleteResource(folder);
		}

		[Fact]
		public void DownloadKeepsTheCallersOtherHeaders()
		{
			Box box = Client();
			string folder = box.CreateFolder(CloudApi.Unique("h"), "");
			box.LocalFile = CloudApi.TempFile("headers");
			string file = box.UploadFile("h.txt", folder);
			box.LocalFile = "";
			// the token now rides in OtherHeaders only, and must still be there after the download
			string token = box.Authorization;
			// Authorization is emptied, so the download and listing authenticate only through the
			// header in OtherHeaders.
			box.OtherHeaders = "Authorization: " + token + "\r\n";
			box.Authorization = "";
			Assert.Equal("headers", Download(box, file));
			box.ListResources(folder);
			Assert.Single(box.Resources);
			box.Authorization = token; // a delete sends only its own headers
			box.DeleteResource(folder);
		}

		[Fact]
		public void ClonedResourceListFindsItsOwnItems()
		{
			Box box = Client();
			string folder = box.CreateFolder(CloudApi.Unique("l"), "");
			box.LocalFile = CloudApi.TempFile("x");
			box.UploadFile("x.txt", folder);
			box.LocalFile = "";
			box.ListResources(folder);
			// Clone gives a list of its own, so IndexOf and Remove work on the copy's items
			// without touching box.Resources.
			BoxResourceList copy = (BoxResourceList)box.Resources.Clone();
			Assert.Equal(0, copy.IndexOf(copy[0]));
			Assert.True(copy.Remove(copy[0]));
			Assert.Empty(copy);
			box.DeleteResource(folder);
		}

		[Fact]
		public void AccountInfo()
		{
			Box box = Client();
			box.GetAccountInfo();
			// A non-empty id shows the account call parsed a reply.
			Assert.NotEqual("", box.Account.Id);
		}
	}
}
