using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Crypto.Signers;

namespace nsoftware.core {
	/// <summary>Identity of a public key: equal when the SSH public key blobs are equal.</summary>
	internal class iph200d4 {
		private byte[] blob;
		internal iph200d4(byte[] blob) { this.blob = blob; }
		public override bool Equals(object o) { return o is iph200d4 && iph200ku.a(blob, ((iph200d4)o).blob); }
		public override int GetHashCode() { return blob.Length; }
	}

	/// <summary>
	/// An SSH key: a public key blob (server host key) or a key pair read from a file or text
	/// (OpenSSH private key format, PEM RSA/EC keys, or an "algorithm base64" public key line).
	/// Kinds (al()): 1 RSA, 3 ECDSA, 4 EdDSA.
	/// </summary>
	internal class iph200fd {
		private string algorithm = "";
		private byte[] publicBlob;
		private RSA rsa;
		private ECDsa ecdsa;
		private int curve;
		private byte[] edPublic;
		private byte[] edPrivate;

		/// <summary>A public key from its SSH blob.</summary>
		public iph200fd(byte[] blob) {
			ParsePublic(blob);
		}

		/// <summary>A key from a blob (store type 10, 99) or from file bytes / key text.</summary>
		public iph200fd(int storeType, byte[] store, string password, string subject) {
			Load(store);
		}

		/// <summary>A key from a file path or key text.</summary>
		public iph200fd(int storeType, string store, string password, string subject) {
			byte[] data = File.Exists(store) ? File.ReadAllBytes(store) : Encoding.UTF8.GetBytes(store ?? "");
			Load(data);
		}

		private void Load(byte[] data) {
			string text = Encoding.ASCII.GetString(data).Trim();
			if (text.StartsWith("-----BEGIN OPENSSH PRIVATE KEY-----")) {
				ParseOpenSsh(PemBody(text));
			} else if (text.StartsWith("-----BEGIN")) {
				try {
					RSA r = RSA.Create();
					r.ImportFromPem(text);
					SetRsa(r);
				} catch (Exception) {
					ECDsa e = ECDsa.Create();
					e.ImportFromPem(text);
					SetEcdsa(e);
				}
			} else if (text.StartsWith("ssh-") || text.StartsWith("ecdsa-")) {
				ParsePublic(Convert.FromBase64String(text.Split(' ')[1]));
			} else {
				ParsePublic(data);
			}
		}

		private static byte[] PemBody(string text) {
			StringBuilder b = new StringBuilder();
			foreach (string line in text.Split('\n')) {
				if (!line.StartsWith("-----")) b.Append(line.Trim());
			}
			return Convert.FromBase64String(b.ToString());
		}

		private void ParsePublic(byte[] blob) {
			publicBlob = blob;
			iph200fy r = new iph200fy(blob);
			algorithm = r.o();
			if (algorithm == "ssh-rsa") {
				byte[] e = r.p();
				byte[] n = r.p();
				rsa = RSA.Create();
				rsa.ImportParameters(new RSAParameters { Exponent = Trim(e), Modulus = Trim(n) });
			} else if (algorithm.StartsWith("ecdsa-sha2-")) {
				r.o();
				iph200ap point = new iph200ap(CurveOf(algorithm), r.p());
				curve = point.t;
				ecdsa = ECDsa.Create(point.ec);
			} else if (algorithm == "ssh-ed25519") {
				edPublic = r.p();
			} else {
				throw new iph200kq(1031, "Unsupported key type: " + algorithm);
			}
		}

		private void ParseOpenSsh(byte[] data) {
			iph200fy r = new iph200fy(data);
			byte[] magic = r.o(15);
			if (Encoding.ASCII.GetString(magic) != "openssh-key-v1\0") throw new iph200kq(1031, "Invalid OpenSSH key file.");
			string cipher = r.o();
			r.o();
			r.p();
			if (cipher != "none") throw new iph200kq(1031, "Encrypted OpenSSH private keys are not supported.");
			r.m();
			byte[] pub = r.p();
			iph200fy p = new iph200fy(r.p());
			p.m();
			p.m();
			string type = p.o();
			if (type == "ssh-ed25519") {
				ParsePublic(pub);
				p.p();
				edPrivate = iph200ko.j(p.p(), 0, 32);
			} else if (type.StartsWith("ecdsa-sha2-")) {
				p.o();
				byte[] q = p.p();
				byte[] d = p.p();
				iph200ap point = new iph200ap(CurveOf(type), q);
				ECParameters ep = point.ec;
				int size = ep.Q.X.Length;
				ep.D = Pad(Trim(d), size);
				SetEcdsa(ECDsa.Create(ep));
			} else if (type == "ssh-rsa") {
				RSAParameters k = new RSAParameters();
				k.Modulus = Trim(p.p());
				k.Exponent = Trim(p.p());
				k.D = Trim(p.p());
				k.InverseQ = Trim(p.p());
				k.P = Trim(p.p());
				k.Q = Trim(p.p());
				int half = k.P.Length;
				k.D = Pad(k.D, k.Modulus.Length);
				k.InverseQ = Pad(k.InverseQ, half);
				BigIntegerParams(ref k);
				RSA a = RSA.Create();
				a.ImportParameters(k);
				SetRsa(a);
			} else {
				throw new iph200kq(1031, "Unsupported key type: " + type);
			}
		}

		private static void BigIntegerParams(ref RSAParameters k) {
			System.Numerics.BigInteger d = new System.Numerics.BigInteger(k.D, true, true);
			System.Numerics.BigInteger p = new System.Numerics.BigInteger(k.P, true, true);
			System.Numerics.BigInteger q = new System.Numerics.BigInteger(k.Q, true, true);
			int half = k.P.Length;
			k.DP = Pad((d % (p - 1)).ToByteArray(true, true), half);
			k.DQ = Pad((d % (q - 1)).ToByteArray(true, true), half);
		}

		private void SetRsa(RSA r) {
			rsa = r;
			RSAParameters k = r.ExportParameters(false);
			iph200fy b = new iph200fy();
			b.b("ssh-rsa");
			b.c(iph200ac.b(k.Exponent));
			b.c(iph200ac.b(k.Modulus));
			algorithm = "ssh-rsa";
			publicBlob = b.f();
		}

		private void SetEcdsa(ECDsa e) {
			ecdsa = e;
			ECParameters k = e.ExportParameters(false);
			int size = k.Q.X.Length;
			curve = size == 32 ? 0 : size == 48 ? 1 : 2;
			string name = new[] { "nistp256", "nistp384", "nistp521" }[curve];
			iph200fy b = new iph200fy();
			algorithm = "ecdsa-sha2-" + name;
			b.b(algorithm);
			b.b(name);
			byte[] q = new byte[1 + 2 * size];
			q[0] = 4;
			Array.Copy(k.Q.X, 0, q, 1, size);
			Array.Copy(k.Q.Y, 0, q, 1 + size, size);
			b.c(q);
			publicBlob = b.f();
		}

		private static int CurveOf(string name) {
			return name.EndsWith("384") ? 1 : name.EndsWith("521") ? 2 : 0;
		}

		private static byte[] Trim(byte[] v) {
			int i = 0;
			while (i < v.Length - 1 && v[i] == 0) i++;
			return iph200ko.j(v, i, v.Length - i);
		}

		private static byte[] Pad(byte[] v, int size) {
			if (v.Length >= size) return v;
			byte[] r = new byte[size];
			Array.Copy(v, 0, r, size - v.Length, v.Length);
			return r;
		}

		private static string HashOf(int curve) {
			return curve == 0 ? "SHA256" : curve == 1 ? "SHA384" : "SHA512";
		}

		/// <summary>SSH public key blob.</summary>
		internal byte[] a() { return publicBlob; }

		/// <summary>SSH key algorithm name.</summary>
		internal string b() { return algorithm; }

		/// <summary>Fingerprint: "SHA256:base64", "SHA1:base64" or MD5 as colon-separated hex.</summary>
		public string i(string hash) {
			HashAlgorithmName h = iph200ac.e(hash);
			using (HashAlgorithm alg = iph200ac.d(hash)) {
				byte[] digest = alg.ComputeHash(publicBlob);
				if (h == HashAlgorithmName.MD5) return BitConverter.ToString(digest).Replace('-', ':').ToLowerInvariant();
				return h.Name + ":" + Convert.ToBase64String(digest).TrimEnd('=');
			}
		}

		public iph200d4 ax() { return publicBlob == null ? null : new iph200d4(publicBlob); }
		public string ab() { return ""; }
		public string ac() { return ""; }
		/// <summary>True when the key carries no X.509 certificate.</summary>
		public bool a0() { return true; }
		/// <summary>True when the private key lives in a system key store.</summary>
		public bool a3() { return false; }
		/// <summary>Key kind: 1 RSA, 3 ECDSA, 4 EdDSA.</summary>
		public int al() {
			return rsa != null ? 1 : ecdsa != null ? 3 : edPublic != null ? 4 : 0;
		}
		internal int c() { return curve; }
		internal bool d() { return edPrivate != null || (rsa != null && HasPrivate(rsa)) || (ecdsa != null && HasPrivate(ecdsa)); }

		private static bool HasPrivate(AsymmetricAlgorithm a) {
			try {
				if (a is RSA) ((RSA)a).ExportParameters(true); else ((ECDsa)a).ExportParameters(true);
				return true;
			} catch (CryptographicException) {
				return false;
			}
		}

		/// <summary>SSH signature blob (algorithm name and signature) over data.</summary>
		internal byte[] a(byte[] data, string signatureAlgorithm) {
			byte[] sig;
			if (rsa != null) {
				HashAlgorithmName h = signatureAlgorithm == "rsa-sha2-512" ? HashAlgorithmName.SHA512 : signatureAlgorithm == "rsa-sha2-256" ? HashAlgorithmName.SHA256 : HashAlgorithmName.SHA1;
				sig = rsa.SignData(data, h, RSASignaturePadding.Pkcs1);
			} else if (ecdsa != null) {
				byte[] rs = ecdsa.SignData(data, iph200ac.e(HashOf(curve)));
				int half = rs.Length / 2;
				iph200fy s = new iph200fy();
				s.c(iph200ac.b(iph200ko.j(rs, 0, half)));
				s.c(iph200ac.b(iph200ko.j(rs, half, half)));
				sig = s.f();
			} else {
				Ed25519Signer signer = new Ed25519Signer();
				signer.Init(true, new Ed25519PrivateKeyParameters(edPrivate, 0));
				signer.BlockUpdate(data, 0, data.Length);
				sig = signer.GenerateSignature();
			}
			iph200fy blob = new iph200fy();
			blob.b(signatureAlgorithm);
			blob.c(sig);
			return blob.f();
		}

		/// <summary>Checks an SSH signature blob over data.</summary>
		internal bool a(byte[] signatureBlob, byte[] data) {
			iph200fy r = new iph200fy(signatureBlob);
			string alg = r.o();
			byte[] sig = r.p();
			if (rsa != null) {
				HashAlgorithmName h = alg == "rsa-sha2-512" ? HashAlgorithmName.SHA512 : alg == "rsa-sha2-256" ? HashAlgorithmName.SHA256 : HashAlgorithmName.SHA1;
				return rsa.VerifyData(data, sig, h, RSASignaturePadding.Pkcs1);
			}
			if (ecdsa != null) {
				iph200fy s = new iph200fy(sig);
				int size = curve == 0 ? 32 : curve == 1 ? 48 : 66;
				byte[] rs = new byte[size * 2];
				byte[] rr = Pad(Trim(s.p()), size);
				byte[] ss = Pad(Trim(s.p()), size);
				Array.Copy(rr, 0, rs, 0, size);
				Array.Copy(ss, 0, rs, size, size);
				return ecdsa.VerifyData(data, rs, iph200ac.e(HashOf(curve)));
			}
			Ed25519Signer verifier = new Ed25519Signer();
			verifier.Init(false, new Ed25519PublicKeyParameters(edPublic, 0));
			verifier.BlockUpdate(data, 0, data.Length);
			return verifier.VerifySignature(sig);
		}
	}

	/// <summary>Key helpers: EC views of a key, and X.509 chain checks.</summary>
	internal class iph200fe {
		/// <summary>EdDSA key view (t = 3).</summary>
		public static object a(iph200fd key) {
			iph200ap k = new iph200ap();
			k.t = 3;
			return k;
		}

		/// <summary>ECDSA key view (t = curve).</summary>
		public static object b(iph200fd key) {
			iph200ap k = new iph200ap();
			k.t = key.c();
			return k;
		}

		/// <summary>X.509 host certificate chain check; no certificate store is available here, so it never trusts (1).</summary>
		public static uint a(iph200fd key, j2cs.iph200f chain, string a, string b, int flags, string c, string d, string[] status, string[] fingerprint) {
			status[0] = "X.509 host certificates cannot be verified.";
			return 1;
		}
	}

	/// <summary>Signer for keys held in a system key store; a3() is false for every key here, so it signs with the key itself.</summary>
	internal class iph200j3 {
		private iph200fd key;
		private int mode;
		private byte[] data;
		private byte[] result;
		private bool open;

		public iph200j3(object owner, object lockObject) { }
		public void a(iph200fd key) { this.key = key; open = true; }
		public void d(int mode) { this.mode = mode; }
		public void d(byte[] data) { this.data = data; }
		public void m() {
			iph200fy blob = new iph200fy(key.a(data, key.b()));
			blob.o();
			result = blob.p();
		}
		public byte[] e() { return result; }
		public bool f() { return open; }
		public void j() { open = false; }
		public void i() { key = null; }
	}

	/// <summary>Window message data block (COPYDATASTRUCT).</summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
	internal struct iph200li {
		public IntPtr a;
		public int b;
		public IntPtr c;
	}
}
