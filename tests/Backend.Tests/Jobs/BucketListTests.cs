/*
 * Checks that AmazonS3Commands set up as GoogleStorage lists a bucket made directly with
 * Googlestorage on the local S3 emulator, and reports failure in its JSON when the secret key is
 * wrong.
 */
using nsoftware.ZenleRix;
using WelvoNor;
using Xunit;

namespace Backend.Tests.Jobs
{
    // AmazonS3Commands.GetBucketList for a Google Storage profile against s3rver (.ci/setup-s3rver.sh).
    public class BucketListTests
    {
        [Fact]
        public void GoogleStorageBucketListHoldsTheBuckets()
        {
            // A random eight-character suffix gives each run its own bucket name to search for.
            string bucket = "bl-" + System.Guid.NewGuid().ToString("N").Substring(0, 8);
            var gs = new Googlestorage();
            gs.Config("AccessKey=S3RVER");
            gs.Config("SecretKey=S3RVER");
            gs.Config("URL=http://127.0.0.1:4568");
            gs.UseVirtualHosting = false;
            gs.Bucket = bucket;
            gs.CreateBucket();

            var commands = new AmazonS3Commands { ConnectorType = "GoogleStorage", AccessKey = "S3RVER", SecretKey = "S3RVER", ServerUrl = "http://127.0.0.1:4568" };
            commands.GetBucketList(out string json);
            Assert.Contains("\"" + bucket + "\"", json);

            // A wrong secret shows up as a failure message in the returned JSON; no exception is
            // expected here.
            commands.SecretKey = "wrong";
            commands.GetBucketList(out json);
            Assert.Contains("BucketList failed", json);
        }
    }
}
