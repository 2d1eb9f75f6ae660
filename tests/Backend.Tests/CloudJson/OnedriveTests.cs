/*
 * Exercises the Onedrive client end to end with a token obtained through CloudApi.Bearer: folders,
 * uploads, listing, move, rename, download, copy, delete, upload sessions, change tracking,
 * search, sharing links, drive listing and raw requests. The client's properties (RemoteId,
 * RemotePath, LocalFile, ResourceData, Resources) select the target and carry the data. Each call
 * therefore depends on what the earlier steps left set. Folder and file names come from
 * CloudApi.Unique, so one run's items do not collide with another's.
 */
using System.IO;
using System.Linq;
using nsoftware.ZenleRix;
using Xunit;

namespace Backend.Tests.CloudJson
{
	public class OnedriveTests
	{
		/// <summary>
		/// Every test but the last starts here; the Authorization value comes from CloudApi.Bearer,
		/// given the token endpoint URL.
		/// </summary>
		private static Onedrive Client()
		{
			Onedrive drive = new Onedrive();
			drive.Authorization = CloudApi.Bearer("https://login.microsoftonline.com/common/oauth2/v2.0/token");
			return drive;
		}

		[Fact]
		public void FolderUploadListInfoDownloadMoveDelete()
		{
			Onedrive drive = Client();
			string folder = drive.CreateFolder(CloudApi.Unique("o"));
			string other = drive.CreateFolder(CloudApi.Unique("o"));
			// With RemoteId on the new folder, the upload and the listing below both act inside
			// it.
			drive.RemoteId = folder;
			drive.LocalFile = CloudApi.TempFile("hello onedrive");
			string file = drive.UploadFile("a.txt");

			drive.ListResources();
			Assert.Equal(new[] { "a.txt" }, drive.Resources.Select(r => r.Name).ToArray());
			// 14 is the byte length of "hello onedrive" (5 + 1 + 8).
			Assert.Equal(14, drive.Resources[0].Size);
			// A second upload of the same name into the same folder is refused with an exception.
			Assert.Throws<ZenleRixOnedriveException>(() => drive.UploadFile("a.txt"));

			drive.RemoteId = file;
			drive.MoveResource(other);
			// The rename is made by editing the cached resource's Name and calling UpdateResource;
			// LocalFile is cleared first so no local file is named for it.
			drive.Resources[0].Name = "b.txt";
			drive.LocalFile = "";
			drive.UpdateResource();
			drive.GetResourceInfo();
			Assert.Equal(new[] { "b.txt", other }, new[] { drive.Resources[0].Name, drive.Resources[0].ParentId });
			Assert.Equal(OneDriveResourceTypes.odrtFile, drive.Resources[0].Type);

			// GetTempFileName creates the file, so it is deleted to leave only a free path for the
			// download.
			string target = Path.GetTempFileName();
			File.Delete(target);
			drive.LocalFile = target;
			drive.DownloadFile();
			Assert.Equal("hello onedrive", File.ReadAllText(target));

			drive.CopyResource(folder, "c.txt");
			// The copy is polled before CopyStatus and CopiedResourceId are read.
			drive.PollCopyStatus();
			Assert.Equal("completed", drive.CopyStatus);
			drive.RemoteId = drive.CopiedResourceId;
			drive.GetResourceInfo();
			Assert.Equal(new[] { "c.txt", folder }, new[] { drive.Resources[0].Name, drive.Resources[0].ParentId });

			drive.RemoteId = folder;
			drive.DeleteResource();
			drive.RemoteId = other;
			// The file now lives in other, so deleting both folders removes it and looking it up
			// must throw.
			drive.DeleteResource();
			drive.RemoteId = file;
			Assert.Throws<ZenleRixOnedriveException>(() => drive.GetResourceInfo());
		}

		[Fact]
		public void SessionUploadAndDownloadInMemory()
		{
			Onedrive drive = Client();
			string folder = CloudApi.Unique("s");
			drive.CreateFolder(folder);
			drive.RemotePath = folder;
			// The whole upload goes through a resumable session fed from ResourceData; once it has
			// finished, ResumeURL is empty.
			drive.UseResumableUpload = true;
			drive.ResourceData = "first";
			string id = drive.UploadFile("s.txt");
			Assert.Equal("", drive.ResumeURL);

			// RemotePath is cleared so RemoteId alone addresses the file, and Resources is rebuilt
			// with one entry naming it for UpdateResource.
			drive.RemotePath = "";
			drive.RemoteId = id;
			drive.Resources.Clear();
			drive.Resources.Add(new OneDriveResource { Id = id, Name = "s.txt" });
			drive.ResourceData = "";
			drive.Config("ClientModifiedTime=2020-01-02T03:04:05Z");
			// The new content comes from a stream; the stream is unset afterwards and ResourceData
			// emptied, so DownloadFile, with no LocalFile set here, returns the content in
			// ResourceData.
			drive.SetUploadStream(new MemoryStream(System.Text.Encoding.UTF8.GetBytes("through an upload session")));
			drive.UpdateResource();
			drive.SetUploadStream(null);
			drive.ResourceData = "";
			drive.DownloadFile();
			Assert.Equal("through an upload session", drive.ResourceData);
			drive.GetResourceInfo();
			// The time given through ClientModifiedTime is what the service reports back.
			Assert.Equal("2020-01-02T03:04:05Z", drive.Resources[0].ModifiedTime);
		}

		[Fact]
		public void ChangesSearchAndLink()
		{
			Onedrive drive = Client();
			// The marker is taken before the folder exists, so the following ListChanges must
			// report it.
			drive.GetCurrentChangeMarker();
			string name = CloudApi.Unique("c");
			drive.CreateFolder(name);
			drive.ListChanges();
			Assert.Contains(drive.Resources.Cast<OneDriveResource>(), r => r.Name == name && r.Type == OneDriveResourceTypes.rtFolder);
			drive.Search(name);
			Assert.Equal(name, drive.Resources.Single().Name);
			drive.RemotePath = name;
			Assert.StartsWith("https://", drive.CreateLink(true));
		}

		[Fact]
		public void DrivesAndCustomRequests()
		{
			Onedrive drive = Client();
			drive.ListDrives();
			Assert.Equal(OneDriveDriveTypes.oddtPersonal, drive.Drives[0].Type);
			// ListDrivesScope=2 changes which drives ListDrives returns; its first drive is then
			// chosen and reported as a document library.
			drive.Config("ListDrivesScope=2");
			drive.ListDrives();
			drive.Drive = drive.Drives[0].Id;
			drive.GetDriveInfo();
			Assert.Equal(OneDriveDriveTypes.oddtDocumentLibrary, drive.Drives[0].Type);

			drive.ResourceData = "x";
			string file = drive.UploadFile(CloudApi.Unique("k"));
			drive.SendCustomRequest("POST", "drives/" + drive.Drive + "/items/" + file + "/checkout", "");
			// A second checkout of the same item fails, and the StatusLine setting shows HTTP 409.
			Assert.Throws<ZenleRixOnedriveException>(() => drive.SendCustomRequest("POST", "drives/" + drive.Drive + "/items/" + file + "/checkout", ""));
			Assert.Contains(" 409 ", drive.Config("StatusLine"));
			drive.SendCustomRequest("POST", "drives/" + drive.Drive + "/items/" + file + "/checkin", "");
			drive.SendCustomRequest("GET", "/drives/" + drive.Drive + "/items/" + file, "");
			// XPath selects the id in the JSON reply of the last GET, and XText returns it.
			drive.Config("XPath=/json/id");
			Assert.Equal(file, drive.Config("XText"));
		}

		[Fact]
		public void RejectedTokenIs603()
		{
			Onedrive drive = new Onedrive();
			drive.Authorization = "Bearer not-a-token";
			// A token the service rejects surfaces as exception code 603.
			Assert.Equal(603, Assert.Throws<ZenleRixOnedriveException>(() => drive.ListResources()).Code);
		}
	}
}
