using System;
using System.Text;

namespace nsoftware.core
{
	/// <summary>Static string and byte helpers.</summary>
	internal static partial class ics200ec
	{
		/// <summary>Base64 of the data, as ASCII bytes (the flag asks for line breaks).</summary>
		public static byte[] a(byte[] data, bool lineBreaks)
		{
			return Encoding.ASCII.GetBytes(Convert.ToBase64String(data, lineBreaks ? Base64FormattingOptions.InsertLineBreaks : Base64FormattingOptions.None));
		}
		public static string e(byte[] data) { return data == null ? "" : Encoding.ASCII.GetString(data); }
		public static string a(string text, int start) { return start >= text.Length ? "" : text.Substring(start); }
		public static string a(string text, int start, int end) { return text.Substring(start, end - start); }
		public static byte[] i(byte[] data, int offset, int length) { return j2cs.ics200k.CopyRange(data, offset, length); }

		/// <summary>Percent-encodes all but the RFC 3986 unreserved characters ('/' kept when asked).</summary>
		internal static string UrlEncode(string text, bool keepSlash)
		{
			if (string.IsNullOrEmpty(text)) return "";
			StringBuilder result = new StringBuilder();
			foreach (byte b in Encoding.UTF8.GetBytes(text))
			{
				char ch = (char)b;
				if ((ch >= 'A' && ch <= 'Z') || (ch >= 'a' && ch <= 'z') || (ch >= '0' && ch <= '9') || ch == '-' || ch == '_' || ch == '.' || ch == '~' || (keepSlash && ch == '/'))
					result.Append(ch);
				else
					result.Append('%').Append(((int)b).ToString("X2"));
			}
			return result.ToString();
		}
	}
}
