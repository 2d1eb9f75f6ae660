/*
 * Wraps .NET streams, files, clock ticks, paths and text encodings in small Java-style helpers.
 * iph200p forwards each call to the Stream it holds. iph200s and iph200t use its protected
 * constructor and assign a FileStream for reading or writing, turning UnauthorizedAccessException
 * into IOException. iph200c converts between milliseconds since 1970 and DateTime ticks. iph200e
 * answers file and folder questions for one absolute path, and iph200n resolves a charset name to
 * an Encoding, falling back to UTF-8.
 */
namespace nsoftware.core.j2cs {
	using System;
	using System.IO;
	/// <summary>
	/// Byte stream over a .NET Stream: d3/d4 write, ea read, d5 flush, d6 close, eb skip ahead, ec
	/// bytes left to read.
	/// </summary>
	internal class iph200p {
		protected Stream stream;
		protected iph200p() { }
		internal iph200p(Stream stream) {
			this.stream = stream;
		}
		/// <summary>
		/// A null stream gives null instead of a wrapper, so an optional stream can be passed
		/// straight through.
		/// </summary>
		public static iph200p a(Stream stream) {
			return stream == null ? null : new iph200p(stream);
		}
		public virtual void d3(byte[] data) {
			stream.Write(data, 0, data.Length);
		}
		public virtual void d4(byte[] data, int offset, int count) {
			stream.Write(data, offset, count);
		}
		/// <summary>
		/// A read of zero bytes is reported as -1, so callers loop until they see -1 rather than 0
		/// to detect the end of the stream.
		/// </summary>
		public virtual int ea(byte[] buffer, int offset, int count) {
			int read = stream.Read(buffer, offset, count);
			return read <= 0 ? -1 : read;
		}
		public virtual void d5() {
			stream.Flush();
		}
		public virtual void d6() {
			stream.Close();
		}
		/// <summary>
		/// On a seekable stream the skip is a jump clamped to the end: Length 100, Position 90 and
		/// count 50 give target 100, and 10 is returned. Otherwise bytes are read and discarded, up
		/// to 8192 at a time, until count is reached or a read returns nothing, and the number
		/// actually consumed is returned.
		/// </summary>
		public virtual long eb(long count) {
			if (stream.CanSeek) {
				long target = Math.Min(stream.Length, stream.Position + count);
				long skipped = target - stream.Position;
				stream.Position = target;
				return skipped;
			}
			byte[] buffer = new byte[8192];
			long total = 0;
			while (total < count) {
				int read = stream.Read(buffer, 0, (int)Math.Min(buffer.Length, count - total));
				if (read <= 0) break;
				total += read;
			}
			return total;
		}
		public virtual long ec() {
			// A non-seekable stream reports 0 because its remaining length can't be known without
			// reading it.
			return stream.CanSeek ? stream.Length - stream.Position : 0L;
		}
	}

	/// <summary>File input stream.</summary>
	internal class iph200s : iph200p {
		internal iph200s(string path) {
			try {
				// FileShare.ReadWrite lets other handles keep writing the file while this one
				// reads it.
				stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			}
			catch (UnauthorizedAccessException e) {
				throw new IOException(e.Message);
			}
		}
	}

	/// <summary>File output stream; append keeps the existing content and writes after it.</summary>
	internal class iph200t : iph200p {
		internal iph200t(string path, bool append) {
			try {
				// Create truncates an existing file; Append opens or creates the file and
				// positions at its end.
				stream = new FileStream(path, append ? FileMode.Append : FileMode.Create, FileAccess.Write, FileShare.Read);
			}
			catch (UnauthorizedAccessException e) {
				throw new IOException(e.Message);
			}
		}
	}

	/// <summary>Time conversions: a(ms since 1970) gives .NET ticks, b(ticks) gives ms since 1970.</summary>
	internal class iph200c {
		private const long Epoch = 621355968000000000L;
		internal static long a(long millis) {
			// A tick is 100 ns, so one millisecond is 10000 ticks: millis 1000 becomes 10,000,000
			// plus Epoch. The reverse conversion divides with truncation, so sub-millisecond ticks
			// are dropped.
			return millis * 10000L + Epoch;
		}
		internal static long b(long ticks) {
			return (ticks - Epoch) / 10000L;
		}
	}

	/// <summary>File information for paths too long for FileInfo.</summary>
	internal class iph200e {
		private string path;
		internal iph200e(string path) {
			// The path is resolved once against the current directory at construction; later
			// changes to the current directory don't affect it.
			this.path = Path.GetFullPath(path);
		}
		public bool Exists { get { return File.Exists(path) || Directory.Exists(path); } }
		public string FullName { get { return path; } }
		public string Name { get { return Path.GetFileName(path); } }
		public void Delete() {
			// Directory.Delete without the recursive flag throws if the folder still has entries.
			if (Directory.Exists(path)) Directory.Delete(path); else File.Delete(path);
		}
		public long a() { return new FileInfo(path).Length; }
		public void a(DateTime t) { File.SetLastWriteTime(path, t); }
		public void b(DateTime t) { File.SetLastAccessTime(path, t); }
		public void c(DateTime t) { File.SetCreationTime(path, t); }
		public DateTime c() { return File.GetLastWriteTime(path); }
		public DateTime d() { return File.GetLastAccessTime(path); }
		public DateTime e() { return File.GetCreationTime(path); }
		public bool b(string dest) {
			if (Directory.Exists(path)) Directory.Move(path, dest); else File.Move(path, dest);
			return true;
		}
		public FileStream c(string mode) {
			// Only the exact mode "r" opens an existing file read-only; any other mode opens or
			// creates the file for reading and writing.
			return new FileStream(path, mode == "r" ? FileMode.Open : FileMode.OpenOrCreate, mode == "r" ? FileAccess.Read : FileAccess.ReadWrite);
		}
		public bool f() { return Directory.Exists(path); }
		public bool g() { return (File.GetAttributes(path) & FileAttributes.Hidden) != 0; }
		public bool h() { return (File.GetAttributes(path) & FileAttributes.ReadOnly) != 0; }
		public void i() { Directory.CreateDirectory(path); }
		public string[] j() { return Directory.GetFileSystemEntries(path); }
	}

	/// <summary>Charset conversion between strings and bytes.</summary>
	internal class iph200n {
		internal static System.Text.Encoding c(string charset) {
			// A null or empty name, or one GetEncoding rejects, falls back to UTF-8, so a lookup
			// never throws for an unknown charset.
			if (charset == null || charset.Length == 0) return System.Text.Encoding.UTF8;
			try {
				return System.Text.Encoding.GetEncoding(charset);
			}
			catch (ArgumentException) {
				return System.Text.Encoding.UTF8;
			}
		}
		public static string a(byte[] data, string charset) {
			return data == null ? "" : c(charset).GetString(data);
		}
		public static byte[] b(string text, string charset) {
			return c(charset).GetBytes(text ?? "");
		}
	}
}
