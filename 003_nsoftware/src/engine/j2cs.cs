using System;
using System.IO;
using System.Text;

namespace nsoftware.core
{
	/// <summary>Header or query pair (QueryParamEntity in core/ics200lu.cs): a() name, b() value.</summary>
	internal class ics200lu : QueryParamEntity
	{
		public ics200lu() { }
		public ics200lu(string name, string value) : base(name, value) { }
		public string a() { return GetName(); }
		public string b() { return GetValue(); }
		public void b(string text) { SetValue(text); }
		public void c(string text) { AddValue(text); }
		/// <summary>Replaces oldText with newText in the name.</summary>
		public void a(string oldText, string newText) { AssignName(oldText, newText); }
		/// <summary>Splits a "Name: value" line at the colon index.</summary>
		public void a(string line, int colon)
		{
			SetName(line.Substring(0, colon).Trim());
			SetValue(line.Substring(colon + 1).Trim());
		}
	}

	/// <summary>String list (a() count, a(i) get, a(s) add, b() clear, b(s) index of).</summary>
	internal class ics200d1
	{
		private System.Collections.Generic.List<string> items = new System.Collections.Generic.List<string>();
		public int a() { return items.Count; }
		public string a(int index) { return items[index]; }
		public void a(string value) { items.Add(value); }
		public void a(int index, string value) { items[index] = value; }
		public void a(string value, int length) { items.Add(value.Substring(0, Math.Min(length, value.Length))); }
		public void b() { items.Clear(); }
		public int b(string value) { return items.IndexOf(value); }
		public void b(int index) { items.RemoveAt(index); }
		public string d(int index) { return items[index]; }
		public int c(int index) { int v; int.TryParse(items[index], out v); return v; }
	}

	/// <summary>Growable byte buffer: b() copy, c() raw array, e() length, d() clear.</summary>
	internal class ics200lk
	{
		private byte[] data = new byte[0];
		private int length;
		public byte[] b() { byte[] copy = new byte[length]; Array.Copy(data, copy, length); return copy; }
		public byte[] c() { return data; }
		public int e() { return length; }
		public void d() { data = new byte[0]; length = 0; }
		public void b(byte[] value) { d(); if (value != null) b(value, value.Length); }
		/// <summary>Appends count bytes.</summary>
		public void b(byte[] value, int count)
		{
			if (length + count > data.Length) Array.Resize(ref data, Math.Max(length + count, data.Length * 2));
			Array.Copy(value, 0, data, length, count);
			length += count;
		}
		public void a(byte value) { b(new byte[] { value }, 1); }
	}

	/// <summary>Tokenizer: a(text, delimiters) loads, d() has more, e() next, c() rest.</summary>
	internal class ics200ll
	{
		private string text = "";
		private string delimiters = "";
		private int position;
		private bool trim;
		public ics200ll() { }
		public ics200ll(string text, string delimiters, bool trim) { this.trim = trim; a(text, delimiters); }
		public void a(bool trimTokens) { trim = trimTokens; }
		public void a(string text, string delimiters) { this.text = text ?? ""; this.delimiters = delimiters; position = 0; }
		public bool d() { return position < text.Length; }
		public string e()
		{
			int end = text.IndexOf(delimiters, position, StringComparison.Ordinal);
			if (end < 0) end = text.Length;
			string token = text.Substring(position, end - position);
			position = end + delimiters.Length;
			return trim ? token.Trim() : token;
		}
		public string c() { return position < text.Length ? text.Substring(position) : ""; }
	}
}

namespace nsoftware.core.j2cs
{
	/// <summary>Vector over ArrayList: a() size, c(i)/b(i) get, d(i) remove.</summary>
	internal class ics200c : System.Collections.ArrayList
	{
		public int a() { return Count; }
		public object c(int index) { return this[index]; }
		public object b(int index) { return this[index]; }
		public void d(int index) { RemoveAt(index); }
		public void a(int size) { while (Count > size) RemoveAt(Count - 1); while (Count < size) Add(null); }
		public void a(object item, int index) { Insert(index, item); }
	}

	/// <summary>The vector under the name the list classes use.</summary>
	internal class ObjectVector : ics200c { }

	/// <summary>The vector under the name some list classes use.</summary>
	internal class ArrayList : ics200c { }

	/// <summary>Charset conversions under the name the event arguments use.</summary>
	internal static class CharsetConverter
	{
		public static string BytesToString(byte[] data, string charset) { return ics200k.a(data, charset); }
		public static byte[] StringToBytes(string text, string charset) { return ics200k.a(text, charset); }
	}

	/// <summary>System helpers: array copy and the clock.</summary>
	internal static class ics200a
	{
		public static void a(Array source, int sourceIndex, Array target, int targetIndex, int count) { Array.Copy(source, sourceIndex, target, targetIndex, count); }
		public static long a() { return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); }
	}

	/// <summary>Charset conversions (also TextCodec, CharsetConverter, Tools, ByteUtils).</summary>
	internal static class ics200k
	{
		internal static Encoding Get(string charset)
		{
			if (string.IsNullOrEmpty(charset)) return Encoding.UTF8;
			try { return Encoding.GetEncoding(charset); } catch (ArgumentException) { return Encoding.UTF8; }
		}
		public static string a(byte[] data, string charset) { return data == null ? "" : Get(charset).GetString(data); }
		public static byte[] a(string text, string charset) { return text == null ? new byte[0] : Get(charset).GetBytes(text); }
		public static string Decode(byte[] data, string charset) { return a(data, charset); }
		public static byte[] Encode(string text, string charset) { return a(text, charset); }
		public static string BytesToString(byte[] data, string charset) { return a(data, charset); }
		public static byte[] StringToBytes(string text, string charset) { return a(text, charset); }
		public static byte[] CopyRange(byte[] data, int offset, int length) { byte[] r = new byte[length]; Array.Copy(data, offset, r, 0, length); return r; }
		public static byte[] ToByteArray(byte[] data, int offset, int length) { return CopyRange(data, offset, length); }
	}

	/// <summary>
	/// Java-style stream over a .NET Stream (also StreamWrapper, Stream_Input): c2 write, c4 close,
	/// c7/c8 read, da() length, boo the underlying stream.
	/// </summary>
	internal class ics200m
	{
		internal Stream boo;
		public ics200m(Stream stream) { boo = stream; }
		public static ics200m a(Stream stream) { return stream == null ? null : new ics200m(stream); }
		public static Stream a(ics200m stream) { return stream == null ? null : stream.boo; }
		public static ics200m Wrap(Stream stream) { return a(stream); }
		public static ics200m ToJavaStream(Stream stream) { return a(stream); }
		public void c1(byte[] data) { boo.Write(data, 0, data.Length); }
		public void c2(byte[] data, int offset, int count) { boo.Write(data, offset, count); }
		public void c4() { boo.Dispose(); }
		public int c7(byte[] buffer) { return c8(buffer, 0, buffer.Length); }
		public int c8(byte[] buffer, int offset, int count) { int n = boo.Read(buffer, offset, count); return n <= 0 ? -1 : n; }
		public long da() { return boo.CanSeek ? boo.Length - boo.Position : 0; }
	}
}

namespace nsoftware.core
{
	/// <summary>Input stream over part of a byte array.</summary>
	internal class ics200o : j2cs.ics200m
	{
		public ics200o(byte[] data) : base(new MemoryStream(data, false)) { }
		public ics200o(byte[] data, int offset, int count) : base(new MemoryStream(data, offset, count, false)) { }
	}

	/// <summary>Input stream over a local file.</summary>
	internal partial class ics200p : j2cs.ics200m
	{
		public ics200p(string path) : base(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) { }
	}
}
