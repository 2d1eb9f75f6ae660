/*
 * Connects ipw200gp's TCP client to the DNS code by adding a two-byte length prefix to outgoing
 * queries, reading that prefix from incoming data and passing the rest to the owner's d3.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core {
	internal class ipw200gq : IIpportEvents, ISSLEvents {
		public ipw200gq(ipw200gp A_0, ipw200h2 A_1) : base() {
			owner = A_0;
			client = A_1;
			expectedLength = 0;
			lengthBytesRead = 0;
		}

		public void a(byte[] A_0) {
			// Clears the length state before each send; a 300-byte query is prefixed with bytes 1
			// and 44.
			expectedLength = 0;
			lengthBytesRead = 0;
			ipw200p5 w = new ipw200p5();
			w.a((byte)((A_0.Length & 65280) >> 8));
			w.a((byte)(A_0.Length & 255));
			w.c(A_0);
			client.k(w.c());
		}

		public void FireConnected(int statusCode, string description) {}

		public void FireConnectionStatus(string connectionEvent, int statusCode, string description) {}

		public void FireSSLStatus(string message) {}

		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {}

		public void FireDataIn(byte[] text, bool EOL) {
			int x;
			// Collects the two big-endian length bytes, which may be split across calls, then
			// removes them from the data. The connection is closed once the expected length has
			// been consumed.
			for (x = 0; lengthBytesRead < 2 && x < text.Length; x++) {
				++lengthBytesRead;
				expectedLength |= (text[x] & 255) << 8 * (2 - lengthBytesRead);
			}

			if (lengthBytesRead == 2 && x < text.Length) {
				if (x > 0) {
					byte[] rest = new byte[text.Length - x];
					ipw200p2.a(text, x, rest, 0, rest.Length);
					text = rest;
				}

				owner.d3(text, client.d1(), client.d3());

				expectedLength -= text.Length;
				if (expectedLength <= 0) {
					try {
						client.b(false, false);
					} catch (ipw200p1) {}
				}

			}

		}

		public void FireDisconnected(int statusCode, string description) {}

		public void FireError(int errorCode, string description) {
			owner.FireError(errorCode, description);
		}

		public void FireReadyToSend() {}
		private ipw200gp owner;
		private ipw200h2 client;
		private int expectedLength;
		private int lengthBytesRead;
	}
}
