using System;
using System.Numerics;
using System.Security.Cryptography;
using Org.BouncyCastle.Crypto.Parameters;
using Org.BouncyCastle.Security;

namespace nsoftware.core {
	/// <summary>Crypto failure.</summary>
	internal class iph200ab : Exception {
		public iph200ab(string message) : base(message) { }
	}

	/// <summary>What the crypto provider offers (all from .NET, X25519/Ed25519 from BouncyCastle).</summary>
	internal class iph200ad {
		private static iph200ad instance = new iph200ad();
		public static iph200ad a() { return instance; }
		/// <summary>Public key algorithms: RSA, ECC.</summary>
		public bool b(string name) { return name == "RSA" || name == "ECC"; }
		/// <summary>MAC algorithms.</summary>
		public bool c(string name) { return name == "HMACSHA1" || name == "HMACSHA256" || name == "HMACSHA512" || name == "HMACMD5"; }
		/// <summary>Ciphers.</summary>
		public bool d(string name) { return name == "AES"; }
	}

	/// <summary>Big integer (unsigned magnitude, big-endian).</summary>
	internal class iph200dr {
		internal BigInteger v;
		internal iph200dr(BigInteger value) { v = value; }
		public iph200dr(int sign, byte[] magnitude) {
			v = new BigInteger(magnitude, true, true);
			if (sign < 0) v = -v;
		}
		/// <summary>A positive number from random bytes.</summary>
		public iph200dr(byte[] random) : this(1, random) { }
		public static iph200dr a(string hex) { return new iph200dr(1, Convert.FromHexString(hex)); }
		/// <summary>Bit length.</summary>
		public int j() { return (int)v.GetBitLength(); }
		/// <summary>Two's-complement bytes, as an SSH mpint holds them.</summary>
		public byte[] k() { return v.IsZero ? new byte[0] : v.ToByteArray(false, true); }
		/// <summary>this ^ exponent mod modulus.</summary>
		public iph200dr b(iph200dr exponent, iph200dr modulus) { return new iph200dr(BigInteger.ModPow(v, exponent.v, modulus.v)); }
		public override bool Equals(object o) { return o is iph200dr && ((iph200dr)o).v == v; }
		public override int GetHashCode() { return v.GetHashCode(); }
	}

	/// <summary>Diffie-Hellman shared secret.</summary>
	internal class iph200d2 {
		/// <summary>f ^ x mod p, checking that 1 &lt; f &lt; p-1.</summary>
		public static byte[] a(iph200dr f, iph200dr e, iph200dr x, iph200dr p, iph200dr g) {
			if (f.v <= BigInteger.One || f.v >= p.v - 1) throw new iph200ab("Invalid server DH value.");
			return BigInteger.ModPow(f.v, x.v, p.v).ToByteArray(true, true);
		}
	}

	/// <summary>
	/// Elliptic-curve key: t is the curve (0 P-256, 1 P-384, 2 P-521, 3 Ed25519, 5 Curve25519), r
	/// the raw public key (Curve25519/Ed25519) and the private part when known.
	/// </summary>
	internal class iph200ap {
		public int t;
		public byte[] r;
		internal ECParameters ec;
		internal byte[] priv;
		internal ECDiffieHellman ecdh;

		/// <summary>Public key from its SSH encoding (point 04||X||Y, or the raw 32 bytes).</summary>
		public iph200ap(int curve, byte[] publicKey) {
			t = curve;
			r = publicKey;
			if (curve <= 2) {
				int n = (publicKey.Length - 1) / 2;
				if (publicKey.Length < 3 || publicKey[0] != 4) throw new iph200ab("Unsupported EC point encoding.");
				ec = new ECParameters { Curve = iph200ac.c(curve), Q = new ECPoint { X = iph200ko.j(publicKey, 1, n), Y = iph200ko.j(publicKey, 1 + n, n) } };
			}
		}

		internal iph200ap() { }

		/// <summary>Uncompressed point encoding.</summary>
		public byte[] a(bool compressed) {
			if (t > 2) return r;
			byte[] q = new byte[1 + ec.Q.X.Length * 2];
			q[0] = 4;
			Array.Copy(ec.Q.X, 0, q, 1, ec.Q.X.Length);
			Array.Copy(ec.Q.Y, 0, q, 1 + ec.Q.X.Length, ec.Q.Y.Length);
			return q;
		}
	}

	/// <summary>Crypto entry points: key agreement, random bytes, hashes, RSA verification.</summary>
	internal class iph200ac {
		internal class Provider : AsymmetricAlgorithm {
			internal int curve;
		}

		private static readonly RandomNumberGenerator rng = RandomNumberGenerator.Create();

		internal static ECCurve c(int curve) {
			return curve == 0 ? ECCurve.NamedCurves.nistP256 : curve == 1 ? ECCurve.NamedCurves.nistP384 : ECCurve.NamedCurves.nistP521;
		}

		/// <summary>A key agreement provider ("ecdh").</summary>
		public static AsymmetricAlgorithm a(string name) {
			return new Provider();
		}

		/// <summary>Selects the provider's curve.</summary>
		public static void a(AsymmetricAlgorithm provider, int curve) {
			((Provider)provider).curve = curve;
		}

		/// <summary>Generates a key pair on the provider's curve.</summary>
		public static object a(AsymmetricAlgorithm provider, bool generate) {
			int curve = ((Provider)provider).curve;
			iph200ap key = new iph200ap();
			key.t = curve;
			if (curve == 5) {
				X25519PrivateKeyParameters p = new X25519PrivateKeyParameters(new SecureRandom());
				key.priv = p.GetEncoded();
				key.r = p.GeneratePublicKey().GetEncoded();
			} else {
				key.ecdh = ECDiffieHellman.Create(c(curve));
				key.ec = key.ecdh.ExportParameters(false);
				key.r = key.a(false);
			}
			return key;
		}

		/// <summary>Shared secret of our private key and their public key.</summary>
		public static byte[] a(iph200ap mine, iph200ap theirs) {
			if (mine.t == 5) {
				X25519PrivateKeyParameters p = new X25519PrivateKeyParameters(mine.priv, 0);
				byte[] secret = new byte[32];
				p.GenerateSecret(new X25519PublicKeyParameters(theirs.r, 0), secret, 0);
				bool zero = true;
				foreach (byte b in secret) zero &= b == 0;
				if (zero) throw new iph200ab("Invalid Curve25519 public key.");
				return secret;
			}
			using (ECDiffieHellman other = ECDiffieHellman.Create(theirs.ec)) {
				return mine.ecdh.DeriveRawSecretAgreement(other.PublicKey);
			}
		}

		/// <summary>Random bytes.</summary>
		public static byte[] b(int count) {
			byte[] r = new byte[count];
			rng.GetBytes(r);
			return r;
		}

		/// <summary>An unsigned big-endian integer as an SSH mpint body (leading zero when the top bit is set).</summary>
		public static byte[] b(byte[] unsigned) {
			int i = 0;
			while (i < unsigned.Length - 1 && unsigned[i] == 0) i++;
			byte[] v = iph200ko.j(unsigned, i, unsigned.Length - i);
			if (v.Length > 0 && (v[0] & 0x80) != 0) {
				byte[] w = new byte[v.Length + 1];
				Array.Copy(v, 0, w, 1, v.Length);
				return w;
			}
			return v;
		}

		/// <summary>.NET name of a hash algorithm.</summary>
		internal static HashAlgorithmName e(string name) {
			switch (name.ToUpperInvariant().Replace("-", "")) {
				case "MD5": return HashAlgorithmName.MD5;
				case "SHA1": return HashAlgorithmName.SHA1;
				case "SHA384": return HashAlgorithmName.SHA384;
				case "SHA512": return HashAlgorithmName.SHA512;
				case "SHA256": return HashAlgorithmName.SHA256;
				default: throw new iph200ab("Unsupported hash algorithm: " + name);
			}
		}

		/// <summary>A hash algorithm by name.</summary>
		public static HashAlgorithm d(string name) {
			HashAlgorithmName n = e(name);
			if (n == HashAlgorithmName.MD5) return MD5.Create();
			if (n == HashAlgorithmName.SHA1) return SHA1.Create();
			if (n == HashAlgorithmName.SHA384) return SHA384.Create();
			if (n == HashAlgorithmName.SHA512) return SHA512.Create();
			return SHA256.Create();
		}

		/// <summary>PKCS#1 v1.5 RSA signature check.</summary>
		public static bool b(RSAParameters key, byte[] signature, byte[] data, string hash) {
			using (RSA rsa = RSA.Create()) {
				rsa.ImportParameters(key);
				return rsa.VerifyData(data, signature, e(hash), RSASignaturePadding.Pkcs1);
			}
		}
	}
}
