/*
 * Runs the Sftp component against a local SSH server. Each test logs on through the shared Client
 * factory and works under the home directory. Files and directories get random names so runs don't
 * collide, and each test deletes what it creates. The tests cover upload, rename, attribute
 * update, delete, download to a file and to a stream, password and key logon, host key checking by
 * fingerprint, and directory listing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using nsoftware.BribeNexSSH;
using Xunit;

namespace Backend.Tests.Ssh {
	/// <summary>
	/// The Sftp component against the local OpenSSH server that .ci/setup-sshd.sh starts on
	/// 127.0.0.1:2222 (user wdtest, password wdtest-pass, authorized key /tmp/wdtest_ed25519).
	/// </summary>
	public class SftpTests {
		const string Host = "127.0.0.1";
		const int Port = 2222;
		const string KeyFile = "/tmp/wdtest_ed25519";

		/// <summary>
		/// With acceptAny false no handler is attached, so the server host key must be accepted
		/// some other way, such as a pinned fingerprint.
		/// </summary>
		static Sftp Client(bool acceptAny = true) {
			Sftp s = new Sftp();
			s.SSHHost = Host;
			s.SSHPort = Port;
			s.SSHUser = "wdtest";
			s.SSHPassword = "wdtest-pass";
			s.Timeout = 20;
			if (acceptAny) s.OnSSHServerAuthentication += (o, e) => e.Accept = true;
			return s;
		}

		[Fact]
		public void UploadRenameAttributesAndDelete() {
			using (Sftp s = Client()) {
				s.SSHLogon(Host, Port);
				s.RemotePath = "/home/wdtest";
				string name = "f-" + Guid.NewGuid().ToString("N") + ".bin";
				byte[] data = new byte[100000];
				new Random(1).NextBytes(data);
				string local = Path.Combine(Path.GetTempPath(), name);
				File.WriteAllBytes(local, data);
				long progress = 0;
				// Keeps the last BytesTransferred value, so after the upload it should equal the
				// full 100000 bytes.
				s.OnTransfer += (o, e) => progress = e.BytesTransferred;
				s.LocalFile = local;
				s.RemoteFile = name;
				s.Upload();
				Assert.Equal(data.Length, progress);
				Assert.Equal(data.Length, s.FileAttributes.Size);

				s.RenameFile(name + ".2");
				// Points the component at the renamed file, so FileAttributes and
				// UpdateFileAttributes act on it rather than on the old name.
				s.RemoteFile = name + ".2";
				SFTPFileAttributes attrs = s.FileAttributes;
				attrs.Flags = 8;
				attrs.ModifiedTime = 1000000000000L;
				attrs.AccessTime = 1000000000000L;
				s.UpdateFileAttributes();
				// Setting RemoteFile again before reading FileAttributes is expected to return the
				// updated modified time.
				s.RemoteFile = name + ".2";
				Assert.Equal(1000000000000L, s.FileAttributes.ModifiedTime);

				s.DeleteFile(name + ".2");
				s.RemoteFile = name + ".2";
				// Deleting the same file a second time must fail with an error code other than -1.
				BribeNexSSHSftpException ex = Assert.Throws<BribeNexSSHSftpException>(() => s.DeleteFile(name + ".2"));
				Assert.NotEqual(-1, ex.Code);
				File.Delete(local);
			}
		}

		[Fact]
		public void DownloadToFileAndStream() {
			using (Sftp s = Client()) {
				s.SSHLogon(Host, Port);
				s.RemotePath = "/home/wdtest";
				string name = "d-" + Guid.NewGuid().ToString("N") + ".bin";
				byte[] data = new byte[1 << 20];
				new Random(2).NextBytes(data);
				string local = Path.Combine(Path.GetTempPath(), name);
				File.WriteAllBytes(local, data);
				s.LocalFile = local;
				s.RemoteFile = name;
				s.Upload();
				// Removing the local copy means the Download below must write the file again, so
				// the check compares downloaded bytes and not the upload source.
				File.Delete(local);

				s.Download();
				Assert.Equal(data, File.ReadAllBytes(local));
				MemoryStream ms = new MemoryStream();
				// After this, the next Download writes into ms, and the check expects the same
				// bytes there.
				s.SetDownloadStream(ms);
				s.Download();
				Assert.Equal(data, ms.ToArray());
				s.DeleteFile(name);
				File.Delete(local);
			}
		}

		[Fact]
		public void KeyLoginAndHostKeyByFingerprint() {
			string fingerprint = null;
			using (Sftp s = Client()) {
				// This first session accepts any host key and records its fingerprint for the
				// pinned logon below.
				s.OnSSHServerAuthentication += (o, e) => fingerprint = e.Fingerprint;
				s.SSHLogon(Host, Port);
			}
			using (Sftp s = Client(false)) {
				s.SSHPassword = "";
				// There is no accept handler and the password is blank, so this logon relies on
				// the pinned fingerprint and the key file.
				s.Config("SSHAcceptServerHostKeyFingerPrint=" + fingerprint);
				s.SSHAuthMode = SftpSSHAuthModes.amPublicKey;
				s.SSHCert = new Certificate(CertStoreTypes.cstAuto, KeyFile, "", "*");
				s.SSHLogon(Host, Port);
				Assert.True(s.Connected);
				s.Reset();
				Assert.False(s.Connected);
			}
			using (Sftp s = Client(false)) {
				// With neither a handler nor a pinned fingerprint, logon is expected to throw.
				Assert.Throws<BribeNexSSHSftpException>(() => s.SSHLogon(Host, Port));
			}
		}

		[Fact]
		public void PasswordLoginListsDirectory() {
			using (Sftp s = Client()) {
				s.SSHLogon(Host, Port);
				Assert.True(s.Connected);
				string dir = "/home/wdtest/list-" + Guid.NewGuid().ToString("N");
				s.MakeDirectory(dir);
				s.MakeDirectory(dir + "/sub");
				s.RemotePath = dir;
				List<string> names = new List<string>();
				s.OnDirList += (o, e) => names.Add(e.FileName);
				// RemoteFile is cleared so ListDirectory lists the RemotePath set above, where
				// "sub" should show up.
				s.RemoteFile = "";
				s.ListDirectory();
				Assert.Contains("sub", names);
				s.RemoveDirectory(dir + "/sub");
				s.RemoveDirectory(dir);
				s.SSHLogoff();
				Assert.False(s.Connected);
			}
		}
	}
}
