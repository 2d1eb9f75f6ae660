/*
 * Tests that mount a local folder as a volume through the FileSystem connector and drive it in
 * three ways: by named-pipe commands, by the driver callback table read out of the volume through
 * reflection, and by the cache manager directly. Each test instance builds its own work folder
 * under the temp path, with a server folder holding docs/a.txt ("hello") and docs/b.dat ("x"). The
 * constructor mounts a volume on that folder and Dispose deletes the whole folder. Every test
 * unmounts and calls CleanupMount itself, in a finally block where there is one. The WebDAV test
 * also needs a WebDAV server listening on a local port.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Microsoft.Data.Sqlite;
using Newtonsoft.Json.Linq;
using WelvoNor;
using WelvoNor.CacheSystem;
using Xunit;

namespace Backend.Tests.Mount
{
    public class VolumeMountTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so each instance gets its own folder
        /// and parallel tests don't share files; the server, cache, log and drive folders all live
        /// under it so Dispose removes everything.
        /// </summary>
        readonly string work = Path.Combine(Path.GetTempPath(), "mount-" + Guid.NewGuid().ToString("N"));
        readonly string root;
        readonly SiteParams site;
        readonly Volume volume;

        public VolumeMountTests()
        {
            root = Path.Combine(work, "server");
            Directory.CreateDirectory(Path.Combine(root, "docs"));
            File.WriteAllText(Path.Combine(root, "docs", "a.txt"), "hello");
            File.WriteAllText(Path.Combine(root, "docs", "b.dat"), "x");
            // A fresh site name per instance keeps each test's pipe and volume status entries
            // apart; the drive is a folder path under the work folder, not a letter.
            site = new SiteParams { SiteName = "MountTest" + Guid.NewGuid().ToString("N"), Guid = Guid.NewGuid().ToString(), ConnectorName = "FileSystem", ServerUrl = root, DriveLetter = Path.Combine(work, "drive") };
            site.ValidateSettings();
            // The program's mount start creates the user folders (UserParams.CreateDirectories).
            Directory.CreateDirectory(Utility.GetAppDataFolder());
            // The cache and log folders are under the work folder so that Dispose cleans them up
            // with the rest.
            volume = new Volume(null, new UserParams { CacheFolder = Path.Combine(work, "cache"), LogFolder = Path.Combine(work, "logs") });
            WDAPIResult mounted = volume.Mount(site, site.SiteName, true);
            // The result string becomes the assertion message, so a failed mount shows why it
            // failed.
            Assert.True(mounted.Success, mounted.GetResultString());
        }

        public void Dispose()
        {
            Directory.Delete(work, true);
        }

        /// <summary>
        /// A command that gets no answer fails the test at once, with the answer text as the
        /// message; otherwise the answer is parsed as JSON.
        /// </summary>
        JObject Send(PipeCommand command)
        {
            Assert.True(Utility.SendIPCCommand(site.SiteName, command, out string answer), answer);
            return JObject.Parse(answer);
        }

        [Fact]
        public void PipeCommandsAnswerAndDismountEndsTheVolume()
        {
            try
            {
                // The FileLength of 5 is the byte count of "hello" written by the constructor.
                Assert.Equal(5, (long)Send(new PipeCommand { Command = "fileinfo", FileSpec = "/docs/a.txt" })["CacheInfo"]["FileInfo"]["FileLength"]);
                // Asking about a file the server doesn't have makes the IPC call report failure
                // instead of answering.
                Assert.False(Utility.SendIPCCommand(site.SiteName, new PipeCommand { Command = "fileinfo", FileSpec = "/docs/none.txt" }, out _));
                // No driver handle has been opened yet, so the open file count is 0.
                Assert.Equal(0, (int)Send(new PipeCommand { Command = "openfiles" })["OpenFileCount"]);
                Send(new PipeCommand { Command = "flushcache", FlushFiles = true, FlushFolders = true });

                // A folder marked offline has its files brought into the cache on "refresh".
                var offline = new OfflineFileInfo { FileSpec = "/docs", IsDirectory = true };
                // OfflineFileAdd takes the info by ref; it marks /docs as an offline directory,
                // which "refresh" then acts on.
                Assert.True(volume.GetCacheManager().CacheDatabase.OfflineFileAdd(offline.FileSpec, ref offline));
                Send(new PipeCommand { Command = "offline", Offline = new PipeOfflineCommand { Option = "refresh" } });
                string files = volume.GetCacheManager().CacheFilesFolder;
                // The refresh downloads in the background, so this polls at most 100 times, 100 ms
                // apart (about 10 s). Cache files are matched by their content "hello" because
                // their names in the cache folder are not known here.
                for (int i = 0; i < 100 && !Directory.GetFiles(files).Any(f => File.ReadAllText(f) == "hello"); i++)
                    Thread.Sleep(100);
                Assert.Contains(Directory.GetFiles(files), f => File.ReadAllText(f) == "hello");
            }
            finally
            {
                // The dismount is in finally so the volume ends even when an assertion above has
                // failed.
                Send(new PipeCommand { Command = "dismount", Wait = true });
            }
            volume.WaitForUnMount();
            // After the unmount has finished, CleanupMount is expected to remove the site's row
            // from VolumeStatus, which the query below checks by the site Guid.
            volume.CleanupMount();

            using (var db = new SqliteConnection("Filename=" + Path.Combine(Utility.GetAppDataFolder(), "VolumeStatus.db")))
            {
                db.Open();
                var cmd = db.CreateCommand();
                cmd.CommandText = "SELECT COUNT(*) FROM VolumeStatus WHERE Id=$Id";
                cmd.Parameters.AddWithValue("$Id", site.Guid);
                Assert.Equal(0L, (long)cmd.ExecuteScalar());
            }
            // Once dismounted, the site's pipe no longer answers.
            Assert.False(Utility.SendIPCCommand(site.SiteName, new PipeCommand { Command = "openfiles" }, out _));
        }

        /// <summary>The callback table a volume's FileSystem hands the driver.</summary>
        static WDCB_CALLBACKS Callbacks(Volume mounted)
        {
            // This reads the private fields _fileSystem and _callbacks by name. If either field is
            // renamed, GetField returns null and the next call throws NullReferenceException.
            object fileSystem = typeof(Volume).GetField("_fileSystem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mounted);
            return (WDCB_CALLBACKS)fileSystem.GetType().GetField("_callbacks", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fileSystem);
        }

        /// <summary>
        /// The driver reaches the volume only through the callback table FileSystem hands it.
        /// </summary>
        [Fact]
        public void DriverCallbacksReadWriteAndListThroughTheCache()
        {
            var cb = Callbacks(volume);
            // 520 bytes hold 260 UTF-16 characters, matching MaxFileNameLength; the mask is
            // written as a Unicode string so the enumeration below returns only .txt files.
            IntPtr name = Marshal.AllocHGlobal(520), buf = Marshal.AllocHGlobal(100), mask = Marshal.StringToHGlobalUni("*.txt");
            try
            {
                var fi = new WDCB_FILEINFO { FileName = name, MaxFileNameLength = 260 };
                var hi = new WDCB_HANDLEINFO();
                int count = 0;
                Assert.Equal(0, cb.OnOpenFile(IntPtr.Zero, "/docs/a.txt", 1, 0, 7, ref fi, ref hi));
                Assert.Equal(0, cb.OnReadFile(IntPtr.Zero, ref fi, 0, buf, 100, ref count));
                // On success the read sets count to the bytes read, here 5.
                Assert.Equal("hello", Marshal.PtrToStringAnsi(buf, count));
                // Reading at offset 5, which equals the file length, gives ERROR_HANDLE_EOF rather
                // than a zero-length success.
                Assert.Equal(WindowsError.ERROR_HANDLE_EOF, cb.OnReadFile(IntPtr.Zero, ref fi, 5, buf, 100, ref count));
                Marshal.Copy(Encoding.ASCII.GetBytes("HELLO!"), 0, buf, 6);
                // Writes 6 bytes at offset 0, one byte past the old 5-byte length, so the file
                // grows to "HELLO!".
                Assert.Equal(0, cb.OnWriteFile(IntPtr.Zero, ref fi, ref hi, 0, buf, 6, ref count));
                Assert.Equal(0, cb.OnCloseFile(IntPtr.Zero, ref fi, ref hi));

                var di = new WDCB_FILEINFO { FileName = name, MaxFileNameLength = 260 };
                // The enumeration gets its own name buffer so it doesn't overwrite the directory's
                // FileName.
                var ei = new WDCB_ENUMINFO { FileName = Marshal.AllocHGlobal(520), MaxFileNameLength = 260, Mask = mask };
                Assert.Equal(0, cb.OnOpenFile(IntPtr.Zero, "/docs", 1, 0, 7, ref di, ref hi));
                Assert.Equal(0, cb.OnEnumDirectory(IntPtr.Zero, ref di, ref hi, ref ei));
                Assert.Equal("a.txt", Marshal.PtrToStringUni(ei.FileName));
                // The *.txt mask leaves only a.txt, so the second call succeeds but reports
                // FileFound 0.
                Assert.Equal(0, cb.OnEnumDirectory(IntPtr.Zero, ref di, ref hi, ref ei));
                Assert.Equal(0, ei.FileFound);
                Assert.Equal(0, cb.OnEnumDirectoryClose(IntPtr.Zero, ref di, ref ei));
                Assert.Equal(0, cb.OnCanFileBeDeleted(IntPtr.Zero, ref di, ref hi, ref count));
                // For /docs the callback sets count to 0.
                Assert.Equal(0, count);
                Assert.Equal(0, cb.OnCloseFile(IntPtr.Zero, ref di, ref hi));

                // 0x80 is the Windows FILE_ATTRIBUTE_NORMAL value, so this creates a plain file.
                Assert.Equal(0, cb.OnCreateFile(IntPtr.Zero, "/docs/new.txt", 2, 0x80, 0, ref fi, ref hi));
                Assert.Equal(0, cb.OnWriteFile(IntPtr.Zero, ref fi, ref hi, 0, buf, 6, ref count));
                // Cuts the 6 bytes written above down to 3, so the server copy should read "HEL".
                Assert.Equal(0, cb.OnSetEndOfFile(IntPtr.Zero, ref fi, 3));
                Assert.Equal(0, cb.OnCloseFile(IntPtr.Zero, ref fi, ref hi));
                Assert.Equal(0, cb.OnCreateFile(IntPtr.Zero, "/newdir", 2, WebDriveDll.FILE_ATTRIBUTE_DIRECTORY, 0, ref fi, ref hi));
                Assert.Equal(0, cb.OnCloseFile(IntPtr.Zero, ref fi, ref hi));
                // Changes reach the server after close, so this waits for open handles to finish
                // before checking files under root.
                volume.GetCacheManager().WaitOnOpenFileHandles();
                Assert.Equal("HELLO!", File.ReadAllText(Path.Combine(root, "docs", "a.txt")));
                Assert.Equal("HEL", File.ReadAllText(Path.Combine(root, "docs", "new.txt")));
                Assert.True(Directory.Exists(Path.Combine(root, "newdir")));

                Assert.Equal(0, cb.OnRenameOrMoveFile(IntPtr.Zero, "/docs/new.txt", "/docs/renamed.txt"));
                Assert.Equal(0, cb.OnDeleteFile(IntPtr.Zero, "/docs/renamed.txt"));
                Assert.False(File.Exists(Path.Combine(root, "docs", "renamed.txt")) || File.Exists(Path.Combine(root, "docs", "new.txt")));
                // After the rename and delete, asking for the renamed path returns
                // ERROR_FILE_NOT_FOUND.
                Assert.Equal(WindowsError.ERROR_FILE_NOT_FOUND, cb.OnGetFileInfo(IntPtr.Zero, "/docs/renamed.txt", ref fi));
            }
            finally
            {
                volume.UnMount();
                volume.CleanupMount();
            }
        }

        /// <summary>
        /// An entry that a subscriber writes through the listing's writer is stored with the
        /// listing. A listing that a subscriber vetoes counts as failed, so the folder stays stale.
        /// </summary>
        [Fact]
        public void ListingSubscribersAddEntriesOrVetoIt()
        {
            CacheManager cache = volume.GetCacheManager();
            try
            {
                // Opening the folder gives a cache entry whose listing is used below; it is
                // released by FileClose at the end.
                Assert.True(cache.FileOpen("/docs", out CacheFile folder).Success);
                CacheDirectory listing = folder.GetDirectory();
                // Waits for the listing the open started, so that only the explicit downloads
                // below run with the subscribers attached.
                listing.WaitForDownloadToComplete();
                listing.OnAddFilesToListing += (sender, e) => e.StreamWriter.WriteItem(new WebDriveFileInfo { FileName = "extra.txt" });
                Assert.True(listing.DownloadDirectory(cache.ConnectorManager, folder.CacheInfo));
                Assert.True(listing.FileFind("extra.txt", out _));

                // The first subscriber stays attached; this second one vetoes, so the next
                // download fails.
                listing.OnAddFilesToListing += (sender, e) => e.Cancel = true;
                // Marking the folder stale makes the next download run. Because the vetoed
                // download counts as failed, the folder is still stale afterwards.
                folder.CacheInfo.SetStateFlags(CacheState.Stale);
                Assert.False(listing.DownloadDirectory(cache.ConnectorManager, folder.CacheInfo));
                Assert.True(folder.CacheInfo.IsStale);
                cache.FileClose(folder);
            }
            finally
            {
                volume.UnMount();
                volume.CleanupMount();
            }
        }

        /// <summary>
        /// A read while the server file is missing fails; once it is back, a read on the same open
        /// file downloads it.
        /// </summary>
        [Fact]
        public void ReadAfterAFailedDownloadDownloadsAgain()
        {
            var cb = Callbacks(volume);
            IntPtr name = Marshal.AllocHGlobal(520), buf = Marshal.AllocHGlobal(100);
            string server = Path.Combine(root, "docs", "a.txt");
            try
            {
                var fi = new WDCB_FILEINFO { FileName = name, MaxFileNameLength = 260 };
                var hi = new WDCB_HANDLEINFO();
                int count = 0;
                Assert.Equal(0, cb.OnOpenFile(IntPtr.Zero, "/docs/a.txt", 1, 0, 7, ref fi, ref hi));
                // The file is moved away after the open has succeeded, so only the later read
                // meets the missing server file and returns a nonzero error.
                File.Move(server, server + ".away");
                Assert.NotEqual(0, cb.OnReadFile(IntPtr.Zero, ref fi, 0, buf, 100, ref count));
                File.Move(server + ".away", server);
                // The same fi from the failed read is used, which shows that a failed download
                // doesn't leave the open file unreadable.
                Assert.Equal(0, cb.OnReadFile(IntPtr.Zero, ref fi, 0, buf, 100, ref count));
                Assert.Equal("hello", Marshal.PtrToStringAnsi(buf, count));
                Assert.Equal(0, cb.OnCloseFile(IntPtr.Zero, ref fi, ref hi));
            }
            finally
            {
                volume.UnMount();
                volume.CleanupMount();
            }
        }

        /// <summary>
        /// Shutting the cache down cancels its token, which the change monitor and purge loops watch.
        /// </summary>
        [Fact]
        public void CacheShutdownCancelsItsWork()
        {
            volume.UnMount();
            volume.CleanupMount();
            CacheManager cache = volume.GetCacheManager();
            // Shutdown is called after the volume has already been unmounted and cleaned up;
            // IsCancelled shows that the cache's token was cancelled.
            cache.Shutdown();
            Assert.True(cache.IsCancelled);
        }

        /// <summary>
        /// A rename over a file that is still open leaves the pool keyed by the open target;
        /// closing both must release each entry once.
        /// </summary>
        [Fact]
        public void RenameOverAnOpenFileThenCloseReleasesBoth()
        {
            var cb = Callbacks(volume);
            IntPtr name = Marshal.AllocHGlobal(520);
            try
            {
                var fi = new WDCB_FILEINFO { FileName = name, MaxFileNameLength = 260 };
                var hi = new WDCB_HANDLEINFO();
                // Creates an empty /c.txt and closes it, then waits so that it exists on the
                // server before the rename.
                Assert.Equal(0, cb.OnCreateFile(IntPtr.Zero, "/c.txt", 2, 0x80, 0, ref fi, ref hi));
                Assert.Equal(0, cb.OnCloseFile(IntPtr.Zero, ref fi, ref hi));
                volume.GetCacheManager().WaitOnOpenFileHandles();
                // fi and hi are reused and now stand for the open b.dat, which still holds "x".
                Assert.Equal(0, cb.OnOpenFile(IntPtr.Zero, "/docs/b.dat", 1, 0, 7, ref fi, ref hi));
                // The rename replaces b.dat while it is still open through fi.
                Assert.Equal(0, cb.OnRenameOrMoveFile(IntPtr.Zero, "/c.txt", "/docs/b.dat"));
                Assert.Equal(0, cb.OnCloseFile(IntPtr.Zero, ref fi, ref hi));
                // An open file count of 0 after the single close means the pool entries for both
                // paths were released.
                Assert.Equal(0, (int)Send(new PipeCommand { Command = "openfiles" })["OpenFileCount"]);
                // b.dat now has the empty content of c.txt.
                Assert.Equal("", File.ReadAllText(Path.Combine(root, "docs", "b.dat")));
            }
            finally
            {
                volume.UnMount();
                volume.CleanupMount();
            }
        }

        /// <summary>
        /// On a WebDAV mount whose folder goes away on the server, the upload at close fails; the
        /// change must stay pending (SyncNeeded) in the cache, not be recorded as sent.
        /// </summary>
        [Fact]
        public void FailedUploadAtCloseKeepsTheChangePending()
        {
            // A unique collection on the local WebDAV server keeps runs apart.
            string folder = "http://127.0.0.1:8080/dav/mount-" + Guid.NewGuid().ToString("N") + "/";
            using var http = new HttpClient();
            http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.ASCII.GetBytes("wddav:wddav-pass")));
            // MKCOL creates the collection that the second volume mounts.
            Assert.True(http.Send(new HttpRequestMessage(new HttpMethod("MKCOL"), folder)).IsSuccessStatusCode);
            var dav = new SiteParams { SiteName = "MountDav" + Guid.NewGuid().ToString("N"), Guid = Guid.NewGuid().ToString(), ConnectorName = "WebDAV", ServerUrl = folder, UserName = "wddav", PassWord = "wddav-pass", DriveLetter = Path.Combine(work, "davdrive") };
            dav.ValidateSettings();
            // The WebDAV volume has its own cache and drive folders, but its logs share the first
            // volume's folder.
            var davVolume = new Volume(null, new UserParams { CacheFolder = Path.Combine(work, "davcache"), LogFolder = Path.Combine(work, "logs") });
            Assert.True(davVolume.Mount(dav, dav.SiteName, true).Success);
            var cb = Callbacks(davVolume);
            // "draft" is written as 5 ANSI bytes, the length passed to the write below.
            IntPtr name = Marshal.AllocHGlobal(520), buf = Marshal.StringToHGlobalAnsi("draft");
            try
            {
                var fi = new WDCB_FILEINFO { FileName = name, MaxFileNameLength = 260 };
                var hi = new WDCB_HANDLEINFO();
                int count = 0;
                Assert.Equal(0, cb.OnCreateFile(IntPtr.Zero, "/new.txt", 2, 0x80, 0, ref fi, ref hi));
                Assert.Equal(0, cb.OnWriteFile(IntPtr.Zero, ref fi, ref hi, 0, buf, 5, ref count));
                // The collection is deleted on the server before close, so the upload at close has
                // nowhere to go.
                Assert.True(http.Send(new HttpRequestMessage(HttpMethod.Delete, folder)).IsSuccessStatusCode);
                // Close still returns 0; the failure shows only in the cache database.
                Assert.Equal(0, cb.OnCloseFile(IntPtr.Zero, ref fi, ref hi));
                davVolume.GetCacheManager().WaitOnOpenFileHandles();
                // Pooling=False keeps the pool from holding the database file open after the using
                // block ends, so Dispose can delete the work folder.
                using (var db = new SqliteConnection("Filename=" + Path.Combine(work, "davcache", dav.SiteName, "CacheDatabase.db") + ";Pooling=False"))
                {
                    db.Open();
                    var cmd = db.CreateCommand();
                    cmd.CommandText = "SELECT SynchNeeded FROM Files WHERE FileName='new.txt'";
                    // A SynchNeeded value of 1 means the change is still waiting to be sent.
                    Assert.Equal(1L, (long)cmd.ExecuteScalar());
                }
            }
            finally
            {
                // Both volumes were mounted, so both are unmounted and cleaned up before Dispose
                // deletes their folders.
                davVolume.UnMount();
                davVolume.CleanupMount();
                volume.UnMount();
                volume.CleanupMount();
            }
        }
    }
}
