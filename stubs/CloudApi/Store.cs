// Stand-in support (no outside service): the folder tree one stand-in service keeps on disk,
// the stable item ids the cloud APIs hand out for its files and folders (kept with a few
// per-item properties in <root>.ids.json beside the folder) and the journal of changes that
// change cursors, delta links and page tokens read from.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json;

namespace CloudApi
{
    public class Change
    {
        public long Seq;
        public string Id;
        public string Path;
        public string Name;
        public string ParentId;
        public bool Deleted;
        public bool Folder;
        public DateTime Time;
    }

    public class Store
    {
        // Cursors from before this start predate the journal and are answered with a reset.
        public static readonly long JournalStart = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        static long seq = JournalStart;

        public readonly string Root;
        public readonly object Lock = new object();
        readonly string idFile;
        /// <summary>Partial writes and upload sessions live here, outside the tree.</summary>
        public readonly string TempDir;
        readonly Func<string> newId;
        Dictionary<string, Dictionary<string, string>> items = new Dictionary<string, Dictionary<string, string>>();
        readonly Dictionary<string, string> byPath = new Dictionary<string, string>();
        public readonly List<Change> Journal = new List<Change>();

        public Store(string root, Func<string> newId)
        {
            Root = Path.GetFullPath(root);
            this.newId = newId;
            Directory.CreateDirectory(Root);
            idFile = Root + ".ids.json";
            TempDir = Root + ".tmp";
            Directory.CreateDirectory(TempDir);
            if (File.Exists(idFile))
                items = JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, string>>>(File.ReadAllText(idFile));
            foreach (var kv in items.ToList())
                byPath[kv.Value["path"]] = kv.Key;
        }

        public static long NextSeq() { return System.Threading.Interlocked.Increment(ref seq); }
        public static long CurrentSeq { get { return System.Threading.Interlocked.Read(ref seq); } }

        public static string RandomId(string alphabet, int length)
        {
            var chars = new char[length];
            for (int i = 0; i < length; i++)
                chars[i] = alphabet[RandomNumberGenerator.GetInt32(alphabet.Length)];
            return new string(chars);
        }

        public string Full(string rel) { return rel.Length == 0 ? Root : Path.Combine(Root, rel); }
        public bool Exists(string rel) { return rel != null && (rel.Length == 0 || File.Exists(Full(rel)) || Directory.Exists(Full(rel))); }
        public bool IsFolder(string rel) { return Directory.Exists(Full(rel)); }
        public static string Parent(string rel) { int i = rel.LastIndexOf('/'); return i < 0 ? "" : rel.Substring(0, i); }
        public static string NameOf(string rel) { return rel.Substring(rel.LastIndexOf('/') + 1); }
        public static string Join(string parent, string name) { return parent.Length == 0 ? name : parent + "/" + name; }

        /// <summary>Finds the stored path for a '/'-separated path, matching each name without regard to case.</summary>
        public string Resolve(string path)
        {
            string rel = "";
            foreach (string part in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
            {
                if (!Directory.Exists(Full(rel)))
                    return null;
                string hit = Directory.EnumerateFileSystemEntries(Full(rel)).Select(Path.GetFileName)
                    .FirstOrDefault(n => string.Equals(n, part, StringComparison.OrdinalIgnoreCase));
                if (hit == null)
                    return null;
                rel = Join(rel, hit);
            }
            return rel;
        }

        public string IdOf(string rel)
        {
            lock (Lock)
            {
                if (byPath.TryGetValue(rel, out string id))
                    return id;
                id = newId();
                items[id] = new Dictionary<string, string> { ["path"] = rel };
                byPath[rel] = id;
                Save();
                return id;
            }
        }

        /// <summary>The path of an id, or null when the id is unknown or its item is gone.</summary>
        public string PathOf(string id)
        {
            lock (Lock)
            {
                if (id == null || !items.TryGetValue(id, out var props))
                    return null;
                return Exists(props["path"]) ? props["path"] : null;
            }
        }

        public string Prop(string rel, string name)
        {
            lock (Lock)
                return items[IdOf(rel)].TryGetValue(name, out string v) ? v : null;
        }

        public void SetProp(string rel, string name, string value)
        {
            lock (Lock)
            {
                var props = items[IdOf(rel)];
                if (value == null) props.Remove(name); else props[name] = value;
                Save();
            }
        }

        public IEnumerable<string> Children(string rel)
        {
            return Directory.EnumerateFileSystemEntries(Full(rel)).Select(p => Join(rel, Path.GetFileName(p)))
                .OrderBy(p => p, StringComparer.Ordinal).ToList();
        }

        public IEnumerable<string> Descendants(string rel)
        {
            foreach (string child in Children(rel))
            {
                yield return child;
                if (IsFolder(child))
                    foreach (string d in Descendants(child))
                        yield return d;
            }
        }

        public long UsedBytes()
        {
            return Descendants("").Where(p => !IsFolder(p)).Sum(p => new FileInfo(Full(p)).Length);
        }

        /// <summary>A name not yet taken in the folder: "a.txt", then "a (1).txt", "a (2).txt", ...</summary>
        public string FreeName(string parent, string name)
        {
            string stem = Path.GetFileNameWithoutExtension(name), ext = Path.GetExtension(name);
            string candidate = name;
            for (int i = 1; Resolve(Join(parent, candidate)) != null; i++)
                candidate = stem + " (" + i + ")" + ext;
            return candidate;
        }

        /// <summary>Records a new or changed item (and, for a folder, nothing below it).</summary>
        public void Changed(string rel)
        {
            lock (Lock)
                Journal.Add(new Change { Seq = NextSeq(), Id = IdOf(rel), Path = rel, Name = NameOf(rel), Folder = IsFolder(rel),
                    ParentId = rel.Length == 0 ? null : IdOf(Parent(rel)), Time = DateTime.UtcNow });
        }

        /// <summary>Deletes an item from disk, journals it and everything below it as deleted, and forgets their ids.</summary>
        public void Delete(string rel)
        {
            lock (Lock)
            {
                var gone = IsFolder(rel) ? Descendants(rel).Reverse().ToList() : new List<string>();
                gone.Add(rel);
                var folders = gone.Where(IsFolder).ToHashSet();
                if (IsFolder(rel)) Directory.Delete(Full(rel), true); else File.Delete(Full(rel));
                foreach (string p in gone)
                {
                    string id = IdOf(p);
                    Journal.Add(new Change { Seq = NextSeq(), Id = id, Path = p, Name = NameOf(p), Deleted = true, Folder = folders.Contains(p),
                        ParentId = IdOf(Parent(p)), Time = DateTime.UtcNow });
                    items.Remove(id);
                    byPath.Remove(p);
                }
                Save();
            }
        }

        /// <summary>Moves or renames an item on disk; ids stay with the items. The old path is journalled as deleted.</summary>
        public void Move(string from, string to)
        {
            lock (Lock)
            {
                var moved = new List<string> { from };
                if (IsFolder(from)) moved.AddRange(Descendants(from));
                Journal.Add(new Change { Seq = NextSeq(), Id = IdOf(from), Path = from, Name = NameOf(from), Deleted = true,
                    Folder = IsFolder(from), ParentId = IdOf(Parent(from)), Time = DateTime.UtcNow });
                foreach (string p in moved) IdOf(p);
                if (IsFolder(from)) Directory.Move(Full(from), Full(to)); else File.Move(Full(from), Full(to));
                foreach (string p in moved)
                {
                    string id = byPath[p];
                    string np = to + p.Substring(from.Length);
                    byPath.Remove(p);
                    byPath[np] = id;
                    items[id]["path"] = np;
                }
                Save();
                foreach (string p in moved)
                    Changed(to + p.Substring(from.Length));
            }
        }

        /// <summary>Copies a file or folder tree into place (new ids) and journals the copies.</summary>
        public void Copy(string from, Store target, string to)
        {
            if (IsFolder(from))
            {
                Directory.CreateDirectory(target.Full(to));
                target.Changed(to);
                foreach (string child in Children(from))
                    Copy(child, target, Join(to, NameOf(child)));
            }
            else
            {
                File.Copy(Full(from), target.Full(to), true);
                File.SetLastWriteTimeUtc(target.Full(to), File.GetLastWriteTimeUtc(Full(from)));
                target.Changed(to);
            }
        }

        /// <summary>Changes after a cursor, the latest per id, for items at or below a path.</summary>
        public List<Change> ChangesSince(long since, string under, bool recursive, Func<Change, string> key)
        {
            lock (Lock)
                return Journal.Where(c => c.Seq > since && InScope(c.Path, under, recursive))
                    .GroupBy(key).Select(g => g.Last()).OrderBy(c => c.Seq).ToList();
        }

        static bool InScope(string path, string under, bool recursive)
        {
            if (under.Length == 0)
                return recursive || !path.Contains('/');
            if (!path.StartsWith(under + "/", StringComparison.OrdinalIgnoreCase))
                return false;
            return recursive || !path.Substring(under.Length + 1).Contains('/');
        }

        void Save()
        {
            File.WriteAllText(idFile, JsonSerializer.Serialize(items));
        }

        /// <summary>Writes a whole file through a temporary file, so a failed write leaves the old one.</summary>
        public void WriteFile(string rel, Stream source, DateTime? modified)
        {
            string tmp = Path.Combine(TempDir, RandomId("abcdef0123456789", 12));
            try
            {
                using (var fs = File.Create(tmp))
                    source.CopyTo(fs);
                File.Move(tmp, Full(rel), true);
            }
            finally
            {
                File.Delete(tmp);
            }
            if (modified.HasValue)
                File.SetLastWriteTimeUtc(Full(rel), modified.Value);
            Changed(rel);
        }

        public static string Time(DateTime t) { return t.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ"); }
        public DateTime Modified(string rel) { return IsFolder(rel) ? Directory.GetLastWriteTimeUtc(Full(rel)) : File.GetLastWriteTimeUtc(Full(rel)); }
        public DateTime Created(string rel)
        {
            string set = Prop(rel, "created");
            if (set != null) return DateTime.Parse(set, null, System.Globalization.DateTimeStyles.AdjustToUniversal | System.Globalization.DateTimeStyles.AssumeUniversal);
            return IsFolder(rel) ? Directory.GetCreationTimeUtc(Full(rel)) : File.GetCreationTimeUtc(Full(rel));
        }
        public long Size(string rel) { return IsFolder(rel) ? 0 : new FileInfo(Full(rel)).Length; }
    }
}
