// Stand-in for the OAuth 2.0 sign-in services' token endpoints (a sign-in service is not
// rebuilt): login.microsoftonline.com/{tenant}/oauth2/v2.0/token and /oauth2/token (the
// OneDrive connector's refresh flow), api.dropbox.com/oauth2/token, api.box.com/oauth2/token and
// www.googleapis.com/oauth2/v4/token. It takes grant_type=refresh_token with a refresh token
// listed in <dataDir>/refresh-tokens.txt (one a line) and issues a bearer access token valid
// for an hour; the other stand-ins accept only tokens issued here.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace CloudApi
{
    public static class SignIn
    {
        static readonly ConcurrentDictionary<string, DateTime> tokens = new ConcurrentDictionary<string, DateTime>();
        static string refreshFile;

        public static void Map(WebApplication app, string data)
        {
            refreshFile = Path.Combine(data, "refresh-tokens.txt");
            app.MapPost("/{tenant}/oauth2/v2.0/token", Token).RequireHost("login.microsoftonline.com");
            app.MapPost("/{tenant}/oauth2/token", Token).RequireHost("login.microsoftonline.com");
            app.MapPost("/oauth2/token", Token).RequireHost("api.dropbox.com", "api.box.com");
            app.MapPost("/oauth2/v4/token", Token).RequireHost("www.googleapis.com");
        }

        static async Task Token(HttpContext ctx)
        {
            if (!ctx.Request.HasFormContentType)
            {
                await Error(ctx, "invalid_request", "The request body must be application/x-www-form-urlencoded.");
                return;
            }
            var form = await ctx.Request.ReadFormAsync();
            string clientId = form["client_id"].ToString();
            string basic = ctx.Request.Headers.Authorization.ToString();
            // Only the client id is taken from a Basic header; its secret and any client_secret
            // field are never checked, whereas the real token endpoints reject a confidential
            // client whose secret is wrong.
            if (clientId.Length == 0 && basic.StartsWith("Basic "))
                clientId = Encoding.UTF8.GetString(Convert.FromBase64String(basic.Substring(6))).Split(':')[0];
            if (clientId.Length == 0)
            {
                await Error(ctx, "invalid_request", "client_id is missing.");
                return;
            }
            // The real endpoints also take grant_type=authorization_code for the first sign-in;
            // here every grant but refresh_token is refused.
            if (form["grant_type"] != "refresh_token")
            {
                await Error(ctx, "unsupported_grant_type", "Only grant_type=refresh_token is supported.");
                return;
            }
            string refresh = form["refresh_token"].ToString();
            var known = File.Exists(refreshFile) ? File.ReadAllLines(refreshFile).Select(l => l.Trim()) : Enumerable.Empty<string>();
            if (refresh.Length == 0 || !known.Contains(refresh))
            {
                await Error(ctx, "invalid_grant", "The refresh token is invalid or has expired.");
                return;
            }
            string access = Store.RandomId("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789", 48);
            tokens[access] = DateTime.UtcNow.AddHours(1);
            ctx.Response.Headers.CacheControl = "no-store";
            await Program.Json(ctx, 200, new JsonObject
            {
                ["token_type"] = "Bearer",
                ["access_token"] = access,
                ["expires_in"] = 3600,
                ["refresh_token"] = refresh,
                ["scope"] = form["scope"].ToString(),
            });
        }

        static Task Error(HttpContext ctx, string code, string description)
        {
            return Program.Json(ctx, 400, new JsonObject { ["error"] = code, ["error_description"] = description });
        }

        /// <summary>True when the request carries "Authorization: Bearer t" with a live token t issued here.</summary>
        public static bool Authorized(HttpContext ctx)
        {
            string h = ctx.Request.Headers.Authorization.ToString();
            return h.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase)
                && tokens.TryGetValue(h.Substring(7).Trim(), out DateTime until) && until > DateTime.UtcNow;
        }
    }
}
