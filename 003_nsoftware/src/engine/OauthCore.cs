// The Oauth component's missing pieces: enums, exception, event args, the JSON text builder
// ics200l, the redirect-URL web server ics200l7 and the marshaler ics200l8 the core uses.
global using ics200l9 = nsoftware.core.NameValueItem;
global using CoreOAuthParam = nsoftware.core.NameValueItem;
global using CoreHTTPCookie = nsoftware.core.HttpCookie;

using System;

namespace nsoftware.ZenleRix.Toolkit
{
}

namespace nsoftware.ZenleRix
{
	public enum OauthClientProfiles { cfApplication = 0, cfWebServer = 1, cfDevice = 2, cfMobile = 3, cfBrowser = 4, cfJWT = 5 }
	public enum OauthFollowRedirects { frNever = 0, frAlways = 1, frSameScheme = 2 }
	public enum OauthGrantTypes { ogtAuthorizationCode = 0, ogtImplicit = 1, ogtPassword = 2, ogtClientCredentials = 3 }

	public class ZenleRixOauthException : ZenleRixException
	{
		public ZenleRixOauthException() : base() { }
		public ZenleRixOauthException(string msg) : base(msg) { }
		public ZenleRixOauthException(string msg, Exception e) : base(msg, e) { }
		internal ZenleRixOauthException(CoreException e) : base(e) { }
	}

	public class OauthAsyncCompletedEventArgs : EventArgs {
		internal int _ErrorCode;
		public int ErrorCode { get { return _ErrorCode; } }
		internal string _Description;
		public string Description { get { return _Description; } }
	}
	public class OauthConnectedEventArgs : EventArgs {
		internal string Charset;
		internal int _StatusCode;
		public int StatusCode { get { return _StatusCode; } }
		internal string _Description;
		public string Description { get { return _Description; } }
	}
	public class OauthConnectionStatusEventArgs : EventArgs {
		internal string Charset;
		internal string _ConnectionEvent;
		public string ConnectionEvent { get { return _ConnectionEvent; } }
		internal int _StatusCode;
		public int StatusCode { get { return _StatusCode; } }
		internal string _Description;
		public string Description { get { return _Description; } }
	}
	public class OauthDisconnectedEventArgs : EventArgs {
		internal string Charset;
		internal int _StatusCode;
		public int StatusCode { get { return _StatusCode; } }
		internal string _Description;
		public string Description { get { return _Description; } }
	}
	public class OauthEndTransferEventArgs : EventArgs {
		internal string Charset;
		internal int _Direction;
		public int Direction { get { return _Direction; } }
	}
	public class OauthErrorEventArgs : EventArgs {
		internal string Charset;
		internal int _ErrorCode;
		public int ErrorCode { get { return _ErrorCode; } }
		internal string _Description;
		public string Description { get { return _Description; } }
	}
	public class OauthHeaderEventArgs : EventArgs {
		internal string Charset;
		internal string _Field;
		public string Field { get { return _Field; } }
		internal string _Value;
		public string Value { get { return _Value; } }
	}
	public class OauthLaunchBrowserEventArgs : EventArgs {
		internal string Charset;
		internal string _URL;
		public string URL { get { return _URL; } set { _URL = value; } }
		internal string _Command;
		public string Command { get { return _Command; } set { _Command = value; } }
	}
	public class OauthLogEventArgs : EventArgs {
		internal string Charset;
		internal int _LogLevel;
		public int LogLevel { get { return _LogLevel; } }
		internal string _Message;
		public string Message { get { return _Message; } }
		internal string _LogType;
		public string LogType { get { return _LogType; } }
	}
	public class OauthRedirectEventArgs : EventArgs {
		internal string Charset;
		internal string _Location;
		public string Location { get { return _Location; } }
		internal bool _Accept;
		public bool Accept { get { return _Accept; } set { _Accept = value; } }
	}
	public class OauthReturnURLEventArgs : EventArgs {
		internal string Charset;
		internal string _URLPath;
		public string URLPath { get { return _URLPath; } }
		internal string _QueryString;
		public string QueryString { get { return _QueryString; } }
		internal string _ResponseHeaders;
		public string ResponseHeaders { get { return _ResponseHeaders; } set { _ResponseHeaders = value; } }
		internal string _ResponseBody;
		public string ResponseBody { get { return _ResponseBody; } set { _ResponseBody = value; } }
	}
	public class OauthSetCookieEventArgs : EventArgs {
		internal string Charset;
		internal string _Name;
		public string Name { get { return _Name; } }
		internal string _Value;
		public string Value { get { return _Value; } }
		internal string _Expires;
		public string Expires { get { return _Expires; } }
		internal string _Domain;
		public string Domain { get { return _Domain; } }
		internal string _Path;
		public string Path { get { return _Path; } }
		internal bool _Secure;
		public bool Secure { get { return _Secure; } }
	}
	public class OauthSSLServerAuthenticationEventArgs : EventArgs {
		internal string Charset;
		internal byte[] _CertEncodedB;
		public byte[] CertEncodedB { get { return _CertEncodedB; } }
		public string CertEncoded { get { return TextCodec.Decode(_CertEncodedB, Charset); } }
		internal string _CertSubject;
		public string CertSubject { get { return _CertSubject; } }
		internal string _CertIssuer;
		public string CertIssuer { get { return _CertIssuer; } }
		internal string _Status;
		public string Status { get { return _Status; } }
		internal bool _Accept;
		public bool Accept { get { return _Accept; } set { _Accept = value; } }
	}
	public class OauthSSLStatusEventArgs : EventArgs {
		internal string Charset;
		internal string _Message;
		public string Message { get { return _Message; } }
	}
	public class OauthStartTransferEventArgs : EventArgs {
		internal string Charset;
		internal int _Direction;
		public int Direction { get { return _Direction; } }
	}
	public class OauthStatusEventArgs : EventArgs {
		internal string Charset;
		internal string _HTTPVersion;
		public string HTTPVersion { get { return _HTTPVersion; } }
		internal int _StatusCode;
		public int StatusCode { get { return _StatusCode; } }
		internal string _Description;
		public string Description { get { return _Description; } }
	}
	public class OauthTransferEventArgs : EventArgs {
		internal string Charset;
		internal int _Direction;
		public int Direction { get { return _Direction; } }
		internal long _BytesTransferred;
		public long BytesTransferred { get { return _BytesTransferred; } }
		internal int _PercentDone;
		public int PercentDone { get { return _PercentDone; } }
		internal byte[] _TextB;
		public byte[] TextB { get { return _TextB; } }
		public string Text { get { return TextCodec.Decode(_TextB, Charset); } }
	}
}

namespace nsoftware.core
{
	/// <summary>Base of the cloneable core records.</summary>
	internal abstract class ics200dz : ICloneable
	{
		public abstract object Clone();
	}

	/// <summary>Text builder: a(s) appends, a() length, b(i) character, c(n) cuts to n, c() text.</summary>
	internal class ics200l
	{
		private System.Text.StringBuilder text = new System.Text.StringBuilder();
		public ics200l a(string value) { text.Append(value); return this; }
		public int a() { return text.Length; }
		public char b(int index) { return text[index]; }
		public void c(int length) { text.Length = length; }
		public string c() { return text.ToString(); }
	}
}

namespace nsoftware.core
{
	using System.Collections.Generic;
	using System.Net;
	using System.Net.Sockets;

	/// <summary>
	/// Small TCP server (base of the OAuth redirect listener): listens on LocalHost:LocalPort,
	/// reads each connection's lines and hands them to hd, sends and disconnects by connection id.
	/// </summary>
	internal class ics200lz : ics200d9
	{
		private TcpListener listener;
		private string localHost = "";
		private int localPort;
		private bool ssl;
		private ics200fl cert;
		private bool accepting;
		private int maxLine = 2048;
		private Dictionary<string, TcpClient> connections = new Dictionary<string, TcpClient>();
		private int nextId;

		public ics200lz(object owner, object context) : base(owner, context) { }

		public bool e3() { return ssl; }
		public void ah(bool value) { ssl = value; }
		public int g7() { return listener != null ? ((IPEndPoint)listener.LocalEndpoint).Port : localPort; }
		public void g5(int value) { localPort = value; }
		public ics200fl cl() { return cert; }
		public void cm(ics200fl value) { cert = value; }
		public string g8() { return localHost.Length > 0 ? localHost : "localhost"; }
		public void g6(string value) { localHost = value ?? ""; }
		/// <summary>Whether the server is listening.</summary>
		public bool ab() { return listener != null; }
		public void ad(bool lineMode) { }
		public void y(int value) { maxLine = value; }
		public void gg() { }
		public void g3(bool reuseAddress) { }
		public void gb() { ThrowPending(); }
		internal void ci(int interval) { System.Threading.Thread.Sleep(interval); }

		/// <summary>Starts (true) or stops (false) listening.</summary>
		public void b(bool listen)
		{
			if (!listen) { if (listener != null) listener.Stop(); listener = null; return; }
			if (listener != null) return;
			IPAddress address = localHost.Length == 0 || localHost == "localhost" ? IPAddress.Loopback : IPAddress.Parse(localHost);
			listener = new TcpListener(address, localPort);
			listener.Start();
			TcpListener current = listener;
			new System.Threading.Thread(() => AcceptLoop(current)) { IsBackground = true }.Start();
		}
		/// <summary>Accepts connections (true) or refuses them (false).</summary>
		public void ap(bool value) { accepting = value; }
		/// <summary>Stops listening and closes every connection.</summary>
		public void b(bool listen, bool graceful)
		{
			b(false);
			lock (connections) { foreach (TcpClient client in connections.Values) client.Close(); connections.Clear(); }
		}
		/// <summary>True when no connection is open.</summary>
		public bool fg() { lock (connections) return connections.Count == 0; }

		public void a(string connectionId, byte[] data)
		{
			TcpClient client;
			lock (connections) connections.TryGetValue(connectionId, out client);
			if (client != null) client.GetStream().Write(data, 0, data.Length);
		}
		public void a(string connectionId)
		{
			TcpClient client;
			lock (connections) { connections.TryGetValue(connectionId, out client); connections.Remove(connectionId); }
			if (client != null) client.Close();
		}

		/// <summary>A line came in (complete when eol).</summary>
		protected internal virtual void hd(string connectionId, byte[] data, bool eol) { }
		protected internal virtual bool g2() { return false; }
		/// <summary>A connection request: the handler may refuse it.</summary>
		protected internal virtual void he(string remoteHost, int remotePort, bool[] accept) { }

		private void AcceptLoop(TcpListener current)
		{
			while (true)
			{
				TcpClient client;
				try { client = current.AcceptTcpClient(); }
				catch (Exception) { return; }
				IPEndPoint remote = (IPEndPoint)client.Client.RemoteEndPoint;
				bool[] accept = new bool[] { accepting };
				if (accept[0]) he(remote.Address.ToString(), remote.Port, accept);
				if (!accept[0]) { client.Close(); continue; }
				string id;
				lock (connections) { id = "" + (++nextId); connections[id] = client; }
				new System.Threading.Thread(() => ReadLoop(id, client)) { IsBackground = true }.Start();
			}
		}

		private void ReadLoop(string id, TcpClient client)
		{
			try
			{
				System.IO.Stream stream = client.GetStream();
				System.IO.MemoryStream line = new System.IO.MemoryStream();
				int b;
				while ((b = stream.ReadByte()) >= 0)
				{
					if (b == '\n' || line.Length >= maxLine)
					{
						byte[] data = line.ToArray();
						int length = data.Length > 0 && data[data.Length - 1] == '\r' ? data.Length - 1 : data.Length;
						hd(id, ics200ec.i(data, 0, length), true);
						line.SetLength(0);
					}
					else line.WriteByte((byte)b);
				}
			}
			catch (Exception) { }
			a(id);
		}

		public override void Dispose() { b(false, false); }
	}

	/// <summary>The OAuth redirect listener under the core's names (the twin CallbackListener).</summary>
	internal class ics200l7 : CallbackListener
	{
		public ics200l7(ics200l6 owner, object context) : base(owner, context) { }
		public void a(string host, int port) { g5(port); Start(host, port); }
		public void f() { Stop(); }
		public void ac() { Stop(); }
		public void a(bool value) { SetListening(value); }
		public bool d() { return IsListening(); }
	}

	/// <summary>Hands redirect requests from the listener's threads to the thread that waits on them.</summary>
	internal class ics200l8
	{
		private ics200l6 owner;
		private Queue<string[]> pending = new Queue<string[]>();
		public ics200l8(ics200l6 owner, object context) { this.owner = owner; }
		public void a(string connectionId, string message) { lock (pending) pending.Enqueue(new string[] { connectionId, message }); }
		/// <summary>True when nothing waits.</summary>
		public bool b() { lock (pending) return pending.Count == 0; }
		/// <summary>Handles the waiting requests on the calling thread.</summary>
		public void a()
		{
			while (true)
			{
				string[] request;
				lock (pending) { if (pending.Count == 0) return; request = pending.Peek(); }
				try { owner.e(request[0], request[1]); }
				finally { lock (pending) pending.Dequeue(); }
			}
		}
	}
}

namespace nsoftware.core
{
	using System.IO;
	using System.Text;
	using System.Security.Cryptography;
	using nsoftware.core.j2cs;
	using System.Security.Cryptography.X509Certificates;

	internal abstract partial class ics200d9
	{
		/// <summary>Reply text decoder (a(bytes) in the component's charset).</summary>
		protected internal ReplyDecoder m;
		/// <summary>Thread that handles the redirect listener's requests; null: the listener's own.</summary>
		protected internal System.Threading.Thread bjx;
		internal class ReplyDecoder
		{
			private ics200d9 owner;
			internal ReplyDecoder(ics200d9 owner) { this.owner = owner; }
			public string a(byte[] data) { return j2cs.ics200k.a(data, owner.gl()); }
		}
	}

	/// <summary>Base of the connection components: g is the clock's ticks per second.</summary>
	internal abstract class ics200el : ics200d9
	{
		protected internal int g = 1000;
		protected ics200el(object owner, object context) : base(owner, context) { m = new ReplyDecoder(this); }
	}

	internal static partial class ics200ec
	{
		public static bool b(string text) { return string.IsNullOrEmpty(text); }
		public static bool c(string first, string second) { return string.Equals(first, second, StringComparison.OrdinalIgnoreCase); }
		/// <summary>Encodes text: 3 URL encoding, 14 base64url.</summary>
		public static string b(int kind, string text) { return kind == 14 ? d(a(14, Encoding.UTF8.GetBytes(text ?? ""))) : UrlEncode(text, false); }
		/// <summary>Decodes text: 3 URL decoding.</summary>
		public static string d(int kind, string text) { return Uri.UnescapeDataString((text ?? "").Replace('+', ' ')); }
		public static byte[] a(int kind, byte[] data) { return Encoding.ASCII.GetBytes(Convert.ToBase64String(data).TrimEnd('=').Replace('+', '-').Replace('/', '_')); }
		public static string d(byte[] data) { return data == null ? "" : Encoding.UTF8.GetString(data); }
		public static byte[] e(string text) { return Encoding.UTF8.GetBytes(text ?? ""); }
		public static byte[] f(string text) { return e(text); }
		public static byte[] g(string text) { return e(text); }
		public static string k(byte[] data) { return Convert.ToBase64String(data); }
		public static string[] d(string text, string separator) { return (text ?? "").Split(new string[] { separator }, StringSplitOptions.None); }
	}

	/// <summary>Monitor and thread helpers.</summary>
	internal static class ics200ef
	{
		public static System.Threading.Thread b() { return System.Threading.Thread.CurrentThread; }
		public static void a(object monitor) { System.Threading.Monitor.PulseAll(monitor); }
		public static void a(object monitor, int milliseconds) { System.Threading.Monitor.Wait(monitor, milliseconds); }
	}

	/// <summary>A point in time in milliseconds: a() now, b(ms) later by ms, a(other) difference, c() value.</summary>
	internal class ics200fj
	{
		private long time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		public static ics200fj a() { return new ics200fj(); }
		public ics200fj b(int milliseconds) { time += milliseconds; return this; }
		public long a(ics200fj other) { return time - other.time; }
		public long c() { return time; }
	}

	/// <summary>Random bytes and RSA signatures.</summary>
	internal static class ics200aa
	{
		public static byte[] b(int count) { return RandomNumberGenerator.GetBytes(count); }
		public static byte[] b(RSA key, byte[] data, string hash)
		{
			return key.SignData(data, new HashAlgorithmName(hash.ToUpperInvariant()), RSASignaturePadding.Pkcs1);
		}
	}

	/// <summary>Private keys of certificates.</summary>
	internal static class ics200fm
	{
		public static RSA d(ics200fl certificate)
		{
			RSA key = certificate.Cert == null ? null : certificate.Cert.GetRSAPrivateKey();
			if (key == null) throw new ics200ee(270, "The certificate has no RSA private key.");
			return key;
		}
	}

	/// <summary>A local file name: b() tells whether it exists.</summary>
	internal partial class ics200b
	{
		internal string path;
		public ics200b(string path) { this.path = path ?? ""; }
		public bool b() { try { return path.Length > 0 && File.Exists(path); } catch (ArgumentException) { return false; } }
	}

	internal partial class ics200p
	{
		public ics200p(ics200b file) : this(file.path) { }
		/// <summary>Bytes left to read.</summary>
		public int da() { return (int)(boo.Length - boo.Position); }
		public int c8(byte[] buffer, int offset, int count) { return boo.Read(buffer, offset, count); }
	}

	/// <summary>One attribute of a Set-Cookie header: b() name, c() value.</summary>
	internal class ics200eo
	{
		private string name, value;
		private ics200eo(string name, string value) { this.name = name; this.value = value; }
		public string b() { return name; }
		public string c() { return value; }
		public static ics200c a(string header)
		{
			ics200c parts = new ics200c();
			foreach (string part in (header ?? "").Split(';'))
			{
				int eq = part.IndexOf('=');
				if (part.Trim().Length > 0) parts.Add(eq < 0 ? new ics200eo(part.Trim(), "") : new ics200eo(part.Substring(0, eq).Trim(), part.Substring(eq + 1).Trim()));
			}
			return parts;
		}
		public static string a(ics200c parts, string name)
		{
			for (int i = 1; i < parts.a(); i++) if (c(((ics200eo)parts.b(i)).name, name)) return ((ics200eo)parts.b(i)).value;
			return "";
		}
		public static bool b(ics200c parts, string name) { for (int i = 1; i < parts.a(); i++) if (c(((ics200eo)parts.b(i)).name, name)) return true; return false; }
		private static bool c(string first, string second) { return string.Equals(first, second, StringComparison.OrdinalIgnoreCase); }
	}

	/// <summary>Text buffer edits the Oauth core and its listener make.</summary>
	internal static class OauthTextEdits
	{
		public static void g(this ics200d0 text, int length) { text.e(text.a().Substring(0, Math.Max(0, length))); }
		public static int k(this ics200d0 text, string value) { return text.a().IndexOf(value, StringComparison.Ordinal); }
	}
}
