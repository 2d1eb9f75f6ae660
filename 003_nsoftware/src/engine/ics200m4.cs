using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	/// <summary>
	/// JSON web-service base of the cloud cores (Box, Dropbox, Google Drive, OneDrive, B2, HDFS):
	/// the HTTP client of ics200j9 plus a JSON request writer (dpc), the parsed JSON reply (dpd)
	/// with path navigation, Authorization and OtherHeaders, and resumable uploads.
	/// </summary>
	internal partial class ics200m4 : ics200lt
	{
		protected internal ics200k1w dpc = new ics200k1w();
		protected internal ics200k1 dpd;
		/// <summary>UseResumableUpload.</summary>
		protected internal bool cur;
		private string authorization = "";
		private string otherHeaders = "";
		private string contentType = "";
		private bool replyInMemory;
		private bool downloading;

		public ics200m4(object owner, object context) : base(owner, context)
		{
			dpd = new ics200k1(owner, context);
		}

		// ---- properties
		public new string dp() { return authorization; }
		public new void ba(string value) { authorization = value ?? ""; }
		public string Authorization { get { return dp(); } set { ba(value); } }
		public new string dw() { return otherHeaders; }
		public new void bd(string value) { otherHeaders = value ?? ""; }
		public string OtherHeaders { get { return dw(); } set { bd(value); } }
		public string dj() { return contentType; }
		public new void a7(string value) { contentType = value ?? ""; base.a7(contentType); }
		public bool cn() { return cur; }
		public void j(bool value) { cur = value; }
		public bool UseResumableUpload { get { return cn(); } set { j(value); } }
		/// <summary>Overwrite, as the cores read it.</summary>
		protected internal bool cul { get { return cg(); } }
		/// <summary>Sets LocalFile again after the core changed its name.</summary>
		protected internal void hv(LocalFileName name) { ap(name.Value); }

		// ---- requests
		/// <summary>Prepares a request: clears the last reply.</summary>
		protected internal void a(bool toFile, long size, bool append) { replyInMemory = false; dpd.j(); }
		/// <summary>Sets the request body.</summary>
		protected internal void a(byte[] data, int offset, int length)
		{
			if (length > 0) g(new ics200o(data, offset, length));
		}
		/// <summary>Marks the next request as a download (its reply goes to LocalFile or the stream).</summary>
		protected internal new void m(bool value) { downloading = true; base.m(value); }
		/// <summary>Whether the last reply body was kept in memory.</summary>
		protected internal bool a8() { return replyInMemory; }

		protected internal override void hf(string url, int method, byte[] data, int length, bool flag)
		{
			a6(url);
			a(data, 0, length);
			a(method, flag);
		}

		/// <summary>Sends the request with Authorization and OtherHeaders added.</summary>
		protected internal new void a(int method, bool flag)
		{
			string headers = otherHeaders;
			if (authorization.Length > 0 && headers.IndexOf("Authorization:", StringComparison.OrdinalIgnoreCase) < 0)
			{
				if (headers.Length > 0 && !headers.EndsWith("\n")) headers += "\r\n";
				headers += "Authorization: " + authorization + "\r\n";
			}
			for (int i = 0; i < y.a(); i++)
			{
				ics200lu header = (ics200lu)y.c(i);
				if (headers.Length > 0 && !headers.EndsWith("\n")) headers += "\r\n";
				headers += header.a() + ": " + header.b() + "\r\n";
			}
			replyInMemory = false;
			// a download sends no body, whatever LocalFile names
			if (downloading) g(new ics200o(new byte[0]));
			base.bd(headers);
			try
			{
				base.a(method, flag);
			}
			finally
			{
				downloading = false;
				base.bd(otherHeaders);
			}
		}

		/// <summary>Keeps a successful reply body as the JSON reply when it is JSON.</summary>
		protected internal override void hh(ics200d0 response)
		{
			replyInMemory = true;
			string text = response.a().TrimStart();
			dpd.j();
			if (text.StartsWith("{") || text.StartsWith("["))
			{
				dpd.b(text);
				dpd.ad();
			}
		}

		/// <summary>Adds the query parameter when add is set.</summary>
		protected internal void a(bool add, string name, string value) { if (add) t(name, value); }
		protected internal bool a(int flags, int bit) { return (flags & bit) != 0; }
		/// <summary>Prepares a request whose reply goes to LocalFile or the stream (toFile) or memory.</summary>
		protected internal void a(bool toFile, long size) { a(toFile, size, false); if (toFile) m(true); }
		/// <summary>Clears the request settings of the last request.</summary>
		protected internal void c1() { hs(); }
		/// <summary>The separated list, trimmed and without empty items, into result.</summary>
		protected internal void c(string list, string separator, ics200d0 result)
		{
			result.c();
			foreach (string item in (list ?? "").Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries))
				if (item.Trim().Length > 0) result.e(result.d() == 0 ? item.Trim() : result.a() + separator + item.Trim());
		}
		protected internal void a(ics200d1 list, string separator, ics200d0 result)
		{
			result.c();
			for (int i = 0; i < list.a(); i++) result.e(i == 0 ? list.a(i) : result.a() + separator + list.a(i));
		}
		/// <summary>Moves to the index-th (from 1) element of the array at path.</summary>
		protected internal bool c(string path, int index) { return ah(path + "/[" + index + "]"); }

		/// <summary>Clears the JSON reply.</summary>
		protected internal void ba() { dpd.j(); }

		// ---- JSON reply navigation
		/// <summary>Moves to path when it exists.</summary>
		protected internal bool ah(string path)
		{
			if (!dpd.g(path)) return false;
			dpd.h(path);
			return true;
		}
		protected internal bool q(string path, string relative) { return ah(path + relative); }
		/// <summary>Moves to path; throws when the reply lacks it.</summary>
		protected internal void ae(string path)
		{
			if (!ah(path)) throw new ics200ee(600, "Unexpected response, " + path + " not found.");
		}
		protected internal void p(string path, string relative) { ae(path + relative); }
		/// <summary>Value of path into value; false when absent.</summary>
		protected internal bool c(string path, ics200d0 value)
		{
			value.c();
			if (!ah(path)) return false;
			value.e(a7());
			return true;
		}
		/// <summary>Value of the current node.</summary>
		protected internal string a7() { return dpd.aq(); }
		protected internal bool bb() { return string.Equals(a7(), "true", StringComparison.OrdinalIgnoreCase); }
		protected internal long bd() { return b3(a7()); }
		/// <summary>Number of children of the current node.</summary>
		protected internal int a2() { return dpd.am(); }

		// ---- JSON request writing
		protected internal void a9() { dpc.a(); }
		protected internal void o(string name, string value) { dpc.d(name); dpc.b(value, 2); }
		protected internal void c(string name, bool value) { dpc.d(name); dpc.b(value); }
		protected internal void b(string name, long value) { dpc.d(name); dpc.b(value); }
		/// <summary>Writes the member only when the value is not empty.</summary>
		protected internal void c(string name, string value, int kind)
		{
			if (string.IsNullOrEmpty(value)) return;
			dpc.d(name);
			dpc.b(value, kind);
		}
		/// <summary>Writes the values as an array member, when there are any.</summary>
		protected internal void b(string name, ics200d1 values, int kind)
		{
			if (values.a() == 0) return;
			dpc.d(name);
			dpc.ag();
			for (int i = 0; i < values.a(); i++) dpc.b(values.a(i), kind);
			dpc.ah();
		}
	}

	/// <summary>LocalFile name edits the cores make (d() get, b(text) append).</summary>
	internal static class LocalFileNameEdits
	{
		public static string d(this ics200j9.LocalFileName name) { return name.Value; }
		public static void b(this ics200j9.LocalFileName name, string text) { name.Value += text; }
	}
}
