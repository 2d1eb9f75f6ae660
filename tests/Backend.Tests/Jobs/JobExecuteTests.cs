/*
 * Runs real transfer jobs between local folders through JobExecute. Each test gets a new root with
 * src and dst, builds a TransferJob with Job or CopyOfSrc, and Run initializes and runs it,
 * failing the test if Initialize refuses. The last test also writes a mounted entry in the
 * VolumeStatus store, so that a Connection destination leads to a local path.
 */
using System;
using System.IO;
using WelvoNor;
using Xunit;

namespace Backend.Tests.Jobs
{
    [Collection("NLog")]
    public class JobExecuteTests : IDisposable
    {
        /// <summary>
        /// A random name for each instance keeps each test's folders apart; Dispose deletes the
        /// whole tree.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "jobs-" + Path.GetRandomFileName());
        readonly string src, dst;

        public JobExecuteTests()
        {
            src = Path.Combine(root, "src");
            dst = Path.Combine(root, "dst");
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            Directory.CreateDirectory(dst);
            // The status store sits in the app-data folder the installed program has.
            Directory.CreateDirectory(Utility.GetAppDataFolder());
        }

        public void Dispose() { Directory.Delete(root, true); }

        /// <summary>
        /// Each call uses a new JobExecute, so running the same job again starts with a new
        /// executor, and the call returns what Run reports.
        /// </summary>
        static bool Run(TransferJob job)
        {
            var exec = new JobExecute();
            Assert.True(exec.Initialize(job));
            return exec.Run();
        }

        /// <summary>
        /// Both sides are local by default, and the name and Id are new GUIDs, so no two jobs share
        /// either.
        /// </summary>
        static TransferJob Job(JobType type) => new TransferJob
        {
            JobType = type, JobName = "job-" + Guid.NewGuid().ToString("N"), Id = Guid.NewGuid().ToString(),
            Source = new JobConnector { Type = JobConnectorType.Local },
            Destination = new JobConnector { Type = JobConnectorType.Local },
        };

        /// <summary>A copy job of the folder src (a.txt, sub/b.txt) into dst.</summary>
        TransferJob CopyOfSrc(bool includeSubDirectories)
        {
            // The files are rewritten on each call, so their write times are current.
            File.WriteAllText(Path.Combine(src, "a.txt"), "a");
            File.WriteAllText(Path.Combine(src, "sub", "b.txt"), "b");
            var job = Job(JobType.Copy);
            job.DestinationPath = dst;
            // A folder item, so its own name src appears under dst, as the asserts on dst/src
            // show.
            job.SourceFiles.Add(new JobSourceFileItem { FileSpec = src, IsFolder = true, IncludeSubDirectories = includeSubDirectories });
            return job;
        }

        [Fact]
        public void CopyJobCopiesTheSelectedFolderUnderTheDestination()
        {
            var job = CopyOfSrc(includeSubDirectories: true);

            Assert.True(Run(job));
            Assert.Equal("a", File.ReadAllText(Path.Combine(dst, "src", "a.txt")));
            Assert.Equal("b", File.ReadAllText(Path.Combine(dst, "src", "sub", "b.txt")));

            // Copy-if-newer leaves a destination that is not older alone.
            File.WriteAllText(Path.Combine(dst, "src", "a.txt"), "kept");
            // The source is made an hour older than the destination copy just written, so
            // copy-if-newer skips it.
            File.SetLastWriteTime(Path.Combine(src, "a.txt"), DateTime.Now.AddHours(-1));
            job.SourceFiles[0].FileSpec = src;
            Assert.True(Run(job));
            Assert.Equal("kept", File.ReadAllText(Path.Combine(dst, "src", "a.txt")));

            // Copy-if-missing leaves an existing destination alone, even an older one.
            File.SetLastWriteTime(Path.Combine(src, "a.txt"), DateTime.Now.AddHours(1));
            // The source is now an hour newer, yet this mode skips any destination that exists.
            job.TransferMode = JobTransferMode.CopyIfDoesntExist;
            job.SourceFiles[0].FileSpec = src;
            Assert.True(Run(job));
            Assert.Equal("kept", File.ReadAllText(Path.Combine(dst, "src", "a.txt")));
        }

        [Fact]
        public void CopyJobWithoutSubdirectoriesLeavesTheSubfoldersOut()
        {
            var job = CopyOfSrc(includeSubDirectories: false);

            Assert.True(Run(job));
            Assert.Equal("a", File.ReadAllText(Path.Combine(dst, "src", "a.txt")));
            Assert.False(Directory.Exists(Path.Combine(dst, "src", "sub")));
        }

        [Fact]
        public void SyncJobMakesBothFoldersAlike()
        {
            File.WriteAllText(Path.Combine(src, "new.txt"), "source");
            File.WriteAllText(Path.Combine(dst, "new.txt"), "old");
            // The destination copy is older, so the sync takes the source's text, and each side's
            // own files must turn up on the other side.
            File.SetLastWriteTime(Path.Combine(dst, "new.txt"), DateTime.Now.AddHours(-1));
            File.WriteAllText(Path.Combine(src, "sub", "only-src.txt"), "s");
            Directory.CreateDirectory(Path.Combine(dst, "dsub"));
            File.WriteAllText(Path.Combine(dst, "dsub", "only-dst.txt"), "d");
            var job = Job(JobType.Sync);
            job.SourcePath = src;
            job.DestinationPath = dst;

            Assert.True(Run(job));
            Assert.Equal("source", File.ReadAllText(Path.Combine(dst, "new.txt")));
            Assert.Equal("s", File.ReadAllText(Path.Combine(dst, "sub", "only-src.txt")));
            // dsub existed only in dst, so the sync must create it in src.
            Assert.Equal("d", File.ReadAllText(Path.Combine(src, "dsub", "only-dst.txt")));
        }

        [Fact]
        public void ASiteSideThatIsMountedIsReachedThroughItsMountPath()
        {
            // The site's mount (done by another process) stands in the shared status store.
            string siteId = Guid.NewGuid().ToString();
            // A mounted record for a new site id with dst as its mount path, kept in
            // VolumeStatus.db in the app-data folder the constructor made.
            var mounted = new VolumeStatus(Utility.Combine(Utility.GetAppDataFolder(), "VolumeStatus.db", false), siteId, "site", dst);
            mounted.MountStatus = VolumeStatus.MountStatusMounted;
            // The write must succeed, since the job looks for the site's mount in this record.
            Assert.True(mounted.UpdateStatus());
            try
            {
                File.WriteAllText(Path.Combine(src, "a.txt"), "a");
                Directory.CreateDirectory(Path.Combine(dst, "in"));
                var job = Job(JobType.Copy);
                // A Connection destination naming that site. The DestinationPath "in" is taken
                // under the mount path, so the file lands in dst/in.
                job.Destination = new JobConnector { Type = JobConnectorType.Connection, ConnectionId = siteId, ConnectionName = "site" };
                job.DestinationPath = "in";
                job.SourceFiles.Add(new JobSourceFileItem { FileSpec = Path.Combine(src, "a.txt") });

                Assert.True(Run(job));
                Assert.Equal("a", File.ReadAllText(Path.Combine(dst, "in", "a.txt")));
                // The job used the existing mount and did not mount the site for itself.
                Assert.False(job.Destination.MountedForJob);
            }
            finally { mounted.Dismount(); }
        }
    }
}
