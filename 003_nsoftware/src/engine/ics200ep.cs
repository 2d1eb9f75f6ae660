/*
 * Holds the header record the HTTP clients use and the connection settings their base class
 * shares: firewall and proxy objects, local host, a timeout in seconds (60 until set), the client
 * certificate, the certificate to accept and the certificate last seen from a server. The firewall
 * and proxy setters put a fresh empty object in place of null, so readers never get null there;
 * the certificate fields stay null until set. TLS status and server-authentication events reach
 * the owner only when it implements ISSLEvents; otherwise they are dropped.
 */
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	/// <summary>HTTP header record (Header wrapper): a() field, b() value.</summary>
	internal class ics200en : ICloneable
	{
		private string field = "";
		private string value = "";
		public ics200en() { }
		/// <summary>
		/// A null field or value becomes an empty string, so a() and b() never return null.
		/// </summary>
		public ics200en(string field, string value) { this.field = field ?? ""; this.value = value ?? ""; }
		public string a() { return field; }
		public void a(string text) { field = text ?? ""; }
		public string b() { return value; }
		public void b(string text) { this.value = text ?? ""; }
		/// <summary>
		/// Both members are strings, so the shallow copy is independent: setters on the clone
		/// replace only its own references.
		/// </summary>
		public object Clone() { return MemberwiseClone(); }
	}

	/// <summary>
	/// Connection settings shared by the clients (also SecureConnection): firewall, proxy, local
	/// host, timeout, client certificate, the accepted server certificate and the last server
	/// certificate seen.
	/// </summary>
	internal abstract class ics200ep : ics200el
	{
		protected internal ics200em firewall = new ics200em();
		protected internal ics200ey proxy = new ics200ey();
		protected internal ics200fl sslCert;
		protected internal ics200fl sslAcceptServerCert;
		protected internal ics200fl sslServerCert;
		protected internal string localHost = "";
		protected internal int timeout = 60;
		/// <summary>
		/// False only while ics200j9.a(int, bool) is sending, so de() tells whether the client is
		/// between requests.
		/// </summary>
		protected internal bool idle = true;

		protected ics200ep(object owner, object context) : base(owner, context) { }

		public ics200em fb() { return firewall; }
		public void a(ics200em value) { firewall = value ?? new ics200em(); }

		public ics200em Firewall { get { return fb(); } set { a(value); } }
		public ics200ey dh() { return proxy; }
		public void a(ics200ey value) { proxy = value ?? new ics200ey(); }

		public ics200ey Proxy { get { return dh(); } set { a(value); } }
		public ics200fl e6() { return sslAcceptServerCert; }
		public void b(ics200fl value) { sslAcceptServerCert = value; }

		public ics200fl SSLAcceptServerCert { get { return e6(); } set { b(value); } }
		public ics200fl cl() { return sslCert; }
		public void cm(ics200fl value) { sslCert = value; }

		public ics200fl e9() { return sslServerCert; }

		public string g8() { return localHost; }
		public void g6(string value) { localHost = value ?? ""; }

		public int f5() { return timeout; }
		public void cx(int value) { timeout = value; }

		public bool de() { return idle; }

		public virtual void FireSSLStatus(string message)
		{
			if (owner is ISSLEvents) ((ISSLEvents)owner).FireSSLStatus(message);
		}
		/// <summary>
		/// accept is a one-element array so the handler can change the decision; the caller reads
		/// accept[0] afterwards.
		/// </summary>
		public virtual void FireSSLServerAuthentication(byte[] certEncoded, string subject, string issuer, string status, bool[] accept)
		{
			if (owner is ISSLEvents) ((ISSLEvents)owner).FireSSLServerAuthentication(certEncoded, subject, issuer, status, accept);
		}
	}
}
