/*
 * Runs the client side of an SSH connection over the stream that base.gp sets up: gp sends the
 * version line, bt sends KEXINIT, and eg pumps packets until NEWKEYS sets kexDone. Each incoming
 * packet passes through Read, which decrypts it and checks its MAC, and then through i7, which
 * answers transport and channel messages or returns false so that the caller replies
 * UNIMPLEMENTED. Negotiation in i4, the exchange hash in bv and key derivation in by produce the
 * keys that the two Direction objects use. v and Read use and advance that Direction state for
 * every packet. Channels are stored in bry under their local id as a decimal string; a opens them,
 * ji sends data within the remote window and Adjust refills the local one.
 */
using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using nsoftware.core.j2cs;

namespace nsoftware.core {
	/// <summary>
	/// SSH transport (RFC 4253/4254) over iph200f7: version exchange, binary packets, KEXINIT and
	/// algorithm negotiation, exchange hash and key derivation, AES-CTR with HMAC-SHA2/SHA1,
	/// rekeying, service requests, channels, global requests and disconnect. The key exchange
	/// messages themselves and user authentication are iph200lj's (hooks i4-i7, iu-i3, hn, hm, gr).
	/// </summary>
	internal class iph200lf : iph200f7 {
		// ---- negotiated names and key exchange state
		protected internal string brw = "";   // key exchange
		protected internal string brx = "";   // host key algorithm
		protected internal Hashtable bry = new Hashtable();   // channels by local id
		protected internal int brz;           // next channel id
		protected internal int bsc;           // stage: 1 KEX sent, 2 group received, 3 reply done, 4 user authentication
		protected internal iph200dr bse, bsf, bsg, bsh, bsi, bsj;  // p, g, x, K, e, f
		/// <summary>
		/// Preferred group size, written between 1024 and 8192 in the exchange hash when bv takes
		/// its group-exchange branch.
		/// </summary>
		protected internal int bsl = 1024;
		protected internal HashAlgorithm bsp;
		protected internal string bss = "";
		protected internal iph200ap btc;
		protected internal byte[] btd = iph200kl.akz, a8 = iph200kl.akz;   // client and server ephemeral keys
		protected internal string an = "";    // server version
		protected internal byte[] ao = iph200kl.akz, ap = iph200kl.akz;   // client and server KEXINIT payloads
		protected internal bool l;            // we started this key exchange
		protected internal bool b3;           // user authenticated
		// keys derived for each direction: cipher, IV, key, MAC key, MAC, compression
		protected internal string au = "", bst = "", bsw = "none", bsx = "", btb = "", bte = "none";
		/// <summary>
		/// Filled by by: aw, av and ax are the client-to-server IV, cipher key and MAC key (letters
		/// A, C, E); bsz, bsy and bta are the server-to-client ones (B, D, F).
		/// </summary>
		protected internal byte[] aw, av, ax, bsz, bsy, bta;

		private string clientVersion = "SSH-2.0-Client";
		private string[] kexAlgorithms = new string[] { "curve25519-sha256", "curve25519-sha256@libssh.org", "ecdh-sha2-nistp256", "ecdh-sha2-nistp384", "ecdh-sha2-nistp521", iph200ll.bve, iph200ll.i, iph200ll.bvd, iph200ll.h, iph200ll.bvc };
		private string[] hostKeyAlgorithms = new string[] { "ssh-ed25519", "ecdsa-sha2-nistp256", "ecdsa-sha2-nistp384", "ecdsa-sha2-nistp521", "rsa-sha2-512", "rsa-sha2-256", "ssh-rsa" };
		private string[] ciphers = iph200ll.m;
		private string[] macs = iph200ll.o;
		private string[] compressions = new string[] { "none" };
		private iph200fd clientKey;
		private byte[] hostKeyBlob = iph200kl.akz;
		private byte[] exchangeHash, sessionId;
		private bool kexDone;
		private bool newKeysReceived;
		/// <summary>
		/// Number of bytes sent under one set of keys before v starts a new key exchange; the
		/// default 1 &lt;&lt; 30 is 1,073,741,824 bytes.
		/// </summary>
		private long rekeyBytes = 1L << 30;

		/// <summary>
		/// Per-direction cipher, MAC and counters; both are replaced with plaintext state on
		/// connect and with keyed state once keys are derived.
		/// </summary>
		private Direction send = new Direction(), receive = new Direction();
		/// <summary>
		/// Defaults: a 2 MiB receive window, 32 KiB maximum packets and 1024 local channel ids,
		/// which wrap in a.
		/// </summary>
		private int windowSize = 2097152, packetSize = 32768, maxChannels = 1024;

		/// <summary>
		/// sequence is a uint, so it wraps at 2^32, and bytes counts the packet bytes that v checks
		/// against rekeyBytes.
		/// </summary>
		private class Direction {
			public ICryptoTransform cipher;
			public int block = 8;
			public HMAC mac;
			public int macLength;
			public uint sequence;
			public long bytes;
		}

		public iph200lf(object owner, object events, object lockObject) : base(owner, lockObject) { }

		// ---- settings
		public void ae(string version) { clientVersion = version; }
		public string bb() { return clientVersion; }
		/// <summary>
		/// Requested compression names are filtered against iph200ll.b(); if none match, "none" is
		/// kept so KEXINIT never carries an empty list.
		/// </summary>
		public void z(string list) { compressions = Names(list, iph200ll.b(), "none"); }
		public string a3() { return string.Join(",", compressions); }
		/// <summary>
		/// Ciphers have no fallback, so a list with no AES-CTR name leaves the offer empty and i4
		/// then fails with 1034.
		/// </summary>
		public void aa(string list) { ciphers = Names(list, Supported(iph200ll.m), null); }
		public string a4() { return string.Join(",", ciphers); }
		public string[] a9() { return hostKeyAlgorithms; }
		public void f(string[] list) { hostKeyAlgorithms = list; }
		public void b(iph200fd key) { clientKey = key; }
		public iph200fd ba() { return clientKey; }
		public Hashtable bc() { return bry; }
		public int bd() { return packetSize; }
		public int be() { return windowSize; }
		public int bh() { return maxChannels; }
		public byte[] bx() { return sessionId; }
		public byte[] bw() { return exchangeHash; }
		public void e(bool value) { }
		public void q(bool value) { }
		public void h(byte[] eol) { }
		public void a(bool open, bool reset, bool unused) { }
		/// <summary>Kind of the client key (iph200fd.al()), 0 without one.</summary>
		public int bz() { return clientKey == null ? 0 : clientKey.al(); }
		/// <summary>Stores the server host key blob for the exchange hash.</summary>
		protected internal void f(byte[] hostKey) { hostKeyBlob = hostKey; }

		/// <summary>
		/// Keeps only names beginning "aes" and ending "-ctr", because NewDirection builds only an
		/// AesCtr transform whatever cipher name it is given.
		/// </summary>
		private static string[] Supported(string[] list) {
			ArrayList r = new ArrayList();
			foreach (string s in list) {
				if (s.EndsWith("-ctr") && s.StartsWith("aes")) r.Add(s);
			}
			return (string[])r.ToArray(typeof(string));
		}

		/// <summary>Keeps the requested names this transport implements, in the requested order.</summary>
		private static string[] Names(string list, string[] supported, string fallback) {
			// The result follows the requested order, so the caller's preference is kept, and
			// r.Contains drops a name requested twice.
			ArrayList r = new ArrayList();
			foreach (string s in iph200ko.a(list, ",", true, true)) {
				foreach (string t in supported) {
					if (iph200ko.c(s, t) && !r.Contains(t)) r.Add(t);
				}
			}
			// With no match and a null fallback, an empty array is returned.
			if (r.Count == 0 && fallback != null) r.Add(fallback);
			return (string[])r.ToArray(typeof(string));
		}

		protected internal override string h6(iph200km setting) {
			// For each named setting, c() true asks for the current value as text; otherwise the
			// value is parsed from e(), h() or i() and replaces the field, and "" is returned.
			if (setting.a("SSHKeyExchangeAlgorithms")) {
				if (setting.c()) return string.Join(",", kexAlgorithms);
				kexAlgorithms = iph200ko.a(setting.e(), ",", true, true);
			} else if (setting.a("SSHHostKeyAlgorithms")) {
				if (setting.c()) return string.Join(",", hostKeyAlgorithms);
				hostKeyAlgorithms = iph200ko.a(setting.e(), ",", true, true);
			} else if (setting.a("SSHMacAlgorithms")) {
				if (setting.c()) return string.Join(",", macs);
				macs = iph200ko.a(setting.e(), ",", true, true);
			} else if (setting.a("MaxWindowSize")) {
				if (setting.c()) return windowSize + "";
				windowSize = setting.h();
			} else if (setting.a("MaxPacketSize")) {
				if (setting.c()) return packetSize + "";
				packetSize = setting.h();
			} else if (setting.a("KeyRenegotiationThreshold")) {
				if (setting.c()) return rekeyBytes + "";
				rekeyBytes = setting.i();
			} else {
				// Names not handled here go to the base class.
				return base.h6(setting);
			}
			return "";
		}

		// ---- statics used by the client
		/// <summary>An outgoing packet of the given message type.</summary>
		public static iph200fy a(byte type) { return iph200lo.a(type); }

		/// <summary>Message type of a packet.</summary>
		public static int a(iph200fy packet) {
			// Read sets t to 5, the offset of the type byte after the four-byte length and the
			// padding-length byte; a negative t uses offset 0 instead.
			return packet.a(packet.t >= 0 ? packet.t : 0);
		}

		/// <summary>True for X.509 host key algorithms.</summary>
		public static bool a(string algorithm) {
			return algorithm != null && algorithm.StartsWith("x509v3-");
		}

		/// <summary>First client algorithm the server also lists, or null.</summary>
		public static string a(string[] client, string[] server) {
			// The client list drives the outer loop, so the client's preference order wins, as RFC
			// 4253 requires; for example client {a,b} and server {b,a} gives a.
			foreach (string c in client) {
				foreach (string s in server) {
					if (c == s) return c;
				}
			}
			return null;
		}

		/// <summary>Increments a GCM nonce's invocation counter.</summary>
		public static void b(byte[] nonce) {
			// Carries from the last byte down to index 4 and leaves the first four bytes fixed;
			// for example a nonce ending 00 FF FF becomes 01 00 00.
			for (int i = nonce.Length - 1; i >= 4; i--) {
				if (++nonce[i] != 0) break;
			}
		}

		// ---- hooks for the client (overridden by iph200lj)
		protected internal virtual string it(string[] client, string[] server) { return a(client, server); }
		public virtual void iu(iph200dr value) { bsi = value; }
		public virtual void iv(iph200dr value) { bsj = value; }
		public virtual void iw(byte[] value) { btd = value; }
		public virtual void ix(byte[] value) { a8 = value; }
		public virtual void iy() { }
		public virtual void iz(string value) { bss = value; }
		public virtual void i0(string value) { an = value; }
		public virtual string i1() { return an; }
		public virtual void i2(byte[] value) { ao = value; }
		public virtual void i3(byte[] value) { ap = value; }
		protected internal virtual void i5() { }
		protected internal virtual void i6() { }
		protected internal virtual void hn(iph200lh channel, iph200fy data) { }
		protected internal virtual void hm(iph200lh channel) { }
		protected internal virtual void gr(iph200lh channel) { }
		protected internal virtual void i8(iph200lh channel) { }
		protected internal virtual void io(iph200lh channel, string type, iph200fy data, bool[] retry) { }
		protected internal virtual void i9(iph200lh channel, string type, iph200fy data) { }
		protected internal virtual void ja(iph200lh channel) { }
		protected internal virtual void jb(string message) { }
		protected internal virtual void jd(string channelType, string content, byte[] data, bool[] accept) { }

		/// <summary>Status message.</summary>
		protected internal void am(string message) {
			// The hook always sees the message; the log gets it only when ip() is 2 or more.
			jb(message);
			if (ip() >= 2) jc(2, message, "Info");
		}

		// ---- connection
		/// <summary>TCP connect, version exchange and the first key exchange.</summary>
		protected internal override void gp() {
			base.gp();
			try {
				// The line is sent with CRLF, but bv hashes clientVersion without it, which is how
				// the exchange hash expects the version.
				byte[] v = Encoding.ASCII.GetBytes(clientVersion + "\r\n");
				net.Write(v, 0, v.Length);
				string line;
				// Lines from the server that come before its version line are skipped until one
				// begins with "SSH-".
				do {
					line = ReadLine();
				} while (!line.StartsWith("SSH-"));
				// 1.99 is accepted as a server that also speaks 2.0; any other version fails with
				// 1039.
				if (!line.StartsWith("SSH-2.0-") && !line.StartsWith("SSH-1.99-")) throw new iph200kq(1039, "Unsupported SSH protocol version: " + line);
				i0(line);
				am("Server version: " + line);
				// State is reset so a reconnect starts in plaintext, and a null sessionId makes
				// the first exchange hash become the session id in bv.
				send = new Direction();
				receive = new Direction();
				sessionId = null;
				b3 = false;
				kexDone = false;
				bt();
				while (!kexDone) eg();
				bsc = 4;
				gs(0, "Connected.");
			} catch (Exception) {
				// Any failure closes the connection before the exception goes on.
				a(false, false);
				throw;
			}
		}

		/// <summary>Starts a key exchange by sending our KEXINIT.</summary>
		protected internal void bt() {
			// l records that this side sent the first KEXINIT; i4 and the NEWKEYS case read it.
			l = true;
			kexDone = false;
			newKeysReceived = false;
			iph200fy p = a((byte)20);
			// Layout of the KEXINIT payload: 16 random cookie bytes, ten name-lists (key exchange,
			// host key, then cipher, MAC and compression each twice for the two directions, then
			// two empty language lists), first_kex_packet_follows false and a reserved zero.
			p.b(iph200ac.b(16));
			p.b(string.Join(",", kexAlgorithms));
			p.b(string.Join(",", hostKeyAlgorithms));
			p.b(string.Join(",", ciphers));
			p.b(string.Join(",", ciphers));
			p.b(string.Join(",", macs));
			p.b(string.Join(",", macs));
			p.b(string.Join(",", compressions));
			p.b(string.Join(",", compressions));
			p.b("");
			p.b("");
			p.a(false);
			p.l(0);
			// The payload is saved before sending because bv hashes it as the client KEXINIT.
			i2(p.g(5));
			v(p);
			bsc = 0;
		}

		/// <summary>KEXINIT from the server: negotiates the algorithms (iph200lj then sends its init).</summary>
		protected internal virtual void i4(iph200fy packet) {
			// When the server starts the exchange, our KEXINIT is sent first and l is set back to
			// false, so the NEWKEYS case knows the server started it.
			if (!l) {
				bt();
				l = false;
			}
			// The server payload is saved for the exchange hash, then the 16-byte cookie is
			// skipped; the two language lists are not read.
			i3(packet.g(5));
			packet.o(16);
			string[] kex = Split(packet.o()), hostKey = Split(packet.o()), cipherCS = Split(packet.o()), cipherSC = Split(packet.o());
			string[] macCS = Split(packet.o()), macSC = Split(packet.o()), compCS = Split(packet.o()), compSC = Split(packet.o());
			// Each algorithm goes through it(), which iph200lj may override; a null result makes
			// Need throw 1034 with the kind that failed.
			brw = Need(it(kexAlgorithms, kex), "key exchange");
			brx = Need(it(hostKeyAlgorithms, hostKey), "host key");
			au = Need(it(ciphers, cipherCS), "cipher");
			bsx = Need(it(ciphers, cipherSC), "cipher");
			bst = Need(it(macs, macCS), "MAC");
			btb = Need(it(macs, macSC), "MAC");
			bsw = Need(it(compressions, compCS), "compression");
			bte = Need(it(compressions, compSC), "compression");
			am("Negotiated: " + brw + ", " + brx + ", " + au + "/" + bsx + ", " + bst + "/" + btb + ".");
			// Stage 1 tells the rest of the exchange that the algorithms are set.
			bsc = 1;
		}

		private static string[] Split(string list) { return iph200ko.a(list, ",", true, true); }

		private static string Need(string name, string kind) {
			if (name == null) throw new iph200kq(1034, "No common " + kind + " algorithm with the server.");
			return name;
		}

		/// <summary>Classic Diffie-Hellman: the group's p and g, a random x and e = g^x mod p.</summary>
		protected internal void bq() {
			// The generator is 2 and the private exponent x is 64 random bytes (512 bits); the
			// hash for H and key derivation follows the algorithm name's suffix, SHA-256 when it
			// names neither sha1 nor sha512.
			string prime = iph200ll.r[brw == iph200ll.bvc ? 0 : 2];
			bse = iph200dr.a(prime);
			bsf = new iph200dr(1, new byte[] { 2 });
			bsp = iph200ac.d(brw.EndsWith("sha1") ? "SHA1" : brw.EndsWith("sha512") ? "SHA512" : "SHA256");
			b(new iph200dr(iph200ac.b(64)));
		}

		/// <summary>Sets the private exponent x and computes e.</summary>
		protected internal void b(iph200dr x) {
			bsg = x;
			// e = g^x mod p is passed through the iu hook, which stores it in bsi here.
			iu(bsf.b(x, bse));
		}

		/// <summary>Our DH public value e.</summary>
		protected internal iph200dr bn() { return bsi; }

		/// <summary>Computes the shared secret and the exchange hash H.</summary>
		protected internal void bv() {
			// Hash input follows the RFC 4253 order: client and server versions, both KEXINIT
			// payloads, the host key blob, optional group-exchange sizes and p and g, both public
			// values, then the shared secret K.
			iy();
			iph200fy h = new iph200fy();
			h.b(clientVersion);
			h.b(an);
			h.c(ao);
			h.c(ap);
			h.c(hostKeyBlob);
			// The three ints sit where RFC 4419 puts the minimum, preferred and maximum group
			// sizes.
			if (iph200ll.b(brw)) {
				h.l(1024);
				h.l(bsl);
				h.l(8192);
				h.c(bse.k());
				h.c(bsf.k());
			}
			// Elliptic-curve exchanges hash the two ephemeral key strings; classic Diffie-Hellman
			// hashes e and f.
			if (iph200ll.a(brw)) {
				h.c(btd);
				h.c(a8);
			} else {
				h.c(bsi.k());
				h.c(bsj.k());
			}
			h.c(bsh.k());
			exchangeHash = bsp.ComputeHash(h.f());
			// Only the first exchange fixes sessionId; rekeys keep it, so Derive still mixes in
			// the original id.
			if (sessionId == null) sessionId = exchangeHash;
		}

		/// <summary>Checks the host key's signature of H.</summary>
		protected internal bool a(iph200fd key, string algorithm, byte[] signature, byte[] hash) {
			// Any exception from the key's check becomes false, with a status message, so the
			// caller sees one failure path.
			try {
				return key.a(signature, hash);
			} catch (Exception e) {
				am("Host key signature check failed: " + e.Message);
				return false;
			}
		}

		/// <summary>Derives the six keys (RFC 4253 7.2).</summary>
		protected internal void by() {
			// IVs are always 16 bytes, one AES block; for example with SHA-256, aes256-ctr takes
			// 32 key bytes in one hash block, and hmac-sha2-512 needs 64, so Derive loops once
			// more.
			aw = Derive('A', 16);
			bsz = Derive('B', 16);
			av = Derive('C', KeyLength(au));
			bsy = Derive('D', KeyLength(bsx));
			ax = Derive('E', MacLength(bst));
			bta = Derive('F', MacLength(btb));
		}

		/// <summary>
		/// Follows RFC 4253 7.2: K1 = HASH(K, H, letter, session id), then each further block
		/// hashes K, H and everything so far, until length is reached; for example SHA-1 gives 20
		/// bytes, two blocks give 40, and a 32-byte key keeps the first 32.
		/// </summary>
		private byte[] Derive(char letter, int length) {
			iph200fy k = new iph200fy();
			k.c(bsh.k());
			byte[] prefix = k.f();
			MemoryStream result = new MemoryStream();
			byte[] block = bsp.ComputeHash(Concat(prefix, exchangeHash, new byte[] { (byte)letter }, sessionId));
			result.Write(block, 0, block.Length);
			while (result.Length < length) {
				block = bsp.ComputeHash(Concat(prefix, exchangeHash, result.ToArray()));
				result.Write(block, 0, block.Length);
			}
			return iph200ko.j(result.ToArray(), 0, length);
		}

		private static byte[] Concat(params byte[][] parts) {
			MemoryStream m = new MemoryStream();
			foreach (byte[] p in parts) m.Write(p, 0, p.Length);
			return m.ToArray();
		}

		private static int KeyLength(string cipher) {
			// Names other than aes256 and aes192 get 16 bytes, the AES-128 key size.
			return cipher.StartsWith("aes256") ? 32 : cipher.StartsWith("aes192") ? 24 : 16;
		}

		private static int MacLength(string mac) {
			// Checked in order, so hmac-sha2-512 gives 64, hmac-sha2-256 32, hmac-md5 16, and
			// anything else, such as hmac-sha1, 20.
			return mac.Contains("512") ? 64 : mac.Contains("256") ? 32 : mac.Contains("md5") ? 16 : 20;
		}

		/// <summary>Switches the outgoing direction to the new keys.</summary>
		protected internal void a(string cipher, byte[] iv, byte[] key, byte[] macKey, string mac, string compression) {
			// The old sequence number is carried over because packet numbering continues across
			// key changes.
			send = NewDirection(cipher, iv, key, macKey, mac, send.sequence);
		}

		/// <summary>Switches the incoming direction to the new keys.</summary>
		protected internal void b(string cipher, byte[] iv, byte[] key, byte[] macKey, string mac, string compression) {
			receive = NewDirection(cipher, iv, key, macKey, mac, receive.sequence);
		}

		private void Finished() {
			// Clearing l lets the next KEXINIT from the server be treated as one the server
			// started.
			kexDone = true;
			l = false;
			bsc = 4;
		}

		private static Direction NewDirection(string cipher, byte[] iv, byte[] key, byte[] macKey, string mac, uint sequence) {
			Direction d = new Direction();
			d.sequence = sequence;
			// Block size becomes 16 for padding and for the first read in Read.
			d.cipher = new AesCtr(key, iv);
			d.block = 16;
			// A "-96" MAC sends only the first 12 bytes, while its key is still derived at full
			// hash length by by.
			d.macLength = mac.EndsWith("-96") ? 12 : MacLength(mac);
			if (mac.StartsWith("hmac-sha2-512")) d.mac = new HMACSHA512(macKey);
			else if (mac.StartsWith("hmac-sha2-256")) d.mac = new HMACSHA256(macKey);
			else if (mac.StartsWith("hmac-md5")) d.mac = new HMACMD5(macKey);
			else d.mac = new HMACSHA1(macKey);
			return d;
		}

		/// <summary>Starts delayed compression (only "none" is offered, so nothing to do).</summary>
		protected internal void b1() { }

		/// <summary>AES in counter mode.</summary>
		private class AesCtr : ICryptoTransform {
			private Aes aes;
			/// <summary>
			/// counter holds the next counter block and stream the current keystream block; used
			/// starts at 16 so the first byte makes a new block.
			/// </summary>
			private byte[] counter, stream = new byte[16];
			private int used = 16;
			public AesCtr(byte[] key, byte[] iv) {
				aes = Aes.Create();
				aes.Key = key;
				counter = (byte[])iv.Clone();
			}
			public int TransformBlock(byte[] input, int offset, int count, byte[] output, int outOffset) {
				for (int i = 0; i < count; i++) {
					// A new keystream block is made only when the old one is used up, so state
					// runs on across calls and packets and Read can decrypt one packet in two
					// calls.
					if (used == 16) {
						aes.EncryptEcb(counter, stream, PaddingMode.None);
						// Increments the counter as a big-endian 128-bit number, carrying while a
						// byte wraps to zero.
						for (int k = 15; k >= 0 && ++counter[k] == 0; k--) { }
						used = 0;
					}
					// Each output byte is written after its input byte is read, so input and
					// output may be the same array.
					output[outOffset + i] = (byte)(input[offset + i] ^ stream[used++]);
				}
				return count;
			}
			public byte[] TransformFinalBlock(byte[] input, int offset, int count) {
				byte[] r = new byte[count];
				TransformBlock(input, offset, count, r, 0);
				return r;
			}
			public bool CanReuseTransform { get { return true; } }
			public bool CanTransformMultipleBlocks { get { return true; } }
			public int InputBlockSize { get { return 1; } }
			public int OutputBlockSize { get { return 1; } }
			public void Dispose() { aes.Dispose(); }
		}

		// ---- packets
		/// <summary>Sends a packet.</summary>
		protected internal void v(iph200fy packet) {
			lock (send) {
				if (net == null) throw new iph200kq(32000, "Not connected.");
				byte[] payload = packet.g(5);
				// Before keys are set, the block size stays 8; RFC 4253 pads to at least 8.
				int block = Math.Max(send.block, 8);
				// The length, padding byte, payload and padding must fill whole blocks with at
				// least 4 padding bytes; for example payload 10 with block 8 gives 15 % 8 = 7, so
				// padding 1, raised to 9, for a 24-byte packet.
				int padding = block - ((payload.Length + 5) % block);
				if (padding < 4) padding += block;
				byte[] p = new byte[4 + 1 + payload.Length + padding];
				// The length field counts everything after itself, without the MAC.
				int len = p.Length - 4;
				p[0] = (byte)(len >> 24); p[1] = (byte)(len >> 16); p[2] = (byte)(len >> 8); p[3] = (byte)len;
				p[4] = (byte)padding;
				Array.Copy(payload, 0, p, 5, payload.Length);
				byte[] pad = iph200ac.b(padding);
				Array.Copy(pad, 0, p, 5 + payload.Length, padding);
				byte[] mac = null;
				if (send.mac != null) {
					byte[] seq = new byte[4];
					seq[0] = (byte)(send.sequence >> 24); seq[1] = (byte)(send.sequence >> 16); seq[2] = (byte)(send.sequence >> 8); seq[3] = (byte)send.sequence;
					send.mac.Initialize();
					// The MAC covers the sequence number and the plaintext packet and is computed
					// before encryption, then sent unencrypted after it.
					mac = iph200ko.j(send.mac.ComputeHash(Concat(seq, p)), 0, send.macLength);
				}
				if (send.cipher != null) send.cipher.TransformBlock(p, 0, p.Length, p, 0);
				try {
					net.Write(p, 0, p.Length);
					if (mac != null) net.Write(mac, 0, mac.Length);
				} catch (IOException e) {
					a(false, false);
					throw new iph200kq(e, 32000, "Connection lost: " + e.Message);
				}
				// Sequence and byte counts move only after a successful write.
				send.sequence++;
				send.bytes += p.Length;
				lastActivity = DateTime.UtcNow;
			}
			// Rekeying starts only once the first exchange is done and the user is authenticated;
			// the count is reset so it fires once per threshold.
			if (kexDone && b3 && send.bytes > rekeyBytes) {
				send.bytes = 0;
				bt();
			}
		}

		/// <summary>Sends a packet (the flag asks for no more than that here).</summary>
		protected internal void b(iph200fy packet, bool flush) { v(packet); }

		protected internal void b(iph200fy packet, bool flag1, bool flag2) { v(packet); }

		private void ReadFully(byte[] buffer, int offset, int count) {
			while (count > 0) {
				int n;
				try {
					n = net.Read(buffer, offset, count);
				} catch (IOException e) {
					// A socket timeout raises 301 and leaves the connection open; any other I/O
					// error closes it with 32000.
					if (e.InnerException is System.Net.Sockets.SocketException && ((System.Net.Sockets.SocketException)e.InnerException).SocketErrorCode == System.Net.Sockets.SocketError.TimedOut) {
						throw new iph200kq(e, 301, "Timeout.");
					}
					a(false, false);
					throw new iph200kq(e, 32000, "Connection lost: " + e.Message);
				}
				// A read of zero bytes means the server closed the stream.
				if (n <= 0) {
					a(false, false);
					throw new iph200kq(32000, "Connection closed by the server.");
				}
				offset += n;
				count -= n;
			}
		}

		/// <summary>Reads one packet; the result's read position is just after the message type.</summary>
		private iph200fy Read() {
			if (net == null) throw new iph200kq(32000, "Not connected.");
			int block = Math.Max(receive.block, 8);
			byte[] first = new byte[block];
			// One block is read and decrypted first because the length field is encrypted too.
			ReadFully(first, 0, block);
			if (receive.cipher != null) receive.cipher.TransformBlock(first, 0, block, first, 0);
			int len = iph200ko.a(first, 0);
			// Lengths below 5 or above 262,144 bytes are refused before the buffer is allocated.
			if (len < 5 || len > 256 * 1024) throw new iph200kq(1014, "Invalid packet length " + len + ".");
			byte[] p = new byte[4 + len];
			Array.Copy(first, 0, p, 0, block);
			// The rest of the packet is read and decrypted in place; the cipher state continues
			// from the first block.
			ReadFully(p, block, p.Length - block);
			if (receive.cipher != null) receive.cipher.TransformBlock(p, block, p.Length - block, p, block);
			if (receive.mac != null) {
				byte[] mac = new byte[receive.macLength];
				ReadFully(mac, 0, mac.Length);
				byte[] seq = new byte[4];
				seq[0] = (byte)(receive.sequence >> 24); seq[1] = (byte)(receive.sequence >> 16); seq[2] = (byte)(receive.sequence >> 8); seq[3] = (byte)receive.sequence;
				receive.mac.Initialize();
				byte[] expected = iph200ko.j(receive.mac.ComputeHash(Concat(seq, p)), 0, receive.macLength);
				// Compared in time that does not depend on where the bytes differ.
				if (!CryptographicOperations.FixedTimeEquals(mac, expected)) throw new iph200kq(1016, "MAC check failed.");
			}
			receive.sequence++;
			receive.bytes += p.Length;
			lastActivity = DateTime.UtcNow;
			int padding = p[4];
			// The packet ends before the padding, so readers see only the length, padding byte,
			// type and payload.
			iph200fy packet = new iph200fy(p, 0, p.Length - padding);
			packet.t = 5;
			packet.k(6);
			return packet;
		}

		/// <summary>Reads and handles one packet.</summary>
		public override void eg() {
			// The interrupted flag is consumed so that only one call throws.
			if (interrupted) {
				interrupted = false;
				throw new iph200kq(1040, "Interrupted.");
			}
			if (net == null) return;
			// Waits up to 100,000 microseconds (0.1 s) for data; with none, it only checks the
			// idle timeout eb() in seconds against lastActivity.
			if (tcp.Available == 0 && !tcp.Client.Poll(100000, System.Net.Sockets.SelectMode.SelectRead)) {
				if (eb() > 0 && (DateTime.UtcNow - lastActivity).TotalSeconds > eb()) {
					throw new iph200kq(301, "Timeout.");
				}
				return;
			}
			iph200fy packet;
			try {
				packet = Read();
			} catch (iph200kq) {
				// Read errors after the connection is gone end the call quietly; while connected
				// they go on to the caller.
				if (!c2()) return;
				throw;
			}
			if (!i7(packet)) {
				iph200fy reply = a((byte)3);
				// Read has already advanced the counter, so sequence - 1 is the number of the
				// packet being refused with UNIMPLEMENTED.
				reply.l((int)(receive.sequence - 1));
				v(reply);
			}
			ah();
		}

		/// <summary>Sends a packet and waits for one of the given message types (any message when none are given).</summary>
		protected internal iph200fy a(iph200fy packet, byte[] types) {
			v(packet);
			while (true) {
				if (!c2()) throw new iph200kq(32000, "Connection closed by the server.");
				iph200fy reply = Read();
				int type = a(reply);
				if (Array.IndexOf(types, (byte)type) >= 0) return reply;
				// With no types given, authentication replies from 50 to 79 return to the caller,
				// except 53, the banner, which i7 handles instead.
				if (types.Length == 0 && type >= 50 && type < 80 && type != 53) return reply;
				if (!i7(reply)) {
					iph200fy u = a((byte)3);
					u.l((int)(receive.sequence - 1));
					v(u);
				}
				ah();
			}
		}

		/// <summary>Handles a transport or connection protocol message.</summary>
		protected internal virtual bool i7(iph200fy packet) {
			int type = a(packet);
			switch (type) {
				case 1: {
					int code = packet.m();
					string reason = packet.o();
					a(false, false);
					// The reason code is read but does not change the exception code, which is
					// always 32000.
					throw new iph200kq(32000 + 0 * code, "Disconnected by the server: " + reason);
				}
				// Ignore, unimplemented, debug and extension-info messages are consumed with no
				// action.
				case 2: case 3: case 4: case 7:
					return true;
				case 20:
					i4(packet);
					return true;
				// NEWKEYS: the hooks switch keys, i5 runs only when we started this exchange, and
				// Finished ends it.
				case 21:
					newKeysReceived = true;
					i6();
					if (l) i5();
					Finished();
					return true;
				case 80: {
					packet.o();
					// Global requests are refused with REQUEST_FAILURE (82) when a reply is asked
					// for.
					if (packet.i()) v(a((byte)82));
					return true;
				}
				case 93: {
					iph200lh ch = Channel(packet.m());
					if (ch != null) ch.n(packet.m());
					return true;
				}
				case 94: {
					iph200lh ch = Channel(packet.m());
					byte[] data = packet.p();
					if (ch != null) Deliver(ch, data);
					return true;
				}
				case 95: {
					// Extended data counts against the window through Adjust but is not given to
					// the channel.
					iph200lh ch = Channel(packet.m());
					packet.m();
					byte[] data = packet.p();
					if (ch != null) Adjust(ch, data.Length);
					return true;
				}
				case 96: {
					iph200lh ch = Channel(packet.m());
					if (ch != null) gr(ch);
					return true;
				}
				case 97: {
					iph200lh ch = Channel(packet.m());
					// The channel is marked closed, removed from bry under its decimal key, then
					// passed to hm.
					if (ch != null) {
						ch.a7();
						bry.Remove(ch.av() + "");
						hm(ch);
					}
					return true;
				}
				case 98: {
					iph200lh ch = Channel(packet.m());
					string request = packet.o();
					bool reply = packet.i();
					if (ch != null) i9(ch, request, packet);
					// Channel requests wanting a reply get CHANNEL_FAILURE (100) on the remote
					// channel id.
					if (reply && ch != null) {
						iph200fy r = a((byte)100);
						r.l(ch.az());
						v(r);
					}
					return true;
				}
				// Opens started by the server are refused with reason 1 and an empty language tag.
				case 90: {
					packet.o();
					int sender = packet.m();
					iph200fy r = a((byte)92);
					r.l(sender);
					r.l(1);
					r.b("Channel open requests are not accepted.");
					r.b("");
					v(r);
					return true;
				}
				case 99: case 100:
					return true;
			}
			return false;
		}

		private iph200lh Channel(int id) {
			// Keys in bry are decimal strings, so numeric ids must be converted before lookup.
			return (iph200lh)bry[id + ""];
		}

		private void Deliver(iph200lh ch, byte[] data) {
			Adjust(ch, data.Length);
			ch.i(data);
		}

		private void Adjust(iph200lh ch, int length) {
			ch.k(length);
			// When ch.aw() falls below half of windowSize, the gap back up to windowSize is
			// granted; for example with 2,097,152, a value of 1,000,000 sends an adjust of
			// 1,097,152.
			if (ch.aw() < windowSize / 2) {
				int add = windowSize - ch.aw();
				ch.m(add);
				iph200fy r = a((byte)93);
				r.l(ch.az());
				r.l(add);
				v(r);
			}
		}

		/// <summary>Requests a service (ssh-userauth) and waits for it to be accepted.</summary>
		protected internal void al(string service) {
			iph200fy p = a((byte)5);
			p.b(service);
			a(p, new byte[] { 6 });
		}

		/// <summary>Sends a disconnect message.</summary>
		protected internal void a(int reason, string description) {
			// Nothing is sent when not connected, and send errors are swallowed so a disconnect
			// never throws.
			if (!c2()) return;
			iph200fy p = a((byte)1);
			p.l(reason);
			p.b(description);
			p.b("");
			try {
				v(p);
			} catch (iph200kq) {
			}
		}

		/// <summary>Opens a channel of the given type and waits for the server's confirmation.</summary>
		protected internal iph200lh aj(string type) {
			return a(type, (object[])null);
		}

		protected internal iph200lh a(string type, object[] extra) {
			// Ids are searched from brz, skipping ones in use and wrapping at maxChannels; for
			// example brz 1023 with 1024 channels gives id 1023 and sets brz to 0.
			int id = brz;
			while (bry[id + ""] != null) id = (id + 1) % maxChannels;
			brz = (id + 1) % maxChannels;
			iph200lh ch = new iph200lh(this, type, id + "");
			// The channel is registered before the open is sent, so its id is not given out twice
			// while waiting.
			ch.a(id, windowSize, packetSize);
			bry[id + ""] = ch;
			iph200fy p = a((byte)90);
			p.b(type);
			p.l(id);
			p.l(windowSize);
			p.l(packetSize);
			am("Opening \"" + type + "\" channel [" + id + "].");
			while (true) {
				iph200fy r = a(p, new byte[] { 91, 92 });
				if (r.m() != id) {
					p = null;
				}
				// On failure the id is freed and the server's reason code and text go into the
				// 1020 error.
				if (a(r) == 92) {
					bry.Remove(id + "");
					int code = r.m();
					throw new iph200kq(1020, "Channel open failed (" + code + "): " + r.o());
				}
				int remote = r.m();
				// The window is a uint32 on the wire; the uint cast keeps values above 2^31 - 1
				// positive.
				long window = (uint)r.m();
				int max = r.m();
				ch.a(remote, window, max);
				i8(ch);
				return ch;
			}
		}

		/// <summary>Opens a direct-tcpip channel to host:port.</summary>
		protected internal iph200lh d(string host, int port, string originHost, int originPort) {
			return aj("direct-tcpip");
		}

		/// <summary>A channel by its id.</summary>
		protected internal iph200lh ak(string id) {
			iph200lh ch = (iph200lh)bry[id];
			// Unknown ids raise 1020 rather than returning null.
			if (ch == null) throw new iph200kq(1020, "Invalid channel id: " + id + ".");
			return ch;
		}

		protected internal int f(string x, string y) {
			return string.Compare(x, y, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>Sends channel data, waiting for window space.</summary>
		protected internal void ji(iph200lh ch, byte[] data, int offset, int length) {
			while (length > 0) {
				while (ch.a0() <= 0) eg();
				// If ch.b gives no size, the chunk is the smaller of what remains and the remote
				// window.
				int n = ch.b(length, packetSize);
				if (n <= 0) n = (int)Math.Min(length, ch.a0());
				iph200fy p = a((byte)94);
				p.l(ch.az());
				p.c(data, offset, n);
				v(p);
				ch.l(n);
				offset += n;
				length -= n;
			}
		}

		protected internal void b(iph200lh ch, byte[] data, int offset, int length) {
			ji(ch, data, offset, length);
		}

		/// <summary>Gives the server more window on a channel.</summary>
		protected internal void c(iph200lh ch) {
			Adjust(ch, 0);
		}

		/// <summary>Public key blob of a key.</summary>
		protected internal byte[] c(iph200fd key) { return key.a(); }

		/// <summary>Public key blob of the client key for the given signature algorithm.</summary>
		protected internal byte[] ai(string algorithm) { return clientKey.a(); }

		/// <summary>Signs data with the client key and appends the signature to the packet.</summary>
		protected internal void a(iph200fy packet, byte[] data, string algorithm) {
			packet.c(clientKey.a(data, algorithm));
		}

		/// <summary>
		/// Reads the fields of an SSH payload in the order the comma-separated types give them (s
		/// string, sb string bytes, i int, l long, b boolean, f byte) and returns the last one.
		/// </summary>
		private static object Field(byte[] payload, string fields) {
			iph200fy r = new iph200fy(payload);
			object value = null;
			// Every field is read in order so the reader moves past earlier ones; only the last
			// value is returned, and an unknown code throws 1001.
			foreach (string f in iph200ko.a(fields, ",", true, true)) {
				switch (f) {
					case "s": value = r.o(); break;
					case "sb": value = r.p(); break;
					case "i": value = r.m(); break;
					case "l": value = r.n(); break;
					case "b": value = r.i(); break;
					case "f": value = r.j(); break;
					default: throw new iph200kq(1001, "Unknown field type: " + f);
				}
			}
			return value;
		}

		public string c(byte[] payload, string fields) {
			object v = Field(payload, fields);
			// Byte fields come back as hex text, other values through their string form.
			return v is byte[] ? iph200ko.g((byte[])v) : v + "";
		}

		public byte[] b(byte[] payload, string fields) {
			object v = Field(payload, fields);
			return v is byte[] ? (byte[])v : v is string ? Encoding.UTF8.GetBytes((string)v) : Encoding.UTF8.GetBytes(v + "");
		}

		/// <summary>Appends a field of the given type to an SSH payload.</summary>
		public byte[] a(byte[] payload, string type, string value) {
			iph200fy w = new iph200fy(payload);
			switch (type) {
				case "s": w.b(value); break;
				// "sb" values arrive as hex and are appended as an SSH string of those bytes.
				case "sb": w.c(Convert.FromHexString(value)); break;
				case "i": w.l(int.Parse(value)); break;
				case "l": w.b(long.Parse(value)); break;
				case "b": w.a(bool.Parse(value)); break;
				case "f": w.a(byte.Parse(value)); break;
				default: throw new iph200kq(1001, "Unknown field type: " + type);
			}
			return w.f();
		}

		/// <summary>Hex text to bytes, and bytes to hex text.</summary>
		public byte[] ag(string hex) { return Convert.FromHexString(hex); }
		public string d(byte[] data) { return iph200ko.g(data); }

		public override void ir(bool value) {
			if (!value) {
				// Turning off clears the channel table so stale channels are not found after a
				// reconnect.
				bry.Clear();
			}
			base.ir(value);
		}
	}
}
