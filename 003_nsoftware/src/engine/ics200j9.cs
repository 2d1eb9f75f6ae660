using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	/// <summary>
	/// HTTP client (also HttpConnection) over .NET's SocketsHttpHandler: URL a6, method codes
	/// 1 GET 2 POST 3 HEAD 5 PUT 6 DELETE, request headers as text (bd) plus content type (a7),
	/// a body from memory, a stream or LocalFile, the reply body to memory, LocalFile or a stream
	/// (with StartByte resume), redirects per FollowRedirects, and the transfer events.
	/// </summary>
	internal class ics200j9 : ics200ep
	{
		protected internal ics200d0 af = new ics200d0();
		protected internal ics200d0 range = new ics200d0();
		protected internal ics200m download;
		protected internal ics200m x;
		protected internal ics200c y = new ics200c();
		protected internal ics200c z = new ics200c();
		protected internal bool aa;
		protected internal bool ae;
		protected internal int cuj = 26214400;
		protected internal LocalFileName cuk = new LocalFileName();
		protected internal long cuo;
		protected internal bool cuq;
		protected internal bool cub;

		private string url = "";
		private string otherHeaders = "";
		private ics200m requestBody;
		private long contentLength = -1;
		private long startByte;
		private bool overwrite;
		private int followRedirects;
		private string encryptionPassword = "";
		private int encryptionAlgorithm;
		private bool toTarget;
		private ics200c parsedHeaders = new ics200c();
		private string statusLine = "";
		private int statusCode;
		private byte[] replyBody = new byte[0];

		/// <summary>LocalFile: a() length, b() clears.</summary>
		internal class LocalFileName
		{
			internal string Value = "";
			public int a() { return Value.Length; }
			public void b() { Value = ""; }
		}

		public ics200j9(object owner, object context) : base(owner, context) { }

		// ---- properties the wrappers use
		public string cc() { return cuk.Value; }
		public void ap(string value) { cuk.Value = value ?? ""; }
		public string cd() { return cuk.Value; }
		public bool cg() { return overwrite; }
		public void i(bool value) { overwrite = value; }
		public int d0() { return followRedirects; }
		public void r(int value) { followRedirects = value; }
		public string ca() { return encryptionPassword; }
		public void ao(string value) { encryptionPassword = value ?? ""; }
		public int b7() { return encryptionAlgorithm; }
		public void l(int value) { encryptionAlgorithm = value; }
		public long cm() { return startByte; }
		public void c(long value) { startByte = value; }
		public void set_StartByte(long value) { c(value); }
		public void b(ics200m stream) { download = stream; }
		public void c(ics200m stream) { x = stream; }
		public ics200c d2() { return parsedHeaders; }
		/// <summary>Encryption of uploads is on when a password is set.</summary>
		protected internal bool cv() { return encryptionPassword.Length > 0; }

		// ---- request building
		public void a6(string value) { url = value ?? ""; }
		public void a7(string value) { SetHeader("Content-Type", value); }
		public void bd(string value) { otherHeaders = value ?? ""; }
		public void ba(string value) { SetHeader("Authorization", value); }
		public void au(string value) { SetHeader("Content-Range", value); }
		public void f(long size) { contentLength = size; }
		public void g(ics200m body) { requestBody = body; }
		public void d(ics200m body) { requestBody = body; }
		public void d(byte[] body) { g(new ics200o(body)); }
		/// <summary>Moves the upload stream back to position (-1 leaves it).</summary>
		public void d(long position) { if (position >= 0 && x != null && x.boo.CanSeek) x.boo.Position = position; }
		protected internal long ct() { return x != null && x.boo.CanSeek ? x.boo.Position : -1; }
		protected internal void l(bool value) { }
		protected internal void m(bool value) { toTarget = value; }
		protected internal void a(bool toTargetFile, int unused, bool flag) { m(toTargetFile); }

		protected internal void r(string name, string value) { SetHeader(name, value); }
		protected internal void s(string name, string value) { if (!string.IsNullOrEmpty(value)) SetHeader(name, value); }
		protected internal void t(string name, string value) { z.Add(new ics200lu(name, value ?? "")); }
		protected internal void u(string name, string value) { if (!string.IsNullOrEmpty(value)) t(name, value); }
		protected internal void h(string name, int value) { t(name, "" + value); }
		protected internal void a(bool add, string name, int value) { if (add) h(name, value); }
		protected internal bool a(ics200c list, string name) { return b(list, name) >= 0; }
		protected internal int b(ics200c list, string name)
		{
			for (int i = 0; i < list.a(); i++) if (((ics200lu)list.c(i)).a() == name) return i;
			return -1;
		}
		/// <summary>Sets name=value in the list, replacing an entry of the same name unless append.</summary>
		protected internal void a(ics200c list, string name, string value, bool append)
		{
			int index = append ? -1 : b(list, name);
			if (index >= 0) ((ics200lu)list.c(index)).b(value);
			else list.Add(new ics200lu(name, value));
		}
		private void SetHeader(string name, string value)
		{
			for (int i = y.a() - 1; i >= 0; i--)
				if (string.Equals(((ics200lu)y.c(i)).a(), name, StringComparison.OrdinalIgnoreCase)) y.d(i);
			if (!string.IsNullOrEmpty(value)) y.Add(new ics200lu(name, value));
		}

		// ---- small helpers the cores use
		protected internal int b1(string text) { return text == null ? 0 : text.Length; }
		protected internal int ab(string first, string second) { return string.CompareOrdinal(first ?? "", second ?? ""); }
		protected internal int ac(string first, string second) { return string.Compare(first ?? "", second ?? "", StringComparison.OrdinalIgnoreCase); }
		/// <summary>0 when the first length characters of text match prefix, ignoring case.</summary>
		protected internal int e(string prefix, string text, int length)
		{
			if (text == null || text.Length < length) return -1;
			return string.Compare(prefix, 0, text, 0, length, StringComparison.OrdinalIgnoreCase);
		}
		protected internal long b3(string text) { long v; long.TryParse((text ?? "").Trim(), out v); return v; }
		protected internal string a4(string statusText) { string[] parts = (statusText ?? "").Split(' '); return parts.Length > 1 ? parts[1] : ""; }
		protected internal int b2(string text) { int v; int.TryParse((text ?? "").Trim(), out v); return v; }
		protected internal void b(string text, string separator, ics200d1 result)
		{
			result.b();
			if (string.IsNullOrEmpty(text)) return;
			foreach (string part in text.Split(new string[] { separator }, StringSplitOptions.None)) result.a(part);
		}
		protected internal void c(string value, string message, bool trimmed)
		{
			if (value == null || (trimmed ? value.Trim() : value).Length == 0) throw new ics200ee(604, message);
		}
		protected internal void v(string value, string message) { c(value, message, false); }
		protected internal int f(string methodName, int fallback)
		{
			switch ((methodName ?? "").Trim().ToUpperInvariant())
			{
				case "": return fallback;
				case "GET": return 1;
				case "POST": return 2;
				case "HEAD": return 3;
				case "PUT": return 5;
				case "DELETE": return 6;
				case "PATCH": return 7;
				default: return 0;
			}
		}
		protected internal void g(int method, ics200d0 name) { name.e(MethodName(method)); }
		private static string MethodName(int method)
		{
			switch (method) { case 2: return "POST"; case 3: return "HEAD"; case 5: return "PUT"; case 6: return "DELETE"; case 7: return "PATCH"; default: return "GET"; }
		}
		/// <summary>The Range header value from the Range property, else from StartByte.</summary>
		protected internal void g(ics200d0 range)
		{
			range.c();
			if (this.range.d() > 0) range.e(this.range.a().StartsWith("bytes", StringComparison.OrdinalIgnoreCase) ? this.range.a() : "bytes=" + this.range.a());
			else if (startByte > 0) range.e("bytes=" + startByte + "-");
		}
		protected internal string at(string name)
		{
			for (int i = 0; i < parsedHeaders.a(); i++)
			{
				ics200en header = (ics200en)parsedHeaders.c(i);
				if (string.Equals(header.a(), name, StringComparison.OrdinalIgnoreCase)) return header.b();
			}
			return "";
		}
		protected internal string dx() { return statusLine; }
		protected internal string dk() { return at("Content-Type"); }
		protected internal void h(ics200d0 text) { text.b(replyBody); }
		/// <summary>True when the body comes from memory (no staged file, LocalFile or stream).</summary>
		protected internal bool @as(string stagedFile) { return b1(stagedFile) == 0 && cuk.a() == 0 && x == null; }

		// ---- local files
		protected internal void aq(string path) { try { File.Delete(path); } catch (IOException) { } }
		protected internal long ar(string path) { return new FileInfo(path).Length; }
		protected internal void f(ics200d0 tempFile) { tempFile.e(Path.GetTempFileName()); }
		protected internal void a(string path, bool encrypt, ics200lk data, ics200m stream)
		{
			throw new ics200ee(601, "Encrypted transfers are not supported.");
		}

		/// <summary>Size of the upload source: stream, LocalFile (less StartByte) or the buffer.</summary>
		protected internal long a(ics200lk buffer)
		{
			if (x != null) return x.boo.CanSeek ? x.boo.Length - x.boo.Position : -1;
			if (cuk.a() > 0) return new FileInfo(cuk.Value).Length - startByte;
			return buffer.e();
		}
		/// <summary>After a download kept in memory, puts the reply body into the buffer.</summary>
		protected internal void a(ics200lk buffer, bool replace)
		{
			if (toTarget && (cuk.a() > 0 || download != null)) return;
			if (replace) buffer.d();
			buffer.b(replyBody, replyBody.Length);
		}
		protected internal void b(ics200lk buffer) { buffer.b(replyBody); }

		// ---- per-request state
		protected internal void c0() { }
		protected internal void c2() { toTarget = false; }
		protected internal void c3() { }
		protected internal void c4() { requestBody = null; }
		protected internal void c5() { }
		protected internal void c9() { }
		protected internal void cp() { }
		protected internal virtual void hs()
		{
			y.Clear();
			z.Clear();
			contentLength = -1;
			requestBody = null;
		}
		public virtual void hq() { o(4); }
		/// <summary>Does an action: 4 resets the request settings, else sends with that method code.</summary>
		public void o(int action)
		{
			if (action != 4) { a(action, false); return; }
			hs();
			cuk.b();
			range.c();
			startByte = 0;
			overwrite = false;
			followRedirects = 0;
			download = null;
			x = null;
			user = password = "";
			parsedHeaders.Clear();
		}

		private int logLevel = 1;
		private bool keepAlive = true;
		private string userAgent = "";

		/// <summary>HTTP settings: LogLevel (0 none to 3 debug), KeepAlive, UserAgent.</summary>
		protected internal override string ho(ics200ea setting)
		{
			if (setting.a("LogLevel"))
			{
				if (setting.c()) return "" + logLevel;
				logLevel = setting.h();
			}
			else if (setting.a("KeepAlive"))
			{
				if (setting.c()) return keepAlive ? "True" : "False";
				keepAlive = setting.g();
			}
			else if (setting.a("UserAgent"))
			{
				if (setting.c()) return userAgent;
				userAgent = setting.e();
			}
			else
			{
				return base.ho(setting);
			}
			return "";
		}

		// ---- hooks the cores override
		/// <summary>Sends url with method and body: the cores override it to add headers and sign.</summary>
		protected internal virtual void hf(string url, int method, byte[] data, int length, bool flag)
		{
			a6(url);
			if (length > 0) g(new ics200o(data, 0, length));
			a(method, flag);
		}
		/// <summary>Handles an error reply body (the cores throw their own message).</summary>
		protected internal virtual void hg(ics200d0 response) { throw new ics200ee(151, statusLine); }
		/// <summary>Handles a successful reply body kept in memory.</summary>
		protected internal virtual void hh(ics200d0 response) { }
		/// <summary>Uploads one part of a multipart upload.</summary>
		protected internal virtual void hr(ics200lk chunk, long position) { }
		public virtual void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) { }

		public void d(string requestUrl, int method, string body)
		{
			byte[] data = System.Text.Encoding.UTF8.GetBytes(body ?? "");
			hf(requestUrl, method, data, data.Length, true);
		}
		protected internal void a(string requestUrl, int method, string body, bool flag) { d(requestUrl, method, body); }

		/// <summary>Multipart upload of size bytes from cuo on, in parts of cuj bytes through hr.</summary>
		protected internal void a(long size, ics200lk buffer, string stagedFile)
		{
			Stream source = null;
			try
			{
				if (b1(stagedFile) > 0) source = File.OpenRead(stagedFile);
				else if (x != null) source = x.boo;
				else if (cuk.a() > 0) { source = File.OpenRead(cuk.Value); source.Position = startByte; }
				else source = new MemoryStream(buffer.c(), 0, buffer.e());
				long basePosition = source.CanSeek ? source.Position : 0;
				if (source.CanSeek) source.Position = basePosition + cuo;
				int count = (int)((size + cuj - 1) / cuj);
				byte[] block = new byte[cuj];
				while (cuo < size)
				{
					int want = (int)Math.Min(cuj, size - cuo);
					int got = 0;
					while (got < want) { int n = source.Read(block, got, want - got); if (n <= 0) break; got += n; }
					if (got == 0) break;
					ics200lk chunk = new ics200lk();
					chunk.b(block, got);
					hr(chunk, cuo);
					bool[] stop = new bool[] { false };
					FireFragmentComplete((int)(cuo / cuj) + (cuo % cuj == 0 ? 0 : 1), count, stop);
					if (stop[0] || Interrupted) { Interrupted = false; throw new ics200ee(302, "Transfer interrupted."); }
				}
			}
			finally
			{
				if (source != null && (x == null || source != x.boo)) source.Dispose();
			}
		}

		// ---- the request itself
		private HttpClient client;
		private string clientKey;

		private HttpClient Client()
		{
			string key = firewall.f() + "|" + firewall.c() + "|" + firewall.e() + "|" + proxy.g() + "|" + proxy.f() + "|" + timeout;
			if (client != null && key == clientKey) return client;
			if (client != null) client.Dispose();
			SocketsHttpHandler handler = new SocketsHttpHandler();
			handler.AllowAutoRedirect = false;
			handler.AutomaticDecompression = DecompressionMethods.None;
			handler.UseCookies = false;
			if (proxy.g().Length > 0)
			{
				WebProxy web = new WebProxy(proxy.g(), proxy.f());
				if (proxy.i().Length > 0) web.Credentials = new NetworkCredential(proxy.i(), proxy.e());
				handler.Proxy = web;
				handler.UseProxy = true;
			}
			else if (firewall.f() != 0 && firewall.c().Length > 0)
			{
				string scheme = firewall.f() == 1 ? "http" : firewall.f() == 3 ? "socks5" : firewall.f() == 10 ? "socks4a" : "socks4";
				int port = firewall.e() > 0 ? firewall.e() : (firewall.f() == 1 ? 80 : 1080);
				WebProxy web = new WebProxy(scheme + "://" + firewall.c() + ":" + port);
				if (firewall.g().Length > 0) web.Credentials = new NetworkCredential(firewall.g(), firewall.d());
				handler.Proxy = web;
				handler.UseProxy = true;
			}
			else handler.UseProxy = false;
			if (timeout > 0) handler.ConnectTimeout = TimeSpan.FromSeconds(timeout);
			handler.SslOptions.RemoteCertificateValidationCallback = CheckServerCert;
			if (sslCert != null && sslCert.Cert != null)
				handler.SslOptions.ClientCertificates = new X509CertificateCollection { sslCert.Cert };
			client = new HttpClient(handler);
			// Timeout is an inactivity limit, re-armed by every block sent or received (see Transfer).
			client.Timeout = System.Threading.Timeout.InfiniteTimeSpan;
			clientKey = key;
			return client;
		}

		/// <summary>
		/// Accepts a chain the system trusts, or the certificate set as SSLAcceptServerCert, or one
		/// an SSLServerAuthentication handler accepts.
		/// </summary>
		private bool CheckServerCert(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
		{
			byte[] encoded = certificate == null ? new byte[0] : certificate.GetRawCertData();
			sslServerCert = new ics200fl(encoded);
			bool accept = errors == SslPolicyErrors.None;
			if (!accept && sslAcceptServerCert != null)
			{
				byte[] wanted = sslAcceptServerCert.j();
				accept = wanted != null && ((System.Collections.IStructuralEquatable)wanted).Equals(encoded, System.Collections.StructuralComparisons.StructuralEqualityComparer);
			}
			bool[] result = new bool[] { accept };
			FireSSLServerAuthentication(encoded, sslServerCert.w(), sslServerCert.x(), errors == SslPolicyErrors.None ? "OK" : errors.ToString(), result);
			FireSSLStatus(result[0] ? "Server certificate accepted." : "Server certificate rejected.");
			return result[0];
		}

		/// <summary>Sends the prepared request (a6, bd, a7, body) and reads the reply.</summary>
		protected internal void a(int method, bool flag)
		{
			lock (base.q)
			{
				idle = false;
				try { Send(method); }
				finally { idle = true; }
			}
		}

		private void Send(int method)
		{
			string target = url;
			for (int hop = 0; ; hop++)
			{
				HttpRequestMessage request = BuildRequest(method, target);
				HttpResponseMessage response;
				activity = new System.Threading.CancellationTokenSource();
				Rearm();
				try
				{
					response = Client().Send(request, HttpCompletionOption.ResponseHeadersRead, activity.Token);
				}
				catch (HttpRequestException ex)
				{
					// An error raised while sending the body (an event handler's, an interrupt) comes back wrapped.
					for (Exception inner = ex.InnerException; inner != null; inner = inner.InnerException)
						if (inner is ics200ee) throw (ics200ee)inner;
					throw new ics200ee(ex, 151, "HTTP request failed: " + ex.Message);
				}
				catch (OperationCanceledException ex) { throw new ics200ee(ex, 301, "Timeout while waiting for the server."); }
				ThrowPending();
				statusCode = (int)response.StatusCode;
				statusLine = "HTTP/" + response.Version + " " + statusCode + " " + response.ReasonPhrase;
				hc(response.Version.ToString(), statusCode, response.ReasonPhrase);
				ReadHeaders(response);
				if (statusCode >= 300 && statusCode < 400 && response.Headers.Location != null && followRedirects != 0 && hop < 10)
				{
					Uri next = new Uri(new Uri(target), response.Headers.Location);
					if (followRedirects == 2 && next.Scheme != new Uri(target).Scheme) throw new ics200ee(151, statusLine);
					target = next.ToString();
					response.Dispose();
					if (requestBody != null && requestBody.boo.CanSeek) requestBody.boo.Position = 0;
					continue;
				}
				ReadBody(response, method, statusCode >= 200 && statusCode < 300);
				response.Dispose();
				if (statusCode < 200 || statusCode >= 300)
				{
					ics200d0 text = new ics200d0();
					text.b(replyBody);
					if (replyBody.Length == 0) throw new ics200ee(151, statusLine.Substring(statusLine.IndexOf(' ') + 1));
					hg(text);
					throw new ics200ee(151, statusLine);
				}
				if (!toTarget)
				{
					ics200d0 text = new ics200d0();
					text.b(replyBody);
					hh(text);
				}
				return;
			}
		}

		private HttpRequestMessage BuildRequest(int method, string target)
		{
			HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(MethodName(method)), target);
			Stream body = null;
			if (requestBody != null) body = requestBody.boo;
			else if (method == 2 || method == 5)
			{
				if (x != null) body = x.boo;
				else if (cuk.a() > 0)
				{
					FileStream file = new FileStream(cuk.Value, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
					file.Position = startByte;
					body = file;
				}
			}
			long total = body == null ? 0 : (contentLength >= 0 && requestBody == null ? contentLength : (body.CanSeek ? body.Length - body.Position : -1));
			if (body != null || method == 2 || method == 5)
			{
				request.Content = new ProgressContent(this, body ?? new MemoryStream(new byte[0]), total, body != null && (requestBody != null || x == null));
			}
			for (int i = 0; i < y.a(); i++) AddHeader(request, ((ics200lu)y.c(i)).a(), ((ics200lu)y.c(i)).b());
			foreach (string line in otherHeaders.Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
			{
				int colon = line.IndexOf(':');
				if (colon <= 0) continue;
				AddHeader(request, line.Substring(0, colon).Trim(), line.Substring(colon + 1).Trim());
			}

			if (authScheme == 0 && user.Length > 0)
				request.Headers.TryAddWithoutValidation("Authorization", "Basic " + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(user + ":" + password)));
			if (cookies.a() > 0)
			{
				string cookie = "";
				for (int i = 0; i < cookies.a(); i++) cookie += (i > 0 ? "; " : "") + ((HttpCookie)cookies.c(i)).GetName() + "=" + ((HttpCookie)cookies.c(i)).GetValue();
				request.Headers.TryAddWithoutValidation("Cookie", cookie);
			}
			if (userAgent.Length > 0) request.Headers.TryAddWithoutValidation("User-Agent", userAgent);
			if (!keepAlive) request.Headers.ConnectionClose = true;
			Log(2, request.Method + " " + target, "Info");
			return request;
		}

		private static void AddHeader(HttpRequestMessage request, string name, string value)
		{
			if (name.StartsWith("Content-", StringComparison.OrdinalIgnoreCase) || name.Equals("Expires", StringComparison.OrdinalIgnoreCase))
			{
				if (request.Content == null) request.Content = new ByteArrayContent(new byte[0]);
				request.Content.Headers.Remove(name);
				if (!name.Equals("Content-Length", StringComparison.OrdinalIgnoreCase)) request.Content.Headers.TryAddWithoutValidation(name, value);
			}
			else if (name.Equals("Host", StringComparison.OrdinalIgnoreCase)) request.Headers.Host = value;
			else
			{
				request.Headers.Remove(name);
				request.Headers.TryAddWithoutValidation(name, value);
			}
		}

		private void ReadHeaders(HttpResponseMessage response)
		{
			parsedHeaders.Clear();
			foreach (var header in response.Headers) AddParsed(header.Key, header.Value);
			foreach (var header in response.Content.Headers) AddParsed(header.Key, header.Value);
		}
		private void AddParsed(string name, System.Collections.Generic.IEnumerable<string> values)
		{
			string value = string.Join(", ", values);
			parsedHeaders.Add(new ics200en(name, value));
			Log(3, name + ": " + value, "Header");
			FireHeader(name, value);
			ThrowPending();
		}

		private void ReadBody(HttpResponseMessage response, int method, bool success)
		{
			replyBody = new byte[0];
			Stream input = response.Content.ReadAsStream();
			long total = response.Content.Headers.ContentLength ?? -1;
			Stream output;
			FileStream file = null;
			bool toFile = success && toTarget && download == null && cuk.a() > 0;
			if (success && toTarget && download != null) output = download.boo;
			else if (toFile)
			{
				if (File.Exists(cuk.Value) && !overwrite && startByte == 0) throw new ics200ee(118, "Local file already exists and Overwrite is false.");
				file = new FileStream(cuk.Value, startByte > 0 ? FileMode.OpenOrCreate : FileMode.Create, FileAccess.Write);
				if (startByte > 0) file.Position = startByte;
				output = file;
			}
			else output = new MemoryStream();
			try
			{
				Transfer(input, output, total, 1);
			}
			finally
			{
				if (file != null) file.Dispose();
			}
			if (output is MemoryStream) replyBody = ((MemoryStream)output).ToArray();
		}

		private System.Threading.CancellationTokenSource activity;

		/// <summary>Restarts the inactivity timer (Timeout seconds, 0 for none).</summary>
		private void Rearm()
		{
			if (activity != null && timeout > 0) activity.CancelAfter(TimeSpan.FromSeconds(timeout));
		}

		/// <summary>Copies with StartTransfer/Transfer/Progress/EndTransfer (direction 0 up, 1 down).</summary>
		internal void Transfer(Stream input, Stream output, long total, int direction)
		{
			FireStartTransfer(direction);
			ThrowPending();
			byte[] buffer = new byte[65536];
			long done = 0;
			int n;
			while ((n = Read(input, buffer, direction)) > 0)
			{
				output.Write(buffer, 0, n);
				Rearm();
				done += n;
				int percent = total > 0 ? (int)(done * 100 / total) : 0;
				byte[] text = new byte[n];
				Array.Copy(buffer, text, n);
				FireTransfer(direction, done, percent, text);
				FireProgress(direction, done, total, percent);
				ThrowPending();
				if (Interrupted) { Interrupted = false; throw new ics200ee(302, "Transfer interrupted."); }
			}
			FireEndTransfer(direction);
			ThrowPending();
		}

		private int Read(Stream input, byte[] buffer, int direction)
		{
			if (direction == 0 || activity == null) return input.Read(buffer, 0, buffer.Length);
			try { return input.ReadAsync(buffer, 0, buffer.Length, activity.Token).GetAwaiter().GetResult(); }
			catch (OperationCanceledException ex) { throw new ics200ee(ex, 301, "Timeout while waiting for the server."); }
		}

		internal void Log(int level, string message, string type)
		{
			if (level <= logLevel) FireLog(level, message, type);
		}

		// ---- event hooks: passed to a cloud wrapper; the Oauth core overrides them
		private ICloudbaseEvents Events { get { return owner as ICloudbaseEvents; } }
		public virtual void FireEndTransfer(int direction) { if (Events != null) Events.FireEndTransfer(direction); }
		public virtual void FireHeader(string field, string value) { if (Events != null) Events.FireHeader(field, value); }
		public virtual void FireLog(int logLevel, string message, string logType) { if (Events != null) Events.FireLog(logLevel, message, logType); }
		public virtual void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) { if (Events != null) Events.FireProgress(direction, bytesTransferred, totalBytes, percentDone); }
		public virtual void FireStartTransfer(int direction) { if (Events != null) Events.FireStartTransfer(direction); }
		public virtual void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) { if (Events != null) Events.FireTransfer(direction, bytesTransferred, percentDone, text); }
		/// <summary>Status line (version, code, reason), connected, connection status, disconnected, redirect, cookie.</summary>
		public virtual void hc(string version, int statusCode, string description) { }
		public virtual void gl(int statusCode, string description) { }
		public virtual void gm(string connectionEvent, int statusCode, string description, string serverCertEncoded) { }
		public virtual void gn(int statusCode, string description) { }
		public virtual void ha(string location, bool[] accept) { }
		public virtual void hb(string domain, string path, string name, string value, string expire, bool secure) { }
		/// <summary>Waits interval milliseconds.</summary>
		internal virtual void ci(int interval) { System.Threading.Thread.Sleep(interval); }

		public override void Dispose() { if (client != null) client.Dispose(); client = null; }

		/// <summary>Plain GET of url (used for instance credentials); d3() gives the reply text.</summary>
		public void ax(string requestUrl) { hs(); a6(requestUrl); a(1, false); }
		public byte[] d3() { return replyBody; }
		/// <summary>TransferredHeaders: the reply headers as text.</summary>
		public string d4()
		{
			System.Text.StringBuilder text = new System.Text.StringBuilder();
			for (int i = 0; i < parsedHeaders.a(); i++) text.Append(((ics200en)parsedHeaders.c(i)).a()).Append(": ").Append(((ics200en)parsedHeaders.c(i)).b()).Append("\r\n");
			return text.ToString();
		}
		public string dp() { int i = b(y, "Authorization"); return i < 0 ? "" : ((ics200lu)y.c(i)).b(); }
		public string dw() { return otherHeaders; }
		/// <summary>Connected: requests share pooled connections, none is held open; false drops them.</summary>
		public bool fh() { return false; }
		public void an(bool value) { if (!value) Dispose(); }
		/// <summary>AuthScheme (0 Basic) with User (a8) and Password (a9).</summary>
		private int authScheme;
		private string user = "", password = "";
		public void q(int value) { authScheme = value; }
		public void a8(string value) { user = value ?? ""; }
		public void a9(string value) { password = value ?? ""; }
		/// <summary>Cookies sent with each request (AddCookie).</summary>
		private ics200c cookies = new ics200c();
		public ics200c d1() { return cookies; }
		public void w(string name, string value) { cookies.Add(new HttpCookie(name, value)); }
		public void gb() { ThrowPending(); }

		/// <summary>Request body that reports the upload through the transfer events.</summary>
		private class ProgressContent : HttpContent
		{
			private ics200j9 owner;
			private Stream source;
			private long length;
			private bool dispose;
			public ProgressContent(ics200j9 owner, Stream source, long length, bool dispose) { this.owner = owner; this.source = source; this.length = length; this.dispose = dispose; }
			protected override System.Threading.Tasks.Task SerializeToStreamAsync(Stream stream, TransportContext context)
			{
				SerializeToStream(stream, context, default);
				return System.Threading.Tasks.Task.CompletedTask;
			}
			protected override void SerializeToStream(Stream stream, TransportContext context, System.Threading.CancellationToken token)
			{
				Stream input = length >= 0 ? new LimitedStream(source, length) : source;
				owner.Transfer(input, stream, length, 0);
			}
			protected override bool TryComputeLength(out long result) { result = length; return length >= 0; }
			protected override void Dispose(bool disposing) { if (disposing && dispose) source.Dispose(); base.Dispose(disposing); }
		}

		private class LimitedStream : Stream
		{
			private Stream inner; private long left;
			public LimitedStream(Stream inner, long left) { this.inner = inner; this.left = left; }
			public override int Read(byte[] buffer, int offset, int count)
			{
				if (left <= 0) return 0;
				int n = inner.Read(buffer, offset, (int)Math.Min(count, left));
				left -= n;
				return n;
			}
			public override bool CanRead { get { return true; } }
			public override bool CanSeek { get { return false; } }
			public override bool CanWrite { get { return false; } }
			public override long Length { get { throw new NotSupportedException(); } }
			public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
			public override void Flush() { }
			public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
			public override void SetLength(long value) { throw new NotSupportedException(); }
			public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
		}
	}

	/// <summary>REST client base of the cloud cores (query and header lists live in ics200j9).</summary>
	internal abstract class ics200lt : ics200j9
	{
		protected ics200lt(object owner, object context) : base(owner, context) { }
		/// <summary>Range and the download stream, as the REST cores name them.</summary>
		protected internal new ics200d0 o { get { return range; } }
		protected internal new ics200m w { get { return download; } }
	}
}

namespace nsoftware.core
{
	/// <summary>StartByte as the Amazons3 wrapper names it on the S3 core.</summary>
	internal abstract partial class ics200or<TBucket, TObject, TPart>
	{
		public long StartByte { get { return cm(); } set { c(value); } }
	}
}
