/*
 * Resolves client paths against a root directory and rejects any result that falls outside it. It
 * also builds file attributes from local files, converts them to and from a "Name=value;" settings
 * string, formats listing dates, hashes a byte range of a file, and maps status codes to messages.
 * Outgoing request packets all start from a(byte): the open builder joins the path with a(bool,
 * string, string) and picks flags by protocol version, and the write builder runs text-mode byte
 * replacement when a(byte[], byte[]) allows it. The containment check in b(rootDir, path) relies
 * on a(string, string), which normalizes both sides with a(string) and a(string[]) before
 * comparing. All members are static and keep no state between calls.
 */
namespace nsoftware.core {
    using System;
    using nsoftware.core.j2cs;


    internal class iph200lc {

        public static bool a(iph200d file) {
            return file.n();
        }

        /// <summary>
        /// Combines path with rootDir through iph200d, asks it for the canonical form with j(), and
        /// returns that form only if it still lies under rootDir. An IOException from j() and an
        /// escaping result both become iph200kq code 2001, quoting the caller's original path
        /// rather than the resolved one.
        /// </summary>
        public static string b(string rootDir, string path) {
            string result = path;
            if (c(result))
                result = iph200ko.a(result, 1);

            // A root ending in a colon gets a slash, so "C:" is combined as "C:/".
            if (rootDir.EndsWith(":"))
                rootDir = rootDir + "/";
            iph200d file = new iph200d(rootDir, result);
            try {
                result = file.j();
            }
            catch (System.IO.IOException ex) {
                string canonicalError = "Could not get canonical path for\"" + path + "\": " + iph200kq.d(ex);
                throw new iph200kq(2001, canonicalError);
            }
            // a(result, rootDir) returns true when the canonical result is not under the root, for
            // example after a ".." that climbs above it.
            if (a(result, rootDir)) {
                string invalidError = "Specified path is invalid (\"" + path + "\")";
                throw new iph200kq(2001, invalidError);
            }
            return result;
        }

        /// <summary>
        /// Returns true when path is outside root. A path shorter than root counts as outside at
        /// once. Otherwise both are lowercased, so the test ignores case, and both are collapsed by
        /// a(string). Root then gets a trailing "/", and path plus "/" must start with it.
        /// </summary>
        public static bool a(string path, string root) {
            if (path.Length < root.Length)
                return true;

            path = a(path.ToLower());
            root = a(root.ToLower());
            if (root.EndsWith("/") == false)
                root = root + "/";

            // Appending "/" to path lets a path equal to root match. The slash on root stops a
            // sibling that shares its prefix from matching: root "/srv/data" with path "/srv/data"
            // is inside, while "/srv/database/" does not start with "/srv/data/", so that path is
            // outside.
            return (path + "/").StartsWith(root) == false;
        }

        /// <summary>
        /// Tests for a leading "/" or "\"; b(string, string) and a(string, string, bool) use it to
        /// decide how to treat a leading separator.
        /// </summary>
        public static bool c(string path) {
            return path.StartsWith("/") || path.StartsWith("\\");
        }

        /// <summary>
        /// Builds an iph200d for path and requires both d() and m(); a(iph200d, …) uses the same
        /// m() test to choose directory attributes.
        /// </summary>
        public static bool b(string path) {
            iph200d file = new iph200d(path);
            return file.d() && file.m();
        }

        /// <summary>
        /// Joins basePath and relative with a "/". A relative that starts with a separator is
        /// returned unchanged when stripLeading is false; otherwise it is passed through
        /// iph200ko.a(…, 1) and joined. A basePath ending in either separator goes through
        /// iph200ko.a(…, 0, Length - 1) before the join.
        /// </summary>
        internal static string a(string basePath, string relative, bool stripLeading) {
            if (c(relative)) {
                if (stripLeading)
                    relative = iph200ko.a(relative, 1);
                else
                    return relative;
            }

            if (basePath.EndsWith("/") || basePath.EndsWith("\\"))
                basePath = iph200ko.a(basePath, 0, basePath.Length - 1);
            return basePath + "/" + relative;
        }

        /// <summary>
        /// Folds every part onto basePath with stripLeading true, so a part starting with a
        /// separator is still appended rather than replacing the result; an empty array returns
        /// basePath unchanged.
        /// </summary>
        internal static string a(string basePath, string[] parts) {
            for (int index = 0; index < parts.Length; index++) {
                basePath = a(basePath, parts[index], true);
            }
            return basePath;
        }

        /// <summary>
        /// Splits on both "/" and "\" and collapses dot segments in place: "." is cleared, and ".."
        /// clears itself and the entry just before it. Tokens a, b, .., c become a, null, null, c,
        /// which a(string[]) joins as "/a/c".
        /// </summary>
        internal static string a(string path) {
            string[] parts = iph200ko.a(path, "/\\", false, false);

            for (int index = 0; index < parts.Length; index++) {
                if (parts[index].Equals("."))
                    parts[index] = null;
                else if (parts[index].Equals("..")) {
                    parts[index] = null;
                    // A ".." in the first slot has nothing before it, so it is only dropped and
                    // cannot climb above the top.
                    if (index > 0)
                        parts[index-1] = null;
                }
            }

            return a(parts);
        }

        /// <summary>
        /// Writes "/" before each non-null part, so the output uses "/" as its only separator and
        /// starts with it. When nothing was written it returns "/" alone.
        /// </summary>
        internal static string a(string[] parts) {
            iph200o builder = new iph200o();
            for (int index = 0; index < parts.Length; index++) {
                if (parts[index] != null) {
                    builder.a("/");
                    builder.a(parts[index]);
                }
            }
            if (builder.a() == 0)
                return "/";

            return builder.c();
        }

        /// <summary>
        /// format must be non-null. A non-empty format wins, then a non-empty defaultFormat.
        /// Otherwise date.d() is compared with now.d(): below it gives month, day and year, and
        /// anything else gives month, day and time of day.
        /// </summary>
        internal static string a(long time, string format, string defaultFormat) {
            iph200fa now = new iph200fa();
            iph200fa date = new iph200fa(time);

            if (format.Length > 0)
                return date.c(format);

            if (defaultFormat != null && defaultFormat.Length > 0)
                return date.c(defaultFormat);

            if (date.d() < now.d())
              return date.c("MMM dd  yyyy");
            return date.c("MMM dd HH:mm");
        }

        internal static bool a(string path, iph200k9 attributes, int version, bool followLinks) {
            return a(new iph200d(path), attributes, version, followLinks);
        }

        /// <summary>
        /// Hashes length bytes of fileName starting at offset, in chunks of at most 4096 bytes and
        /// never more than what remains. The loop stops when a read returns 0 or less; for length
        /// 10000 the requests are 4096, 4096, 1808 and then 0.
        /// </summary>
        internal static byte[] a(string fileName, long offset, long length, string algorithm) {
            iph200hb hash = new iph200hb(algorithm);
            iph200s stream = new iph200s(fileName);
            byte[] buffer = new byte[4096];
            int read = 0;
            stream.eb(offset);
            while ((read = stream.ea(buffer, 0, (int) Math.Min(length, 4096L))) > 0) {
                hash.a(buffer, 0, read);
                length -= read;
            }
            // d6() runs before the length check, so it also runs when the file ended early. Any
            // shortfall left in length then raises iph200kq code 305.
            stream.d6();
            if (length > 0L) {
                throw new iph200kq(305, "Failed to calculator hash.");
            }
            return hash.b();
        }

        /// <summary>
        /// Fills attributes from a local file; when d() is false it returns false and leaves
        /// attributes untouched. Directories get type 2 and permissions 493; files get type 1,
        /// permissions 420 and their size from f(). For version 3 and below a type bit is ORed in:
        /// 493 | 16384 = 16877 and 420 | 32768 = 33188.
        /// </summary>
        internal static bool a(iph200d file, iph200k9 attributes, int version, bool followLinks) {
            if (file.d() == false)
                return false;

            int permissions = 0;
            if (file.m()) {
                attributes.f(2);
                permissions = 493;
                if (version <= 3)
                    permissions |= 16384;
            }
            else {
                attributes.f(1);
                permissions = 420;
                // -129 clears only bit 128 and keeps every other bit, so 420 becomes 292 when o()
                // is false.
                if (file.o() == false)
                    permissions &= -129;
                if (version <= 3)
                    permissions |= 32768;
                attributes.d(file.f());
            }
            attributes.i(permissions);
            long modified = file.g();
            // g() is treated as milliseconds here, and the part below one second becomes
            // nanoseconds: 1234567 leaves 567, which gives 567000000. The product is at most
            // 999000000, so the int cast cannot overflow.
            int nanoseconds = (int) ((modified % 1000L) * 1000000L);
            // The same value and nanosecond part go to three setter pairs, so all three timestamps
            // in attributes come out equal.
            attributes.e(modified);
            attributes.h(nanoseconds);
            attributes.c(modified);
            attributes.e(nanoseconds);
            attributes.a(modified);
            attributes.b(nanoseconds);
            return true;
        }

        /// <summary>
        /// Sets the file time to s() plus t() divided by 1000000 using integer division; for
        /// example, a t() of 567000000 adds 567.
        /// </summary>
        public static void a(string path, iph200k9 attributes) {
            iph200d file = new iph200d(path);
            long modified = attributes.s() + attributes.t() / 1000000;
            file.a(modified);
        }

        /// <summary>
        /// Splits settings on ";" and applies each recognized "Name=value" entry to attributes.
        /// Unknown names are skipped, and a repeated name overwrites the earlier value. String
        /// names are read with f(), AllocationSize with i(), and the other numeric names with h().
        /// </summary>
        public static void a(iph200k9 attributes, string settings) {
            foreach (string entry in iph200ko.a(settings, ";", true, false)) {
                iph200km setting = new iph200km(entry);
                if (setting.a("MIMEType")) {
                    attributes.d(setting.f());
                }
                else if (setting.a("AllocationSize")) {
                    attributes.b(setting.i());
                }
                else if (setting.a("ATimeNS")) {
                    attributes.b(setting.h());
                }
                else if (setting.a("MTimeNS")) {
                    attributes.h(setting.h());
                }
                else if (setting.a("CreateTimeNS")) {
                    attributes.e(setting.h());
                }
                else if (setting.a("TextHint")) {
                    attributes.j(setting.h());
                }
                else if (setting.a("LinkCount")) {
                    attributes.g(setting.h());
                }
                else if (setting.a("UntranslatedName")) {
                    attributes.c(setting.f());
                }
            }
        }

        /// <summary>
        /// Writes all eight names in a fixed order as "Name=value" joined by ";", with no ";" after
        /// UntranslatedName. Every name is written even when its value is a default, and
        /// a(iph200k9, string) recognizes each of them.
        /// </summary>
        public static string a(iph200k9 attributes) {
            iph200o builder = new iph200o();
            builder.a("MIMEType").a("=").a(attributes.r()).a(";");
            builder.a("AllocationSize").a("=").a(attributes.f()).a(";");
            builder.a("ATimeNS").a("=").a(attributes.d()).a(";");
            builder.a("MTimeNS").a("=").a(attributes.t()).a(";");
            builder.a("CreateTimeNS").a("=").a(attributes.j()).a(";");
            builder.a("TextHint").a("=").a(attributes.x()).a(";");
            builder.a("LinkCount").a("=").a(attributes.p()).a(";");
            builder.a("UntranslatedName").a("=").a(attributes.q());

            return builder.c();
        }

        /// <summary>
        /// Codes without a case fall through to "Server error."; these include 4, negative values
        /// and anything above 31. Codes 25 and 26 share one message.
        /// </summary>
        public static string a(int statusCode) {
            switch (statusCode) {
                case 0:
                    return "OK";
                case 1:
                    return "End of file reached.";
                case 2:
                    return "File does not exist.";
                case 3:
                    return "Permission denied.";
                case 5:
                    return "Bad message received.";
                case 6:
                    return "No connection.";
                case 7:
                    return "Connection lost";
                case 8:
                    return "Operation not supported.";
                case 9:
                    return "The handle value was invalid.";
                case 10:
                    return "The file path does not exist or is invalid.";
                case 11:
                    return "File already exists.";
                case 12:
                    return "The file is on read-only media, or the media is write protected.";
                case 13:
                    return "The requested operation cannot be completed because there is nomedia available in the drive.";
                case 14:
                    return "Out of space.";
                case 15:
                    return "Quota exceeded.";
                case 16:
                    return "The principal specified is unknown.";
                case 17:
                    return "The file could not be opened because it is locked by another process.";
                case 18:
                    return "The directory is not empty.";
                case 19:
                    return "The specified file is not a directory.";
                case 20:
                    return "The filename is not valid.";
                case 21:
                    return "Too many symbolic links.";
                case 22:
                    return "The file cannot be deleted.";
                case 23:
                    return "One of the parameters was invalid.";
                case 24:
                    return "The specified file is a directory.";
                case 26:
                case 25:
                    return "The byte range could not be locked.";
                case 27:
                    return "An operation was attempted on a file for which a delete operation is pending.";
                case 28:
                    return "File is corrupt.";
                case 29:
                    return "The specified owner is not valid.";
                case 30:
                    return "The specified group is not valid.";
                case 31:
                    return "The byte range lock could not be obtained.";
            }
            return "Server error.";
        }

        /// <summary>
        /// The path changes to "/" only in unix style and only for a lone backslash; every other
        /// input comes back as given.
        /// </summary>
        public static string a(bool unixStyle, string path) {
            if (unixStyle && path.Equals("\\"))
              return "/";
            return path;
        }

        /// <summary>
        /// In unix style, null parts count as empty and a name starting with "/" is returned as is.
        /// A "/" is inserted only when directory is non-empty and lacks one: ("/home", "f") gives
        /// "/home/f", and ("", "f") gives "f". Otherwise iph200kr.a joins the two and each
        /// backslash becomes iph200ll.bvb.
        /// </summary>
        public static string a(bool unixStyle, string directory, string name) {
            if (unixStyle) {
                if (directory == null)
                    directory = "";

                if (name == null)
                    name = "";

                if (name.StartsWith("/"))
                    return name;

                if (directory.Length > 0 && directory.EndsWith("/") == false)
                    directory = directory + "/";
                return directory + name;
            }

            return iph200kr.a(directory, name).Replace("\\", iph200ll.bvb);
        }

        /// <summary>
        /// True only when both arrays are non-null and non-empty and iph200ko.b reports false for
        /// the pair; the write builder uses this to decide whether text-mode replacement runs.
        /// </summary>
        public static bool a(byte[] search, byte[] replacement) {
            if (search == null || search.Length == 0 || replacement == null || replacement.Length == 0)
                return false;
            return iph200ko.b(search, replacement) == false;
        }

        /// <summary>
        /// Scans data left to right. At each position it writes either replacement, for a full
        /// match of search that fits inside data, or the single current byte. Matches never overlap
        /// because the scan jumps past each one: data 1,2,3,2 with search 2 and replacement 9,9
        /// gives 1,9,9,3,9,9.
        /// </summary>
        public static void a(iph200p output, byte[] data, byte[] search, byte[] replacement) {
            int position = 0;
            while (position < data.Length) {
                bool match = true;
                if (position + search.Length > data.Length) {
                    match = false;
                } else {
                    for (int k = 0; k < search.Length; k++) {
                        match = data[position + k] == search[k];
                        if (!match)
                            break;
                    }
                }
                if (match) {
                    output.d3(replacement);
                    position += search.Length;
                } else {
                    output.d4(data, position, 1);
                    position++;
                }
            }
        }

        /// <summary>
        /// Same scan as above, but only over the first length bytes, which are collected in a
        /// buffer. growth adds replacement.Length minus search.Length for each match, and the
        /// result holds length plus growth bytes. With the example above and length 4, growth is 2
        /// and the result has 6 bytes; a replacement shorter than search makes growth negative.
        /// </summary>
        public static byte[] a(byte[] data, byte[] search, byte[] replacement, int length) {
            iph200ku buffer = new iph200ku();
            int position = 0, growth = 0;
            while (position < length) {
                bool match = true;
                if (position + search.Length > data.Length) {
                    match = false;
                } else {
                    for (int k = 0; k < search.Length; k++) {
                        match = data[position + k] == search[k];
                        if (!match)
                            break;
                    }
                }
                if (match) {
                    for (int j = 0; j < replacement.Length; j++) {
                        buffer.a(replacement[j]);
                    }
                    growth = growth + (replacement.Length - search.Length);
                    position += search.Length;
                }
                else {
                    buffer.a(data[position]);
                    position++;
                }
            }
            byte[] result = new byte[length + growth];
            nsoftware.core.j2cs.iph200b.a((System.Array) buffer.b(), 0, (System.Array) result, 0, result.Length);
            return result;
        }

        /// <summary>
        /// Inserts by priority byte. Priority 2 always goes to the end; otherwise the packet goes
        /// just after the last queued packet with a lower or equal priority, keeping order among equal
        /// priorities, or to the front.
        /// </summary>
        public static void a(iph200fy packet, iph200f queue) {
            if (queue.a() == 0) {
                queue.Add(packet);
                return;
            }
            int priority = packet.c(1);
            if (priority == 2) {
                queue.Add(packet);
                return;
            }
            if (((iph200fy) queue.b()).c(1) <= priority) {
                queue.Add(packet);
                return;
            }
            // Scans back from the second-to-last packet, since the last one was already checked
            // above. With queued priorities 0, 1, 3 and a new packet of priority 1, the scan stops
            // at index 1 and inserts at 2, giving 0, 1, 1, 3.
            for (int index = queue.a() - 2; index >= 0; index--) {
                if (((iph200fy) queue.b(index)).c(1) <= priority) {
                    queue.a(packet, index + 1);
                    return;
                }
            }
            queue.a(packet, 0);
        }

        /// <summary>
        /// Calls l(0), writes the type with a(type), then calls l(0) again for every type except 1;
        /// the builders below start from this with types 3, 5 and 6.
        /// </summary>
        public static iph200fy a(byte type) {
            iph200fy packet = new iph200fy();
            packet.l(0);
            packet.a(type);
            if (type != 1)
                packet.l(0);
            return packet;
        }

        /// <summary>
        /// Maps overwrite to 1 or 0; the int overload also accepts other values, which produce
        /// their own flags.
        /// </summary>
        public static iph200fy a(string currentDir, string path, int openMode, long offset, int version, int textMode, bool overwrite, bool unixStyle, string root, string charset) {
            return a(currentDir, path, openMode, offset, version, textMode, overwrite ? 1 : 0, unixStyle, root, charset);
        }

        /// <summary>
        /// Builds an open request of type 3. path is joined onto currentDir unless it already
        /// starts with root as converted by a(bool, string), and it is written with charset. The
        /// write order is path, then an access value in some modes for version 5 and up, then
        /// flags, then attributes with f(1) and a(0), so moving any l() call shifts the layout.
        /// </summary>
        public static iph200fy a(string currentDir, string path, int openMode, long offset, int version, int textMode, int overwrite, bool unixStyle, string root, string charset) {
            string fullPath = path;
            if (fullPath.StartsWith(a(unixStyle, root)) == false)
                fullPath = a(unixStyle, currentDir, path);
            iph200fy packet = a((byte) 3);
            packet.a(fullPath, charset);
            int flags = 0;
            // Flags by mode: 3 and 17 give 1 up to version 4 and 2 after; 12 gives 2; 5 gives 14
            // up to version 4 and 11 after; 15 gives 1. Modes 13 and 16 and unlisted modes leave
            // 0. Only modes 3, 17, 12, 4, 14, 18 and 5 write an access value, and only for version
            // 5 and up.
            switch (openMode) {
                case 3:
                case 17:
                    if (version >= 5)
                        packet.l(129);
                    if (version <= 4) {
                        flags = 1;
                        break;
                    }
                    flags = 2;
                    break;
                case 12:
                    if (version >= 5) {
                        int access = 258;
                        packet.l(access);
                        flags = 2;
                        break;
                    }
                    flags = 2;
                    break;
                // For version 5 and up, the access value is 258, or 262 when offset is positive,
                // and flags depend on overwrite: 1 gives 1, 0 gives 0, anything else gives 3. Up
                // to version 4, flags start at 2; only at offset 0 do they add 8, plus 16 for
                // overwrite 1 or 32 for overwrite 0, so offset 0 with overwrite 0 gives 42.
                case 4:
                case 14:
                case 18:
                    if (version >= 5) {
                        int writeAccess = 258;
                        if (offset > 0L)
                            writeAccess |= 4;
                        packet.l(writeAccess);
                    }
                    if (version <= 4) {
                        flags = 2;
                        if (offset == 0L) {
                            flags |= 8;
                            if (overwrite == 1) {
                                flags |= 16;
                                break;
                            }
                            if (overwrite == 0)
                                flags |= 32;
                        }
                        break;
                    }
                    if (overwrite == 1) {
                        flags = 1;
                        break;
                    }
                    if (overwrite == 0) {
                        flags = 0;
                        break;
                    }
                    flags = 3;
                    break;
                case 5:
                    if (version >= 5)
                        packet.l(262);
                    if (version <= 4) {
                        flags = 14;
                        break;
                    }
                    flags = 11;
                    break;
                case 15:
                    flags = 1;
                    break;
                case 13:
                case 16:
                    break;
            }
            // Text mode adds 64 for version 4 and 32 for version 5 and up, and nothing below 4.
            // Version 4, mode 4, offset 0 and overwrite 0 give 42 | 64 = 106.
            if (textMode == 1 && version >= 4)
                if (version == 4) {
                    flags |= 64;
                } else {
                    flags |= 32;
                }

            packet.l(flags);
            iph200k9 attributes = new iph200k9();
            attributes.f(1);
            attributes.a(0);
            attributes.a(packet, version);

            return packet;
        }

        /// <summary>
        /// Read request of type 5: handle, offset, then the requested length.
        /// </summary>
        public static iph200fy a(byte[] handle, long offset, int length) {
            iph200fy packet = a((byte) 5);
            packet.c(handle);
            packet.b(offset);
            packet.l(length);
            return packet;
        }

        /// <summary>
        /// Write request of type 6: handle and offset, then count bytes from data at dataOffset. In
        /// text mode with a usable search/replacement pair, the bytes are copied, replaced and
        /// written with their new length, so 4 bytes with a growth of 2 go out as 6. offset is
        /// written before any replacement and is not adjusted by growth.
        /// </summary>
        public static iph200fy a(byte[] handle, long offset, byte[] data, int dataOffset, int count, int textMode, byte[] search, byte[] replacement) {
            iph200fy packet = a((byte) 6);
            packet.c(handle);
            packet.b(offset);
            byte[] payload = null;
            if (textMode == 1 && a(search, replacement)) {
                payload = new byte[count];
                nsoftware.core.j2cs.iph200b.a((System.Array) data, dataOffset, (System.Array) payload, 0, count);
                payload = a(payload, search, replacement, count);
                count = payload.Length;
                packet.c(payload, 0, count);
            } else {
                packet.c(data, dataOffset, count);
                payload = new byte[count];
                nsoftware.core.j2cs.iph200b.a((System.Array) data, dataOffset, (System.Array) payload, 0, count);
            }
            return packet;
        }
    }
}
