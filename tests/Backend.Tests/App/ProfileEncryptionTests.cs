/*
 * Saves a site profile with Utility.SaveSiteParams, checks the raw JSON, and loads it back with
 * LoadSiteParams. The stored PassWord must carry a "v1:" prefix and never the plain secret, while
 * other fields such as ServerUrl stay readable. Loading must restore the secret and record the
 * path in FileSpec, and a plain value edited into the file must load unchanged.
 */
using System.IO;
using Newtonsoft.Json.Linq;
using WelvoNor;
using Xunit;

namespace Backend.Tests.App
{
    public class ProfileEncryptionTests
    {
        [Fact]
        public void SecretsAreWrittenEncryptedAndLoadBack()
        {
            // The random folder is never created here, so the save has to write into a folder that
            // does not exist yet; the finally block deletes that whole folder.
            string fileSpec = Path.Combine(Path.GetTempPath(), "profile-" + Path.GetRandomFileName(), "site.json");
            try
            {
                var site = new SiteParams { SiteName = "site", ConnectorName = "FileSystem", ServerUrl = "/srv", PassWord = "s3cret" };
                Assert.True(Utility.SaveSiteParams(site, fileSpec));

                string json = File.ReadAllText(fileSpec);
                var stored = JObject.Parse(json);
                Assert.StartsWith("v1:", (string)stored["PassWord"]);
                Assert.DoesNotContain("s3cret", json);
                Assert.Equal("/srv", (string)stored["ServerUrl"]);

                var loaded = Utility.LoadSiteParams(fileSpec);
                Assert.Equal("s3cret", loaded.PassWord);
                Assert.Equal(fileSpec, loaded.FileSpec);

                // A value written by hand in plain text loads unchanged.
                stored["PassWord"] = "plain";
                File.WriteAllText(fileSpec, stored.ToString());
                Assert.Equal("plain", Utility.LoadSiteParams(fileSpec).PassWord);
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(fileSpec), true);
            }
        }
    }
}
