/*
 * Runs the Ibmstorage and Googlestorage components against the same local S3-compatible server and
 * keys that S3ServerTests uses, with path-style addressing. The IBM test leaves a multipart upload
 * unfinished and checks that the listing shows only the completed object, then fetches a byte
 * range. The Google test sets keys through Config, round-trips an object, and then breaks the
 * secret to show that signing errors surface as the component's exception.
 */
using System;
using System.Collections.Generic;
using nsoftware.ZenleRix;
using Xunit;

namespace Backend.Tests.Cloud
{
    // Ibmstorage and Googlestorage against s3rver (see S3ServerTests).
    public class IbmGoogleStorageTests
    {
        [Fact]
        public void Ibmstorage_MultipartPartsListingAndRange()
        {
            string bucket = "i" + Guid.NewGuid().ToString("N").Substring(0, 12);
            Ibmstorage ibm = new Ibmstorage();
            ibm.AccessKey = "S3RVER";
            ibm.SecretKey = "S3RVER";
            ibm.Config("URL=" + S3ServerTests.Url);
            ibm.UseVirtualHosting = false;
            ibm.Bucket = bucket;
            ibm.CreateBucket();

            // s3rver cannot list or abort parts (completing an upload lists them): start one and send a part.
            string uploadId = ibm.StartMultipartUpload("big.txt");
            Assert.NotEqual("", uploadId);
            ibm.ObjectData = "part one";
            ibm.UploadPart("big.txt", 1, uploadId);

            ibm.ObjectData = "0123456789";
            ibm.CreateObject("small.txt");
            List<string> names = new List<string>();
            // Each listed object is recorded as name:size, so the expected list also checks the
            // size.
            ibm.OnObjectList += (s, e) => names.Add(e.ObjectName + ":" + e.Size);
            ibm.ListObjects();
            // The multipart upload was never completed, so big.txt is absent; "0123456789" gives
            // size 10.
            Assert.Equal(new[] { "small.txt:10" }, names);
            // "bytes=6-" asks for byte 6 through the end: from "0123456789" that is "6789".
            ibm.Range = "bytes=6-";
            ibm.GetObject("small.txt");
            Assert.Equal("6789", ibm.ObjectData);
        }

        [Fact]
        public void Googlestorage_SignsVersion2AndRoundTrips()
        {
            string bucket = "g" + Guid.NewGuid().ToString("N").Substring(0, 12);
            Googlestorage gs = new Googlestorage();
            // Keys are set through Config strings rather than properties here.
            gs.Config("AccessKey=S3RVER");
            gs.Config("SecretKey=S3RVER");
            gs.Config("URL=" + S3ServerTests.Url);
            gs.UseVirtualHosting = false;
            gs.Bucket = bucket;
            gs.CreateBucket();
            gs.ObjectData = "google data";
            gs.CreateObject("g.txt");
            gs.ListObjects();
            Assert.Equal("g.txt", gs.Objects[0].Name);
            gs.ObjectData = "";
            gs.GetObject("g.txt");
            Assert.Equal("google data", gs.ObjectData);

            // With a wrong secret the request signature no longer matches, and the server's
            // SignatureDoesNotMatch code reaches the exception message.
            gs.Config("SecretKey=wrong");
            ZenleRixGooglestorageException ex = Assert.Throws<ZenleRixGooglestorageException>((Action)(() => gs.DeleteObject("g.txt")));
            Assert.Contains("SignatureDoesNotMatch", ex.Message);
        }
    }
}
