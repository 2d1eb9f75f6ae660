/*
 * Frames and seals SSH packets with an authenticated cipher: AES-GCM, or a ChaCha variant that
 * also runs a second cipher over the 4-byte length prefix. The packet method a(nonce, …) reads the
 * length prefix and sizes a pending buffer as 4 plus length plus tag. It returns 0 until one call
 * supplies that many bytes. It then copies the whole packet and hands it to ProcessPacket, which
 * sets the nonce, transforms the body and writes or hands in the tag. The pending buffer is state
 * shared between calls, so one instance serves one ordered packet stream.
 */
using System;
using System.Security.Cryptography;
using System.Runtime.InteropServices; // For Marshal
using nsoftware.core.j2cs;

namespace nsoftware.core {
	internal class iph200lg : ICryptoTransform, IDisposable {


		//  The transform used for this cipher
		private iph200k transform;

		//  The direction this cipher's transform works
		private Boolean encrypting;

		//  Buffer holding the packet currently being processed
		private byte[] packet;

		private iph200bx lengthCipher;

		private byte[] lengthKey;

		private Boolean disposed;


		public iph200lg(byte[] key, byte[] iv, int macSize, Boolean encrypt, Boolean chacha) {
			try {
				if (chacha) {
					if (iph200kl.l) {
						throw new iph200kq("Chacha is not supported in FIPS compliance mode.");
					}
					this.transform = (iph200k)iph200ac.g(iph200k.abc);
					((iph200u)this.transform).a(true);
					// With chacha the key is split: bytes 32 to 63 key the length cipher and bytes
					// 0 to 31 key the main transform.
					this.lengthKey = iph200ko.j(key, 32, 32);
					key = iph200ko.j(key, 0, 32);
					this.lengthCipher = new iph200bx();
				} else {
					this.transform = (iph200k)iph200ac.g("aes-gcm");
				}
				this.transform.bi(key);
				this.transform.bh(iv);
				this.transform.b(macSize);
			} catch (iph200ab) {
			}
			this.encrypting = encrypt;
		}

		public virtual Boolean b() {
			return true;
		}

		public virtual Boolean c() {
			return true;
		}

		public virtual int d() {
			return 16;
		}

		public virtual int e() {
			return 16;
		}


		/// <summary>
		/// Restarts the length cipher with lengthKey, the packet nonce and counter 0 on every call,
		/// then runs it over a copy of the 4 bytes at offset. With an output array it writes those
		/// bytes there and returns 0; with null it returns them read as an int.
		/// </summary>
		public int a(byte[] data, int offset, byte[] nonce, byte[] output, int outputOffset) {
			this.lengthCipher.a();
			this.lengthCipher.a(this.lengthKey, nonce, 0L);
			byte[] lengthBytes = iph200ko.j(data, offset, 4);
			this.lengthCipher.a(lengthBytes);
			if (output != null) {
				global::nsoftware.core.j2cs.iph200b.a(lengthBytes, 0, output, outputOffset, 4);
				return 0;
			} else {
				return iph200ko.f(lengthBytes, 0, 4);
			}
		}


		public int a(byte[] nonce, byte[] input, int inputOffset, int count, byte[] output, int outputOffset) {
			if (this.packet == null) {
				if (count < 4) {
					return 0;
				}
				if (this.lengthCipher != null && !this.encrypting) {
					// Decryption with the length cipher must recover the length before sizing. For
					// example, a length of 32 with g() returning 128 gives a buffer of 4 + 32 +
					// 128/8 = 52 bytes.
					this.packet = new byte[4 + this.a(input, inputOffset, nonce, null, 0) + this.transform.g() / 8];
				} else {
					this.packet = new byte[4 + iph200ko.f(input, inputOffset, 4) + this.transform.g() / 8];
				}
			}
			// Nothing is copied until count covers the whole packet. The buffer stays allocated
			// between calls, so each retry must pass the packet again from its first byte.
			if (count >= this.packet.Length) {
				try {
					// Without the length cipher the body must be whole 16-byte blocks: 52 - 4 - 16
					// = 32 passes, while a 50-byte packet would throw.
					if (this.lengthCipher == null && (this.a() - 4 - this.transform.g() / 8) % 16 != 0) {
						throw new iph200kq(1014, "Invalid packet.");
					}
					if (this.lengthCipher != null && this.encrypting) {
						// Encryption rewrites the length prefix in place inside the caller's input
						// before the copy.
						this.a(input, inputOffset, nonce, input, inputOffset);
					}
					global::nsoftware.core.j2cs.iph200b.a(input, inputOffset, this.packet, 0, this.packet.Length);
					this.ProcessPacket(nonce, this.packet, output, outputOffset);
				} catch (Exception ex) {
					string message = "Packet " + (this.encrypting ? "encryption" : "decryption") + " failed: " + iph200kq.d(ex);
					throw new iph200kq(1015, message);
				}
				int length = this.packet.Length;
				// Clearing the buffer makes the next call read a fresh length prefix; the return
				// value is the number of bytes consumed.
				this.packet = null;
				return length;
			}
			return 0;
		}

		private void ProcessPacket(byte[] nonce, byte[] data, byte[] output, int outputOffset) {
			int dataLength = data.Length;
			byte[] lengthBytes = new byte[4];
			global::nsoftware.core.j2cs.iph200b.a(data, 0, lengthBytes, 0, lengthBytes.Length);
			// The length prefix goes to output exactly as it is in data, and it is also handed to
			// the transform before the nonce is set.
			global::nsoftware.core.j2cs.iph200b.a(data, 0, output, outputOffset, 4);
			outputOffset += 4;
			int macLength = this.transform.g() / 8;
			iph200bl cipher = null;
			if (this.encrypting) {
				this.transform.a(lengthBytes);
				this.transform.bh(nonce);
				cipher = (iph200bl)this.transform.CreateEncryptor();
			} else {
				this.transform.a(lengthBytes);
				this.transform.bh(nonce);
				byte[] tag = new byte[macLength];
				// On decryption the last macLength bytes are the received tag, so they are left
				// out of the body passed to TransformFinalBlock.
				global::nsoftware.core.j2cs.iph200b.a(data, dataLength - macLength, tag, 0, macLength);
				this.transform.b(tag);
				cipher = (iph200bl)this.transform.CreateDecryptor();
			}
			byte[] result = cipher.TransformFinalBlock(data, 4, dataLength - 4 - macLength);
			global::nsoftware.core.j2cs.iph200b.a(result, 0, output, outputOffset, result.Length);
			if (this.encrypting) {
				// Only encryption writes a tag, placed directly after the transformed body.
				byte[] mac = cipher.be();
				global::nsoftware.core.j2cs.iph200b.a(mac, 0, output, outputOffset + result.Length, mac.Length);
			}
			iph200lf.b(nonce);
		}

		/// <summary>
		/// Gives the pending packet size, or 0 between packets; the block-size check depends on
		/// this value.
		/// </summary>
		public int a() {
			if (this.packet != null) {
				return this.packet.Length;
			} else {
				return 0;
			}
		}


		public int TransformBlock(byte[] input, int inputOffset, int count, byte[] output, int outputOffset) {
			return 0;
		}

		public byte[] TransformFinalBlock(byte[] buff, int offset, int count) {
			return null;
		}

		/// <summary> Return true if more than 1 block can be passed to TransformBlock </summary>
		public virtual Boolean CanTransformMultipleBlocks {
			get {
				return c();
			}
		}

		/// <summary> Return true if transform can be reused after calling TransformFinalBlock </summary>
		public virtual Boolean CanReuseTransform {
			get {
				return b();
			}
		}

		public virtual int InputBlockSize {
			get {
				return d();
			}
		}

		public virtual int OutputBlockSize {
			get {
				return e();
			}
		}

		protected virtual void a(Boolean disposing) {
			if (this.disposed) {
				return;
			}

			this.disposed = true;
		}

		~iph200lg() {
			this.a(false);
		}

		public void Dispose() {
			this.a(true);
		}
	}
}
