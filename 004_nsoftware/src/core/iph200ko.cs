using System;
using System.Collections;
using System.Security.Cryptography;
using System.Text;
using nsoftware.core.j2cs;

namespace nsoftware.core {
	/// <summary>String and byte helpers.</summary>
	internal class iph200ko {
		public static bool a(string s) {
			return s == null || s.Length == 0;
		}

		/// <summary>True when the list holds the item, ignoring case.</summary>
		public static bool a(string[] list, string item) {
			if (list == null) return false;
			foreach (string s in list) {
				if (c(s, item)) return true;
			}
			return false;
		}

		/// <summary>Splits on any of the delimiter characters.</summary>
		public static string[] a(string s, string delimiters, bool trim, bool removeEmpty) {
			if (s == null) return new string[0];
			// Split keeps empty pieces between adjacent delimiters. Trimming comes first, so with
			// trim a piece of blanks also counts as empty: " a, ,b" with "," gives ["a", "b"].
			string[] parts = s.Split(delimiters.ToCharArray());
			ArrayList list = new ArrayList();
			foreach (string p in parts) {
				string v = trim ? p.Trim() : p;
				if (removeEmpty && v.Length == 0) continue;
				list.Add(v);
			}
			return (string[])list.ToArray(typeof(string));
		}

		public static string[] a(string s, string delimiters, bool trim) {
			return a(s, delimiters, trim, true);
		}

		/// <summary>Big-endian 32-bit integer at offset.</summary>
		public static int a(byte[] data, int offset) {
			// Big-endian: bytes 00 00 01 02 give 258. A first byte of 0x80 or more sets the sign
			// bit, so the result is negative.
			return (data[offset] << 24) | (data[offset + 1] << 16) | (data[offset + 2] << 8) | data[offset + 3];
		}

		/// <summary>Digest of data: 1 MD5, 2 SHA-1, 3 SHA-256.</summary>
		public static byte[] a(int algorithm, byte[] data) {
			switch (algorithm) {
				case 1: return MD5.HashData(data);
				case 2: return SHA1.HashData(data);
				// Any other number, 0 included, gives SHA-256.
				default: return SHA256.HashData(data);
			}
		}

		public static string a(string s, int start) {
			return s.Substring(start);
		}

		public static string a(string s, int start, int length) {
			return s.Substring(start, length);
		}

		public static bool b(byte[] x, byte[] y) {
			return iph200ku.a(x, y);
		}

		public static bool c(string x, string y) {
			return string.Equals(x, y, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>Seconds since 1970-01-01 UTC.</summary>
		public static long c() {
			return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}

		public static string[] d(string s, string delimiters) {
			return a(s, delimiters, false, true);
		}

		public static string d(byte[] data) {
			return Encoding.UTF8.GetString(data);
		}

		public static byte[] e(string s) {
			return Encoding.UTF8.GetBytes(s ?? "");
		}

		public static string e(byte[] data) {
			return Encoding.UTF8.GetString(data);
		}

		/// <summary>One byte per character (ISO-8859-1), both ways.</summary>
		public static string f(byte[] data) {
			// Latin-1 maps bytes 0-255 to the characters of the same code, so bytes survive a
			// round trip through f; characters above U+00FF do not.
			return data == null ? "" : Encoding.Latin1.GetString(data);
		}

		public static byte[] f(string s) {
			return Encoding.Latin1.GetBytes(s ?? "");
		}

		/// <summary>Lower-case hexadecimal.</summary>
		public static string g(byte[] data) {
			// {0xAB, 0x01} gives "ab01".
			return data == null ? "" : Convert.ToHexString(data).ToLowerInvariant();
		}

		public static long i(string s) {
			return long.Parse(s.Trim());
		}

		public static byte[] j(byte[] data, int offset, int length) {
			byte[] result = new byte[length];
			Array.Copy(data, offset, result, 0, length);
			return result;
		}

		public static byte[] l(string base64) {
			return Convert.FromBase64String(base64);
		}

		/// <summary>A path with trailing separators removed.</summary>
		public static string m(string path) {
			return path.TrimEnd('/', '\\');
		}
	}

	/// <summary>Thread, lock and table helpers.</summary>
	internal class iph200kr {
		public static void a(object lockObject) {
			lock (lockObject) {
				// PulseAll needs the monitor held, hence the lock.
				System.Threading.Monitor.PulseAll(lockObject);
			}
		}

		public static void a(object lockObject, int milliseconds) {
			lock (lockObject) {
				// Wait releases the lock while blocked and retakes it before returning, after a
				// pulse or the timeout.
				System.Threading.Monitor.Wait(lockObject, milliseconds);
			}
		}

		public static int b() {
			return Environment.CurrentManagedThreadId;
		}

		public static object a(Hashtable table, object key) {
			return table[key];
		}

		public static void a(Hashtable table, object key, object value) {
			table[key] = value;
		}

		public static int a(Hashtable table) {
			return table.Count;
		}

		/// <summary>Enumerates a snapshot of the keys, so the table may change meanwhile.</summary>
		public static IEnumerator b(Hashtable table) {
			return new ArrayList(table.Keys).GetEnumerator();
		}

		public static string a(string directory, string name) {
			return System.IO.Path.Combine(directory, name);
		}
	}

	/// <summary>One "name=value" configuration setting; without "=" it is a query (c()).</summary>
	internal class iph200km {
		private string name;
		private string value;

		public iph200km(string setting) {
			// Only the first "=" splits: "a=b=c" gives name "a" and value "b=c". The name is
			// trimmed and the value kept raw; "a=" sets an empty value rather than querying.
			int eq = setting.IndexOf('=');
			if (eq < 0) {
				name = setting.Trim();
			} else {
				name = setting.Substring(0, eq).Trim();
				value = setting.Substring(eq + 1);
			}
		}

		public bool a(string settingName) {
			return iph200ko.c(name, settingName);
		}

		public bool c() {
			return value == null;
		}

		public string e() {
			return value == null ? "" : value.Trim();
		}

		public string f() {
			return value ?? "";
		}

		public bool g() {
			string v = e().ToLowerInvariant();
			// Compared in lower case; anything else, an empty value included, is false.
			return v == "true" || v == "1" || v == "yes" || v == "on";
		}

		public int h() {
			return int.Parse(e());
		}

		public long i() {
			return long.Parse(e());
		}
	}

	/// <summary>Wildcard matching (* and ?).</summary>
	internal class iph200kk {
		public static bool a(string s, string mask) {
			return a(s, mask, false);
		}

		public static bool a(string s, string mask, bool ignoreCase) {
			if (ignoreCase) {
				s = s.ToLowerInvariant();
				mask = mask.ToLowerInvariant();
			}
			return Match(s, 0, mask, 0);
		}

		private static bool Match(string s, int i, string m, int j) {
			while (j < m.Length) {
				char c = m[j];
				if (c == '*') {
					// A star tries every remaining start position, including the end of s, so it
					// also matches nothing; "*.txt" matches ".txt".
					for (int k = i; k <= s.Length; k++) {
						if (Match(s, k, m, j + 1)) return true;
					}
					return false;
				}
				if (i >= s.Length || (c != '?' && c != s[i])) return false;
				i++;
				j++;
			}
			// The mask is used up, so the match holds only if s is too; mask "a" fails on "ab".
			return i == s.Length;
		}
	}

	/// <summary>Growable byte buffer.</summary>
	internal class iph200ku {
		private byte[] data = new byte[256];
		private int count;

		public static bool a(byte[] x, byte[] y) {
			// Two nulls are equal; one null is not equal to anything.
			if (x == null || y == null) return x == y;
			if (x.Length != y.Length) return false;
			for (int i = 0; i < x.Length; i++) {
				if (x[i] != y[i]) return false;
			}
			return true;
		}

		private void Ensure(int extra) {
			if (count + extra > data.Length) {
				// Grows to double or to exactly what is needed, whichever is larger: 256 with
				// count 250 and 10 more gives 512, and with 1000 more gives 1250.
				Array.Resize(ref data, Math.Max(data.Length * 2, count + extra));
			}
		}

		public void a(byte value) {
			Ensure(1);
			data[count++] = value;
		}

		public void c(byte[] bytes) {
			Ensure(bytes.Length);
			Array.Copy(bytes, 0, data, count, bytes.Length);
			count += bytes.Length;
		}

		public int c() {
			return count;
		}

		public byte c(int index) {
			return data[index];
		}

		public byte[] b() {
			return iph200ko.j(data, 0, count);
		}

		public byte[] b(int offset, int length) {
			return iph200ko.j(data, offset, length);
		}

		/// <summary>A new buffer without the given range.</summary>
		public iph200ku a(int offset, int length) {
			// The original is left as is. With count 10, a(2, 3) gives bytes 0-1 and 5-9, count 7.
			iph200ku rest = new iph200ku();
			rest.c(iph200ko.j(data, 0, offset));
			rest.c(iph200ko.j(data, offset + length, count - offset - length));
			return rest;
		}

		public void a() {
			count = 0;
		}
	}

	/// <summary>Hex dump text builder.</summary>
	internal class iph200ki {
		private string lineBreak = "\n";
		private StringBuilder text = new StringBuilder();

		public void b(string separator) {
			lineBreak = separator;
		}

		public void c(byte[] data) {
			for (int i = 0; i < data.Length; i += 16) {
				// The separator comes before every row of 16 bytes, so the text starts with it and
				// has none at the end. Hex is upper case without spaces, and empty data adds
				// nothing.
				text.Append(lineBreak);
				int n = Math.Min(16, data.Length - i);
				text.Append(Convert.ToHexString(data, i, n));
			}
		}

		public string a() {
			return text.ToString();
		}
	}

	/// <summary>Incremental hash by SSH/SFTP algorithm name (md5, sha1, sha256, ...).</summary>
	internal class iph200hb {
		private IncrementalHash hash;

		public iph200hb(string algorithm) {
			hash = IncrementalHash.CreateHash(iph200ac.e(algorithm));
		}

		public void a(byte[] data, int offset, int count) {
			hash.AppendData(data, offset, count);
		}

		public byte[] b() {
			return hash.GetHashAndReset();
		}
	}

	/// <summary>DER encoder, used for object identifiers.</summary>
	internal class iph200e8 {
		private System.IO.MemoryStream output = new System.IO.MemoryStream();

		/// <summary>Writes an OBJECT IDENTIFIER.</summary>
		public void b(string oid) {
			string[] parts = oid.Split('.');
			System.IO.MemoryStream body = new System.IO.MemoryStream();
			// The first two arcs share one byte as first*40+second, so "1.2" becomes 42.
			body.WriteByte((byte)(int.Parse(parts[0]) * 40 + int.Parse(parts[1])));
			for (int i = 2; i < parts.Length; i++) {
				long v = long.Parse(parts[i]);
				byte[] tmp = new byte[10];
				int n = 0;
				// Each later arc is base-128, most significant group first, with 0x80 set on all
				// but the last byte: 840 becomes 0x86 0x48.
				do {
					tmp[n++] = (byte)(v & 0x7f);
					v >>= 7;
				} while (v > 0);
				for (int k = n - 1; k >= 0; k--) {
					body.WriteByte((byte)(tmp[k] | (k > 0 ? 0x80 : 0)));
				}
			}
			// Tag 6 is OBJECT IDENTIFIER. The length follows as one short-form byte, which covers
			// bodies under 128 bytes.
			output.WriteByte(6);
			output.WriteByte((byte)body.Length);
			body.WriteTo(output);
		}

		public byte[] w() {
			return output.ToArray();
		}
	}
}
