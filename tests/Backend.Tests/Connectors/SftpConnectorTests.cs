/*
 * Runs ConnectorSftp against a local SSH server. The tests cover quota, folder and upload,
 * listing, download, and setting then reading a modified time. They also cover file and folder
 * rename and delete, and a bare IPv6 address. The last test refuses a wrong password and an
 * unknown host key, then logs in with a key. Site builds a fresh SiteParams per call, so a test
 * can change it without affecting others.
 */
using System.Linq;
using WelvoNor;
using WelvoNor.Connectors;
using Xunit;
using static Backend.Tests.Connectors.ConnectorRunner;

namespace Backend.Tests.Connectors
{
	// ConnectorSftp against the local sshd (.ci/setup-sshd.sh, 127.0.0.1:2222, wdtest/wdtest-pass).
	public class SftpConnectorTests
	{
		private static SiteParams Site()
		{
			// The host key is accepted automatically here; KeyLoginAndRefusals turns that off.
			return new SiteParams { ConnectorName = "SFTP", ServerUrl = "sftp://127.0.0.1:2222", UserName = "wdtest",
				PassWord = "wdtest-pass", ServerHostKeyAutoAccept = true, RootFolderEnable = true, RootFolder = "/home/wdtest" };
		}

		private static ConnectorSftp Connect(SiteParams site)
		{
			var c = new ConnectorSftp(site, new UserParams(), null, "");
			return c.Connect() ? c : null;
		}

		[Fact]
		public void FolderUploadListInfoDownload()
		{
			var c = Connect(Site());
			Assert.NotNull(c);
			Assert.True(c.GetQuota());
			Assert.True(c.TotalSpace > 0 && c.FreeSpace > 0);
			string dir = "/" + Unique("t");
			Select(c, dir, null, "");
			Assert.True(c.DirectoryCreate());
			Assert.True(Put(c, dir + "/a.txt", "", "hello sftp"));

			var a = Find(c, dir, "a.txt");
			// 10 is the length of "hello sftp".
			Assert.Equal(10, a.FileLength);
			// Listings report bare names, so the leading "/" is cut off.
			Assert.True(Find(c, "/", dir.Substring(1)).IsDirectory);
			Assert.Equal("hello sftp", Get(c, dir + "/a.txt", a, ""));

			Select(c, dir + "/a.txt", a, "");
			c.RemoteFileInfo.LastModifiedTime = new System.DateTime(2020, 5, 6, 7, 8, 9, System.DateTimeKind.Utc);
			Assert.True(c.FileSetInfo());
			// Select is repeated so FileGetInfo starts from a reset RemoteFileInfo, not from the
			// time just set.
			Select(c, dir + "/a.txt", a, "");
			Assert.True(c.FileGetInfo());
			Assert.Equal(10, c.RemoteFileInfo.FileLength);
			var t = new System.DateTime(2020, 5, 6, 7, 8, 9, System.DateTimeKind.Utc);
			// Both sides are compared in UTC, so the check holds whether the connector reports
			// local or UTC time.
			Assert.Equal(t, c.RemoteFileInfo.LastModifiedTime.ToUniversalTime());
			Assert.Equal(t, Find(c, dir, "a.txt").LastModifiedTime.ToUniversalTime());
		}

		[Fact]
		public void RenameDeleteFileAndFolder()
		{
			var c = Connect(Site());
			string name = Unique("t"), dir = "/" + name;
			Select(c, dir, null, "");
			Assert.True(c.DirectoryCreate());
			Assert.True(Put(c, dir + "/a.txt", "", "x"));

			Select(c, dir + "/a.txt", Find(c, dir, "a.txt"), "");
			c.DestinationFileSpec = dir + "/b.txt";
			Assert.True(c.FileRename());
			Select(c, dir, Find(c, "/", name), "");
			c.DestinationFileSpec = dir + "x";
			Assert.True(c.FileRename());
			Assert.Equal(new[] { "b.txt" }, List(c, dir + "x").Select(i => i.FileSpec).ToArray());

			Select(c, dir + "x/b.txt", Find(c, dir + "x", "b.txt"), "");
			Assert.True(c.FileDelete());
			// A failed command resets the client; the next ones log on again.
			Assert.False(c.FileDelete());
			Select(c, dir + "x", Find(c, "/", name + "x"), "");
			Assert.True(c.DirectoryDelete());
			Assert.DoesNotContain(List(c, "/"), i => i.FileSpec == name + "x");
		}

		[Fact]
		public void BareIpv6AddressConnects()
		{
			var site = Site();
			// An IPv4-mapped IPv6 address with no scheme or port; the port is given separately.
			site.ServerUrl = "::ffff:127.0.0.1";
			site.ServerPortEnable = true;
			site.ServerPortNumber = "2222";
			var c = Connect(site);
			Assert.NotNull(c);
			Assert.NotNull(List(c, "/"));
		}

		[Fact]
		public void KeyLoginAndRefusals()
		{
			var site = Site();
			site.PassWord = "wrong";
			Assert.Null(Connect(site));

			site = Site();
			site.ServerHostKeyAutoAccept = false;
			site.ServerUrl = "127.0.0.1";
			site.ServerPortEnable = true;
			site.ServerPortNumber = "2222";
			var c = new ConnectorSftp(site, new UserParams(), null, "");
			Assert.False(c.Connect());
			// With automatic acceptance off, an unknown host key makes Connect fail with
			// SubErrorCode 20018, and the connector keeps the key's details in ServerHostKeyInfo.
			Assert.Equal(20018u, c.SubErrorCode);

			// The refused fingerprint, once accepted, lets a key login through.
			site.ServerHostKeyFingerprintToAccept = c.ServerHostKeyInfo.Fingerprint;
			// The password is cleared, so only the key file can log in.
			site.PassWord = "";
			site.HostKeyAuthenticate = true;
			site.HostKeyFile = "/tmp/wdtest_ed25519";
			Assert.NotNull(Connect(site));
		}
	}
}
