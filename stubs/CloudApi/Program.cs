// Stand-in for the cloud services the connectors and the cloud components call, none of which
// can be reached here: one Kestrel app on 127.0.0.1 (TLS, port 443 by default) that routes by
// Host header to a sign-in token service (SignIn.cs), the Dropbox v2 API (Dropbox.cs),
// Microsoft Graph drives (Graph.cs), the Box 2.0 API (Box.cs) and the Google Drive v3 API
// (GoogleDrive.cs). Each keeps its files in a folder of the data directory.
// Usage: CloudApi <dataDir> <cert.pem> <key.pem> [port]
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace CloudApi
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: CloudApi <dataDir> <cert.pem> <key.pem> [port]");
                Environment.Exit(2);
            }
            string data = Path.GetFullPath(args[0]);
            Directory.CreateDirectory(data);
            var cert = X509Certificate2.CreateFromPemFile(args[1], args[2]);
            int port = args.Length > 3 ? int.Parse(args[3]) : 443;

            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.WebHost.ConfigureKestrel(k =>
            {
                k.Limits.MaxRequestBodySize = null;
                k.AllowSynchronousIO = true;
                k.Listen(IPAddress.Loopback, port, l => l.UseHttps(cert));
            });
            builder.Services.Configure<Microsoft.AspNetCore.Http.Features.FormOptions>(o => o.MultipartBodyLengthLimit = long.MaxValue);
            var app = builder.Build();
            // One request at a time, so that each sees the store whole, as a real service's snapshot
            // would: no listing meets an item that another request is removing.
            var gate = new System.Threading.SemaphoreSlim(1);
            app.Use(async (ctx, next) => { await gate.WaitAsync(); try { await next(); } finally { gate.Release(); } });
            SignIn.Map(app, data);
            Dropbox.Map(app, Path.Combine(data, "dropbox"));
            Graph.Map(app, Path.Combine(data, "onedrive"));
            Box.Map(app, Path.Combine(data, "box"));
            GoogleDrive.Map(app, Path.Combine(data, "googledrive"));
            app.Run();
        }

        static readonly JsonSerializerOptions relaxed = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        public static async Task<JsonNode> ReadJson(HttpContext ctx)
        {
            string body = await new StreamReader(ctx.Request.Body, Encoding.UTF8).ReadToEndAsync();
            return string.IsNullOrWhiteSpace(body) ? null : JsonNode.Parse(body);
        }

        public static Task Json(HttpContext ctx, int status, JsonNode body)
        {
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json";
            return ctx.Response.WriteAsync(body == null ? "null" : body.ToJsonString(relaxed));
        }

        public static string Str(JsonNode node, string name)
        {
            return node is JsonObject o && o[name] is JsonValue v && v.TryGetValue(out string s) ? s : null;
        }

        public static bool Bool(JsonNode node, string name)
        {
            return node is JsonObject o && o[name] is JsonValue v && v.TryGetValue(out bool b) && b;
        }

        /// <summary>Sends a file's bytes, honouring a "Range: bytes=a-" or "bytes=a-b" request header.</summary>
        public static async Task SendFile(HttpContext ctx, string path)
        {
            long length = new FileInfo(path).Length, from = 0, to = length - 1;
            string range = ctx.Request.Headers.Range.ToString();
            if (range.StartsWith("bytes=") && !range.Contains(','))
            {
                string[] ends = range.Substring(6).Split('-');
                if (ends[0].Length > 0) from = long.Parse(ends[0]);
                if (ends.Length > 1 && ends[1].Length > 0) to = Math.Min(long.Parse(ends[1]), length - 1);
                if (from >= length && length > 0)
                {
                    ctx.Response.StatusCode = 416;
                    ctx.Response.Headers.ContentRange = "bytes */" + length;
                    return;
                }
                ctx.Response.StatusCode = 206;
                ctx.Response.Headers.ContentRange = "bytes " + from + "-" + to + "/" + length;
            }
            ctx.Response.ContentType = "application/octet-stream";
            ctx.Response.ContentLength = Math.Max(0, to - from + 1);
            using var fs = File.OpenRead(path);
            fs.Seek(from, SeekOrigin.Begin);
            var buffer = new byte[81920];
            long left = to - from + 1;
            while (left > 0)
            {
                int n = await fs.ReadAsync(buffer, 0, (int)Math.Min(buffer.Length, left));
                if (n == 0) break;
                await ctx.Response.Body.WriteAsync(buffer, 0, n);
                left -= n;
            }
        }
    }
}
