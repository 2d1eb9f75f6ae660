/*
 * Computes the client side of a digest-style challenge and response. ProcessChallenge must see the
 * server's first challenge before GetResponse runs, because it stores the charset, qop, algorithm,
 * realm, nonce and opaque values that GetResponse hashes with the credentials. It also derives a
 * client nonce unless the caller set one starting with "*". A later challenge is read only for
 * rspauth, which GetResponseAuth returns. When an encoding is set, challenges are decoded and
 * replies encoded through one encoder shared by all instances.
 */
namespace nsoftware.core {
internal class DigestMD5Mechanism : SaslMechanism {

	/// <summary>
	/// Single byte placed between every field of the A1, A2 and response inputs.
	/// </summary>
	private static byte[] colon = new byte[] {
		58
	};

	/// <summary>
	/// Counts challenges: 1 means the next one carries the parameters and 2 means it carries
	/// rspauth; later ones change nothing.
	/// </summary>
	private int step = 1;

	private string method = "AUTHENTICATE";

	private string digestUri = "";

	private string realm = "";

	private string nonce = "";

	private string opaque = "";

	private string algorithm = "MD5";

	private string qop = "";

	private string clientNonce = "";

	private string charset = "utf-8";

	/// <summary>
	/// Each GetResponse uses this value and then increments it, so repeated responses with one
	/// client nonce send 1, 2, 3; SetClientNonce restarts it at 1.
	/// </summary>
	private int nonceCount = 1;

	private string emptyBodyHash = "00000000000000000000000000000000";

	private string responseAuth = "";

	private static ipw200i0 encoder;

	static DigestMD5Mechanism() 	{
		DigestMD5Mechanism.encoder = null;
		DigestMD5Mechanism.encoder = new ipw200i0(null, new object());
		DigestMD5Mechanism.encoder.f(false);
	}

	private static string DecodeString(int format, string text, string textCharset) 	{
		byte[] data = ipw200pz.a(text, textCharset);
		return DigestMD5Mechanism.DecodeToString(format, data, textCharset);
	}

	private static string DecodeToString(int format, byte[] data, string textCharset) 	{
		data = DigestMD5Mechanism.Decode(format, data);
		return ipw200pz.a(data, textCharset);
	}

	private static byte[] Decode(int format, byte[] data) 	{
		byte[] result;
		// The static encoder is configured, fed, finished and read in four calls, and the lock
		// keeps another thread's sequence from interleaving with them.
		lock (DigestMD5Mechanism.encoder)
		{
			DigestMD5Mechanism.encoder.g(format);
			DigestMD5Mechanism.encoder.b(data);
			DigestMD5Mechanism.encoder.p();
			result = DigestMD5Mechanism.encoder.t();
		}
		return result;
	}

	private static string EncodeToString(int format, byte[] data, string textCharset) 	{
		data = DigestMD5Mechanism.Encode(format, data);
		return ipw200pz.a(data, textCharset);
	}

	private static byte[] Encode(int format, byte[] data) 	{
		byte[] result;
		lock (DigestMD5Mechanism.encoder)
		{
			DigestMD5Mechanism.encoder.g(format);
			DigestMD5Mechanism.encoder.a(data);
			DigestMD5Mechanism.encoder.q();
			result = DigestMD5Mechanism.encoder.u();
		}
		return result;
	}

	private static byte[] ToHex(byte[] data) 	{
		return DigestMD5Mechanism.Encode(8, data);
	}

	private static byte[] Hash(int format, byte[] data) 	{
		return DigestMD5Mechanism.Encode(format, data);
	}

	public string GetResponseAuth()
	{
		return this.responseAuth;
	}

	public void SetClientNonce(string text)
	{
		this.clientNonce = text;
		this.nonceCount = 1;
	}

	public void SetDigestUri(string text)
	{
		this.digestUri = text;
	}

	public void ProcessChallenge(string challenge) 	{
		// An empty challenge neither parses values nor advances step.
		if (challenge.Length == 0)
		{
			return;
		}
		if (this.encoding != -1)
		{
			challenge = DigestMD5Mechanism.DecodeString(this.encoding, challenge, this.charset);
		}
		j2cs.ipw200g values = ipw200g6.a(challenge, ',');
		if (this.step == 1)
		{
			this.charset = ipw200g6.a(values, "charset");
			if (this.charset.Length == 0)
			{
				this.charset = "utf-8";
			}
			this.qop = ipw200g6.a(values, "qop");
			this.algorithm = ipw200g6.a(values, "algorithm");
			if (this.algorithm.Length == 0)
			{
				this.algorithm = "MD5";
			}
			this.realm = ipw200g6.a(values, "realm");
			this.nonce = ipw200g6.a(values, "nonce");
			this.opaque = ipw200g6.a(values, "opaque");
			if (this.qop.Length > 0)
			{
				// Takes the first offered option that is auth or auth-int, so
				// "auth-conf,auth-int,auth" selects auth-int; an offer with neither leaves qop
				// empty.
				string[] options = ipw200pz.a(this.qop, ",", true);
				this.qop = "";
				for (int i = 0; i < options.Length; i++)
				{
					if (options[i].Equals("auth") || options[i].Equals("auth-int"))
					{
						this.qop = options[i];
						break;
					}
				}
			}
			// With no usable qop, any algorithm beginning with md5 in any letter case falls back
			// to auth.
			if (this.qop.Length == 0 && this.algorithm.ToLower().StartsWith("md5"))
			{
				this.qop = "auth";
			}
			// A client nonce beginning with "*" is kept as the caller set it. Otherwise one is
			// derived from the challenge values plus j2cs.ipw200b.a(), hashed with format 6 and
			// encoded with format 1, which also resets nonceCount.
			if (this.qop.Length > 0 && !this.clientNonce.StartsWith("*"))
			{
				ipw200p5 builder = new ipw200p5();
				builder.a(this.charset);
				builder.c(this.qop);
				builder.c(this.algorithm);
				builder.c(this.realm);
				builder.c(this.nonce);
				builder.c(this.opaque);
				builder.a(j2cs.ipw200b.a());
				this.SetClientNonce(DigestMD5Mechanism.EncodeToString(1, DigestMD5Mechanism.Hash(6, builder.c()), this.charset));
			}
		}
		else
		{
			if (this.step == 2)
			{
				this.responseAuth = ipw200g6.a(values, "rspauth");
			}
		}
		this.step++;
	}

	public override string GetResponse(string user, string password, string authorizationId) 	{
		string cnonce = this.clientNonce;
		// The "*"-marked value is not sent as it stands; cnonce is derived from it through
		// ipw200pz.a with 1.
		if (cnonce.StartsWith("*"))
		{
			cnonce = ipw200pz.a(cnonce, 1);
		}
		byte[] nc = DigestMD5Mechanism.Encode(8, ipw200pz.b((long)(this.nonceCount++), 4));
		// Only algorithm names beginning with MD5 select hash format 6; any other name leaves -1.
		int hashFormat = -1;
		if (this.algorithm.ToUpper().StartsWith("MD5"))
		{
			hashFormat = 6;
		}
		// A1 is user:realm:password. For md5-sess it becomes the hash of that, followed by
		// :nonce:cnonce and, when given, :authorizationId.
		ipw200p5 builder = new ipw200p5();
		builder.a(this.charset);
		builder.c(user);
		builder.c(DigestMD5Mechanism.colon);
		builder.c(this.realm);
		builder.c(DigestMD5Mechanism.colon);
		builder.c(password);
		if (ipw200pz.c(this.algorithm, "md5-sess"))
		{
			builder.a(DigestMD5Mechanism.Hash(hashFormat, builder.c()));
			builder.c(DigestMD5Mechanism.colon);
			builder.c(this.nonce);
			builder.c(DigestMD5Mechanism.colon);
			builder.c(cnonce);
			if (authorizationId != null && authorizationId.Length > 0)
			{
				builder.c(DigestMD5Mechanism.colon);
				builder.c(authorizationId);
			}
		}
		byte[] a1 = builder.c();
		// A2 is method:digestUri, plus the body hash field when qop is auth-int or auth-conf.
		builder.b(this.method);
		builder.c(DigestMD5Mechanism.colon);
		builder.c(this.digestUri);
		if (ipw200pz.c(this.qop, "auth-int") || ipw200pz.c(this.qop, "auth-conf"))
		{
			builder.c(DigestMD5Mechanism.colon);
			builder.c(this.emptyBodyHash);
		}
		byte[] a2 = builder.c();
		// The response hashes the format-8 encoding of the A1 hash, then nonce, nc, cnonce and
		// qop, then the format-8 encoding of the A2 hash, all joined by colons.
		builder.a(DigestMD5Mechanism.ToHex(DigestMD5Mechanism.Hash(hashFormat, a1)));
		builder.c(DigestMD5Mechanism.colon);
		builder.c(this.nonce);
		builder.c(DigestMD5Mechanism.colon);
		builder.c(nc);
		builder.c(DigestMD5Mechanism.colon);
		builder.c(cnonce);
		builder.c(DigestMD5Mechanism.colon);
		builder.c(this.qop);
		builder.c(DigestMD5Mechanism.colon);
		builder.c(DigestMD5Mechanism.ToHex(DigestMD5Mechanism.Hash(hashFormat, a2)));
		byte[] response = DigestMD5Mechanism.ToHex(DigestMD5Mechanism.Hash(hashFormat, builder.c()));
		// qop and digest-uri are left out of the reply when they are empty; the other fields are
		// always sent, with nc and response unquoted.
		builder.b("username=\"" + user + "\"");
		builder.c(",realm=\"" + this.realm + "\"");
		builder.c(",nonce=\"" + this.nonce + "\"");
		builder.c(",cnonce=\"" + cnonce + "\"");
		builder.c(",nc=").c(nc);
		if (this.qop.Length > 0)
		{
			builder.c(",qop=" + this.qop);
		}
		if (this.digestUri.Length > 0)
		{
			builder.c(",digest-uri=\"" + this.digestUri + "\"");
		}
		builder.c(",response=").c(response);
		builder.c(",charset=" + this.charset);
		if (this.encoding != -1)
		{
			builder.a(DigestMD5Mechanism.Encode(this.encoding, builder.c()));
		}
		return builder.f();
	}
}
}
