// Stand-in for the Google Drive v3 API (www.googleapis.com, or the host the Google Drive
// component's HostName setting names), with only the calls the component makes for the jobs
// the cloud connectors do: about, files list (q, pageToken, pageSize), file get and download
// (alt=media), create (folder or empty file), update (rename, move by addParents and
// removeParents, times, description), delete, copy, changes with page tokens, and resumable
// uploads (session, chunks, status). Files live under <dataDir>/googledrive, one parent each;
// a name already used in the folder is refused (409), and there is no trash.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace CloudApi
{
    public static class GoogleDrive
    {
        const string Host = "www.googleapis.com", FolderType = "application/vnd.google-apps.folder";
        static Store store;
        static readonly ConcurrentDictionary<string, Session> sessions = new ConcurrentDictionary<string, Session>();

        class Session
        {
            public string FileId, Parent, Name, File;
            public JsonNode Metadata;
            public long Total = -1;
        }

        public static void Map(WebApplication app, string root)
        {
            store = new Store(root, () => "1" + Store.RandomId("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789_-", 32));
            Route(app, "GET", "/drive/v3/about", About);
            Route(app, "GET", "/drive/v3/files", ListFiles);
            Route(app, "POST", "/drive/v3/files", Create);
            Route(app, "GET", "/drive/v3/files/{id}", Get);
            Route(app, "PATCH", "/drive/v3/files/{id}", Update);
            Route(app, "DELETE", "/drive/v3/files/{id}", Delete);
            Route(app, "POST", "/drive/v3/files/{id}/copy", Copy);
            Route(app, "GET", "/drive/v3/changes/startPageToken", StartPageToken);
            Route(app, "GET", "/drive/v3/changes", Changes);
            Route(app, "POST", "/upload/drive/v3/files", StartUpload);
            Route(app, "PATCH", "/upload/drive/v3/files/{id}", StartUpload);
            Route(app, "PUT", "/upload/drive/v3/files", PutUpload);
            Route(app, "PUT", "/upload/drive/v3/files/{id}", PutUpload);
        }

        static void Route(WebApplication app, string method, string pattern, Func<HttpContext, Task> handler)
        {
            app.MapMethods(pattern, new[] { method }, async ctx =>
            {
                // The session URI of a resumable upload is its own authority, as with Google.
                bool sessionPut = method == "PUT" && ctx.Request.Query.ContainsKey("upload_id");
                if (!sessionPut && !SignIn.Authorized(ctx)) { await Error(ctx, 401, "authError", "Invalid Credentials"); return; }
                await handler(ctx);
            }).RequireHost(Host);
        }

        static Task Error(HttpContext ctx, int status, string reason, string message)
        {
            return Program.Json(ctx, status, new JsonObject
            {
                ["error"] = new JsonObject
                {
                    ["code"] = status, ["message"] = message,
                    ["errors"] = new JsonArray(new JsonObject { ["domain"] = "global", ["reason"] = reason, ["message"] = message }),
                },
            });
        }

        static Task NotFound(HttpContext ctx, string id) { return Error(ctx, 404, "notFound", "File not found: " + id + "."); }

        static string PathOf(string id) { return id == "root" ? "" : store.PathOf(id); }

        static string MimeType(string rel)
        {
            return store.IsFolder(rel) ? FolderType : store.Prop(rel, "mimeType") ?? "application/octet-stream";
        }

        static JsonObject FileJson(string rel)
        {
            bool folder = store.IsFolder(rel);
            string name = rel.Length == 0 ? "My Drive" : Store.NameOf(rel);
            // The fields query parameter is never read, so every item comes back with the full set
            // of properties built here. Drive v3 itself returns only kind, id, name and mimeType
            // unless fields asks for more.
            var o = new JsonObject
            {
                ["kind"] = "drive#file",
                ["id"] = store.IdOf(rel),
                ["name"] = name,
                ["mimeType"] = MimeType(rel),
                ["description"] = store.Prop(rel, "description"),
                ["starred"] = false,
                ["trashed"] = false,
                ["explicitlyTrashed"] = false,
                ["parents"] = rel.Length == 0 ? new JsonArray() : new JsonArray(store.IdOf(Store.Parent(rel))),
                ["createdTime"] = Store.Time(store.Created(rel)),
                ["modifiedTime"] = Store.Time(store.Modified(rel)),
                ["viewedByMe"] = true,
                ["owners"] = new JsonArray(new JsonObject
                {
                    ["kind"] = "drive#user", ["displayName"] = "Test User", ["emailAddress"] = "test.user@example.com", ["me"] = true, ["permissionId"] = "01234567890123456789",
                }),
                ["copyRequiresWriterPermission"] = false,
                ["webViewLink"] = "https://drive.google.com/file/d/" + store.IdOf(rel) + "/view",
                ["iconLink"] = "https://drive-thirdparty.googleusercontent.com/16/type/" + MimeType(rel),
            };
            if (o["description"] == null) o.Remove("description");
            if (!folder)
            {
                string ext = Path.GetExtension(name).TrimStart('.');
                o["originalFilename"] = name;
                o["fullFileExtension"] = ext;
                o["fileExtension"] = ext;
                o["size"] = store.Size(rel).ToString();
                using var fs = File.OpenRead(store.Full(rel));
                o["md5Checksum"] = Convert.ToHexString(MD5.HashData(fs)).ToLowerInvariant();
            }
            return o;
        }

        static DateTime? Time(string value)
        {
            return value == null ? null : DateTime.Parse(value, null, System.Globalization.DateTimeStyles.AdjustToUniversal);
        }

        static async Task About(HttpContext ctx)
        {
            string used = store.UsedBytes().ToString();
            // The quota limit here is always 15 GiB, and usage counts every stored byte. Drive
            // reports the account's own limit and usage instead.
            await Program.Json(ctx, 200, new JsonObject
            {
                ["kind"] = "drive#about",
                ["user"] = new JsonObject { ["kind"] = "drive#user", ["displayName"] = "Test User", ["emailAddress"] = "test.user@example.com", ["me"] = true, ["permissionId"] = "01234567890123456789" },
                ["storageQuota"] = new JsonObject { ["limit"] = (15L << 30).ToString(), ["usage"] = used, ["usageInDrive"] = used, ["usageInDriveTrash"] = "0" },
                ["canCreateDrives"] = false,
            });
        }

        static async Task ListFiles(HttpContext ctx)
        {
            Func<string, bool> match;
            try { match = Query.Parse(ctx.Request.Query["q"].ToString()); }
            catch (FormatException e) { await Error(ctx, 400, "invalid", "Invalid Value: " + e.Message); return; }
            int size = int.TryParse(ctx.Request.Query["pageSize"], out int n) && n > 0 ? Math.Min(n, 1000) : 100;
            int skip = int.TryParse(ctx.Request.Query["pageToken"], out int s) ? s : 0;
            var all = store.Descendants("").Where(match).ToList();
            var page = new JsonObject
            {
                ["kind"] = "drive#fileList", ["incompleteSearch"] = false,
                ["files"] = new JsonArray(all.Skip(skip).Take(size).Select(p => (JsonNode)FileJson(p)).ToArray()),
            };
            if (skip + size < all.Count) page["nextPageToken"] = (skip + size).ToString();
            await Program.Json(ctx, 200, page);
        }

        static async Task Get(HttpContext ctx)
        {
            string id = (string)ctx.Request.RouteValues["id"];
            string rel = PathOf(id);
            if (rel == null) { await NotFound(ctx, id); return; }
            if (ctx.Request.Query["alt"] != "media") { await Program.Json(ctx, 200, FileJson(rel)); return; }
            if (store.IsFolder(rel)) { await Error(ctx, 403, "fileNotDownloadable", "Only files with binary content can be downloaded."); return; }
            await Program.SendFile(ctx, store.Full(rel));
        }

        /// <summary>The one folder a new item goes in (parents: zero or one id); null after answering an error.</summary>
        static async Task<string> ParentOf(HttpContext ctx, JsonNode meta)
        {
            var parents = meta?["parents"] as JsonArray;
            if (parents != null && parents.Count > 1) { await Error(ctx, 403, "cannotAddParent", "Increasing the number of parents is not allowed."); return null; }
            string id = parents != null && parents.Count == 1 ? (string)parents[0] : "root";
            string rel = PathOf(id);
            if (rel == null || !store.IsFolder(rel)) { await NotFound(ctx, id); return null; }
            return rel;
        }

        static async Task<bool> NameFree(HttpContext ctx, string parent, string name, string except = null)
        {
            if (string.IsNullOrEmpty(name) || name.Contains('/') || name == "." || name == "..") { await Error(ctx, 400, "invalid", "Invalid Value: name"); return false; }
            string hit = store.Resolve(Store.Join(parent, name));
            if (hit == null || hit == except) return true;
            // Google Drive itself lets several items in one folder share the same name. Here a
            // clash with any item other than the one being renamed gives 409.
            await Error(ctx, 409, "duplicate", "This stand-in keeps one item per name in a folder: '" + name + "' exists.");
            return false;
        }

        /// <summary>Applies the metadata the component writes: mimeType, description, createdTime, modifiedTime.</summary>
        static void ApplyMetadata(string rel, JsonNode meta)
        {
            string mime = Program.Str(meta, "mimeType");
            if (mime != null && !store.IsFolder(rel)) store.SetProp(rel, "mimeType", mime);
            if (meta?["description"] != null) store.SetProp(rel, "description", Program.Str(meta, "description"));
            if (Program.Str(meta, "createdTime") != null) store.SetProp(rel, "created", Program.Str(meta, "createdTime"));
            if (Time(Program.Str(meta, "modifiedTime")) is DateTime t)
            {
                if (store.IsFolder(rel)) Directory.SetLastWriteTimeUtc(store.Full(rel), t); else File.SetLastWriteTimeUtc(store.Full(rel), t);
            }
        }

        static async Task Create(HttpContext ctx)
        {
            var meta = await Program.ReadJson(ctx);
            string parent = await ParentOf(ctx, meta);
            if (parent == null) return;
            string name = Program.Str(meta, "name") ?? "Untitled";
            if (!await NameFree(ctx, parent, name)) return;
            string rel = Store.Join(parent, name);
            if (Program.Str(meta, "mimeType") == FolderType) Directory.CreateDirectory(store.Full(rel));
            else File.WriteAllBytes(store.Full(rel), new byte[0]);
            ApplyMetadata(rel, meta);
            store.Changed(rel);
            await Program.Json(ctx, 200, FileJson(rel));
        }

        /// <summary>Renames, moves (addParents with removeParents naming the current parent) and sets metadata.</summary>
        static async Task Update(HttpContext ctx)
        {
            string id = (string)ctx.Request.RouteValues["id"];
            string rel = PathOf(id);
            if (rel == null) { await NotFound(ctx, id); return; }
            var meta = await Program.ReadJson(ctx);
            // Drive would move the item to the trash and keep it listable with trashed = true.
            // Here that request is refused with 400, and FileJson always reports trashed and
            // starred as false.
            if (Program.Bool(meta, "trashed")) { await Error(ctx, 400, "invalid", "This stand-in keeps no trash; delete the file instead."); return; }
            string add = ctx.Request.Query["addParents"].ToString(), remove = ctx.Request.Query["removeParents"].ToString();
            string parent = rel.Length == 0 ? "" : Store.Parent(rel);
            if (add.Length > 0 || remove.Length > 0)
            {
                var removed = remove.Split(',', StringSplitOptions.RemoveEmptyEntries);
                if (rel.Length == 0 || add.Contains(',') || add.Length == 0 || !removed.Any(r => PathOf(r) == parent))
                {
                    await Error(ctx, 403, "cannotAddParent", "An item must keep exactly one parent."); return;
                }
                parent = PathOf(add);
                if (parent == null || !store.IsFolder(parent)) { await NotFound(ctx, add); return; }
                if ((parent + "/").StartsWith(rel + "/")) { await Error(ctx, 403, "cannotAddParent", "A folder cannot be moved into itself."); return; }
            }
            string name = Program.Str(meta, "name") ?? (rel.Length == 0 ? "" : Store.NameOf(rel));
            if (rel.Length > 0 && (parent != Store.Parent(rel) || name != Store.NameOf(rel)))
            {
                if (!await NameFree(ctx, parent, name, rel)) return;
                store.Move(rel, Store.Join(parent, name));
                rel = Store.Join(parent, name);
            }
            ApplyMetadata(rel, meta);
            store.Changed(rel);
            await Program.Json(ctx, 200, FileJson(rel));
        }

        static async Task Delete(HttpContext ctx)
        {
            string id = (string)ctx.Request.RouteValues["id"];
            string rel = PathOf(id);
            if (rel == null) { await NotFound(ctx, id); return; }
            if (rel.Length == 0) { await Error(ctx, 403, "insufficientFilePermissions", "The root folder cannot be deleted."); return; }
            store.Delete(rel);
            ctx.Response.StatusCode = 204;
        }

        static async Task Copy(HttpContext ctx)
        {
            string id = (string)ctx.Request.RouteValues["id"];
            string rel = PathOf(id);
            if (rel == null) { await NotFound(ctx, id); return; }
            if (store.IsFolder(rel)) { await Error(ctx, 403, "cannotCopyFile", "Folders cannot be copied."); return; }
            var meta = await Program.ReadJson(ctx);
            string parent = meta?["parents"] is JsonArray ? await ParentOf(ctx, meta) : Store.Parent(rel);
            if (parent == null) return;
            string name = Program.Str(meta, "name") ?? "Copy of " + Store.NameOf(rel);
            if (!await NameFree(ctx, parent, name)) return;
            string to = Store.Join(parent, name);
            store.Copy(rel, store, to);
            if (store.Prop(rel, "mimeType") != null) store.SetProp(to, "mimeType", store.Prop(rel, "mimeType"));
            ApplyMetadata(to, meta);
            await Program.Json(ctx, 200, FileJson(to));
        }

        static Task StartPageToken(HttpContext ctx)
        {
            return Program.Json(ctx, 200, new JsonObject { ["kind"] = "drive#startPageToken", ["startPageToken"] = Store.CurrentSeq.ToString() });
        }

        /// <summary>Changes after pageToken, latest per file, pageSize at a time; the last page carries newStartPageToken.</summary>
        static async Task Changes(HttpContext ctx)
        {
            long now = Store.CurrentSeq;
            if (!long.TryParse(ctx.Request.Query["pageToken"], out long since) || since < Store.JournalStart || since > now)
            {
                await Error(ctx, 400, "invalid", "Invalid Value: pageToken"); return;
            }
            int size = int.TryParse(ctx.Request.Query["pageSize"], out int n) && n > 0 ? Math.Min(n, 1000) : 100;
            var all = store.ChangesSince(since, "", true, c => c.Id).Where(c => c.Seq <= now).ToList();
            var changes = new JsonArray();
            foreach (var c in all.Take(size))
            {
                string rel = store.PathOf(c.Id);
                var change = new JsonObject { ["kind"] = "drive#change", ["changeType"] = "file", ["time"] = Store.Time(c.Time), ["removed"] = rel == null, ["fileId"] = c.Id };
                if (rel != null) change["file"] = FileJson(rel);
                changes.Add(change);
            }
            var list = new JsonObject { ["kind"] = "drive#changeList", ["changes"] = changes };
            if (all.Count > size) list["nextPageToken"] = all[size - 1].Seq.ToString();
            else list["newStartPageToken"] = now.ToString();
            await Program.Json(ctx, 200, list);
        }

        /// <summary>uploadType=resumable: checks the target and metadata and answers with the session URI in Location.</summary>
        static async Task StartUpload(HttpContext ctx)
        {
            // Drive also accepts uploadType=media and uploadType=multipart on these paths. Here
            // only resumable sessions are opened, and any other upload type gets 400.
            if (ctx.Request.Query["uploadType"] != "resumable") { await Error(ctx, 400, "invalid", "Only uploadType=resumable is served."); return; }
            var meta = await Program.ReadJson(ctx);
            var s = new Session { Metadata = meta };
            string id = (string)ctx.Request.RouteValues["id"];
            if (id != null)
            {
                string rel = PathOf(id);
                if (rel == null || store.IsFolder(rel)) { await NotFound(ctx, id); return; }
                if (Program.Str(meta, "name") is string newName && !await NameFree(ctx, Store.Parent(rel), newName, rel)) return;
                s.FileId = id;
            }
            else
            {
                s.Parent = await ParentOf(ctx, meta);
                if (s.Parent == null) return;
                s.Name = Program.Str(meta, "name") ?? "Untitled";
                if (!await NameFree(ctx, s.Parent, s.Name)) return;
            }
            if (long.TryParse(ctx.Request.Headers["X-Upload-Content-Length"], out long total)) s.Total = total;
            string type = ctx.Request.Headers["X-Upload-Content-Type"].ToString();
            if (type.Length > 0 && Program.Str(meta, "mimeType") == null)
                (s.Metadata ??= new JsonObject())["mimeType"] = type;
            string sid = Store.RandomId("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789_-", 48);
            s.File = Path.Combine(store.TempDir, "gd-upload-" + sid);
            File.WriteAllBytes(s.File, new byte[0]);
            sessions[sid] = s;
            ctx.Response.Headers.Location = "https://" + ctx.Request.Host + ctx.Request.Path + "?uploadType=resumable&upload_id=" + sid;
            ctx.Response.StatusCode = 200;
        }

        /// <summary>The session URI: a PUT with "Content-Range: bytes a-b/total" adds bytes, "bytes */total" asks the
        /// status; 308 with "Range: bytes=0-n" while incomplete, the file's JSON once complete.</summary>
        static async Task PutUpload(HttpContext ctx)
        {
            string sid = ctx.Request.Query["upload_id"].ToString();
            if (!sessions.TryGetValue(sid, out Session s)) { await Error(ctx, 404, "notFound", "No upload session " + sid + "."); return; }
            long have = new FileInfo(s.File).Length;
            string range = ctx.Request.Headers.ContentRange.ToString();
            var chunk = Regex.Match(range, @"^bytes (\d+)-(\d+)/(\d+|\*)$");
            var status = Regex.Match(range, @"^bytes \*/(\d+|\*)$");
            if (range.Length == 0)
            {
                if (have > 0) { await Error(ctx, 400, "invalid", "Content-Range is required after the first bytes."); return; }
                using (var fs = new FileStream(s.File, FileMode.Append)) await ctx.Request.Body.CopyToAsync(fs);
                s.Total = have = new FileInfo(s.File).Length;
            }
            else if (chunk.Success)
            {
                long from = long.Parse(chunk.Groups[1].Value), to = long.Parse(chunk.Groups[2].Value);
                if (chunk.Groups[3].Value != "*") s.Total = long.Parse(chunk.Groups[3].Value);
                if (from == have && to >= from && (s.Total < 0 || to < s.Total))
                {
                    using (var fs = new FileStream(s.File, FileMode.Append)) await ctx.Request.Body.CopyToAsync(fs);
                    have = new FileInfo(s.File).Length;
                    if (have != to + 1)
                    {
                        using (var fs = new FileStream(s.File, FileMode.Open)) fs.SetLength(from);
                        await Error(ctx, 400, "invalid", "The body length does not match Content-Range."); return;
                    }
                }
            }
            else if (status.Success)
            {
                if (status.Groups[1].Value != "*") s.Total = long.Parse(status.Groups[1].Value);
            }
            else { await Error(ctx, 400, "invalid", "Invalid Content-Range."); return; }

            if (s.Total < 0 || have < s.Total)
            {
                if (have > 0) ctx.Response.Headers.Range = "bytes=0-" + (have - 1);
                ctx.Response.StatusCode = 308;
                return;
            }
            string rel = s.FileId != null ? PathOf(s.FileId) : Store.Join(s.Parent, s.Name);
            if (rel == null || s.FileId == null && !await NameFree(ctx, s.Parent, s.Name)) { if (rel == null) await NotFound(ctx, s.FileId); return; }
            string newName = s.FileId != null ? Program.Str(s.Metadata, "name") : null;
            if (newName != null && newName != Store.NameOf(rel))
            {
                if (!await NameFree(ctx, Store.Parent(rel), newName, rel)) return;
                store.Move(rel, Store.Join(Store.Parent(rel), newName));
                rel = Store.Join(Store.Parent(rel), newName);
            }
            using (var fs = File.OpenRead(s.File))
                store.WriteFile(rel, fs, DateTime.UtcNow);
            ApplyMetadata(rel, s.Metadata);
            sessions.TryRemove(sid, out _);
            File.Delete(s.File);
            await Program.Json(ctx, 200, FileJson(rel));
        }

        /// <summary>The files.list "q" language, for the terms the component and connectors use: 'id' in parents,
        /// name/mimeType with = != contains, trashed/starred = true|false, joined by and, or, not and parentheses.</summary>
        static class Query
        {
            public static Func<string, bool> Parse(string q)
            {
                if (string.IsNullOrWhiteSpace(q)) return rel => true;
                var matches = Regex.Matches(q, @"\s*('(?:[^'\\]|\\.)*'|\(|\)|!=|=|[A-Za-z_]+)\s*");
                if (string.Concat(matches.Select(m => m.Value)) != q) throw new FormatException(q);
                var tokens = matches.Select(m => m.Groups[1].Value).ToList();
                int pos = 0;
                var result = Or(tokens, ref pos);
                if (pos != tokens.Count) throw new FormatException(q);
                return result;
            }

            static Func<string, bool> Or(List<string> t, ref int pos)
            {
                var left = And(t, ref pos);
                while (pos < t.Count && t[pos] == "or") { pos++; var l = left; var r = And(t, ref pos); left = rel => l(rel) || r(rel); }
                return left;
            }

            static Func<string, bool> And(List<string> t, ref int pos)
            {
                var left = Not(t, ref pos);
                while (pos < t.Count && t[pos] == "and") { pos++; var l = left; var r = Not(t, ref pos); left = rel => l(rel) && r(rel); }
                return left;
            }

            static Func<string, bool> Not(List<string> t, ref int pos)
            {
                if (pos < t.Count && t[pos] == "not") { pos++; var inner = Not(t, ref pos); return rel => !inner(rel); }
                if (pos < t.Count && t[pos] == "(")
                {
                    pos++;
                    var inner = Or(t, ref pos);
                    if (pos >= t.Count || t[pos++] != ")") throw new FormatException("missing )");
                    return inner;
                }
                if (pos + 2 >= t.Count) throw new FormatException("incomplete term");
                string a = t[pos], op = t[pos + 1], b = t[pos + 2];
                pos += 3;
                if (op == "in" && b == "parents" && a.StartsWith("'"))
                {
                    string id = Literal(a);
                    return rel => rel.Length > 0 && (PathOf(id) ?? "\0") == Store.Parent(rel);
                }
                string value = b.StartsWith("'") ? Literal(b) : b;
                // Drive's q language also accepts fields such as modifiedTime, fullText and
                // properties. Here any field other than name, mimeType, trashed and starred throws
                // FormatException, which ListFiles answers with 400.
                Func<string, string> field = a switch
                {
                    "name" => rel => Store.NameOf(rel),
                    "mimeType" => rel => MimeType(rel),
                    "trashed" or "starred" => rel => "false",
                    _ => throw new FormatException("unknown field " + a),
                };
                return op switch
                {
                    "=" => rel => field(rel) == value,
                    "!=" => rel => field(rel) != value,
                    "contains" => rel => field(rel).Contains(value, StringComparison.OrdinalIgnoreCase),
                    _ => throw new FormatException("unknown operator " + op),
                };
            }

            static string Literal(string s) { return Regex.Replace(s.Substring(1, s.Length - 2), @"\\(.)", "$1"); }
        }
    }
}
