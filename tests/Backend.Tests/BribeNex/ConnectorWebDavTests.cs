/*
 * Drives ConnectorWebDAV end to end against a local WebDAV server with Basic auth. Each test
 * connects, then sets the target through Target and, where needed, LocalFile or
 * DestinationFileSpec before each operation; List and Upload wrap listings and uploads. The random
 * _name holds a space, so every remote path built from it needs escaping. Other tests use ':', '#'
 * and '+' in names. The checkout test uses two connectors on one file to show that a lock held by
 * one blocks writes from the other until check-in.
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
    /// ConnectorWebDAV over the BribeNex Webdav replacement, against the Apache mod_dav of
    /// .ci/setup-webdav.sh (http://127.0.0.1:8080/dav/, Basic auth, user wddav).
    /// </summary>
    public class ConnectorWebDavTests : IDisposable
    {
        readonly string _dir = Directory.CreateTempSubdirectory("dav").FullName;
        /// <summary>
        /// The space after "t" puts a character that must be escaped into every URL built from this
        /// name.
        /// </summary>
        readonly string _name = "t " + Guid.NewGuid().ToString("N").Substring(0, 8);

        public void Dispose() { Directory.Delete(_dir, true); }

        static ConnectorWebDAV Open(string password = "wddav-pass")
        {
            var site = new SiteParams
            {
                ConnectorName = "WebDAV", ServerUrl = "http://127.0.0.1:8080/dav/", UserName = "wddav", PassWord = password,
                ConnectionTimeout = 30, CheckoutTimeout = 10,
            };
            var c = new ConnectorWebDAV(site, new UserParams(), null, "");
            return c;
        }

        static string Spec(params string[] names) { return "/" + string.Join("/", names); }

        /// <summary>
        /// Points the connector at a remote path; the attributes tell operations whether the target
        /// is a file or a folder.
        /// </summary>
        static void Target(Connector c, string spec, FileAttributes attributes)
        {
            c.RemoteFileInfo.FileSpec = spec;
            c.RemoteFileInfo.FileAttributes = attributes;
        }

        /// <summary>
        /// Gathers one DirectoryList into cloned entries through OnDirListWriteItem and unhooks the
        /// handler afterwards, so later listings don't add to this list. Entries come back with
        /// bare names.
        /// </summary>
        static List<ConnectorFileInfo> List(Connector c, string folder)
        {
            var items = new List<ConnectorFileInfo>();
            DirListWriteItem add = (s, e) => { items.Add(e.FileInfo.Clone()); return true; };
            c.OnDirListWriteItem += add;
            Target(c, folder, FileAttributes.Directory);
            Assert.True(c.DirectoryList());
            c.OnDirListWriteItem -= add;
            return items;
        }

        bool Upload(Connector c, string spec, string text)
        {
            string local = Path.Combine(_dir, "up.txt");
            File.WriteAllText(local, text);
            Target(c, spec, FileAttributes.Normal);
            // A current modified time is sent with each upload; the first test expects the listing
            // to show a time within the last five minutes.
            c.RemoteFileInfo.LastModifiedTime = DateTime.UtcNow;
            c.LocalFile = local;
            return c.FileUpload(local);
        }

        [Fact]
        public void Upload_list_download_delete()
        {
            var c = Open();
            Assert.True(c.Connect(), c.ErrorMessage);
            Assert.True(Upload(c, Spec(_name + ".txt"), "hello dav"));

            var entry = List(c, "/").Single(e => e.FileSpec == _name + ".txt");
            Assert.Equal(9, entry.FileLength);
            Assert.False(entry.IsDirectory);
            Assert.True(entry.LastModifiedTime > DateTime.UtcNow.AddMinutes(-5));

            string local = Path.Combine(_dir, "down.txt");
            // The local file is pre-filled with longer text, so a download that only overwrote the
            // start would leave trailing bytes and fail the equality below.
            File.WriteAllText(local, "older and longer content");
            Target(c, Spec(_name + ".txt"), entry.FileAttributes);
            c.LocalFile = local;
            Assert.True(c.FileDownload(null));
            Assert.Equal("hello dav", File.ReadAllText(local));

            Assert.True(c.FileDelete());
            Assert.DoesNotContain(List(c, "/"), e => e.FileSpec == _name + ".txt");
        }

        [Fact]
        public void Folder_create_rename_info_and_delete()
        {
            var c = Open();
            Assert.True(c.Connect(), c.ErrorMessage);
            Target(c, Spec(_name), FileAttributes.Directory);
            Assert.True(c.DirectoryCreate());
            Assert.True(List(c, "/").Single(e => e.FileSpec == _name).IsDirectory);

            // ':' and '#' both have meaning in URLs, so upload, rename and listing must escape and
            // unescape them correctly.
            Assert.True(Upload(c, Spec(_name, "a:b.txt"), "12345"));
            Target(c, Spec(_name, "a:b.txt"), FileAttributes.Normal);
            c.DestinationFileSpec = Spec(_name, "c#d.txt");
            Assert.True(c.FileRename());

            Target(c, Spec(_name, "c#d.txt"), FileAttributes.Normal);
            Assert.True(c.FileGetInfo());
            Assert.Equal(5, c.RemoteFileInfo.FileLength);
            // Only the renamed name may remain, in its unescaped form.
            Assert.Equal(new[] { "c#d.txt" }, List(c, Spec(_name)).Select(e => e.FileSpec));

            Target(c, Spec(_name), FileAttributes.Directory);
            // The folder still holds c#d.txt; DirectoryDelete removes it with its contents.
            Assert.True(c.DirectoryDelete());
            Assert.DoesNotContain(List(c, "/"), e => e.FileSpec == _name);
        }

        [Fact]
        public void Checkout_locks_out_other_writers_until_checkin()
        {
            var owner = Open();
            Assert.True(owner.Connect(), owner.ErrorMessage);
            Assert.True(Upload(owner, Spec(_name + ".txt"), "v1"));

            Target(owner, Spec(_name + ".txt"), FileAttributes.Normal);
            Assert.True(owner.FileCheckOut());
            // The lock token is kept in CheckoutInfo.Token in angle-bracket form.
            Assert.StartsWith("<opaquelocktoken:", owner.CheckoutInfo.Token);

            var other = Open();
            Assert.True(other.Connect(), other.ErrorMessage);
            // A second connector cannot write over the locked file.
            Assert.False(Upload(other, Spec(_name + ".txt"), "v2"));
            Target(other, Spec(_name + ".txt"), FileAttributes.Normal);
            Assert.True(other.FileGetInfo());
            // FileGetInfo on the other connector reports the same lock, but its token comes
            // without the angle brackets.
            Assert.Equal(owner.CheckoutInfo.Token.Trim('<', '>'), other.CheckoutInfo.Token);

            // The owner writes through its lock, then checks in; the other writer gets through.
            Assert.True(Upload(owner, Spec(_name + ".txt"), "v3"));
            Target(owner, Spec(_name + ".txt"), FileAttributes.Normal);
            Assert.True(owner.FileCheckIn());
            Target(other, Spec(_name + ".txt"), FileAttributes.Normal);
            Assert.True(other.FileGetInfo());
            // After check-in no lock remains, so the token reads empty and the next upload
            // succeeds.
            Assert.Equal("", other.CheckoutInfo.Token);
            Assert.True(Upload(other, Spec(_name + ".txt"), "v4"));
            Target(other, Spec(_name + ".txt"), FileAttributes.Normal);
            Assert.True(other.FileDelete());
        }

        [Fact]
        public void Plus_sign_in_a_name_is_listed_as_is()
        {
            var c = Open();
            Assert.True(c.Connect(), c.ErrorMessage);
            // '+' can mean a space in form encoding; the listing must return it as a literal plus.
            Assert.True(Upload(c, Spec(_name + "+1.txt"), "x"));
            Assert.Contains(List(c, "/"), e => e.FileSpec == _name + "+1.txt");
            Target(c, Spec(_name + "+1.txt"), FileAttributes.Normal);
            Assert.True(c.FileDelete());
        }

        [Fact]
        public void Refused_logon_and_missing_files_fail()
        {
            Assert.False(Open(password: "wrong").Connect());

            var c = Open();
            Assert.True(c.Connect(), c.ErrorMessage);
            // _name.txt was never created here, so info and delete on it must fail.
            Target(c, Spec(_name), FileAttributes.Normal);
            Assert.False(c.FileGetInfo());
            Assert.False(c.FileDelete());
        }
    }
}
