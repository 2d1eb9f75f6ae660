using System;
using System.Text;

namespace nsoftware.core
{
	/// <summary>
	/// Mutable text buffer used throughout the cores (a StringBuilder with the obfuscated verbs the
	/// callers use: a() get, e(s) set, c() clear, d(s) append, d() length, f(s) equals ...).
	/// </summary>
	internal class ics200d0
	{
		private StringBuilder sb = new StringBuilder();

		public ics200d0() { }
		public ics200d0(string value) { sb.Append(value); }

		public override string ToString() { return sb.ToString(); }

		// get / set / clear / length
		public string a() { return sb.ToString(); }
		public void e(string value) { sb.Clear(); sb.Append(value); }
		public void c() { sb.Clear(); }
		public int d() { return sb.Length; }

		// append
		public void d(string value) { sb.Append(value); }
		public void b(string value) { sb.Append(value); }
		public void c(string value) { e(value); }
		public void d(char value) { sb.Append(value); }
		public void d(string value, int length) { sb.Append(value, 0, Math.Min(length, value == null ? 0 : value.Length)); }
		public void d(string value, bool unused) { sb.Append(value); }
		public void a(char value) { sb.Append(value); }
		public void a(ics200d0 value) { sb.Append(value.a()); }
		public void a(int value) { sb.Append(value); }
		public void a(long value) { sb.Append(value); }
		public void b(long value) { sb.Append(value); }
		public void a(byte[] data, int length) { sb.Append(Encoding.UTF8.GetString(data, 0, length)); }
		/// <summary>Appends the text URL-encoded (RFC 3986 unreserved characters kept).</summary>
		public void n(string value) { sb.Append(ics200ec.UrlEncode(value, false)); }
		/// <summary>Appends the lower-case hex form of the bytes.</summary>
		public void f(byte[] data) { sb.Append(Convert.ToHexString(data).ToLowerInvariant()); }
		public void b(string format, object[] args) { sb.Append(Format(format, args)); }
		public void c(string format, object[] args) { e(Format(format, args)); }
		public void c(string format, int arg) { e(Format(format, new object[] { arg })); }

		// bytes
		public byte[] b() { return Encoding.UTF8.GetBytes(sb.ToString()); }
		public void b(byte[] data) { if (data != null) sb.Append(Encoding.UTF8.GetString(data)); }
		public void c(byte[] data) { c(); b(data); }
		public void b(byte[] data, int length) { e(Encoding.UTF8.GetString(data, 0, length)); }

		// substrings
		/// <summary>Keeps only the characters from start up to (not including) end.</summary>
		public void a(int start, int end) { string s = sb.ToString(); e(s.Substring(start, Math.Max(0, Math.Min(end, s.Length) - start))); }
		/// <summary>Drops the first count characters.</summary>
		public void c(int count) { sb.Remove(0, Math.Min(count, sb.Length)); }
		/// <summary>Keeps the text from index on.</summary>
		public void h(int index) { c(index); }
		/// <summary>Returns the text from index on.</summary>
		public string d(int index) { string s = sb.ToString(); return index >= s.Length ? "" : s.Substring(index); }
		public char f(int index) { return sb[index]; }

		// searching
		public int b(char ch) { return sb.ToString().IndexOf(ch); }
		public int c(char ch) { return sb.ToString().LastIndexOf(ch); }
		public int j(string value) { return sb.ToString().IndexOf(value, StringComparison.Ordinal); }
		public bool h(string value) { return sb.ToString().EndsWith(value, StringComparison.Ordinal); }
		public bool i(string value) { return sb.ToString().StartsWith(value, StringComparison.OrdinalIgnoreCase); }
		public bool l(string value) { return sb.ToString().IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0; }
		public bool f(string value) { return string.Equals(sb.ToString(), value, StringComparison.OrdinalIgnoreCase); }
		public bool g(string value) { return string.Equals(sb.ToString(), value, StringComparison.Ordinal); }
		public void c(string oldValue, string newValue) { sb.Replace(oldValue, newValue ?? ""); }

		// whitespace and case
		public void e() { e(sb.ToString().Trim()); }
		public void f() { e(sb.ToString().Trim()); }
		public void h() { e(sb.ToString().Trim()); }
		public void g() { e(sb.ToString().ToLowerInvariant()); }
		public void l() { e(sb.ToString().ToUpperInvariant()); }

		// numbers
		public int i() { int v; int.TryParse(sb.ToString().Trim(), out v); return v; }
		public long j() { long v; long.TryParse(sb.ToString().Trim(), out v); return v; }

		/// <summary>Static compare helpers: ordinal (a) and case-insensitive (b), 0 when equal.</summary>
		public static int a(string first, string second) { return string.CompareOrdinal(first ?? "", second ?? ""); }
		public static int b(string first, string second) { return string.Compare(first ?? "", second ?? "", StringComparison.OrdinalIgnoreCase); }

		/// <summary>printf-style formatting for the %s and %d (also %ld, %lld) placeholders the cores use.</summary>
		internal static string Format(string format, object[] args)
		{
			StringBuilder result = new StringBuilder();
			int argIndex = 0;
			for (int i = 0; i < format.Length; i++)
			{
				char ch = format[i];
				if (ch == '%' && i + 1 < format.Length)
				{
					int end = i + 1;
					while (format[end] == 'l' && end + 1 < format.Length) end++;
					char kind = format[end];
					if (kind == '%') { result.Append('%'); i++; continue; }
					if (kind == 's' || kind == 'd')
					{
						result.Append(argIndex < args.Length ? Convert.ToString(args[argIndex++], System.Globalization.CultureInfo.InvariantCulture) : "");
						i = end;
						continue;
					}
				}
				result.Append(ch);
			}
			return result.ToString();
		}
		}

	/// <summary>Text buffer used for request bodies.</summary>
	internal class ics200ln : ics200d0 { }
}
