/*
 * Settings holders for a firewall, an HTTP proxy and a certificate. The two settings classes are
 * plain records: string setters turn null into "" and Clone is a shallow MemberwiseClone. The
 * certificate class keeps its raw inputs (encoded bytes, a store blob or path, password, subject)
 * next to an X509Certificate2 it builds from them. Most descriptive getters read that object and
 * fall back to "" or 0 when none is loaded. A certificate is built in three cases: the
 * constructors that take a subject, setting the subject, or setting encoded bytes.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace nsoftware.core
{
	/// <summary>Firewall settings (type 0 none, 1 tunnel, 2 SOCKS4, 3 SOCKS5, 10 SOCKS4A).</summary>
	internal class ics200em : ICloneable
	{
		private bool autoDetect;
		private int type;
		private string host = "";
		private string password = "";
		private int port;
		private string user = "";
		public bool i() { return autoDetect; }
		public void a(bool value) { autoDetect = value; }
		public int f() { return type; }
		public void b(int value) { type = value; }
		public string c() { return host; }
		public void b(string value) { host = value ?? ""; }
		public string d() { return password; }
		public void c(string value) { password = value ?? ""; }
		public int e() { return port; }
		public void a(int value) { port = value; }
		public string g() { return user; }
		public void d(string value) { user = value ?? ""; }
		public object Clone() { return MemberwiseClone(); }
	}

	/// <summary>HTTP proxy settings (auth scheme 0 basic; SSL 0 automatic, 1 always, 2 never, 3 tunnel).</summary>
	internal class ics200ey : ICloneable
	{
		private int authScheme;
		private bool autoDetect;
		private string password = "";
		/// <summary>
		/// Only the parameterless constructor relies on this default of 80; the other constructors
		/// assign the port they are given without checking its range.
		/// </summary>
		private int port = 80;
		private string server = "";
		private int ssl;
		private string user = "";
		public ics200ey() { }
		public ics200ey(string server, int port) { this.server = server ?? ""; this.port = port; }
		public ics200ey(string server, int port, string user, string password) : this(server, port) { this.user = user ?? ""; this.password = password ?? ""; }
		public int c() { return authScheme; }
		public void b(int value) { authScheme = value; }
		public bool j() { return autoDetect; }
		public void e(bool value) { autoDetect = value; }
		public string e() { return password; }
		public void b(string value) { password = value ?? ""; }
		public int f() { return port; }
		public void c(int value) { port = value; }
		public string g() { return server; }
		public void c(string value) { server = value ?? ""; }
		public int h() { return ssl; }
		public void d(int value) { ssl = value; }
		public string i() { return user; }
		public void d(string value) { user = value ?? ""; }
		public object Clone() { return MemberwiseClone(); }
	}

	/// <summary>
	/// A certificate: either an encoded one (server certificates, the accepted certificate) or a
	/// store reference (store type, store, password, subject) loaded through .NET's X509 classes.
	/// </summary>
	internal class ics200fl : ICloneable
	{
		/// <summary>
		/// DER bytes of the certificate. They come either from b(byte[]) or, after Load picks a
		/// certificate, from its RawData.
		/// </summary>
		private byte[] encoded;
		/// <summary>
		/// Either the UTF-8 bytes of a file path or a raw PKCS#12 blob. Load tells the two apart by
		/// checking whether the decoded text names an existing file.
		/// </summary>
		private byte[] store;
		private string storePassword = "";
		private int storeType;
		private string subject = "";
		private string extendedKeyUsage = "";
		private string publicKeyAlgorithm = "";
		private string usage = "";
		private int usageFlags;
		/// <summary>
		/// Stays null until a load succeeds; getters test it and return "" or 0 instead.
		/// </summary>
		private X509Certificate2 cert;

		public ics200fl() { }
		/// <summary>
		/// Stores store type 99 and the path bytes but does not call Load. No certificate exists
		/// until b(string) sets a subject.
		/// </summary>
		public ics200fl(string file) { storeType = 99; store = System.Text.Encoding.UTF8.GetBytes(file ?? ""); }
		public ics200fl(byte[] encoded) { b(encoded); }
		/// <summary>
		/// A null store becomes an empty array, which makes Load return at once without a
		/// certificate.
		/// </summary>
		public ics200fl(int type, string store, string password, string subject) : this(type, System.Text.Encoding.UTF8.GetBytes(store ?? ""), password, subject) { }
		/// <summary>
		/// The config argument is not stored; this behaves exactly like the four-argument form.
		/// </summary>
		public ics200fl(int type, string store, string password, string subject, string config) : this(type, store, password, subject) { }
		public ics200fl(int type, string store, string password, byte[] encoded) : this(type, System.Text.Encoding.UTF8.GetBytes(store ?? ""), password, encoded) { }
		/// <summary>
		/// Calls Load directly, so a wrong password or malformed blob throws from the constructor.
		/// </summary>
		public ics200fl(int type, byte[] store, string password, string subject) { storeType = type; this.store = store; storePassword = password ?? ""; this.subject = subject ?? ""; Load(); }
		public ics200fl(int type, byte[] store, string password, string subject, string config) : this(type, store, password, subject) { }
		/// <summary>
		/// Uses the encoded bytes instead of a subject and never calls Load. The certificate comes
		/// only from parsing those bytes.
		/// </summary>
		public ics200fl(int type, byte[] store, string password, byte[] encoded) { storeType = type; this.store = store; storePassword = password ?? ""; b(encoded); }

		/// <summary>The loaded certificate, or null.</summary>
		internal X509Certificate2 Cert { get { return cert; } }

		/// <summary>Loads a PFX/PEM/DER store blob or file; the subject picks the certificate ("*" any).</summary>
		private void Load()
		{
			// With no store, cert and encoded keep whatever values they already had.
			if (store == null || store.Length == 0) return;
			try
			{
				X509Certificate2Collection all = new X509Certificate2Collection();
				string path = System.Text.Encoding.UTF8.GetString(store);
				// Only one certificate is added, so the loop below tests at most that one. Both
				// branches read PKCS#12 data with the stored password.
				if (System.IO.File.Exists(path)) all.Add(X509CertificateLoader.LoadPkcs12FromFile(path, storePassword));
				else all.Add(X509CertificateLoader.LoadPkcs12(store, storePassword));
				foreach (X509Certificate2 c in all)
				{
					if (subject.Length == 0 || subject == "*" || c.Subject.IndexOf(subject, StringComparison.OrdinalIgnoreCase) >= 0) { cert = c; encoded = c.RawData; break; }
				}
			}
			catch (CryptographicException ex) { throw new ics200ee(ex, 280, "Could not load the certificate: " + ex.Message); }
		}

		public string g9() { return "UTF-8"; }
		public byte[] j() { return encoded; }
		public void b(byte[] value)
		{
			encoded = value;
			// Cleared first so a certificate from earlier bytes cannot outlive them.
			cert = null;
			if (value != null && value.Length > 0)
			{
				// A parse failure is swallowed. cert stays null while encoded keeps the bytes, so
				// the fingerprints still work but dates, issuer and serial read "".
				try { cert = X509CertificateLoader.LoadCertificate(value); } catch (CryptographicException) { }
			}
		}
		public void b(byte[] value, int offset, int length) { b(j2cs.ics200k.CopyRange(value, offset, length)); }
		public void b() { }
		public void a() { }
		/// <summary>
		/// Formatted with the invariant culture, so the month is always an English abbreviation.
		/// X509Certificate2 reports NotBefore and NotAfter in local time.
		/// </summary>
		public string t() { return cert == null ? "" : cert.NotBefore.ToString("dd-MMM-yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture); }
		public string u() { return cert == null ? "" : cert.NotAfter.ToString("dd-MMM-yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture); }
		public string r() { return extendedKeyUsage; }
		public void f(string value) { extendedKeyUsage = value ?? ""; }
		/// <summary>
		/// Same value as the SHA-1 fingerprint from am().
		/// </summary>
		public string au() { return am(); }
		public string x() { return cert == null ? "" : cert.Issuer; }
		public string aa() { return ""; }
		public bool z() { return cert != null && cert.HasPrivateKey; }
		public string y() { return ""; }
		/// <summary>
		/// Convert.ToHexString yields uppercase, unlike the lowercase fingerprints.
		/// </summary>
		public string ab() { return cert == null ? "" : Convert.ToHexString(cert.GetPublicKey()); }
		/// <summary>
		/// The stored algorithm name is used only while no certificate is loaded.
		/// </summary>
		public string ah() { return cert == null ? publicKeyAlgorithm : cert.GetKeyAlgorithm(); }
		public void g(string value) { publicKeyAlgorithm = value ?? ""; }
		/// <summary>
		/// Bit count is the byte length of the encoded key value times 8: a 270-byte value reports
		/// 2160.
		/// </summary>
		public int ai() { return cert == null ? 0 : cert.PublicKey.EncodedKeyValue.RawData.Length * 8; }
		public string aj() { return cert == null ? "" : cert.SerialNumber; }
		public string ak() { return cert == null ? "" : cert.SignatureAlgorithm.FriendlyName ?? ""; }
		public byte[] f() { return store; }
		public void a(byte[] value) { store = value; }
		public void a(byte[] value, int offset, int length) { store = j2cs.ics200k.CopyRange(value, offset, length); }
		public string g() { return storePassword; }
		public void a(string value) { storePassword = value ?? ""; }
		public int h() { return storeType; }
		public void a(int value) { storeType = value; }
		/// <summary>
		/// Returns the loaded certificate's subject; otherwise it returns the filter text stored by
		/// b(string).
		/// </summary>
		public string w() { return cert == null ? subject : cert.Subject; }
		/// <summary>
		/// Setting the subject reloads at once with the new filter; with an empty store, nothing is
		/// loaded.
		/// </summary>
		public void b(string value) { subject = value ?? ""; Load(); }
		public string n() { return ""; }
		/// <summary>
		/// Fingerprints hash encoded directly, as lowercase hex, and do not need a parsed
		/// certificate.
		/// </summary>
		public string al() { return encoded == null ? "" : Convert.ToHexString(MD5.HashData(encoded)).ToLowerInvariant(); }
		public string am() { return encoded == null ? "" : Convert.ToHexString(SHA1.HashData(encoded)).ToLowerInvariant(); }
		public string an() { return encoded == null ? "" : Convert.ToHexString(SHA256.HashData(encoded)).ToLowerInvariant(); }
		public string ao() { return usage; }
		public void h(string value) { usage = value ?? ""; }
		public int ap() { return usageFlags; }
		public void b(int value) { usageFlags = value; }
		public string aq() { return cert == null ? "" : "" + cert.Version; }
		/// <summary>
		/// Shallow copy: the clone shares the byte arrays and the X509Certificate2 instance with
		/// the original.
		/// </summary>
		public object Clone() { return MemberwiseClone(); }
	}
}
