/*
 * Runs ConnectorAmazonS3 through ConnectorRunner against a local S3 endpoint. The tests cover
 * folders and uploads in one bucket, a bucket-list site whose root shows the buckets, and a rename
 * across buckets. They also cover an early stop of a listing and a refused key. NewBucket creates
 * each bucket directly through Amazons3 with path-style addressing, so tests never share a bucket;
 * the IBM tests use it too.
 */
using System.Collections.Generic;
using System.Linq;
using nsoftware.ZenleRix;
using WelvoNor;
using WelvoNor.Connectors;
using Xunit;
using static Backend.Tests.Connectors.ConnectorRunner;

namespace Backend.Tests.Connectors
{
	// ConnectorAmazonS3 against s3rver (.ci/setup-s3rver.sh, 127.0.0.1:4568, keys S3RVER/S3RVER).
	public class AmazonS3ConnectorTests
	{
		/// <summary>
		/// Returns null when Connect fails, which is how the refusal test detects it; a bucket list
		/// in place of a bucket name makes the root list buckets.
		/// </summary>
		private static ConnectorAmazonS3 Connect(string bucket, List<string> buckets = null, string key = "S3RVER")
		{
			var site = new SiteParams { ConnectorName = "AmazonS3", AccessKey = key, SecretKey = "S3RVER",
				ServerUrl = "http://127.0.0.1:4568", BucketName = bucket, BucketList = buckets, SupportLegacyBucketNames = true };
			var c = new ConnectorAmazonS3(site, new UserParams(), null, "");
			return c.Connect() ? c : null;
		}

		internal static string NewBucket(string prefix = "s3")
		{
			string bucket = Unique(prefix);
			var s3 = new Amazons3 { AccessKey = "S3RVER", SecretKey = "S3RVER", UseVirtualHosting = false, Bucket = bucket };
			s3.Config("URL=http://127.0.0.1:4568");
			s3.CreateBucket();
			return bucket;
		}

		[Fact]
		public void FolderUploadListInfoDownload()
		{
			var c = Connect(NewBucket());
			Assert.NotNull(c);
			Select(c, "/docs", null, "");
			Assert.True(c.DirectoryCreate());
			Assert.True(Put(c, "/docs/a.txt", "", "hello s3"));

			Assert.True(Find(c, "/", "docs").IsDirectory);
			var a = Find(c, "/docs", "a.txt");
			// 8 is the length of "hello s3".
			Assert.Equal(8, a.FileLength);
			Assert.Equal("hello s3", Get(c, "/docs/a.txt", a, ""));

			Select(c, "/docs/a.txt", a, "");
			Assert.True(c.FileSetInfo());
			Assert.True(c.FileGetInfo());
			Assert.Equal(8, c.RemoteFileInfo.FileLength);
			// FileSetInfo and FileGetInfo must leave the listed modification time unchanged.
			Assert.Equal(a.LastModifiedTime, c.RemoteFileInfo.LastModifiedTime);
		}

		[Fact]
		public void BucketListRenameDeleteFileAndFolder()
		{
			string b1 = NewBucket(), b2 = NewBucket();
			var c = Connect(null, new List<string> { b1, b2 });
			Assert.NotNull(c);
			// With a bucket list, the root listing shows exactly those buckets, compared in sorted
			// order.
			Assert.Equal(new[] { b1, b2 }.OrderBy(n => n), List(c, "/").Select(i => i.FileSpec).OrderBy(n => n));
			Select(c, "/" + b1 + "/d", null, "");
			Assert.True(c.DirectoryCreate());
			Assert.True(Put(c, "/" + b1 + "/b.txt", "", "y"));

			Select(c, "/" + b1 + "/b.txt", Find(c, "/" + b1, "b.txt"), "");
			// The destination is in the other bucket, so the rename moves the object across
			// buckets and b1 keeps only d.
			c.DestinationFileSpec = "/" + b2 + "/c.txt";
			Assert.True(c.FileRename());
			Assert.Equal(new[] { "d" }, List(c, "/" + b1).Select(i => i.FileSpec));
			Assert.Equal("y", Get(c, "/" + b2 + "/c.txt", Find(c, "/" + b2, "c.txt"), ""));

			Select(c, "/" + b2 + "/c.txt", Find(c, "/" + b2, "c.txt"), "");
			Assert.True(c.FileDelete());
			Select(c, "/" + b1 + "/d", Find(c, "/" + b1, "d"), "");
			Assert.True(c.DirectoryDelete());
			Assert.Empty(List(c, "/" + b1));
			Assert.Empty(List(c, "/" + b2));
		}

		[Fact]
		public void ListingStopsWhenTheListenerSaysStop()
		{
			var c = Connect(NewBucket());
			foreach (string name in new[] { "/a.txt", "/b.txt", "/c.txt" })
				Assert.True(Put(c, name, "", "x"));
			int seen = 0;
			// The handler returns false on the first item, so of three objects only one is
			// reported.
			c.OnDirListWriteItem += (s, e) => { seen++; return false; };
			c.RemoteFileInfo.Initialize();
			c.RemoteFileInfo.FileSpec = "/";
			c.DirectoryList();
			Assert.Equal(1, seen);
		}

		[Fact]
		public void BucketListingStopsWhenTheListenerSaysStop()
		{
			var c = Connect(null, new List<string> { NewBucket(), NewBucket() });
			int seen = 0;
			// The same stop applies when the root lists buckets rather than objects.
			c.OnDirListWriteItem += (s, e) => { seen++; return false; };
			c.RemoteFileInfo.Initialize();
			c.RemoteFileInfo.FileSpec = "/";
			c.DirectoryList();
			Assert.Equal(1, seen);
		}

		[Fact]
		public void UnknownAccessKeyFailsToConnect()
		{
			// (s3rver checks V2 signatures only, and this client signs V4, so a wrong secret passes there.)
			Assert.Null(Connect(NewBucket(), null, "NOBODY"));
		}
	}
}
