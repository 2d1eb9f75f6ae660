/*
 * Runs the Amazons3 component against a local S3-compatible server. NewS3 builds each client the
 * same way, and each test uses a fresh random bucket name. The tests cover bucket and object round
 * trips with metadata, copy and delimited listing. They also cover file, stream and resumed
 * transfers with progress reporting, and how server errors, handler exceptions and bad keys reach
 * the caller as the component's exception.
 */
using System;
using System.IO;
using System.Text;
using nsoftware.ZenleRix;
using Xunit;

namespace Backend.Tests.Cloud
{
    // Runs the S3 components against s3rver on 127.0.0.1:4568 (.ci/setup-s3rver.sh), keys S3RVER/S3RVER.
    public class S3ServerTests
    {
        internal const string Url = "http://127.0.0.1:4568";

        /// <summary>
        /// UseVirtualHosting = false keeps the bucket in the URL path, since a bare IP and port
        /// cannot carry a bucket as a host name. The bucket is only named, not created.
        /// </summary>
        internal static Amazons3 NewS3(string bucket)
        {
            Amazons3 s3 = new Amazons3();
            s3.AccessKey = "S3RVER";
            s3.SecretKey = "S3RVER";
            s3.Config("URL=" + Url);
            s3.UseVirtualHosting = false;
            s3.Config("KeepAlive=true");
            s3.Config("UserAgent=Backend.Tests");
            s3.Config("LogLevel=2");
            s3.Bucket = bucket;
            return s3;
        }

        [Fact]
        public void Amazons3_BucketAndObjectRoundTrip()
        {
            string bucket = "t" + Guid.NewGuid().ToString("N").Substring(0, 12);
            Amazons3 s3 = NewS3(bucket);
            s3.CreateBucket();
            Assert.True(s3.BucketExists());
            Assert.Equal("", s3.GetBucketLocation()); // us-east-1 has an empty LocationConstraint
            s3.ListBuckets();
            Assert.Contains(s3.Buckets, b => b.Name == bucket);

            s3.ObjectData = "hello s3";
            // The metadata is sent with the next CreateObject call.
            s3.AddMetadata("colour", "blue");
            s3.CreateObject("dir/a.txt");
            s3.ObjectData = "";
            s3.GetObject("dir/a.txt");
            Assert.Equal("hello s3", s3.ObjectData);

            s3.GetObjectInfo("dir/a.txt");
            Assert.Equal(8, s3.Objects[0].Size);
            // EndsWith allows the metadata name to come back with a header prefix in front of
            // "colour".
            Assert.Contains(s3.Metadata, m => m.Name.EndsWith("colour") && m.Value == "blue");

            // ObjectData still holds "hello s3" from the download, so top.txt gets that content.
            s3.CreateObject("top.txt");
            s3.CopyObject("top.txt", bucket, "b.txt");
            // With "/" as delimiter, dir/a.txt is folded into the prefix "dir/" and only top-level
            // objects land in Objects.
            s3.ObjectDelimiter = "/";
            s3.ListObjects();
            Assert.Contains(s3.Objects, o => o.Name == "b.txt");
            string prefixes = "";
            s3.OnPrefixList += (sender, e) => prefixes += e.Prefix;
            // The listing runs again because the prefix handler was attached after the first one.
            s3.ListObjects();
            Assert.Equal("dir/", prefixes);

            s3.DeleteObject("b.txt");
            s3.DeleteObject("top.txt");
            s3.DeleteObject("dir/a.txt");
            // The delimiter is cleared so the listing is flat and would still show dir/a.txt if
            // its delete had failed.
            s3.ObjectDelimiter = "";
            s3.ListObjects();
            Assert.Empty(s3.Objects);
            s3.DeleteBucket();
            Assert.False(s3.BucketExists());
        }

        [Fact]
        public void Amazons3_FilesStreamsAndProgress()
        {
            string bucket = "t" + Guid.NewGuid().ToString("N").Substring(0, 12);
            Amazons3 s3 = NewS3(bucket);
            s3.CreateBucket();
            string dir = Path.Combine(Path.GetTempPath(), bucket);
            Directory.CreateDirectory(dir);
            string src = Path.Combine(dir, "src.bin"), dst = Path.Combine(dir, "dst.bin");
            byte[] data = new byte[300000];
            // A fixed seed gives the same 300000 bytes each run, enough to take more than one
            // buffer.
            new Random(1).NextBytes(data);
            File.WriteAllBytes(src, data);

            long sent = 0;
            // Direction 0 is the upload side; the last value seen must equal the full file length.
            s3.OnProgress += (sender, e) => { if (e.Direction == 0) sent = e.BytesTransferred; };
            s3.LocalFile = src;
            s3.CreateObject("file.bin");
            Assert.Equal(data.Length, sent);

            s3.LocalFile = dst;
            s3.GetObject("file.bin");
            Assert.Equal(data, File.ReadAllBytes(dst));

            // Resume: with StartByte set, only the rest is fetched and appended to the file.
            File.WriteAllBytes(dst, data[..1000]);
            s3.StartByte = 1000;
            s3.GetObject("file.bin");
            Assert.Equal(data, File.ReadAllBytes(dst));
            // StartByte is reset so later downloads start at the beginning again.
            s3.StartByte = 0;

            // LocalFile is cleared so the upload and download go through the streams instead of a
            // file.
            s3.LocalFile = "";
            s3.SetUploadStream(new MemoryStream(Encoding.UTF8.GetBytes("streamed")));
            s3.CreateObject("stream.txt");
            MemoryStream down = new MemoryStream();
            s3.SetDownloadStream(down);
            s3.GetObject("stream.txt");
            Assert.Equal("streamed", Encoding.UTF8.GetString(down.ToArray()));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void Amazons3_ServerErrorsComeThroughTheWrapperException()
        {
            Amazons3 s3 = NewS3("missing-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            // This bucket was never created, so the server's NoSuchBucket code must appear in the
            // exception message.
            ZenleRixAmazons3Exception ex = Assert.Throws<ZenleRixAmazons3Exception>(() => s3.GetObject("nothing.txt"));
            Assert.Contains("NoSuchBucket", ex.Message);

            // An exception in an event handler stops the transfer and reaches the caller.
            Amazons3 s3b = NewS3("errbucket" + Guid.NewGuid().ToString("N").Substring(0, 8));
            s3b.CreateBucket();
            // Throwing from OnTransfer during the upload must end CreateObject with the
            // component's exception, keeping the handler's message.
            s3b.OnTransfer += (sender, e) => { throw new InvalidOperationException("stop here"); };
            s3b.ObjectData = "data";
            ex = Assert.Throws<ZenleRixAmazons3Exception>(() => s3b.CreateObject("x.txt"));
            Assert.Contains("stop here", ex.Message);

            Amazons3 wrongKey = NewS3("any");
            // An unknown access key is refused with InvalidAccessKeyId before the bucket is
            // created.
            wrongKey.AccessKey = "NOBODY";
            ex = Assert.Throws<ZenleRixAmazons3Exception>(() => wrongKey.CreateBucket());
            Assert.Contains("InvalidAccessKeyId", ex.Message);
        }
    }
}
