using System;
using System.Text;

namespace nsoftware.core {
	/// <summary>
	/// SSH/SFTP packet buffer: writes append at the end (a() is the length), reads go forward from
	/// b(). Integers are big-endian; strings carry a 32-bit length. An SSH packet made by
	/// iph200lo.a(type) holds 5 header bytes (length and padding length) before the message type,
	/// which t points at.
	/// </summary>
	internal class iph200fy {
		private byte[] data;
		private int length;
		private int position;
		internal int t = -1;

		public iph200fy() {
			data = new byte[64];
		}

		public iph200fy(byte[] bytes) : this(bytes, 0, bytes == null ? 0 : bytes.Length) { }

		public iph200fy(byte[] bytes, int offset, int count) {
			data = new byte[Math.Max(count, 16)];
			if (count > 0) Array.Copy(bytes, offset, data, 0, count);
			length = count;
		}

		private void Ensure(int extra) {
			if (length + extra > data.Length) {
				Array.Resize(ref data, Math.Max(data.Length * 2, length + extra));
			}
		}

		private void Need(int count) {
			if (position + count > length || count < 0) {
				throw new iph200kq(1014, "Invalid packet: read past its end.");
			}
		}

		// ---- sizes and raw access
		public int a() { return length; }
		public int b() { return position; }
		public void d() { position = 0; }
		public void c() { length = 0; position = 0; t = -1; }
		public byte a(int index) { return data[index]; }
		public int c(int index) { return iph200ko.a(data, index); }
		public byte[] f() { return iph200ko.j(data, 0, length); }
		public byte[] g() { return data; }
		public byte[] g(int offset) { return iph200ko.j(data, offset, length - offset); }
		public byte[] b(int offset, int count) { return iph200ko.j(data, offset, count); }
		internal void k(int newPosition) { position = newPosition; }

		// ---- writing
		public void a(byte value) {
			Ensure(1);
			data[length++] = value;
		}
		public void i(int value) { a((byte)value); }
		public void a(bool value) { a((byte)(value ? 1 : 0)); }
		public void l(int value) {
			Ensure(4);
			b(length, (long)value);
			length += 4;
		}
		/// <summary>Sets the 32-bit integer at index.</summary>
		public void b(int index, long value) {
			data[index] = (byte)(value >> 24);
			data[index + 1] = (byte)(value >> 16);
			data[index + 2] = (byte)(value >> 8);
			data[index + 3] = (byte)value;
		}
		public void b(long value) {
			l((int)(value >> 32));
			l((int)value);
		}
		public void b(byte[] raw) {
			Ensure(raw.Length);
			Array.Copy(raw, 0, data, length, raw.Length);
			length += raw.Length;
		}
		public void c(byte[] bytes) {
			c(bytes, 0, bytes == null ? 0 : bytes.Length);
		}
		public void c(byte[] bytes, int offset, int count) {
			l(count);
			Ensure(count);
			if (count > 0) Array.Copy(bytes, offset, data, length, count);
			length += count;
		}
		public void b(string value) { a(value, "UTF-8"); }
		public void a(string value, string charset) {
			c(j2cs.iph200n.b(value, charset));
		}

		// ---- reading
		public int j() {
			Need(1);
			return data[position++];
		}
		public bool i() { return j() != 0; }
		public int m() {
			Need(4);
			int v = iph200ko.a(data, position);
			position += 4;
			return v;
		}
		public int e() { return m(); }
		public long n() {
			long hi = (uint)m();
			long lo = (uint)m();
			return (hi << 32) | lo;
		}
		public byte[] o(int count) {
			Need(count);
			byte[] r = iph200ko.j(data, position, count);
			position += count;
			return r;
		}
		public void e(byte[] buffer, int offset, int count) {
			Need(count);
			Array.Copy(data, position, buffer, offset, count);
			position += count;
		}
		public byte[] p() { return o(m()); }
		public string o() { return c("UTF-8"); }
		public string c(string charset) {
			return j2cs.iph200n.a(p(), charset);
		}
	}

	/// <summary>Makes outgoing SSH packets: 5 header bytes, then the message type.</summary>
	internal class iph200lo {
		public static iph200fy a(byte type) {
			iph200fy packet = new iph200fy();
			packet.l(0);
			packet.a((byte)0);
			packet.a(type);
			packet.t = 5;
			packet.k(6);
			return packet;
		}
	}
}
