// Stand-in for the Box 2.0 API (api.box.com/2.0 and upload.box.com/api/2.0), with only the
// calls the Box component makes for the jobs the cloud connectors do: the current user, file
// and folder info, folder items (marker or offset paging), download, create folder, update
// (rename, move, description, tags), delete, copy, and upload (multipart, new version, and
// chunked upload sessions with parts, status, commit and abort). Files live under
// <dataDir>/box; folder "0" is the root. Deleted items are removed at once (no trash).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace CloudApi
{
    public static class Box
    {
        const string Api = "api.box.com", UploadHost = "upload.box.com";
        const long PartSize = 8 * 1024 * 1024;
        static Store store;
        static readonly ConcurrentDictionary<string, Session> sessions = new ConcurrentDictionary<string, Session>();

        class Session
        {
            public string Id, Parent, Name, FileId, File;
            public long Size;
            public DateTime Expires;
            public readonly SortedDictionary<long, JsonObject> Parts = new SortedDictionary<long, JsonObject>();
        }

        public static void Map(WebApplication app, string root)
        {
            store = new Store(root, () => (RandomNumberGenerator.GetInt32(1, 10) + Store.RandomId("0123456789", 11)));
            Route(app, Api, "GET", "/2.0/users/me", Me);
            foreach (string kind in new[] { "files", "folders" })
            {
                Route(app, Api, "GET", "/2.0/" + kind + "/{id}", Info);
                Route(app, Api, "PUT", "/2.0/" + kind + "/{id}", Update);
                Route(app, Api, "DELETE", "/2.0/" + kind + "/{id}", Delete);
                Route(app, Api, "POST", "/2.0/" + kind + "/{id}/copy", Copy);
            }
            Route(app, Api, "GET", "/2.0/folders/{id}/items", Items);
            Route(app, Api, "GET", "/2.0/files/{id}/content", Download);
            Route(app, Api, "POST", "/2.0/folders", CreateFolder);
            Route(app, UploadHost, "POST", "/api/2.0/files/content", Upload);
            Route(app, UploadHost, "POST", "/api/2.0/files/{id}/content", Upload);
            Route(app, UploadHost, "POST", "/api/2.0/files/upload_sessions", CreateSession);
            Route(app, UploadHost, "POST", "/api/2.0/files/{id}/upload_sessions", CreateSession);
            Route(app, UploadHost, "GET", "/api/2.0/files/upload_sessions/{sid}", SessionStatus);
            Route(app, UploadHost, "PUT", "/api/2.0/files/upload_sessions/{sid}", UploadPart);
            Route(app, UploadHost, "DELETE", "/api/2.0/files/upload_sessions/{sid}", AbortSession);
            Route(app, UploadHost, "GET", "/api/2.0/files/upload_sessions/{sid}/parts", ListParts);
            Route(app, UploadHost, "POST", "/api/2.0/files/upload_sessions/{sid}/commit", Commit);
        }

        static void Route(WebApplication app, string host, string method, string pattern, Func<HttpContext, Task> handler)
        {
            app.MapMethods(pattern, new[] { method }, async ctx =>
            {
                if (!SignIn.Authorized(ctx)) { await Error(ctx, 401, "unauthorized", "Unauthorized"); return; }
                await handler(ctx);
            }).RequireHost(host);
        }

        static Task Error(HttpContext ctx, int status, string code, string message, JsonObject context = null)
        {
            var o = new JsonObject { ["type"] = "error", ["status"] = status, ["code"] = code, ["message"] = message };
            if (context != null) o["context_info"] = context;
            return Program.Json(ctx, status, o);
        }

        static Task NotFound(HttpContext ctx) { return Error(ctx, 404, "not_found", "Not Found"); }

        static string Id(string rel) { return rel.Length == 0 ? "0" : store.IdOf(rel); }
        static string PathOf(string id) { return id == "0" ? "" : store.PathOf(id); }

        /// <summary>The item named by the route's {id}, of the route's kind (files or folders); null when absent.</summary>
        static string Addressed(HttpContext ctx)
        {
            string rel = PathOf((string)ctx.Request.RouteValues["id"]);
            if (rel == null) return null;
            bool folderRoute = ctx.Request.Path.Value.Contains("/folders/");
            return store.IsFolder(rel) == folderRoute ? rel : null;
        }

        static string Etag(string rel) { return (store.Modified(rel).Ticks / 10000 % 1000000007).ToString(); }

        static string Sha1(string rel)
        {
            using var fs = File.OpenRead(store.Full(rel));
            return Convert.ToHexString(SHA1.HashData(fs)).ToLowerInvariant();
        }

        static JsonObject User()
        {
            // This one fixed test user fills /users/me and every item's created_by, modified_by
            // and owned_by, whatever token signed in. Box reports the real accounts instead.
            return new JsonObject { ["type"] = "user", ["id"] = "1000001", ["name"] = "Test User", ["login"] = "test.user@example.com" };
        }

        static JsonObject Mini(string rel)
        {
            return new JsonObject { ["type"] = "folder", ["id"] = Id(rel), ["etag"] = Etag(rel), ["name"] = rel.Length == 0 ? "All Files" : Store.NameOf(rel) };
        }

        static JsonObject Item(string rel)
        {
            bool folder = store.IsFolder(rel);
            var path = new JsonArray();
            if (rel.Length > 0)
            {
                string p = Store.Parent(rel);
                var chain = new List<string> { p };
                while (p.Length > 0) chain.Insert(0, p = Store.Parent(p));
                foreach (string c in chain) path.Add(Mini(c));
            }
            string tags = store.Prop(rel, "tags");
            // shared_link, trashed_at and purged_at are always null here. The fields query
            // parameter, which Box uses to choose the returned fields, is ignored, so every call
            // gets this full object.
            var o = new JsonObject
            {
                ["type"] = folder ? "folder" : "file",
                ["id"] = Id(rel),
                ["etag"] = Etag(rel),
                ["sequence_id"] = Etag(rel),
                ["name"] = rel.Length == 0 ? "All Files" : Store.NameOf(rel),
                ["description"] = store.Prop(rel, "description") ?? "",
                ["size"] = folder ? store.Descendants(rel).Sum(p => store.Size(p)) : store.Size(rel),
                ["created_at"] = Store.Time(store.Created(rel)),
                ["modified_at"] = Store.Time(store.Modified(rel)),
                ["content_created_at"] = Store.Time(store.Created(rel)),
                ["content_modified_at"] = Store.Time(store.Modified(rel)),
                ["trashed_at"] = null,
                ["purged_at"] = null,
                ["created_by"] = User(),
                ["modified_by"] = User(),
                ["owned_by"] = User(),
                ["parent"] = rel.Length == 0 ? null : Mini(Store.Parent(rel)),
                ["path_collection"] = new JsonObject { ["total_count"] = path.Count, ["entries"] = path },
                ["item_status"] = "active",
                ["shared_link"] = null,
                ["tags"] = new JsonArray((tags ?? "").Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(t => (JsonNode)t).ToArray()),
            };
            if (!folder)
            {
                string sha1 = Sha1(rel);
                o["sha1"] = sha1;
                o["file_version"] = new JsonObject { ["type"] = "file_version", ["id"] = Etag(rel), ["sha1"] = sha1 };
            }
            return o;
        }

        static async Task Me(HttpContext ctx)
        {
            var me = User();
            me["created_at"] = "2020-01-01T00:00:00Z";
            me["modified_at"] = "2020-01-01T00:00:00Z";
            me["language"] = "en";
            me["timezone"] = "UTC";
            // The quota is fixed at 10 GiB and the largest upload at 5 GiB. No upload here is
            // checked against either value, while Box reports and enforces the account's own
            // limits.
            me["space_amount"] = 10L << 30;
            me["space_used"] = store.UsedBytes();
            me["max_upload_size"] = 5L << 30;
            me["status"] = "active";
            me["job_title"] = "";
            me["phone"] = "";
            me["address"] = "";
            me["my_tags"] = new JsonArray();
            me["enterprise"] = null;
            await Program.Json(ctx, 200, me);
        }

        static async Task Info(HttpContext ctx)
        {
            string rel = Addressed(ctx);
            if (rel == null) await NotFound(ctx); else await Program.Json(ctx, 200, Item(rel));
        }

        /// <summary>Folder items: usemarker=true pages by marker (next_marker), otherwise by offset (total_count).</summary>
        static async Task Items(HttpContext ctx)
        {
            string rel = Addressed(ctx);
            if (rel == null) { await NotFound(ctx); return; }
            var q = ctx.Request.Query;
            int limit = int.TryParse(q["limit"], out int l) && l > 0 ? Math.Min(l, 1000) : 100;
            bool marker = q["usemarker"] == "true";
            int offset = int.TryParse(marker ? q["marker"] : q["offset"], out int o) ? o : 0;
            var all = store.Children(rel).ToList();
            var page = new JsonObject { ["entries"] = new JsonArray(all.Skip(offset).Take(limit).Select(c => (JsonNode)Item(c)).ToArray()), ["limit"] = limit };
            // next_marker here is just the next offset written as a decimal string, while Box
            // hands out opaque markers. The sort and direction parameters Box takes are ignored.
            if (marker) page["next_marker"] = offset + limit < all.Count ? (offset + limit).ToString() : null;
            else { page["total_count"] = all.Count; page["offset"] = offset; }
            await Program.Json(ctx, 200, page);
        }

        static async Task Download(HttpContext ctx)
        {
            string rel = Addressed(ctx);
            if (rel == null) await NotFound(ctx); else await Program.SendFile(ctx, store.Full(rel));
        }

        /// <summary>Answers 409 item_name_in_use when the name is taken in the folder and returns false.</summary>
        static async Task<bool> NameFree(HttpContext ctx, string parent, string name, string except = null)
        {
            string hit = store.Resolve(Store.Join(parent, name));
            if (hit == null || hit == except) return true;
            await Error(ctx, 409, "item_name_in_use", "Item with the same name already exists",
                new JsonObject { ["conflicts"] = new JsonArray(new JsonObject { ["type"] = store.IsFolder(hit) ? "folder" : "file", ["id"] = Id(hit), ["name"] = Store.NameOf(hit) }) });
            return false;
        }

        static bool ValidName(string name) { return !string.IsNullOrEmpty(name) && !name.Contains('/') && name != "." && name != ".."; }

        static async Task<bool> IfMatch(HttpContext ctx, string rel)
        {
            string want = ctx.Request.Headers.IfMatch.ToString().Trim('"');
            if (want.Length == 0 || want == Etag(rel)) return true;
            await Error(ctx, 412, "precondition_failed", "The resource has been modified. Please retrieve the resource again and retry");
            return false;
        }

        static async Task CreateFolder(HttpContext ctx)
        {
            var body = await Program.ReadJson(ctx);
            string name = Program.Str(body, "name");
            string parent = PathOf(Program.Str(body?["parent"], "id") ?? "");
            if (!ValidName(name)) { await Error(ctx, 400, "bad_request", "A valid name is required"); return; }
            if (parent == null || !store.IsFolder(parent)) { await NotFound(ctx); return; }
            if (!await NameFree(ctx, parent, name)) return;
            string rel = Store.Join(parent, name);
            Directory.CreateDirectory(store.Full(rel));
            store.Changed(rel);
            await Program.Json(ctx, 201, Item(rel));
        }

        static async Task Update(HttpContext ctx)
        {
            string rel = Addressed(ctx);
            if (rel == null) { await NotFound(ctx); return; }
            if (!await IfMatch(ctx, rel)) return;
            var body = await Program.ReadJson(ctx);
            string name = Program.Str(body, "name") ?? (rel.Length == 0 ? "" : Store.NameOf(rel));
            string parentId = Program.Str(body?["parent"], "id");
            string parent = parentId == null ? (rel.Length == 0 ? "" : Store.Parent(rel)) : PathOf(parentId);
            if (parent == null || !store.IsFolder(parent)) { await NotFound(ctx); return; }
            if (rel.Length > 0 && (parent != Store.Parent(rel) || name != Store.NameOf(rel)))
            {
                if (!ValidName(name)) { await Error(ctx, 400, "bad_request", "A valid name is required"); return; }
                if ((parent + "/").StartsWith(rel + "/")) { await Error(ctx, 400, "bad_request", "A folder cannot be moved into itself"); return; }
                if (!await NameFree(ctx, parent, name, rel)) return;
                store.Move(rel, Store.Join(parent, name));
                rel = Store.Join(parent, name);
            }
            // Only name, parent, description and tags are applied. Other update fields Box
            // accepts, such as shared_link, are ignored without an error.
            if (body?["description"] != null) store.SetProp(rel, "description", Program.Str(body, "description"));
            if (body?["tags"] is JsonArray tags) store.SetProp(rel, "tags", string.Join("\n", tags.Select(t => (string)t)));
            await Program.Json(ctx, 200, Item(rel));
        }

        static async Task Delete(HttpContext ctx)
        {
            string rel = Addressed(ctx);
            if (rel == null) { await NotFound(ctx); return; }
            if (rel.Length == 0) { await Error(ctx, 403, "access_denied_insufficient_permissions", "The root folder cannot be deleted"); return; }
            if (!await IfMatch(ctx, rel)) return;
            if (store.IsFolder(rel) && store.Children(rel).Any() && ctx.Request.Query["recursive"] != "true")
            {
                await Error(ctx, 400, "folder_not_empty", "Cannot delete - folder not empty"); return;
            }
            store.Delete(rel);
            ctx.Response.StatusCode = 204;
        }

        static async Task Copy(HttpContext ctx)
        {
            string rel = Addressed(ctx);
            if (rel == null || rel.Length == 0) { await NotFound(ctx); return; }
            var body = await Program.ReadJson(ctx);
            string parent = PathOf(Program.Str(body?["parent"], "id") ?? "");
            string name = Program.Str(body, "name") ?? Store.NameOf(rel);
            if (parent == null || !store.IsFolder(parent)) { await NotFound(ctx); return; }
            if (!ValidName(name)) { await Error(ctx, 400, "bad_request", "A valid name is required"); return; }
            if ((parent + "/").StartsWith(rel + "/")) { await Error(ctx, 400, "bad_request", "A folder cannot be copied into itself"); return; }
            if (!await NameFree(ctx, parent, name)) return;
            store.Copy(rel, store, Store.Join(parent, name));
            await Program.Json(ctx, 201, Item(Store.Join(parent, name)));
        }

        static DateTime? Time(string value)
        {
            return value == null ? null : DateTime.Parse(value, null, System.Globalization.DateTimeStyles.AdjustToUniversal);
        }

        static JsonObject Entries(string rel)
        {
            return new JsonObject { ["total_count"] = 1, ["entries"] = new JsonArray(Item(rel)) };
        }

        /// <summary>Multipart upload: an "attributes" JSON field (name, parent.id, content times), then the "file" part.</summary>
        static async Task Upload(HttpContext ctx)
        {
            if (!ctx.Request.HasFormContentType) { await Error(ctx, 400, "bad_request", "A multipart/form-data body is required"); return; }
            var form = await ctx.Request.ReadFormAsync();
            var file = form.Files["file"] ?? form.Files.FirstOrDefault();
            if (file == null) { await Error(ctx, 400, "bad_request", "The file part is missing"); return; }
            JsonNode attributes = form["attributes"].Count > 0 ? JsonNode.Parse(form["attributes"].ToString()) : null;
            string existingId = (string)ctx.Request.RouteValues["id"];
            string rel;
            if (existingId != null)
            {
                rel = PathOf(existingId);
                if (rel == null || store.IsFolder(rel)) { await NotFound(ctx); return; }
                if (!await IfMatch(ctx, rel)) return;
                string newName = Program.Str(attributes, "name");
                if (newName != null && newName != Store.NameOf(rel))
                {
                    if (!ValidName(newName)) { await Error(ctx, 400, "bad_request", "A valid name is required"); return; }
                    if (!await NameFree(ctx, Store.Parent(rel), newName, rel)) return;
                    store.Move(rel, Store.Join(Store.Parent(rel), newName));
                    rel = Store.Join(Store.Parent(rel), newName);
                }
            }
            else
            {
                string name = Program.Str(attributes, "name") ?? file.FileName;
                string parent = PathOf(Program.Str(attributes?["parent"], "id") ?? "");
                if (!ValidName(name)) { await Error(ctx, 400, "bad_request", "A valid name is required"); return; }
                if (parent == null || !store.IsFolder(parent)) { await NotFound(ctx); return; }
                if (!await NameFree(ctx, parent, name)) return;
                rel = Store.Join(parent, name);
                string created = Program.Str(attributes, "content_created_at");
                if (created != null) store.SetProp(rel, "created", created);
            }
            string sha1 = ctx.Request.Headers["Content-MD5"].ToString();
            if (sha1.Length > 0)
            {
                byte[] digest;
                using (var s = file.OpenReadStream()) digest = SHA1.HashData(s);
                // As in Box, the Content-MD5 header carries a SHA-1. Box expects it in hex, but
                // this stub also accepts it in Base64.
                if (!sha1.Equals(Convert.ToHexString(digest), StringComparison.OrdinalIgnoreCase) && sha1 != Convert.ToBase64String(digest))
                {
                    await Error(ctx, 400, "sha1_mismatch", "The SHA1 in Content-MD5 does not match the file"); return;
                }
            }
            // A new version replaces the stored bytes outright and no earlier versions are kept,
            // whereas Box keeps a file's version history.
            using (var s = file.OpenReadStream())
                store.WriteFile(rel, s, Time(Program.Str(attributes, "content_modified_at")) ?? DateTime.UtcNow);
            await Program.Json(ctx, 201, Entries(rel));
        }

        static JsonObject SessionJson(HttpContext ctx, Session s)
        {
            string url = "https://" + UploadHost + "/api/2.0/files/upload_sessions/" + s.Id;
            // log_event is advertised here, but Map gives it no route, so a call to it finds no
            // handler in this class, unlike Box.
            return new JsonObject
            {
                ["type"] = "upload_session",
                ["id"] = s.Id,
                ["session_expires_at"] = Store.Time(s.Expires),
                ["part_size"] = PartSize,
                ["total_parts"] = (s.Size + PartSize - 1) / PartSize,
                ["num_parts_processed"] = s.Parts.Count,
                ["session_endpoints"] = new JsonObject
                {
                    ["upload_part"] = url, ["commit"] = url + "/commit", ["abort"] = url, ["list_parts"] = url + "/parts",
                    ["status"] = url, ["log_event"] = url + "/log",
                },
            };
        }

        /// <summary>Opens a chunked upload for a new file (folder_id, file_name, file_size) or a new version of {id}.</summary>
        static async Task CreateSession(HttpContext ctx)
        {
            var body = await Program.ReadJson(ctx);
            var s = new Session { Id = Store.RandomId("0123456789ABCDEF", 32), Expires = DateTime.UtcNow.AddDays(7) };
            s.Size = body?["file_size"] is JsonValue v && v.TryGetValue(out long size) ? size : -1;
            // Any positive file_size opens a session here. Box refuses chunked uploads of files
            // below its 20 MB minimum.
            if (s.Size <= 0) { await Error(ctx, 400, "bad_request", "file_size must be positive"); return; }
            string existingId = (string)ctx.Request.RouteValues["id"];
            if (existingId != null)
            {
                string rel = PathOf(existingId);
                if (rel == null || store.IsFolder(rel)) { await NotFound(ctx); return; }
                s.FileId = existingId;
            }
            else
            {
                s.Name = Program.Str(body, "file_name");
                s.Parent = PathOf(Program.Str(body, "folder_id") ?? "");
                if (!ValidName(s.Name)) { await Error(ctx, 400, "bad_request", "A valid file_name is required"); return; }
                if (s.Parent == null || !store.IsFolder(s.Parent)) { await NotFound(ctx); return; }
                if (!await NameFree(ctx, s.Parent, s.Name)) return;
            }
            s.File = Path.Combine(store.TempDir, "box-session-" + s.Id);
            File.WriteAllBytes(s.File, new byte[0]);
            sessions[s.Id] = s;
            await Program.Json(ctx, 201, SessionJson(ctx, s));
        }

        static Session Find(HttpContext ctx)
        {
            return sessions.TryGetValue((string)ctx.Request.RouteValues["sid"], out Session s) && s.Expires > DateTime.UtcNow ? s : null;
        }

        static async Task SessionStatus(HttpContext ctx)
        {
            var s = Find(ctx);
            if (s == null) await NotFound(ctx); else await Program.Json(ctx, 200, SessionJson(ctx, s));
        }

        static async Task AbortSession(HttpContext ctx)
        {
            var s = Find(ctx);
            if (s == null) { await NotFound(ctx); return; }
            sessions.TryRemove(s.Id, out _);
            File.Delete(s.File);
            ctx.Response.StatusCode = 204;
        }

        static string Digest(HttpContext ctx)
        {
            string d = ctx.Request.Headers["Digest"].ToString();
            return d.StartsWith("sha=", StringComparison.OrdinalIgnoreCase) ? d.Substring(4) : null;
        }

        /// <summary>One part: "Content-Range: bytes a-b/size" on a part boundary, whole parts except the last, "Digest: sha=base64(SHA-1)".</summary>
        static async Task UploadPart(HttpContext ctx)
        {
            var s = Find(ctx);
            if (s == null) { await NotFound(ctx); return; }
            var m = System.Text.RegularExpressions.Regex.Match(ctx.Request.Headers.ContentRange.ToString(), @"^bytes (\d+)-(\d+)/(\d+)$");
            long from = m.Success ? long.Parse(m.Groups[1].Value) : -1, to = m.Success ? long.Parse(m.Groups[2].Value) : -1;
            if (!m.Success || long.Parse(m.Groups[3].Value) != s.Size || from % PartSize != 0 || to < from || to >= s.Size
                || to - from + 1 != Math.Min(PartSize, s.Size - from))
            {
                await Error(ctx, 416, "range_not_satisfiable", "The Content-Range does not name a whole part of the session"); return;
            }
            var ms = new MemoryStream();
            await ctx.Request.Body.CopyToAsync(ms);
            byte[] data = ms.ToArray();
            byte[] sha = SHA1.HashData(data);
            if (data.Length != to - from + 1 || Digest(ctx) != Convert.ToBase64String(sha))
            {
                await Error(ctx, 412, "precondition_failed", "The part's length or Digest does not match"); return;
            }
            using (var fs = new FileStream(s.File, FileMode.Open))
            {
                fs.Seek(from, SeekOrigin.Begin);
                fs.Write(data, 0, data.Length);
            }
            var part = new JsonObject { ["part_id"] = Convert.ToHexString(sha, 0, 4), ["offset"] = from, ["size"] = data.Length, ["sha1"] = Convert.ToHexString(sha).ToLowerInvariant() };
            lock (s.Parts) s.Parts[from] = part;
            await Program.Json(ctx, 200, new JsonObject { ["part"] = part.DeepClone() });
        }

        static async Task ListParts(HttpContext ctx)
        {
            var s = Find(ctx);
            if (s == null) { await NotFound(ctx); return; }
            var q = ctx.Request.Query;
            int limit = int.TryParse(q["limit"], out int l) && l > 0 ? l : 1000;
            int offset = int.TryParse(q["offset"], out int o) ? o : 0;
            JsonNode[] parts;
            lock (s.Parts) parts = s.Parts.Values.Select(p => p.DeepClone()).ToArray();
            await Program.Json(ctx, 200, new JsonObject
            {
                ["entries"] = new JsonArray(parts.Skip(offset).Take(limit).ToArray()), ["offset"] = offset, ["limit"] = limit, ["total_count"] = parts.Length,
            });
        }

        /// <summary>Commit: the listed parts must be the session's and cover the file; Digest is the whole file's SHA-1.</summary>
        static async Task Commit(HttpContext ctx)
        {
            var s = Find(ctx);
            if (s == null) { await NotFound(ctx); return; }
            var body = await Program.ReadJson(ctx);
            var listed = (body?["parts"] as JsonArray)?.Select(p => Program.Str(p, "part_id")).ToList() ?? new List<string>();
            List<string> have;
            lock (s.Parts) have = s.Parts.Values.Select(p => (string)p["part_id"]).ToList();
            // Commit always finishes within this request. Box may instead answer 202 with
            // Retry-After while parts are still being processed.
            if (s.Parts.Count != (s.Size + PartSize - 1) / PartSize || !listed.SequenceEqual(have))
            {
                await Error(ctx, 400, "bad_request", "The parts do not cover the file"); return;
            }
            byte[] sha;
            using (var fs = File.OpenRead(s.File)) sha = SHA1.HashData(fs);
            if (Digest(ctx) != Convert.ToBase64String(sha)) { await Error(ctx, 412, "precondition_failed", "The Digest does not match the file"); return; }
            string rel;
            if (s.FileId != null)
            {
                rel = PathOf(s.FileId);
                if (rel == null) { await NotFound(ctx); return; }
                if (!await IfMatch(ctx, rel)) return;
            }
            else
            {
                if (!store.IsFolder(s.Parent)) { await NotFound(ctx); return; }
                if (!await NameFree(ctx, s.Parent, s.Name)) return;
                rel = Store.Join(s.Parent, s.Name);
            }
            using (var fs = File.OpenRead(s.File))
                store.WriteFile(rel, fs, Time(Program.Str(body?["attributes"], "content_modified_at")) ?? DateTime.UtcNow);
            sessions.TryRemove(s.Id, out _);
            File.Delete(s.File);
            await Program.Json(ctx, 201, Entries(rel));
        }
    }
}
