using Newtonsoft.Json;
using WelvoNor;
using Xunit;

namespace Backend.Tests.App
{
    public class ProfileEncryptionTests
    {
        [Fact]
        public void SecretsAreWrittenEncryptedAndLoadBack()
        {
            var settings = new JsonSerializerSettings { ContractResolver = new EncryptedStringPropertyResolver() };
            var user = new UserParams { ProxyPassWord = "s3cret", ProxyUserName = "bob" };

            string json = JsonConvert.SerializeObject(user, settings);
            var stored = Newtonsoft.Json.Linq.JObject.Parse(json);
            Assert.StartsWith("v1:", (string)stored["ProxyPassWord"]);
            Assert.DoesNotContain("s3cret", json);
            Assert.Equal("bob", (string)stored["ProxyUserName"]);

            Assert.Equal("s3cret", JsonConvert.DeserializeObject<UserParams>(json, settings).ProxyPassWord);

            // A value written by hand in plain text loads unchanged.
            stored["ProxyPassWord"] = "plain";
            Assert.Equal("plain", JsonConvert.DeserializeObject<UserParams>(stored.ToString(), settings).ProxyPassWord);
        }
    }
}
