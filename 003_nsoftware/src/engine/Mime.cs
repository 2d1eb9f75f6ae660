using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal abstract partial class ics200d9
	{
		/// <summary>A line break, and the blank line that ends a header block.</summary>
		internal static readonly byte[] bip = { 13, 10 }, biq = { 13, 10, 13, 10 };

		internal partial class ReplyDecoder
		{
			/// <summary>Charset of file names and header text ("" for the default).</summary>
			public string b() { return owner.gl(); }
			/// <summary>"name: value", folded at spaces to lines of at most width columns.</summary>
			public string a(string name, string value, int width)
			{
				StringBuilder line = new StringBuilder(name);
				int column = name.Length;
				foreach (string word in (value ?? "").Split(' '))
				{
					if (column > name.Length && column + 1 + word.Length > width) { line.Append("\r\n"); column = 0; }
					if (column > name.Length || column == 0) { line.Append(' '); column++; }
					line.Append(word);
					column += word.Length;
				}
				return line.ToString();
			}
			/// <summary>Decodes RFC 2047 encoded words ("=?charset?B|Q?text?=").</summary>
			public string e(string value)
			{
				return Regex.Replace(value ?? "", @"=\?([^?]+)\?([BbQq])\?([^?]*)\?=", match =>
				{
					string text = match.Groups[3].Value;
					byte[] data = char.ToUpperInvariant(match.Groups[2].Value[0]) == 'B' ? Convert.FromBase64String(text)
						: ics200es.QuotedPrintable(Encoding.ASCII.GetBytes(text.Replace('_', ' ')), true);
					return ics200k.a(data, match.Groups[1].Value);
				});
			}
		}
	}

	/// <summary>
	/// One part of a MIME message (also the message itself): headers j(), content type f()/h(s),
	/// boundary b()/d(s), charset g9()/o(s), transfer encoding h()/a(int) (1 quoted-printable,
	/// 2 base64, 5 uuencode, others as they are), and the body from a stream r(), a file l() or
	/// the bytes cxg. v/w are the body's offset and length in a decoded source, x/y the part's.
	/// </summary>
	internal class ics200l5
	{
		internal byte[] cxg = ics200d9.bim;
		internal long v, w, x, y;
		private ics200c headers = new ics200c();
		private string contentType = "", boundary = "", charset = "", file = "";
		private int encoding;
		private ics200m stream;

		public ics200l5() { }
		public ics200l5(bool attachment, MIME owner) { }

		public ics200c j() { return headers; }
		public string k() { StringBuilder text = new StringBuilder(); foreach (ics200en h in headers) text.Append(h.a()).Append(": ").Append(h.b()).Append("\r\n"); return text.ToString(); }
		/// <summary>Sets the headers from their text.</summary>
		public void m(string text) { ics200c list = new ics200c(); ics200e0.c(list, text); a(list, true, false); }
		/// <summary>Takes the headers of list (replace: instead of the present ones) and reads the content type, boundary, charset, encoding and file name from them.</summary>
		public void a(ics200c list, bool replace, bool message)
		{
			if (replace) headers = new ics200c();
			foreach (ics200en h in list)
			{
				headers.Add(h);
				string name = h.a().ToLowerInvariant();
				if (name == "content-type")
				{
					contentType = h.b().Split(';')[0].Trim();
					boundary = Parameter(h.b(), "boundary");
					charset = Parameter(h.b(), "charset");
				}
				else if (name == "content-transfer-encoding")
					encoding = Array.IndexOf(new[] { "7bit", "quoted-printable", "base64", "8bit", "binary", "x-uuencode" }, h.b().Trim().ToLowerInvariant()) is int e && e > 0 ? e : 0;
			}
		}
		private static string Parameter(string value, string name)
		{
			Match match = Regex.Match(value, ";\\s*" + name + "\\s*=\\s*(\"([^\"]*)\"|[^;\\s]*)", RegexOptions.IgnoreCase);
			return !match.Success ? "" : match.Groups[2].Success ? match.Groups[2].Value : match.Groups[1].Value;
		}
		/// <summary>Rewrites the Content-Type header from the content type, boundary and charset.</summary>
		private void ContentTypeHeader()
		{
			string value = contentType + (boundary.Length > 0 ? "; boundary=\"" + boundary + "\"" : "") + (charset.Length > 0 ? "; charset=\"" + charset + "\"" : "");
			foreach (ics200en h in headers) if (h.a().Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) { h.b(value); return; }
			if (contentType.Length > 0) headers.Add(new ics200en("Content-Type", value));
		}
		public string f() { return contentType; }
		public void h(string value) { contentType = value ?? ""; ContentTypeHeader(); }
		public string b() { return boundary; }
		public void d(string value) { boundary = value ?? ""; ContentTypeHeader(); }
		public string g9() { return charset; }
		public void o(string value) { charset = value ?? ""; ContentTypeHeader(); }
		public int h() { return encoding; }
		public void a(int value) { encoding = value; }
		public string l() { return file; }
		public void n(string value) { file = value ?? ""; }
		public ics200m r() { return stream; }
		public void a(ics200m value) { stream = value; }
		public void a(byte[] value) { cxg = value ?? ics200d9.bim; }
		/// <summary>Size of the body as it stands (stream, file or bytes).</summary>
		public int n() { return (int)(stream != null ? stream.da() : file.Length > 0 ? new FileInfo(file).Length : cxg.Length); }
	}

	/// <summary>
	/// The multipart/form-data builder of the Box core, on MIME: u() clears, ae().a(part) adds a
	/// part, a(file) names the output file for r(), s() encodes to memory, y() is the boundary and
	/// z() the encoded bytes.
	/// </summary>
	internal class ics200l1 : MIME
	{
		private ics200l5 message;
		public ics200l1(object owner, object context) : base(owner, context) { }
		protected internal override ics200l5 createMessage() { return message = base.createMessage(); }
		public void u() { clearAll(); }
		public ics200l1 ae() { return this; }
		public void a(ics200l5 part) { addPart(part); }
		public void a(string file) { message.cxg = ics200ec.f(file); }
		public void r() { encodeToFile(); }
		public void s() { encodeToBytes(); }
		public string y() { return getBoundary(); }
		public byte[] z() { return getRawBytes(); }
	}

	/// <summary>Transfer encodings between the streams bmy (in) and bmz (out).</summary>
	internal class ics200es
	{
		internal ics200m bmy, bmz;
		public ics200es(object owner, object context) { }

		private byte[] ReadAll()
		{
			MemoryStream data = new MemoryStream();
			byte[] buffer = new byte[65536];
			int count;
			while ((count = bmy.c7(buffer)) > 0) data.Write(buffer, 0, count);
			return data.ToArray();
		}
		private void Write(byte[] data) { bmz.c2(data, 0, data.Length); }
		private void Write(string text) { Write(Encoding.ASCII.GetBytes(text)); }

		/// <summary>Quoted-printable encoding, lines of at most 76 columns.</summary>
		public void a2()
		{
			StringBuilder text = new StringBuilder();
			int column = 0;
			byte[] data = ReadAll();
			for (int i = 0; i < data.Length; i++)
			{
				byte b = data[i];
				if (b == 13 && i + 1 < data.Length && data[i + 1] == 10) { text.Append("\r\n"); column = 0; i++; continue; }
				bool last = i + 1 == data.Length || data[i + 1] == 13;
				string piece = (b >= 33 && b <= 126 && b != 61) || (b == 32 || b == 9) && !last ? ((char)b).ToString() : "=" + b.ToString("X2");
				if (column + piece.Length > 75) { text.Append("=\r\n"); column = 0; }
				text.Append(piece);
				column += piece.Length;
			}
			Write(text.ToString());
		}
		/// <summary>Base64 encoding, lines of 76 columns.</summary>
		public void aq() { Write(Convert.ToBase64String(ReadAll(), Base64FormattingOptions.InsertLineBreaks)); }
		/// <summary>Quoted-printable decoding; invalid escapes are kept as they are when ignoreInvalid, else an error.</summary>
		public void g(bool ignoreInvalid) { Write(QuotedPrintable(ReadAll(), ignoreInvalid)); }
		internal static byte[] QuotedPrintable(byte[] data, bool ignoreInvalid)
		{
			MemoryStream output = new MemoryStream();
			for (int i = 0; i < data.Length; i++)
			{
				if (data[i] != 61) { output.WriteByte(data[i]); continue; }
				if (i + 2 < data.Length && data[i + 1] == 13 && data[i + 2] == 10) { i += 2; continue; }
				if (i + 1 < data.Length && data[i + 1] == 10) { i++; continue; }
				int value;
				if (i + 2 < data.Length && int.TryParse(Encoding.ASCII.GetString(data, i + 1, 2), System.Globalization.NumberStyles.HexNumber, null, out value)) { output.WriteByte((byte)value); i += 2; }
				else if (ignoreInvalid) output.WriteByte(61);
				else throw new ics200ee(283, "Invalid quoted-printable data.");
			}
			return output.ToArray();
		}
		/// <summary>Base64 decoding (line breaks and blanks skipped).</summary>
		public void @as() { Write(Convert.FromBase64String(Regex.Replace(Encoding.ASCII.GetString(ReadAll()), "[^A-Za-z0-9+/=]", ""))); }
		private string[] uuLines;
		/// <summary>uuencode: reads the lines up to and past the "begin" line.</summary>
		public void am()
		{
			uuLines = Encoding.ASCII.GetString(ReadAll()).Replace("\r", "").Split('\n');
			int begin = Array.FindIndex(uuLines, l => l.StartsWith("begin ", StringComparison.Ordinal));
			uuLines = uuLines[(begin + 1)..];
		}
		/// <summary>uuencode: decodes the lines up to "end".</summary>
		public void a1()
		{
			foreach (string line in uuLines)
			{
				if (line.Length == 0 || line == "end") break;
				int count = (line[0] - 32) & 63;
				byte[] decoded = new byte[count];
				for (int i = 0, j = 1; i < count; i += 3, j += 4)
				{
					int n = 0;
					for (int k = 0; k < 4; k++) n = n << 6 | (j + k < line.Length ? (line[j + k] - 32) & 63 : 0);
					for (int k = 0; k < 3 && i + k < count; k++) decoded[i + k] = (byte)(n >> (16 - 8 * k));
				}
				Write(decoded);
			}
		}
	}

	/// <summary>Header lists: c(list, text) parses "Name: value" lines (folded lines joined), b(list, name) tells whether a header is there.</summary>
	internal static class ics200e0
	{
		public static void c(ics200c list, string text)
		{
			foreach (string line in Regex.Replace(text ?? "", "\r?\n[ \t]+", " ").Split('\n'))
			{
				int colon = line.IndexOf(':');
				if (colon > 0) list.Add(new ics200en(line.Substring(0, colon).Trim(), line.Substring(colon + 1).Trim()));
			}
		}
		public static bool b(ics200c list, string name)
		{
			foreach (ics200en h in list) if (h.a().Equals(name, StringComparison.OrdinalIgnoreCase)) return true;
			return false;
		}
	}

	/// <summary>Regular expression replace.</summary>
	internal static class ics200eg
	{
		public static string a(string input, string pattern, string replacement) { return Regex.Replace(input ?? "", pattern, replacement); }
	}

	/// <summary>Byte builder: a/c append, c() the bytes, e(data, prefix) starts-with.</summary>
	internal class ics200ei
	{
		private MemoryStream data = new MemoryStream();
		public ics200ei() { }
		public ics200ei(byte[] value) { c(value); }
		public void a(byte[] value) { c(value); }
		public void a(byte[] value, int offset, int count) { data.Write(value, offset, count); }
		public void c(byte[] value) { data.Write(value, 0, value.Length); }
		public byte[] c() { return data.ToArray(); }
		public static bool e(byte[] value, byte[] prefix)
		{
			if (value.Length < prefix.Length) return false;
			for (int i = 0; i < prefix.Length; i++) if (value[i] != prefix[i]) return false;
			return true;
		}
	}

	internal partial class ics200b
	{
		/// <summary>A new empty temporary file in directory (the system's when empty).</summary>
		public static ics200b a(string directory)
		{
			string path = directory.Length > 0 ? Path.Combine(directory, Path.GetRandomFileName()) : Path.GetTempFileName();
			File.WriteAllBytes(path, bim);
			return new ics200b(path);
		}
		private static readonly byte[] bim = new byte[0];
		public string g() { return path; }
		public long d() { return new FileInfo(path).Length; }
	}

	/// <summary>A stream over another stream (Java-style buffered streams ics200i/ics200j).</summary>
	internal class StreamOver : Stream
	{
		protected Stream inner;
		public StreamOver(Stream inner) { this.inner = inner; }
		public override bool CanRead { get { return inner.CanRead; } }
		public override bool CanSeek { get { return inner.CanSeek; } }
		public override bool CanWrite { get { return inner.CanWrite; } }
		public override long Length { get { return inner.Length; } }
		public override long Position { get { return inner.Position; } set { inner.Position = value; } }
		public override void Flush() { inner.Flush(); }
		public override int Read(byte[] buffer, int offset, int count) { return inner.Read(buffer, offset, count); }
		public override long Seek(long offset, SeekOrigin origin) { return inner.Seek(offset, origin); }
		public override void SetLength(long value) { inner.SetLength(value); }
		public override void Write(byte[] buffer, int offset, int count) { inner.Write(buffer, offset, count); }
		protected override void Dispose(bool disposing) { if (disposing) inner.Dispose(); base.Dispose(disposing); }
	}
	internal class ics200i : StreamOver { public ics200i(Stream input) : base(new BufferedStream(input)) { } }
	internal class ics200j : StreamOver { public ics200j(ics200m output) : base(new BufferedStream(output.boo)) { } }
	/// <summary>Output to a new file.</summary>
	internal class ics200q : FileStream
	{
		public ics200q(ics200b file) : this(file.path) { }
		public ics200q(string path) : base(path, FileMode.Create, FileAccess.Write) { }
	}
	/// <summary>Output to memory: b() the bytes written.</summary>
	internal class ics200n : ics200m
	{
		public ics200n() : base(new MemoryStream()) { }
		public byte[] b() { return ((MemoryStream)boo).ToArray(); }
	}

	/// <summary>
	/// At most length bytes of a source, from offset bytes on (skipped when given); with an owner,
	/// reading reports progress from one percentage to another.
	/// </summary>
	internal class WindowStream : StreamOver
	{
		private ics200m source;
		private long left, length;
		private int from, to, reported = -1;
		private MIME owner;
		private bool close;
		public WindowStream(ics200m source, long offset, long length, int from, int to, MIME owner, bool close) : base(source.boo)
		{
			this.source = source; this.length = left = length; this.from = from; this.to = to; this.owner = owner; this.close = close;
			if (offset > 0) { if (inner.CanSeek) inner.Seek(offset, SeekOrigin.Current); else inner.CopyTo(Null, (int)Math.Min(offset, int.MaxValue)); }
		}
		public override int Read(byte[] buffer, int offset, int count)
		{
			int n = left <= 0 ? 0 : inner.Read(buffer, offset, (int)Math.Min(count, left));
			left -= n;
			if (owner != null && length > 0)
			{
				int percent = from + (int)((to - from) * (length - left) / length);
				if (percent != reported) owner.FireProgress(reported = percent);
			}
			return n;
		}
		protected override void Dispose(bool disposing) { if (close) source.c4(); }
	}
	/// <summary>A part of a source with progress (MIME encoding and decoding).</summary>
	internal class ics200l2 : ics200m
	{
		public ics200l2(ics200m source, long length, int from, int to, MIME owner, object sync) : base(new WindowStream(source, 0, length, from, to, owner, true)) { }
	}
	/// <summary>The window of length bytes at offset of a source (a decoded part's body).</summary>
	internal class ics200l4 : ics200m
	{
		public ics200l4(ics200m source, long offset, long length, bool closeSource) : base(new WindowStream(source, offset, length, 0, 0, null, closeSource)) { }
	}

	/// <summary>
	/// Scanner over a source: a(terminator) sets the byte sequence that ends a line; with
	/// a(true), a(pattern) skips past the next pattern at once and f() tells whether it was found.
	/// c() reads a line (terminator left out), d() is the count of bytes taken so far, e() the
	/// count read ahead of that (none: it reads a byte at a time).
	/// </summary>
	internal class ics200l3
	{
		private ics200m source;
		private byte[] terminator;
		private bool skip, found;
		private long position;
		public ics200l3(ics200m source, byte[] terminator) { this.source = source; this.terminator = terminator; }
		public void a(bool skipToPattern) { skip = skipToPattern; }
		public void a(ics200d9.ReplyDecoder decoder) { }
		public void a(byte[] pattern)
		{
			terminator = pattern;
			if (skip) Scan(null);
		}
		public byte[] c() { MemoryStream line = new MemoryStream(); Scan(line); return line.ToArray(); }
		public long d() { return position; }
		public int e() { return 0; }
		public bool f() { return found; }
		private void Scan(MemoryStream line)
		{
			byte[] one = new byte[1];
			byte[] tail = new byte[terminator.Length];
			int filled = 0;
			found = false;
			while (source.c8(one, 0, 1) > 0)
			{
				position++;
				if (filled == tail.Length) { line?.WriteByte(tail[0]); Array.Copy(tail, 1, tail, 0, filled - 1); filled--; }
				tail[filled++] = one[0];
				if (filled == tail.Length && tail.AsSpan().SequenceEqual(terminator)) { found = true; return; }
			}
			line?.Write(tail, 0, filled);
		}
	}

	/// <summary>Text and byte conversions MIME makes (charset "" is UTF-8).</summary>
	internal static partial class ics200ec
	{
		public static string o(string directory) { return directory ?? ""; }
		public static string a(byte[] data, string charset) { return ics200k.a(data, charset); }
		public static byte[] a(string text, string charset) { return ics200k.a(text, charset); }
		public static string f(byte[] data) { return d(data); }
		public static byte[] a(int value) { return BitConverter.GetBytes(value); }
		/// <summary>The text split at separator, the items trimmed when trim.</summary>
		public static string[] a(string text, string separator, bool trim)
		{
			return (text ?? "").Split(new[] { separator }, trim ? StringSplitOptions.TrimEntries : StringSplitOptions.None);
		}
	}

	/// <summary>Stream moves and header checks the MIME decoder makes.</summary>
	internal static class MimeStreamEdits
	{
		/// <summary>Whether the header has this name (case ignored).</summary>
		public static bool d(this ics200en header, string name) { return header.a().Equals(name, StringComparison.OrdinalIgnoreCase); }
		/// <summary>Moves the position by count bytes (back when negative).</summary>
		public static void c9(this ics200m stream, long count) { stream.boo.Seek(count, SeekOrigin.Current); }
	}
}
