/*
 * Supplies shared helpers for the cloud JSON tests. Bearer trades a fixed refresh token at a token
 * URL for an access token and returns an Authorization value. Unique builds short random names,
 * and TempFile writes content to a new temp file.
 */
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;

namespace Backend.Tests.CloudJson
{
	/// <summary>Bearer tokens from the cloud stand-in (.ci/setup-cloudapi.sh) and scratch names.</summary>
	internal static class CloudApi
	{
		internal const string RefreshToken = "cloudapi-test-refresh-token";

		internal static string Bearer(string tokenUrl)
		{
			using (HttpClient http = new HttpClient())
			{
				var form = new FormUrlEncodedContent(new Dictionary<string, string> { ["grant_type"] = "refresh_token", ["refresh_token"] = RefreshToken, ["client_id"] = "test" });
				// The calls block on .Result, so each test gets its token synchronously before it
				// builds its client.
				string reply = http.PostAsync(tokenUrl, form).Result.Content.ReadAsStringAsync().Result;
				// The reply must be JSON with an access_token property; otherwise GetProperty
				// throws and the test fails while setting up.
				return "Bearer " + JsonDocument.Parse(reply).RootElement.GetProperty("access_token").GetString();
			}
		}

		/// <summary>
		/// The prefix plus the first 8 hex digits of a fresh Guid, for example "t" followed by 8
		/// characters.
		/// </summary>
		internal static string Unique(string prefix) { return prefix + System.Guid.NewGuid().ToString("N").Substring(0, 8); }

		internal static string TempFile(string content)
		{
			// GetTempFileName creates an empty file, which WriteAllText then replaces with the
			// content.
			string path = Path.GetTempFileName();
			File.WriteAllText(path, content);
			return path;
		}
	}
}
