/*
 * Checks the Oauth client's token refresh and code challenge. Client builds a device-profile
 * client with a refresh token. The tests trade a valid token for a bearer header, see an unknown
 * token raise the client's exception in both sync and async calls, and read the code challenge
 * from a built authorization URL.
 */
using nsoftware.ZenleRix;
using Xunit;

namespace Backend.Tests.CloudJson
{
	public class OauthTests
	{
		private static Oauth Client(string refreshToken)
		{
			// As ConnectorOneDrive's refresh flow sets it up.
			Oauth oauth = new Oauth();
			oauth.ClientProfile = OauthClientProfiles.cfDevice;
			oauth.ClientId = "test";
			oauth.ServerAuthURL = "https://login.microsoftonline.com/common/oauth2/v2.0/authorize";
			oauth.ServerTokenURL = "https://login.microsoftonline.com/common/oauth2/v2.0/token";
			oauth.RefreshToken = refreshToken;
			return oauth;
		}

		[Fact]
		public void RefreshTokenGivesABearerTokenTheServicesAccept()
		{
			Oauth oauth = Client(CloudApi.RefreshToken);
			string authorization = oauth.GetAuthorization();
			Assert.StartsWith("Bearer ", authorization);
			// The refresh must leave the stored refresh token as it was.
			Assert.Equal(CloudApi.RefreshToken, oauth.RefreshToken);

			Dropbox dropbox = new Dropbox();
			dropbox.Authorization = authorization;
			// A Dropbox call with the same header shows that another service accepts the token;
			// the test passes if nothing throws.
			dropbox.ListResources("");
		}

		[Fact]
		public void UnknownRefreshTokenFailsWithTheServersError()
		{
			Assert.Throws<ZenleRixOauthException>(() => Client("no-such-token").GetAuthorization());
		}

		[Fact]
		public async System.Threading.Tasks.Task UnknownRefreshTokenFaultsTheAsyncCall()
		{
			await Assert.ThrowsAsync<ZenleRixOauthException>(() => Client("no-such-token").GetAuthorizationAsync());
		}

		[Fact]
		public void S256CodeChallengeIsUnpaddedBase64Url()
		{
			Oauth oauth = new Oauth();
			oauth.ClientProfile = OauthClientProfiles.cfWebServer;
			oauth.ClientId = "test";
			oauth.ServerAuthURL = "https://login.microsoftonline.com/common/oauth2/v2.0/authorize";
			oauth.ReturnURL = "http://localhost/done";
			oauth.Config("CodeChallengeMethod=2");
			// The appended & lets the pattern end the value whether or not code_challenge is the
			// last parameter in the URL.
			string url = oauth.GetAuthorizationURL();
			// SHA-256 is 32 bytes: 43 base64url characters, no padding.
			Assert.Matches("[?&]code_challenge=[A-Za-z0-9_-]{43}&", url + "&");
		}
	}
}
