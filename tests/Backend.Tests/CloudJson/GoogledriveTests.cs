/*
 * Runs the Googledrive client against the cloud test service with a bearer token from CloudApi.
 * Each test makes uniquely named folders, uploads through LocalFile and a GDriveResource added to
 * Resources, reads back with ListChildren, and deletes its folders.
 */
using System.IO;
using System.Linq;
using nsoftware.ZenleRix;
using Xunit;

namespace Backend.Tests.CloudJson
{
	public class GoogledriveTests
	{
		private static Googledrive Client()
		{
			Googledrive drive = new Googledrive();
			drive.Authorization = CloudApi.Bearer("https://www.googleapis.com/oauth2/v4/token");
			return drive;
		}

		[Fact]
		public void FolderUploadListDownloadMoveDelete()
		{
			Googledrive drive = Client();
			string folder = drive.CreateFolder(CloudApi.Unique("g"), "");
			string other = drive.CreateFolder(CloudApi.Unique("g"), "");
			drive.LocalFile = CloudApi.TempFile("hello drive");
			// The resource added before UploadFile supplies the new file's parent folder.
			drive.Resources.Add(new GDriveResource { ParentIds = folder });
			string file = drive.UploadFile("a.txt", "");

			drive.ListChildren(folder);
			Assert.Equal(new[] { "a.txt" }, drive.Children.Select(r => r.Name).ToArray());
			// 11 is the byte length of "hello drive".
			Assert.Equal(11, drive.Children[0].Size);

			drive.MoveResource(file, other);
			drive.ListChildren(other);
			Assert.Equal(file, drive.Children.Single().Id);

			string target = Path.GetTempFileName();
			// Deleted so the download writes a new file instead of meeting one that already
			// exists.
			File.Delete(target);
			drive.LocalFile = target;
			drive.DownloadFile(file, "");
			Assert.Equal("hello drive", File.ReadAllText(target));

			drive.DeleteResource(folder);
			drive.DeleteResource(other);
			// Deleting the folders took the moved file with them, so looking up its info throws.
			Assert.Throws<ZenleRixGoogledriveException>(() => drive.GetResourceInfo(file));
		}

		[Fact]
		public void ListedFileKeepsTheCopyFlagItWasUploadedWith()
		{
			// ContentAccessible is sent as copyRequiresWriterPermission, so a listed file must read it back as sent.
			Googledrive drive = Client();
			string folder = drive.CreateFolder(CloudApi.Unique("g"), "");
			drive.LocalFile = CloudApi.TempFile("flag");
			drive.Resources.Add(new GDriveResource { ParentIds = folder, ContentAccessible = false });
			drive.UploadFile("a.txt", "");
			drive.ListChildren(folder);
			bool listed = drive.Children.Single().ContentAccessible;
			// The folder is deleted before the assert, so a failing check still leaves nothing
			// behind.
			drive.DeleteResource(folder);
			Assert.False(listed);
		}
	}
}
