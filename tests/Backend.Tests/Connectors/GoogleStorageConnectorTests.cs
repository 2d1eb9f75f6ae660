/*
 * Runs ConnectorGoogleStorage with access-key login against the local S3 endpoint. The tests cover
 * folder and upload, listing, download and info, file rename and deletes, early stop of a listing,
 * and a wrong secret. Each test gets its own bucket, which NewBucket creates through Googlestorage
 * with path-style addressing.
 */
using System.Linq;
using nsoftware.ZenleRix;
using WelvoNor;
using WelvoNor.Connectors;
using Xunit;
using static Backend.Tests.Connectors.ConnectorRunner;

namespace Backend.Tests.Connectors
{
	// ConnectorGoogleStorage against s3rver (.ci/setup-s3rver.sh, 127.0.0.1:4568, keys S3RVER/S3RVER).
	public class GoogleStorageConnectorTests
	{
		/// <summary>
		/// The secret can be replaced to test a refusal; a failed Connect returns null.
		/// </summary>
		private static ConnectorGoogleStorage Connect(string bucket, string secret = "S3RVER")
		{
			var site = new SiteParams { ConnectorName = "GoogleStorage", StorageAuthMode = StorageLoginMode.AccessKey,
				AccessKey = "S3RVER", SecretKey = secret, ServerUrl = "http://127.0.0.1:4568", BucketName = bucket,
				SupportLegacyBucketNames = true };
			var c = new ConnectorGoogleStorage(site, new UserParams(), null, "");
			return c.Connect() ? c : null;
		}

		private static string NewBucket()
		{
			string bucket = Unique("gc");
			var gs = new Googlestorage();
			// Keys and endpoint are set through Config before the bucket is created.
			gs.Config("AccessKey=S3RVER");
			gs.Config("SecretKey=S3RVER");
			gs.Config("URL=http://127.0.0.1:4568");
			gs.UseVirtualHosting = false;
			gs.Bucket = bucket;
			gs.CreateBucket();
			return bucket;
		}

		[Fact]
		public void FolderUploadListInfoDownload()
		{
			var c = Connect(NewBucket());
			Assert.NotNull(c);
			Select(c, "/docs", null, "");
			Assert.True(c.DirectoryCreate());
			Assert.True(Put(c, "/docs/a.txt", "", "hello gcs"));

			var root = List(c, "/");
			Assert.True(root.Single(i => i.FileSpec == "docs").IsDirectory);
			var a = Find(c, "/docs", "a.txt");
			// 9 is the length of "hello gcs".
			Assert.Equal(9, a.FileLength);
			Assert.Equal("hello gcs", Get(c, "/docs/a.txt", a, ""));

			Select(c, "/docs/a.txt", a, "");
			Assert.True(c.FileGetInfo());
			Assert.Equal(9, c.RemoteFileInfo.FileLength);
		}

		[Fact]
		public void RenameDeleteFileAndFolder()
		{
			var c = Connect(NewBucket());
			Select(c, "/d", null, "");
			Assert.True(c.DirectoryCreate());
			Assert.True(Put(c, "/d/a.txt", "", "x"));
			Assert.True(Put(c, "/b.txt", "", "y"));

			Select(c, "/b.txt", Find(c, "/", "b.txt"), "");
			c.DestinationFileSpec = "/c.txt";
			Assert.True(c.FileRename());
			// (A folder rename copies keys with "/" in them, and s3rver does not decode "%2F" in
			// x-amz-copy-source, so it is left to a real server.)
			Assert.Equal(new[] { "c.txt", "d" }, List(c, "/").Select(i => i.FileSpec).OrderBy(n => n).ToArray());

			Select(c, "/c.txt", Find(c, "/", "c.txt"), "");
			Assert.True(c.FileDelete());
			// d is emptied before DirectoryDelete, so the bucket root ends up empty.
			Select(c, "/d/a.txt", Find(c, "/d", "a.txt"), "");
			Assert.True(c.FileDelete());
			Select(c, "/d", Find(c, "/", "d"), "");
			Assert.True(c.DirectoryDelete());
			Assert.Empty(List(c, "/"));
		}

		[Fact]
		public void ListingStopsWhenTheListenerSaysStop()
		{
			var c = Connect(NewBucket());
			foreach (string name in new[] { "/a.txt", "/b.txt", "/c.txt" })
				Assert.True(Put(c, name, "", "x"));
			int seen = 0;
			// Returning false stops the listing after the first of three objects.
			c.OnDirListWriteItem += (s, e) => { seen++; return false; };
			c.RemoteFileInfo.Initialize();
			c.RemoteFileInfo.FileSpec = "/";
			c.DirectoryList();
			Assert.Equal(1, seen);
		}

		[Fact]
		public void WrongSecretFailsToConnect()
		{
			// Unlike the S3 test with an unknown key, here a wrong secret alone makes Connect
			// fail.
			Assert.Null(Connect(NewBucket(), "wrong"));
		}
	}
}
