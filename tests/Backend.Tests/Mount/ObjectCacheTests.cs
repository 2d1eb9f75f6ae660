using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using WelvoNor;
using Xunit;

namespace Backend.Tests.Mount
{
    /// <summary>
    /// ObjectCache holds the mount's auto-checkout locks; closing an entry checks its lock in.
    /// </summary>
    public class ObjectCacheTests
    {
        [Fact]
        public void PurgeKeepsAnEntryAddedUnderTheSameKeyWhileTheOldOneCloses()
        {
            using var stop = new CancellationTokenSource();
            var cache = new ObjectCache<string>(stop.Token, new LoggerInstance(new Logger(null)));
            var closed = new List<string>();
            cache.OnObjectRemoved = o =>
            {
                closed.Add(o);
                // The file is opened again while its old lock is being released.
                if (o == "old lock") cache.Add("/a.docx", "new lock");
                return true;
            };
            cache.Add("/a.docx", "old lock");
            cache.Remove("/a.docx");
            cache.FlushCache();

            Assert.True(cache.Lookup("/a.docx", out string held));
            Assert.Equal("new lock", held);
            Assert.Equal(new[] { "old lock" }, closed);
            stop.Cancel();
            cache.Stop();
        }

        /// <summary>
        /// Auto-checkout holds its own lock around a lookup and takes it again in the close
        /// callback; a lookup made while an entry closes must neither get it nor wait for it.
        /// </summary>
        [Fact]
        public void LookupWhileAnEntryClosesNeitherGetsItNorWaits()
        {
            using var stop = new CancellationTokenSource();
            var cache = new ObjectCache<string>(stop.Token, new LoggerInstance(new Logger(null)));
            object checkoutLock = new object();
            var held = new ManualResetEventSlim();
            var closing = new ManualResetEventSlim();
            cache.OnObjectRemoved = o => { closing.Set(); lock (checkoutLock) { } return true; };
            cache.Add("/a.docx", "old lock");
            cache.Remove("/a.docx");

            bool found = true;
            var open = Task.Run(() => { lock (checkoutLock) { held.Set(); closing.Wait(); found = cache.Lookup("/a.docx", out _); } });
            held.Wait();
            var flush = Task.Run(cache.FlushCache);

            Assert.True(open.Wait(5000));
            Assert.False(found);
            Assert.True(flush.Wait(5000));
            stop.Cancel();
            cache.Stop();
        }
    }
}
