// Stand-in for the Dropbox v2 API (api.dropboxapi.com and content.dropboxapi.com), with only
// the calls the Dropbox component makes for the Dropbox connector: account and space usage,
// folder listing with change cursors, metadata, create folder, delete, move, download and
// upload (single request and upload session). Files live under <dataDir>/dropbox.
// Not kept: revisions history, sharing, "limit" paging (every listing comes in one page).
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace CloudApi
{
    public static class Dropbox
    {
        const string Api = "api.dropboxapi.com", Content = "content.dropboxapi.com";
        static Store store;

        public static void Map(WebApplication app, string root)
        {
            store = new Store(root, () => "id:" + Store.RandomId("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789", 22));
            Rpc(app, "/2/users/get_current_account", Account);
            Rpc(app, "/2/users/get_space_usage", SpaceUsage);
            Rpc(app, "/2/files/list_folder", ListFolder);
            Rpc(app, "/2/files/list_folder/continue", ListFolderContinue);
            Rpc(app, "/2/files/list_folder/get_latest_cursor", LatestCursor);
            Rpc(app, "/2/files/get_metadata", GetMetadata);
            Rpc(app, "/2/files/create_folder_v2", CreateFolder);
            Rpc(app, "/2/files/delete_v2", Delete);
            Rpc(app, "/2/files/move_v2", Move);
            ContentCall(app, "/2/files/download", Download);
            ContentCall(app, "/2/files/upload", Upload);
            ContentCall(app, "/2/files/upload_session/start", SessionStart);
            ContentCall(app, "/2/files/upload_session/append_v2", SessionAppend);
            ContentCall(app, "/2/files/upload_session/finish", SessionFinish);
        }

        static void Rpc(WebApplication app, string path, Func<HttpContext, JsonNode, Task> handler)
        {
            app.MapPost(path, async ctx =>
            {
                if (!SignIn.Authorized(ctx)) { await Unauthorized(ctx); return; }
                JsonNode body;
                try { body = await Program.ReadJson(ctx); }
                catch (Exception) { await BadRequest(ctx, "request body: could not decode input as JSON"); return; }
                await handler(ctx, body);
            }).RequireHost(Api);
        }

        /// <summary>Content calls take their arguments as JSON in the Dropbox-API-Arg header or the "arg" query parameter.</summary>
        static void ContentCall(WebApplication app, string path, Func<HttpContext, JsonNode, Task> handler)
        {
            app.MapPost(path, async ctx =>
            {
                if (!SignIn.Authorized(ctx)) { await Unauthorized(ctx); return; }
                string arg = ctx.Request.Headers["Dropbox-API-Arg"].ToString();
                if (arg.Length == 0) arg = ctx.Request.Query["arg"].ToString();
                JsonNode node;
                try { node = arg.Length == 0 ? null : JsonNode.Parse(arg); }
                catch (Exception) { await BadRequest(ctx, "Dropbox-API-Arg: could not decode input as JSON"); return; }
                await handler(ctx, node);
            }).RequireHost(Content);
        }

        static Task Unauthorized(HttpContext ctx)
        {
            return Program.Json(ctx, 401, new JsonObject { ["error_summary"] = "invalid_access_token/", ["error"] = new JsonObject { [".tag"] = "invalid_access_token" } });
        }

        static async Task BadRequest(HttpContext ctx, string message)
        {
            ctx.Response.StatusCode = 400;
            ctx.Response.ContentType = "text/plain; charset=utf-8";
            await ctx.Response.WriteAsync("Error in call to API function: " + message);
        }

        /// <summary>A 409 endpoint error such as "path/not_found": {"error":{".tag":"path","path":{".tag":"not_found"}}}.</summary>
        static Task Conflict(HttpContext ctx, string summary, JsonObject extra = null)
        {
            string[] tags = summary.Split('/');
            JsonObject error = new JsonObject { [".tag"] = tags[tags.Length - 1] };
            if (extra != null)
                foreach (var kv in extra) error[kv.Key] = kv.Value?.DeepClone();
            for (int i = tags.Length - 2; i >= 0; i--)
                error = new JsonObject { [".tag"] = tags[i], [tags[i]] = error };
            return Program.Json(ctx, 409, new JsonObject { ["error_summary"] = summary + "/", ["error"] = error });
        }

        /// <summary>The stored path of an existing item named by "/a/b", "id:x" or "id:x/a"; "" is the root.</summary>
        static string Lookup(string path)
        {
            path ??= "";
            if (path.StartsWith("id:"))
            {
                int slash = path.IndexOf('/');
                string baseRel = store.PathOf(slash < 0 ? path : path.Substring(0, slash));
                if (baseRel == null || slash < 0) return baseRel;
                return store.Resolve(Store.Join(baseRel, path.Substring(slash + 1)));
            }
            return store.Resolve(path);
        }

        /// <summary>The stored path a new item gets; missing parent folders are created as Dropbox does.</summary>
        static string Target(string path)
        {
            path ??= "";
            string parentPart = path.Substring(0, Math.Max(0, path.LastIndexOf('/')));
            string name = path.Substring(path.LastIndexOf('/') + 1);
            string parent = Lookup(parentPart);
            if (parent == null)
            {
                parent = Target(parentPart);
                Directory.CreateDirectory(store.Full(parent));
                store.Changed(parent);
            }
            return Store.Join(parent, store.Resolve(Store.Join(parent, name)) is string hit ? Store.NameOf(hit) : name);
        }

        static string Rev(string rel) { return store.Modified(rel).Ticks.ToString("x") + (store.Size(rel) & 0xffff).ToString("x4"); }

        /// <summary>Dropbox content hash: SHA-256 over the SHA-256 of each 4 MiB block.</summary>
        static string ContentHash(string rel)
        {
            using var fs = File.OpenRead(store.Full(rel));
            using var outer = IncrementalHash.CreateHash(HashAlgorithmName.SHA256);
            var block = new byte[4 * 1024 * 1024];
            int n;
            while ((n = fs.ReadAtLeast(block, block.Length, false)) > 0)
                outer.AppendData(SHA256.HashData(block.AsSpan(0, n)));
            return Convert.ToHexString(outer.GetHashAndReset()).ToLowerInvariant();
        }

        static JsonObject Meta(string rel)
        {
            bool folder = store.IsFolder(rel);
            var o = new JsonObject
            {
                [".tag"] = folder ? "folder" : "file",
                ["name"] = Store.NameOf(rel),
                ["path_lower"] = "/" + rel.ToLowerInvariant(),
                ["path_display"] = "/" + rel,
                ["id"] = store.IdOf(rel),
            };
            if (!folder)
            {
                // Both times are the stored modification time, which an upload sets from its
                // client_modified argument. In Dropbox, server_modified is the time the server
                // took the upload.
                o["client_modified"] = Store.Time(store.Modified(rel));
                o["server_modified"] = Store.Time(store.Modified(rel));
                o["rev"] = Rev(rel);
                o["size"] = store.Size(rel);
                o["is_downloadable"] = true;
                o["content_hash"] = ContentHash(rel);
            }
            return o;
        }

        static JsonObject Deleted(string rel)
        {
            return new JsonObject { [".tag"] = "deleted", ["name"] = Store.NameOf(rel), ["path_lower"] = "/" + rel.ToLowerInvariant(), ["path_display"] = "/" + rel };
        }

        static Task Account(HttpContext ctx, JsonNode body)
        {
            // A fixed basic account is returned whatever token signed in. Dropbox returns the
            // caller's own account.
            return Program.Json(ctx, 200, new JsonObject
            {
                ["account_id"] = "dbid:AAStandInAccount0000000000000000000",
                ["name"] = new JsonObject { ["given_name"] = "Test", ["surname"] = "User", ["familiar_name"] = "Test", ["display_name"] = "Test User", ["abbreviated_name"] = "TU" },
                ["email"] = "test.user@example.com",
                ["email_verified"] = true,
                ["disabled"] = false,
                ["country"] = "US",
                ["locale"] = "en",
                ["is_paired"] = false,
                ["account_type"] = new JsonObject { [".tag"] = "basic" },
                ["root_info"] = new JsonObject { [".tag"] = "user", ["root_namespace_id"] = "1000001", ["home_namespace_id"] = "1000001" },
            });
        }

        static Task SpaceUsage(HttpContext ctx, JsonNode body)
        {
            // The allocation is a fixed 2 GiB that no upload is checked against. Dropbox reports
            // the plan's allocation and refuses uploads that would exceed it.
            return Program.Json(ctx, 200, new JsonObject
            {
                ["used"] = store.UsedBytes(),
                ["allocation"] = new JsonObject { [".tag"] = "individual", ["allocated"] = 2147483648L },
            });
        }

        /// <summary>A cursor names the listed folder, the recursion and the journal position it stands at.</summary>
        static string Cursor(string rel, bool recursive, long seq)
        {
            string json = new JsonObject { ["p"] = rel, ["r"] = recursive, ["s"] = seq }.ToJsonString();
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(json)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        static JsonNode ParseCursor(string cursor)
        {
            try
            {
                string b64 = (cursor ?? "").Replace('-', '+').Replace('_', '/');
                b64 = b64.PadRight(b64.Length + (4 - b64.Length % 4) % 4, '=');
                return JsonNode.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(b64)));
            }
            catch (Exception) { return null; }
        }

        static async Task ListFolder(HttpContext ctx, JsonNode body)
        {
            string rel = Lookup(Program.Str(body, "path"));
            if (rel == null) { await Conflict(ctx, "path/not_found"); return; }
            if (!store.IsFolder(rel)) { await Conflict(ctx, "path/not_folder"); return; }
            bool recursive = Program.Bool(body, "recursive");
            long seq = Store.CurrentSeq;
            var entries = new JsonArray();
            if (recursive && rel.Length > 0) entries.Add(Meta(rel));
            // Only live items are listed: include_deleted and the other listing flags Dropbox
            // takes are ignored here.
            foreach (string p in recursive ? store.Descendants(rel) : store.Children(rel))
                entries.Add(Meta(p));
            await Program.Json(ctx, 200, new JsonObject { ["entries"] = entries, ["cursor"] = Cursor(rel, recursive, seq), ["has_more"] = false });
        }

        static async Task LatestCursor(HttpContext ctx, JsonNode body)
        {
            string rel = Lookup(Program.Str(body, "path"));
            if (rel == null) { await Conflict(ctx, "path/not_found"); return; }
            if (!store.IsFolder(rel)) { await Conflict(ctx, "path/not_folder"); return; }
            await Program.Json(ctx, 200, new JsonObject { ["cursor"] = Cursor(rel, Program.Bool(body, "recursive"), Store.CurrentSeq) });
        }

        /// <summary>Reports what changed below the cursor's folder since the cursor: current metadata, or a "deleted" entry.</summary>
        static async Task ListFolderContinue(HttpContext ctx, JsonNode body)
        {
            JsonNode cursor = ParseCursor(Program.Str(body, "cursor"));
            if (cursor == null) { await BadRequest(ctx, "cursor: invalid"); return; }
            long since = (long)cursor["s"];
            if (since < Store.JournalStart) { await Conflict(ctx, "reset"); return; }
            string scope = (string)cursor["p"];
            bool recursive = (bool)cursor["r"];
            long seq = Store.CurrentSeq;
            var entries = new JsonArray();
            foreach (var c in store.ChangesSince(since, scope, recursive, c => c.Path.ToLowerInvariant()))
            {
                string now = store.Resolve(c.Path);
                entries.Add(now != null && now == c.Path ? Meta(now) : Deleted(c.Path));
            }
            await Program.Json(ctx, 200, new JsonObject { ["entries"] = entries, ["cursor"] = Cursor(scope, recursive, seq), ["has_more"] = false });
        }

        static async Task GetMetadata(HttpContext ctx, JsonNode body)
        {
            string path = Program.Str(body, "path") ?? "";
            if (path.Length == 0 || path == "/") { await BadRequest(ctx, "path: the root folder is unsupported"); return; }
            string rel = Lookup(path);
            if (rel == null) { await Conflict(ctx, "path/not_found"); return; }
            await Program.Json(ctx, 200, Meta(rel));
        }

        static async Task CreateFolder(HttpContext ctx, JsonNode body)
        {
            string rel = Target(Program.Str(body, "path"));
            if (rel.Length == 0) { await BadRequest(ctx, "path: the root folder exists"); return; }
            if (store.Exists(rel))
            {
                if (!Program.Bool(body, "autorename")) { await Conflict(ctx, "path/conflict/folder"); return; }
                rel = Store.Join(Store.Parent(rel), store.FreeName(Store.Parent(rel), Store.NameOf(rel)));
            }
            Directory.CreateDirectory(store.Full(rel));
            store.Changed(rel);
            await Program.Json(ctx, 200, new JsonObject { ["metadata"] = Meta(rel) });
        }

        static async Task Delete(HttpContext ctx, JsonNode body)
        {
            string rel = Lookup(Program.Str(body, "path"));
            if (rel == null || rel.Length == 0) { await Conflict(ctx, "path_lookup/not_found"); return; }
            string parentRev = Program.Str(body, "parent_rev");
            if (parentRev != null && (store.IsFolder(rel) || Rev(rel) != parentRev)) { await Conflict(ctx, "path_lookup/not_found"); return; }
            var meta = Meta(rel);
            store.Delete(rel);
            await Program.Json(ctx, 200, new JsonObject { ["metadata"] = meta });
        }

        static async Task Move(HttpContext ctx, JsonNode body)
        {
            string from = Lookup(Program.Str(body, "from_path"));
            if (from == null || from.Length == 0) { await Conflict(ctx, "from_lookup/not_found"); return; }
            string toPath = Program.Str(body, "to_path") ?? "";
            string to = Target(toPath);
            if (to.Length == 0 || to.StartsWith(from + "/", StringComparison.OrdinalIgnoreCase))
            {
                await Conflict(ctx, "to/cant_move_folder_into_itself"); return;
            }
            string target = Store.Join(Store.Parent(to), Store.NameOf(toPath));
            if (store.Exists(to) && !string.Equals(to, from, StringComparison.OrdinalIgnoreCase))
            {
                if (!Program.Bool(body, "autorename")) { await Conflict(ctx, store.IsFolder(to) ? "to/conflict/folder" : "to/conflict/file"); return; }
                target = Store.Join(Store.Parent(to), store.FreeName(Store.Parent(to), Store.NameOf(to)));
            }
            if (target != from)
                store.Move(from, target);
            await Program.Json(ctx, 200, new JsonObject { ["metadata"] = Meta(target) });
        }

        static async Task Download(HttpContext ctx, JsonNode arg)
        {
            string rel = Lookup(Program.Str(arg, "path"));
            if (rel == null) { await Conflict(ctx, "path/not_found"); return; }
            if (store.IsFolder(rel)) { await Conflict(ctx, "path/not_file"); return; }
            ctx.Response.Headers["Dropbox-API-Result"] = Meta(rel).ToJsonString();
            await Program.SendFile(ctx, store.Full(rel));
        }

        /// <summary>Puts content at commit["path"] by the commit's mode ("add", "overwrite" or {".tag":"update","update":rev}).</summary>
        static async Task Commit(HttpContext ctx, JsonNode commit, Stream content)
        {
            string rel = Target(Program.Str(commit, "path"));
            if (rel.Length == 0) { await Conflict(ctx, "path/malformed_path"); return; }
            JsonNode mode = commit?["mode"];
            // strict_conflict and mute are ignored, so the mode alone decides whether an existing
            // file is replaced.
            string tag = mode is JsonObject m ? Program.Str(m, ".tag") : mode?.GetValue<string>() ?? "add";
            if (store.Exists(rel))
            {
                bool replace = !store.IsFolder(rel) && (tag == "overwrite"
                    || tag == "update" && Program.Str(mode, "update")?.Replace("rev:", "") == Rev(rel));
                if (!replace)
                {
                    if (!Program.Bool(commit, "autorename")) { await Conflict(ctx, store.IsFolder(rel) ? "path/conflict/folder" : "path/conflict/file"); return; }
                    rel = Store.Join(Store.Parent(rel), store.FreeName(Store.Parent(rel), Store.NameOf(rel)));
                }
            }
            else if (tag == "update")
            {
                await Conflict(ctx, "path/conflict/file"); return;
            }
            string modified = Program.Str(commit, "client_modified");
            store.WriteFile(rel, content, modified == null ? DateTime.UtcNow : DateTime.Parse(modified, null, System.Globalization.DateTimeStyles.AdjustToUniversal));
            await Program.Json(ctx, 200, Meta(rel));
        }

        static async Task Upload(HttpContext ctx, JsonNode arg)
        {
            // No size limit is applied to a single upload here. Dropbox caps /upload at 150 MB and
            // requires upload sessions for larger files.
            await Commit(ctx, arg, ctx.Request.Body);
        }

        static string SessionFile(string id) { return Path.Combine(store.TempDir, "session-" + id); }

        static async Task SessionStart(HttpContext ctx, JsonNode arg)
        {
            // Sessions here are plain temp files with no expiry, while Dropbox keeps upload
            // sessions only for a limited time. The close flag is ignored here.
            string id = Store.RandomId("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789", 22);
            using (var fs = File.Create(SessionFile(id)))
                await ctx.Request.Body.CopyToAsync(fs);
            await Program.Json(ctx, 200, new JsonObject { ["session_id"] = id });
        }

        /// <summary>Checks the cursor's session and offset, then appends the request body to the session.</summary>
        static async Task<string> Append(HttpContext ctx, JsonNode arg)
        {
            // The close flag Dropbox uses to end appending is ignored. A session therefore still
            // takes appends and a finish after a request that set it.
            JsonNode cursor = arg?["cursor"];
            string id = Program.Str(cursor, "session_id") ?? "";
            string file = SessionFile(id);
            if (id.Length == 0 || id.Contains('/') || !File.Exists(file)) { await Conflict(ctx, "lookup_failed/not_found"); return null; }
            long length = new FileInfo(file).Length;
            if (cursor["offset"] == null || (long)cursor["offset"] != length)
            {
                await Conflict(ctx, "lookup_failed/incorrect_offset", new JsonObject { ["correct_offset"] = length });
                return null;
            }
            using (var fs = new FileStream(file, FileMode.Append))
                await ctx.Request.Body.CopyToAsync(fs);
            return file;
        }

        static async Task SessionAppend(HttpContext ctx, JsonNode arg)
        {
            if (await Append(ctx, arg) != null)
                await Program.Json(ctx, 200, null);
        }

        static async Task SessionFinish(HttpContext ctx, JsonNode arg)
        {
            string file = await Append(ctx, arg);
            if (file == null) return;
            using (var fs = File.OpenRead(file))
                await Commit(ctx, arg["commit"], fs);
            if (ctx.Response.StatusCode == 200)
                File.Delete(file);
        }
    }
}
