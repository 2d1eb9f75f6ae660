/*
 * Runs ConnectorIBMStorage against the local S3 endpoint, in buckets made by
 * AmazonS3ConnectorTests.NewBucket with the "ibm" prefix. The tests cover folder and upload,
 * listing, download and info, file rename and deletes, early stop of a listing, and a refused key.
 * The site sets Region, and path-style requests through ConnectorConfig.
 */
using System.Linq;
using WelvoNor;
using WelvoNor.Connectors;
using Xunit;
using static Backend.Tests.Connectors.ConnectorRunner;

namespace Backend.Tests.Connectors
{
	// ConnectorIBMStorage against s3rver (.ci/setup-s3rver.sh, 127.0.0.1:4568, keys S3RVER/S3RVER).
	// The profile names its region (a lookup reads IBM's extended bucket listing, which s3rver lacks)
	// and asks for path-style requests (a bucket can't be a host name under 127.0.0.1).
	public class IbmStorageConnectorTests
	{
		/// <summary>
		/// The access key can be replaced; a failed Connect returns null.
		/// </summary>
		private static ConnectorIBMStorage Connect(string bucket, string key = "S3RVER")
		{
			var site = new SiteParams { ConnectorName = "IBMStorage", AccessKey = key, SecretKey = "S3RVER",
				ServerUrl = "http://127.0.0.1:4568", BucketName = bucket, Region = "us",
				ConnectorConfig = "UseVirtualHosting=false" };
			var c = new ConnectorIBMStorage(site, new UserParams(), null, "");
			return c.Connect() ? c : null;
		}

		[Fact]
		public void FolderUploadListInfoDownload()
		{
			var c = Connect(AmazonS3ConnectorTests.NewBucket("ibm"));
			Assert.NotNull(c);
			Select(c, "/docs", null, "");
			Assert.True(c.DirectoryCreate());
			Assert.True(Put(c, "/docs/a.txt", "", "hello ibm"));

			Assert.True(Find(c, "/", "docs").IsDirectory);
			var a = Find(c, "/docs", "a.txt");
			// 9 is the length of "hello ibm".
			Assert.Equal(9, a.FileLength);
			Assert.Equal("hello ibm", Get(c, "/docs/a.txt", a, ""));

			Select(c, "/docs/a.txt", a, "");
			Assert.True(c.FileSetInfo());
			Assert.True(c.FileGetInfo());
			Assert.Equal(9, c.RemoteFileInfo.FileLength);
			Assert.Equal(a.LastModifiedTime, c.RemoteFileInfo.LastModifiedTime);
		}

		[Fact]
		public void RenameDeleteFileAndFolder()
		{
			var c = Connect(AmazonS3ConnectorTests.NewBucket("ibm"));
			Select(c, "/d", null, "");
			Assert.True(c.DirectoryCreate());
			Assert.True(Put(c, "/b.txt", "", "y"));

			Select(c, "/b.txt", Find(c, "/", "b.txt"), "");
			c.DestinationFileSpec = "/c.txt";
			Assert.True(c.FileRename());
			// After the rename the root holds c.txt and d, compared in sorted order.
			Assert.Equal(new[] { "c.txt", "d" }, List(c, "/").Select(i => i.FileSpec).OrderBy(n => n).ToArray());
			Assert.Equal("y", Get(c, "/c.txt", Find(c, "/", "c.txt"), ""));

			Select(c, "/c.txt", Find(c, "/", "c.txt"), "");
			Assert.True(c.FileDelete());
			Select(c, "/d", Find(c, "/", "d"), "");
			Assert.True(c.DirectoryDelete());
			Assert.Empty(List(c, "/"));
		}

		[Fact]
		public void ListingStopsWhenTheListenerSaysStop()
		{
			var c = Connect(AmazonS3ConnectorTests.NewBucket("ibm"));
			foreach (string name in new[] { "/a.txt", "/b.txt", "/c.txt" })
				Assert.True(Put(c, name, "", "x"));
			int seen = 0;
			c.OnDirListWriteItem += (s, e) => { seen++; return false; };
			c.RemoteFileInfo.Initialize();
			c.RemoteFileInfo.FileSpec = "/";
			c.DirectoryList();
			// The handler returns false, so only one of the three objects is reported.
			Assert.Equal(1, seen);
		}

		[Fact]
		public void UnknownAccessKeyIsRefused()
		{
			// With the region given, Connect asks the server nothing; the first command is refused.
			var c = Connect(AmazonS3ConnectorTests.NewBucket("ibm"), "NOBODY");
			// List returns null because its DirectoryList call fails.
			Assert.Null(List(c, "/"));
		}
	}
}
