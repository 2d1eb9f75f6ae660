// Stand-in for the Microsoft Graph drive endpoints (graph.microsoft.com/v1.0) that the
// OneDrive component and the OneDrive / OneDrive for Business / SharePoint Online connector
// use: drives (me/drive, drives/{id}, sites/{id}/drive and their lists), the root site, its
// (empty) subsites and its document libraries, sharedWithMe (empty: there is one user), items
// by id or by path (root:/a/b:), children, content download and simple upload, upload
// sessions, create folder, delete, PATCH (rename, move, file system times), copy with a
// monitor URL, delta with tokens, checkout/checkin, search by name and sharing links. Each drive is a folder under
// <dataDir>/onedrive: "personal" is the user's OneDrive, the others are the root site's
// document libraries. Upload-session and copy-monitor URLs take no bearer token, as in Graph.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace CloudApi
{
    public static class Graph
    {
        const string Host = "graph.microsoft.com", Base = "https://graph.microsoft.com/v1.0/";
        const string Personal = "personal";
        const string SiteId = "sharepoint.local,5f1e2d3c-0000-4000-8000-000000000001,5f1e2d3c-0000-4000-8000-000000000002";
        static readonly Dictionary<string, Store> drives = new Dictionary<string, Store>();
        static readonly ConcurrentDictionary<string, UploadSession> uploads = new ConcurrentDictionary<string, UploadSession>();
        static readonly ConcurrentDictionary<string, string> copies = new ConcurrentDictionary<string, string>();

        class UploadSession
        {
            public Store Drive;
            public string Parent, Name, Conflict, Created, Modified;
            public DateTime Expires;
            public string File;
        }

        public static void Map(WebApplication app, string root)
        {
            Directory.CreateDirectory(Path.Combine(root, Personal));
            if (!Directory.EnumerateDirectories(root).Any(d => Path.GetFileName(d) != Personal && !d.EndsWith(".tmp")))
                Directory.CreateDirectory(Path.Combine(root, "Documents"));
            foreach (string dir in Directory.EnumerateDirectories(root).Where(d => !d.EndsWith(".tmp")))
                drives[Path.GetFileName(dir)] = new Store(dir, () => "01" + Store.RandomId("ABCDEFGHIJKLMNOPQRSTUVWXYZ234567", 32));
            app.Map("/v1.0/{**rest}", Handle).RequireHost(Host);
            app.Map("/upload/{id}", Upload).RequireHost(Host);
            app.MapGet("/monitor/{id}", Monitor).RequireHost(Host);
        }

        static Task Error(HttpContext ctx, int status, string code, string message)
        {
            return Program.Json(ctx, status, new JsonObject { ["error"] = new JsonObject { ["code"] = code, ["message"] = message } });
        }

        static Task NotFound(HttpContext ctx) { return Error(ctx, 404, "itemNotFound", "The resource could not be found."); }

        /// <summary>The root site answers to "root", its full id, and its id less the host name (as the connector sends it).</summary>
        static bool IsSite(string id) { return id == "root" || id == SiteId || id == SiteId.Substring(SiteId.IndexOf(',') + 1); }

        static IEnumerable<string> Libraries() { return drives.Keys.Where(k => k != Personal).OrderBy(k => k); }

        static JsonObject Drive(string id)
        {
            var store = drives[id];
            // The quota total is fixed at 5 GiB, with deleted always 0 and state always "normal"
            // whatever the used bytes are. Microsoft Graph reports the account's actual quota, and
            // its state changes to values such as "nearing", "critical" or "exceeded" as the drive
            // fills.
            long used = store.UsedBytes(), total = 5L << 30;
            return new JsonObject
            {
                ["id"] = id,
                ["driveType"] = id == Personal ? "personal" : "documentLibrary",
                ["name"] = id == Personal ? "OneDrive" : id,
                ["webUrl"] = "https://sharepoint.local/" + Uri.EscapeDataString(id),
                ["owner"] = new JsonObject { ["user"] = new JsonObject { ["id"] = "5f1e2d3c-0000-4000-8000-00000000a001", ["displayName"] = "Test User" } },
                ["quota"] = new JsonObject { ["total"] = total, ["used"] = used, ["remaining"] = total - used, ["deleted"] = 0, ["state"] = "normal" },
            };
        }

        static JsonObject Site()
        {
            return new JsonObject
            {
                ["id"] = SiteId, ["name"] = "root", ["displayName"] = "Team Site", ["webUrl"] = "https://sharepoint.local",
                ["root"] = new JsonObject(), ["siteCollection"] = new JsonObject { ["hostname"] = "sharepoint.local" },
            };
        }

        static JsonObject List(IEnumerable<JsonNode> items) { return new JsonObject { ["value"] = new JsonArray(items.ToArray()) }; }

        static JsonObject Item(string driveId, string rel)
        {
            var store = drives[driveId];
            bool folder = store.IsFolder(rel);
            string modified = Store.Time(store.Modified(rel)), created = Store.Time(store.Created(rel));
            string id = store.IdOf(rel);
            var parent = new JsonObject { ["driveId"] = driveId, ["driveType"] = driveId == Personal ? "personal" : "documentLibrary" };
            if (rel.Length > 0)
            {
                parent["id"] = store.IdOf(Store.Parent(rel));
                parent["path"] = "/drives/" + driveId + "/root:" + (Store.Parent(rel).Length > 0 ? "/" + Store.Parent(rel) : "");
            }
            var o = new JsonObject
            {
                ["id"] = id,
                ["name"] = rel.Length == 0 ? "root" : Store.NameOf(rel),
                ["eTag"] = "\"{" + id + "}," + store.Modified(rel).Ticks % 1000000 + "\"",
                ["size"] = folder ? store.Descendants(rel).Sum(p => store.Size(p)) : store.Size(rel),
                ["createdDateTime"] = created,
                ["lastModifiedDateTime"] = modified,
                ["webUrl"] = "https://sharepoint.local/" + Uri.EscapeDataString(driveId) + "/" + rel,
                ["parentReference"] = parent,
                ["fileSystemInfo"] = new JsonObject { ["createdDateTime"] = created, ["lastModifiedDateTime"] = modified },
            };
            if (folder) o["folder"] = new JsonObject { ["childCount"] = store.Children(rel).Count() };
            else o["file"] = new JsonObject { ["mimeType"] = "application/octet-stream" };
            if (rel.Length == 0) o["root"] = new JsonObject();
            if (store.Prop(rel, "checkedOut") != null) o["publication"] = new JsonObject { ["level"] = "checkout" };
            return o;
        }

        static JsonObject DeletedItem(string driveId, Change c)
        {
            return new JsonObject
            {
                ["id"] = c.Id, ["name"] = c.Name, ["deleted"] = new JsonObject { ["state"] = "deleted" },
                ["lastModifiedDateTime"] = Store.Time(c.Time),
                ["parentReference"] = new JsonObject { ["driveId"] = driveId, ["id"] = c.ParentId },
            };
        }

        static async Task Handle(HttpContext ctx)
        {
            if (!SignIn.Authorized(ctx)) { await Error(ctx, 401, "InvalidAuthenticationToken", "Access token is empty or invalid."); return; }
            string p = ((string)ctx.Request.RouteValues["rest"] ?? "").TrimEnd('/');
            string method = ctx.Request.Method;
            string[] seg = p.Split('/');
            if (method == "GET")
            {
                if (p == "me/drives" || p == "drives") { await Program.Json(ctx, 200, List(new JsonNode[] { Drive(Personal) })); return; }
                if (p == "me/drive/sharedWithMe") { await Program.Json(ctx, 200, List(new JsonNode[0])); return; }
                if (p == "sites") { await Program.Json(ctx, 200, List(new JsonNode[] { Site() })); return; }
                if (seg[0] == "sites" && seg.Length >= 2 && IsSite(seg[1]))
                {
                    if (seg.Length == 2) { await Program.Json(ctx, 200, Site()); return; }
                    if (seg.Length == 3 && seg[2] == "sites") { await Program.Json(ctx, 200, List(new JsonNode[0])); return; }
                    if (seg.Length == 3 && seg[2] == "drives") { await Program.Json(ctx, 200, List(Libraries().Select(d => (JsonNode)Drive(d)))); return; }
                }
            }
            // The drive: me/drive, drives/{id} or sites/{site}/drive, then the rest of the path.
            string driveId, prefix;
            if (p.StartsWith("me/drive")) { driveId = Personal; prefix = "me/drive"; }
            else if (seg[0] == "drives" && seg.Length >= 2) { driveId = seg[1]; prefix = "drives/" + seg[1]; }
            else if (seg[0] == "sites" && seg.Length >= 3 && IsSite(seg[1]) && seg[2] == "drive") { driveId = Libraries().FirstOrDefault(); prefix = string.Join("/", seg, 0, 3); }
            else { await Error(ctx, 400, "invalidRequest", "Unsupported request: " + method + " " + p); return; }
            if (driveId == null || !drives.ContainsKey(driveId)) { await NotFound(ctx); return; }
            string r = p.Substring(prefix.Length).TrimStart('/');
            if (r.Length == 0 && method == "GET") { await Program.Json(ctx, 200, Drive(driveId)); return; }

            // The item: root or items/{id}, optionally followed by ":/relative/path:", then an action.
            var store = drives[driveId];
            string baseRel, rest;
            if (r.StartsWith("root")) { baseRel = ""; rest = r.Substring(4); }
            else if (r.StartsWith("items/"))
            {
                int end = r.IndexOfAny(new[] { '/', ':' }, 6);
                string id = end < 0 ? r.Substring(6) : r.Substring(6, end - 6);
                baseRel = id == "root" ? "" : store.PathOf(id);
                rest = end < 0 ? "" : r.Substring(end);
                if (baseRel == null) { await NotFound(ctx); return; }
            }
            else { await Error(ctx, 400, "invalidRequest", "Unsupported request: " + method + " " + p); return; }
            string sub = "";
            if (rest.StartsWith(":"))
            {
                int close = rest.IndexOf(':', 1);
                sub = (close < 0 ? rest.Substring(1) : rest.Substring(1, close - 1)).Trim('/');
                rest = close < 0 ? "" : rest.Substring(close + 1);
            }
            string action = rest.TrimStart('/');
            string full = Store.Join(baseRel, sub).Trim('/');
            string rel = store.Resolve(full);
            string parentRel = full.Length == 0 ? null : store.Resolve(Store.Parent(full));
            string name = full.Length == 0 ? null : Store.NameOf(full);

            switch (method + " " + action)
            {
                case "GET ":
                    if (rel == null) await NotFound(ctx); else await Program.Json(ctx, 200, Item(driveId, rel));
                    return;
                case "GET children":
                    if (rel == null || !store.IsFolder(rel)) { await NotFound(ctx); return; }
                    await Children(ctx, driveId, rel);
                    return;
                case "GET content":
                    if (rel == null || store.IsFolder(rel)) { await NotFound(ctx); return; }
                    await Program.SendFile(ctx, store.Full(rel));
                    return;
                case "PUT content":
                    await PutContent(ctx, driveId, rel, parentRel, name);
                    return;
                case "POST children":
                    if (rel == null || !store.IsFolder(rel)) { await NotFound(ctx); return; }
                    await CreateFolder(ctx, driveId, rel);
                    return;
                case "POST createUploadSession":
                    await CreateUploadSession(ctx, driveId, rel, parentRel, name);
                    return;
                case "PATCH ":
                    if (rel == null) { await NotFound(ctx); return; }
                    await Update(ctx, driveId, rel);
                    return;
                case "DELETE ":
                    if (rel == null) { await NotFound(ctx); return; }
                    if (rel.Length == 0) { await Error(ctx, 403, "accessDenied", "The root cannot be deleted."); return; }
                    store.Delete(rel);
                    ctx.Response.StatusCode = 204;
                    return;
                case "POST copy":
                    if (rel == null) { await NotFound(ctx); return; }
                    await Copy(ctx, driveId, rel);
                    return;
                case "GET delta":
                    // Delta is answered only for the drive root, on every drive. Microsoft Graph
                    // also serves delta on other folders of a personal OneDrive, and limits it to
                    // the root only on OneDrive for Business and SharePoint.
                    if (rel != "") { await Error(ctx, 400, "invalidRequest", "delta is served for the drive root."); return; }
                    await Delta(ctx, driveId, prefix);
                    return;
                case "POST createLink":
                    if (rel == null || rel.Length == 0) { await NotFound(ctx); return; }
                    string type = Program.Str(await Program.ReadJson(ctx), "type") ?? "view";
                    string link = store.Prop(rel, "link-" + type) ?? "https://sharepoint.local/:s:/" + Store.RandomId("abcdefghijklmnopqrstuvwxyz0123456789", 22);
                    store.SetProp(rel, "link-" + type, link);
                    // The link request's scope and other options are ignored, and the answer is
                    // always 200 with only type and webUrl, reusing any earlier link of that type.
                    // Microsoft Graph honours the scope, answers 201 when it creates a new link,
                    // and returns a full permission that includes an id and roles.
                    await Program.Json(ctx, 200, new JsonObject { ["link"] = new JsonObject { ["type"] = type, ["webUrl"] = link } });
                    return;
                case "POST checkout":
                case "POST checkin":
                    if (rel == null || store.IsFolder(rel)) { await NotFound(ctx); return; }
                    if (action == "checkout" && store.Prop(rel, "checkedOut") != null) { await Error(ctx, 409, "resourceLocked", "The file is checked out."); return; }
                    // Any check-in comment in the request body is ignored here. Microsoft Graph
                    // records it with the new version.
                    store.SetProp(rel, "checkedOut", action == "checkout" ? "true" : null);
                    ctx.Response.StatusCode = 204;
                    return;
            }
            if (method == "GET" && action.StartsWith("search(q='") && action.EndsWith("')") && rel == "")
            {
                string q = Uri.UnescapeDataString(action.Substring(10, action.Length - 12)).Replace("''", "'");
                // Only a case-insensitive substring match on item names is used. Microsoft Graph
                // search also matches metadata and file content.
                await Program.Json(ctx, 200, List(store.Descendants("").Where(d => Store.NameOf(d).Contains(q, StringComparison.OrdinalIgnoreCase)).Select(d => (JsonNode)Item(driveId, d))));
                return;
            }
            await Error(ctx, 400, "invalidRequest", "Unsupported request: " + method + " " + p);
        }

        /// <summary>A page of children: $top items (default 200) from $skiptoken, with @odata.nextLink while more remain.</summary>
        static async Task Children(HttpContext ctx, string driveId, string rel)
        {
            var all = drives[driveId].Children(rel).ToList();
            int top = int.TryParse(ctx.Request.Query["$top"], out int t) && t > 0 ? t : 200;
            int skip = int.TryParse(ctx.Request.Query["$skiptoken"], out int s) ? s : 0;
            var page = List(all.Skip(skip).Take(top).Select(c => (JsonNode)Item(driveId, c)));
            if (skip + top < all.Count)
                page["@odata.nextLink"] = "https://" + Host + ctx.Request.Path + "?$top=" + top + "&$skiptoken=" + (skip + top);
            await Program.Json(ctx, 200, page);
        }

        static string ConflictBehavior(HttpContext ctx, JsonNode body, string fallback)
        {
            string q = ctx.Request.Query["@microsoft.graph.conflictBehavior"].ToString();
            return q.Length > 0 ? q : Program.Str(body, "@microsoft.graph.conflictBehavior") ?? fallback;
        }

        /// <summary>Where a new item named name goes in parent by the conflict behavior; null after answering 409.</summary>
        static async Task<string> Place(HttpContext ctx, Store store, string parent, string name, string behavior)
        {
            string existing = store.Resolve(Store.Join(parent, name));
            if (existing == null) return Store.Join(parent, name);
            if (behavior == "rename") return Store.Join(parent, store.FreeName(parent, name));
            if (behavior == "replace") { store.Delete(existing); return Store.Join(parent, name); }
            await Error(ctx, 409, "nameAlreadyExists", "An item with the name '" + name + "' already exists.");
            return null;
        }

        static async Task PutContent(HttpContext ctx, string driveId, string rel, string parentRel, string name)
        {
            var store = drives[driveId];
            bool created = rel == null;
            if (rel != null && store.IsFolder(rel)) { await Error(ctx, 409, "nameAlreadyExists", "A folder has that name."); return; }
            if (rel == null)
            {
                if (parentRel == null || !store.IsFolder(parentRel)) { await NotFound(ctx); return; }
                rel = Store.Join(parentRel, name);
            }
            else if (ConflictBehavior(ctx, null, "replace") != "replace")
            {
                rel = await Place(ctx, store, Store.Parent(rel), Store.NameOf(rel), ConflictBehavior(ctx, null, "replace"));
                if (rel == null) return;
                created = true;
            }
            store.WriteFile(rel, ctx.Request.Body, DateTime.UtcNow);
            await Program.Json(ctx, created ? 201 : 200, Item(driveId, rel));
        }

        static async Task CreateFolder(HttpContext ctx, string driveId, string parent)
        {
            var body = await Program.ReadJson(ctx);
            string name = Program.Str(body, "name");
            if (string.IsNullOrEmpty(name) || name.Contains('/')) { await Error(ctx, 400, "invalidRequest", "A valid name is required."); return; }
            string rel = await Place(ctx, drives[driveId], parent, name, ConflictBehavior(ctx, body, "fail"));
            if (rel == null) return;
            Directory.CreateDirectory(drives[driveId].Full(rel));
            drives[driveId].Changed(rel);
            await Program.Json(ctx, 201, Item(driveId, rel));
        }

        /// <summary>Renames or moves (parentReference.id, same drive) and sets fileSystemInfo times.</summary>
        static async Task Update(HttpContext ctx, string driveId, string rel)
        {
            var store = drives[driveId];
            var body = await Program.ReadJson(ctx);
            string name = Program.Str(body, "name") ?? (rel.Length == 0 ? "" : Store.NameOf(rel));
            string parent = rel.Length == 0 ? null : Store.Parent(rel);
            var pref = body?["parentReference"];
            string toDrive = Program.Str(pref, "driveId");
            if (toDrive != null && toDrive != driveId) { await Error(ctx, 400, "invalidRequest", "Items cannot be moved between drives."); return; }
            string parentId = Program.Str(pref, "id");
            if (parentId != null)
            {
                parent = parentId == "root" ? "" : store.PathOf(parentId);
                if (parent == null || !store.IsFolder(parent)) { await NotFound(ctx); return; }
            }
            if (rel.Length > 0 && (parent != Store.Parent(rel) || name != Store.NameOf(rel)))
            {
                if (name.Length == 0 || name.Contains('/')) { await Error(ctx, 400, "invalidRequest", "A valid name is required."); return; }
                if ((parent + "/").StartsWith(rel + "/")) { await Error(ctx, 400, "invalidRequest", "A folder cannot be moved into itself."); return; }
                string existing = store.Resolve(Store.Join(parent, name));
                string target = Store.Join(parent, name);
                if (existing != null && existing != rel)
                {
                    target = await Place(ctx, store, parent, name, ConflictBehavior(ctx, body, "fail"));
                    if (target == null) return;
                }
                store.Move(rel, target);
                rel = target;
            }
            var fsi = body?["fileSystemInfo"];
            string mod = Program.Str(fsi, "lastModifiedDateTime"), created = Program.Str(fsi, "createdDateTime");
            if (created != null) store.SetProp(rel, "created", created);
            if (mod != null)
            {
                var t = DateTime.Parse(mod, null, System.Globalization.DateTimeStyles.AdjustToUniversal);
                if (store.IsFolder(rel)) Directory.SetLastWriteTimeUtc(store.Full(rel), t); else File.SetLastWriteTimeUtc(store.Full(rel), t);
            }
            if (mod != null || created != null) store.Changed(rel);
            await Program.Json(ctx, 200, Item(driveId, rel));
        }

        /// <summary>Copies now and answers 202 with a monitor URL that reports the finished copy.</summary>
        static async Task Copy(HttpContext ctx, string driveId, string rel)
        {
            var body = await Program.ReadJson(ctx);
            var pref = body?["parentReference"];
            string toDrive = Program.Str(pref, "driveId") ?? driveId;
            if (!drives.TryGetValue(toDrive, out Store target)) { await NotFound(ctx); return; }
            string parentId = Program.Str(pref, "id");
            string parent = parentId == null ? Store.Parent(rel) : parentId == "root" ? "" : target.PathOf(parentId);
            if (parent == null || !target.IsFolder(parent)) { await NotFound(ctx); return; }
            if (rel.Length == 0 || toDrive == driveId && (parent + "/").StartsWith(rel + "/")) { await Error(ctx, 400, "invalidRequest", "An item cannot be copied into itself."); return; }
            string to = await Place(ctx, target, parent, Program.Str(body, "name") ?? Store.NameOf(rel), ConflictBehavior(ctx, body, "fail"));
            if (to == null) return;
            // The copy is finished before the 202 is sent, and Monitor always reports "completed"
            // at 100 percent. In Microsoft Graph the copy runs asynchronously, and the monitor URL
            // can report an in-progress status and a partial percentage until it finishes.
            drives[driveId].Copy(rel, target, to);
            string op = Store.RandomId("abcdef0123456789", 24);
            copies[op] = target.IdOf(to);
            ctx.Response.Headers.Location = "https://" + Host + "/monitor/" + op;
            ctx.Response.StatusCode = 202;
        }

        static async Task Monitor(HttpContext ctx)
        {
            if (!copies.TryGetValue((string)ctx.Request.RouteValues["id"], out string id)) { await NotFound(ctx); return; }
            await Program.Json(ctx, 200, new JsonObject { ["operation"] = "itemCopy", ["status"] = "completed", ["percentageComplete"] = 100.0, ["resourceId"] = id });
        }

        /// <summary>delta: no token lists everything, token=latest nothing; a token from a deltaLink gives the items changed since.</summary>
        static async Task Delta(HttpContext ctx, string driveId, string prefix)
        {
            var store = drives[driveId];
            string token = ctx.Request.Query["token"].ToString().Trim('\'');
            long now = Store.CurrentSeq;
            var value = new JsonArray();
            if (token.Length == 0)
            {
                value.Add(Item(driveId, ""));
                foreach (string d in store.Descendants("")) value.Add(Item(driveId, d));
            }
            else if (token != "latest")
            {
                if (!long.TryParse(token, out long since) || since < Store.JournalStart) { await Error(ctx, 410, "resyncRequired", "The delta token is no longer valid."); return; }
                foreach (var c in store.ChangesSince(since, "", true, c => c.Id))
                {
                    string rel = store.PathOf(c.Id);
                    value.Add(rel != null ? Item(driveId, rel) : DeletedItem(driveId, c));
                }
            }
            // Every change is returned in one response that carries the deltaLink. Microsoft Graph
            // splits large delta results into pages linked by @odata.nextLink and gives the
            // deltaLink only on the last page.
            await Program.Json(ctx, 200, new JsonObject { ["value"] = value, ["@odata.deltaLink"] = Base + prefix + "/root/delta?token=" + now });
        }

        static async Task CreateUploadSession(HttpContext ctx, string driveId, string rel, string parentRel, string name)
        {
            var store = drives[driveId];
            var body = await Program.ReadJson(ctx);
            var item = body?["item"];
            if (rel != null && store.IsFolder(rel)) { await Error(ctx, 409, "nameAlreadyExists", "A folder has that name."); return; }
            string parent = rel != null ? Store.Parent(rel) : parentRel;
            if (parent == null || !store.IsFolder(parent)) { await NotFound(ctx); return; }
            string behavior = ConflictBehavior(ctx, item, "replace");
            if (rel != null && behavior == "fail") { await Error(ctx, 409, "nameAlreadyExists", "An item with that name already exists."); return; }
            var session = new UploadSession
            {
                Drive = store, Parent = parent, Name = rel != null ? Store.NameOf(rel) : name, Conflict = behavior,
                Created = Program.Str(item?["fileSystemInfo"], "createdDateTime"), Modified = Program.Str(item?["fileSystemInfo"], "lastModifiedDateTime"),
                Expires = DateTime.UtcNow.AddDays(1),
            };
            string id = Store.RandomId("ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789", 40);
            session.File = Path.Combine(store.TempDir, "upload-" + id);
            File.WriteAllBytes(session.File, new byte[0]);
            uploads[id] = session;
            await Program.Json(ctx, 200, new JsonObject
            {
                ["uploadUrl"] = "https://" + Host + "/upload/" + id,
                ["expirationDateTime"] = Store.Time(session.Expires),
                ["nextExpectedRanges"] = new JsonArray("0-"),
            });
        }

        /// <summary>The upload URL: PUT a "Content-Range: bytes a-b/total" fragment, GET the status, DELETE to cancel.</summary>
        static async Task Upload(HttpContext ctx)
        {
            string id = (string)ctx.Request.RouteValues["id"];
            if (!uploads.TryGetValue(id, out UploadSession s) || s.Expires < DateTime.UtcNow) { await NotFound(ctx); return; }
            long have = new FileInfo(s.File).Length;
            JsonObject Status() => new JsonObject { ["expirationDateTime"] = Store.Time(s.Expires), ["nextExpectedRanges"] = new JsonArray(have + "-") };
            switch (ctx.Request.Method)
            {
                case "GET":
                    await Program.Json(ctx, 200, Status());
                    return;
                case "DELETE":
                    uploads.TryRemove(id, out _);
                    File.Delete(s.File);
                    ctx.Response.StatusCode = 204;
                    return;
                case "PUT":
                    break;
                default:
                    await Error(ctx, 405, "invalidRequest", "Method not allowed.");
                    return;
            }
            string range = ctx.Request.Headers.ContentRange.ToString();
            var m = System.Text.RegularExpressions.Regex.Match(range, @"^bytes (\d+)-(\d+)/(\d+)$");
            if (!m.Success) { await Error(ctx, 400, "invalidRequest", "A Content-Range header of the form 'bytes a-b/total' is required."); return; }
            long from = long.Parse(m.Groups[1].Value), to = long.Parse(m.Groups[2].Value), total = long.Parse(m.Groups[3].Value);
            // Fragments of any size are accepted as long as they start at the current length.
            // Microsoft Graph requires every fragment except the last to be a multiple of 320 KiB.
            if (from != have || to < from || to >= total) { await Program.Json(ctx, 416, new JsonObject { ["error"] = new JsonObject { ["code"] = "invalidRange", ["message"] = "Expected a fragment starting at " + have + "." } }); return; }
            using (var fs = new FileStream(s.File, FileMode.Append))
                await ctx.Request.Body.CopyToAsync(fs);
            have = new FileInfo(s.File).Length;
            if (have != to + 1) { using (var fs = new FileStream(s.File, FileMode.Open)) fs.SetLength(from); await Error(ctx, 400, "invalidRequest", "The fragment length does not match Content-Range."); return; }
            if (have < total) { await Program.Json(ctx, 202, Status()); return; }

            string driveId = drives.First(kv => kv.Value == s.Drive).Key;
            var store = s.Drive;
            bool existed = store.Resolve(Store.Join(s.Parent, s.Name)) != null;
            string rel = existed && s.Conflict == "replace" ? store.Resolve(Store.Join(s.Parent, s.Name)) : await Place(ctx, store, s.Parent, s.Name, s.Conflict);
            if (rel == null) return;
            using (var fs = File.OpenRead(s.File))
                store.WriteFile(rel, fs, s.Modified == null ? DateTime.UtcNow : DateTime.Parse(s.Modified, null, System.Globalization.DateTimeStyles.AdjustToUniversal));
            if (s.Created != null) store.SetProp(rel, "created", s.Created);
            uploads.TryRemove(id, out _);
            File.Delete(s.File);
            await Program.Json(ctx, existed && s.Conflict == "replace" ? 200 : 201, Item(driveId, rel));
        }
    }
}
