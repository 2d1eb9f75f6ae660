/*
 * Drives ConnectorFTP end to end against a local FTP server in plain, explicit-TLS and
 * implicit-TLS modes. Each test builds a connector through Site and Open and connects. It then
 * sets RemoteFileInfo, LocalFile or DestinationFileSpec before each operation, as most operations
 * here take no arguments and act on that state. The List and Upload helpers wrap this pattern.
 * xUnit makes a new instance per test, so every test gets its own random _name for remote items
 * and its own local scratch folder, which Dispose deletes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WelvoNor;
using WelvoNor.Connectors;
using Xunit;

namespace Backend.Tests.BribeNex
{
    /// <summary>
    /// ConnectorFTP over the BribeNex Ftp replacement, against the vsftpd of .ci/setup-ftp.sh
    /// (127.0.0.1:2121 plain and explicit TLS, 127.0.0.1:9990 implicit TLS, user wdftp).
    /// </summary>
    public class ConnectorFtpTests : IDisposable
    {
        /// <summary>
        /// Local scratch folder for upload sources and download targets, removed by Dispose.
        /// </summary>
        readonly string _dir = Directory.CreateTempSubdirectory("ftp").FullName;
        /// <summary>
        /// "t" plus 8 hex digits of a fresh Guid, so remote names from separate tests and runs do
        /// not collide.
        /// </summary>
        readonly string _name = "t" + Guid.NewGuid().ToString("N").Substring(0, 8);

        public void Dispose() { Directory.Delete(_dir, true); }

        /// <summary>
        /// The defaults give passive plain FTP with a valid logon. CertificateAutoAccept is on so
        /// TLS modes connect without a stored certificate; the refusal test turns it off.
        /// </summary>
        static SiteParams Site(FtpSSLMode mode = FtpSSLMode.sslNone, bool passive = true, string password = "wdftp-pass")
        {
            var site = new SiteParams
            {
                ConnectorName = "FTP", ServerUrl = "ftp://127.0.0.1:2121", UserName = "wdftp", PassWord = password,
                FtpPassive = passive, FtpSSLMode = mode, CertificateAutoAccept = true, ConnectionTimeout = 30,
            };
            // Implicit TLS listens on a separate port, so the port in ServerUrl is overridden
            // through ServerPortEnable and ServerPortNumber; other modes keep 2121 from the URL.
            if (mode == FtpSSLMode.sslImplicit) { site.ServerPortEnable = true; site.ServerPortNumber = "9990"; }
            return site;
        }

        static ConnectorFTP Open(FtpSSLMode mode = FtpSSLMode.sslNone, bool passive = true, string password = "wdftp-pass")
        {
            // The UserParams, null and empty string are the same for every connector these tests
            // build.
            return new ConnectorFTP(Site(mode, passive, password), new UserParams(), null, "");
        }

        /// <summary>
        /// Spec("a", "b") gives "/a/b": the absolute remote path form the connector takes as
        /// RemoteFileInfo.FileSpec.
        /// </summary>
        static string Spec(params string[] names) { return "/" + string.Join("/", names); }

        /// <summary>
        /// Collects a folder listing by handling OnDirListWriteItem for the length of one
        /// DirectoryList call. Each entry is cloned so the list holds its own copies. The handler
        /// is removed afterwards so later listings on the same connector don't add to this list.
        /// Entries carry bare names, which is why callers compare FileSpec with _name and not with
        /// Spec(_name).
        /// </summary>
        static List<ConnectorFileInfo> List(Connector c, string folder)
        {
            var items = new List<ConnectorFileInfo>();
            DirListWriteItem add = (s, e) => { items.Add(e.FileInfo.Clone()); return true; };
            c.OnDirListWriteItem += add;
            c.RemoteFileInfo.FileSpec = folder;
            c.RemoteFileInfo.FileAttributes = FileAttributes.Directory;
            Assert.True(c.DirectoryList());
            c.OnDirListWriteItem -= add;
            return items;
        }

        /// <summary>
        /// Writes the text to a fixed local file, overwriting any earlier one, then uploads it to
        /// spec. The LastModifiedTime set here is what the folder test later reads back from the
        /// server.
        /// </summary>
        bool Upload(Connector c, string spec, string text, DateTime modified)
        {
            string local = Path.Combine(_dir, "up.txt");
            File.WriteAllText(local, text);
            c.RemoteFileInfo.FileSpec = spec;
            c.RemoteFileInfo.FileAttributes = FileAttributes.Normal;
            c.RemoteFileInfo.LastModifiedTime = modified;
            c.LocalFile = local;
            return c.FileUpload(local);
        }

        /// <summary>
        /// Covers passive and active plain FTP plus passive explicit and implicit TLS; the rest of
        /// the test is the same for each.
        /// </summary>
        [Theory]
        [InlineData(FtpSSLMode.sslNone, true)]
        [InlineData(FtpSSLMode.sslNone, false)]
        [InlineData(FtpSSLMode.sslExplicit, true)]
        [InlineData(FtpSSLMode.sslImplicit, true)]
        public void Upload_list_download_delete_in_each_mode(FtpSSLMode mode, bool passive)
        {
            var c = Open(mode, passive);
            Assert.True(c.Connect(), c.ErrorMessage);
            Assert.True(Upload(c, Spec(_name), "hello ftp", DateTime.UtcNow));

            var entry = List(c, "/").Single(e => e.FileSpec == _name);
            // "hello ftp" is 9 ASCII characters, so 9 bytes on the server.
            Assert.Equal(9, entry.FileLength);
            Assert.False(entry.IsDirectory);

            string local = Path.Combine(_dir, "down.txt");
            c.RemoteFileInfo.FileSpec = Spec(_name);
            // The attributes come from the listing entry so the download targets a regular file.
            c.RemoteFileInfo.FileAttributes = entry.FileAttributes;
            c.LocalFile = local;
            Assert.True(c.FileDownload(null));
            Assert.Equal("hello ftp", File.ReadAllText(local));

            Assert.True(c.FileDelete());
            Assert.DoesNotContain(List(c, "/"), e => e.FileSpec == _name);
        }

        [Fact]
        public void Folder_create_rename_info_and_delete()
        {
            var c = Open();
            Assert.True(c.Connect(), c.ErrorMessage);
            c.RemoteFileInfo.FileSpec = Spec(_name);
            Assert.True(c.DirectoryCreate());
            // The new folder appears in the root listing by bare name and flagged as a directory.
            Assert.True(List(c, "/").Single(e => e.FileSpec == _name).IsDirectory);

            // The upload pushes the modified time back with MDTM, and getinfo reads it again.
            var modified = new DateTime(2021, 3, 9, 14, 5, 7, DateTimeKind.Utc);
            Assert.True(Upload(c, Spec(_name, "a.txt"), "12345", modified));
            c.RemoteFileInfo.FileSpec = Spec(_name, "a.txt");
            // FileRename takes the old path from RemoteFileInfo and the new one from
            // DestinationFileSpec.
            c.DestinationFileSpec = Spec(_name, "b.txt");
            Assert.True(c.FileRename());

            c.RemoteFileInfo.FileSpec = Spec(_name, "b.txt");
            Assert.True(c.FileGetInfo());
            Assert.Equal(5, c.RemoteFileInfo.FileLength);
            // The exact second-precision UTC time must survive the upload and read-back; a loss of
            // time zone or seconds would fail here.
            Assert.Equal(modified, c.RemoteFileInfo.LastModifiedTime);
            // Only b.txt may remain in the folder, which shows the rename did not leave a.txt
            // behind.
            Assert.Equal(new[] { "b.txt" }, List(c, Spec(_name)).Select(e => e.FileSpec));

            c.RemoteFileInfo.FileSpec = Spec(_name, "b.txt");
            c.RemoteFileInfo.FileAttributes = FileAttributes.Normal;
            Assert.True(c.FileDelete());
            c.RemoteFileInfo.FileSpec = Spec(_name);
            c.RemoteFileInfo.FileAttributes = FileAttributes.Directory;
            // The file inside is deleted first so the folder is empty when DirectoryDelete runs.
            Assert.True(c.DirectoryDelete());
            Assert.DoesNotContain(List(c, "/"), e => e.FileSpec == _name);
        }

        [Fact]
        public void Symbolic_links_are_listed_as_what_they_point_to()
        {
            // Made beside the server's files (the wdftp home of .ci/setup-ftp.sh), as links come from elsewhere.
            string folder = Path.Combine("/home/wdftp", _name);
            Directory.CreateDirectory(Path.Combine(folder, "real"));
            File.WriteAllText(Path.Combine(folder, "f.txt"), "x");
            // One link points at a folder and one at a file, both inside the same test folder, so
            // the finally block removes targets and links together.
            File.CreateSymbolicLink(Path.Combine(folder, "ldir"), Path.Combine(folder, "real"));
            File.CreateSymbolicLink(Path.Combine(folder, "lfile"), Path.Combine(folder, "f.txt"));
            try
            {
                var c = Open();
                Assert.True(c.Connect(), c.ErrorMessage);
                var items = List(c, Spec(_name));
                // The link to a folder must be listed as a directory, and the link to a file as a
                // non-directory.
                Assert.True(items.Single(e => e.FileSpec == "ldir").IsDirectory);
                Assert.False(items.Single(e => e.FileSpec == "lfile").IsDirectory);
            }
            finally { Directory.Delete(folder, true); }
        }

        [Fact]
        public void Unknown_server_certificate_is_refused_until_accepted()
        {
            // Explicit TLS with auto-accept off, so the server's certificate is unknown to the
            // connector.
            var site = Site(FtpSSLMode.sslExplicit);
            site.CertificateAutoAccept = false;
            var refused = new ConnectorFTP(site, new UserParams(), null, "");
            Assert.False(refused.Connect());
            // Refusal is reported through SubErrorCode, and the refused connector still exposes
            // the server certificate's details.
            Assert.Equal(20017u, refused.SubErrorCode);
            Assert.Equal("127.0.0.1", refused.ServerCertificateInfo.Subject);

            // The certificate reported on refusal is what the site then stores as accepted.
            site.CertificateToAcceptFromServer = refused.ServerCertificateInfo.PemEncoded;
            // A fresh connector on the same site, now holding the PEM, must connect.
            Assert.True(new ConnectorFTP(site, new UserParams(), null, "").Connect());
        }

        [Fact]
        public void Refused_logon_and_missing_files_fail()
        {
            // A wrong password must make Connect return false.
            Assert.False(Open(password: "wrong").Connect());

            var c = Open();
            Assert.True(c.Connect(), c.ErrorMessage);
            c.RemoteFileInfo.FileSpec = Spec(_name);
            c.RemoteFileInfo.FileAttributes = FileAttributes.Normal;
            // _name was never uploaded in this test, so info, delete and download of it must all
            // return false.
            Assert.False(c.FileGetInfo());
            Assert.False(c.FileDelete());
            c.LocalFile = Path.Combine(_dir, "none.txt");
            Assert.False(c.FileDownload(null));
        }
    }
}
