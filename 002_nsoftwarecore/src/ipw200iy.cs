/*
 * Looks up mail servers for a domain or an e-mail address by building a DNS MX query, sending it
 * through inherited members and, when a timeout is set, waiting under the lock s until the reply
 * clears pendingRequestId. d3 parses the reply, keeps the server with the lowest preference and
 * raises one response event for each MX record, or one for an error or an empty result.
 */
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core {
	internal class ipw200iy : ipw200ot {
		public ipw200iy(Object A_0, Object A_1) : base(A_0, A_1) {
			if (A_0 is IMxEvents) {
				mxEvents = (IMxEvents)A_0;
			}
			Reset();
		}

		public override void dz() {
			Reset();
		}

		/// <summary>
		/// Error ipw200p1 raised while setting the default port 53 is ignored so construction
		/// completes.
		/// </summary>
		private void Reset() {
			mailServer = "";
			domain = "";
			c = 1;
			pendingRequestId = 0;
			statusText = "";
			try {
				i(53);
			} catch (ipw200p1) {}
		}
		public void e(string A_0) {
			lock (((ipw200pw)this).s) {
				// A null or empty argument cancels: it clears state and the pending id and closes
				// the connection; f5 uses this path.
				if (A_0 == null || A_0.Length == 0) {
					mailServer = "";
					statusText = "";
					pendingRequestId = 0;
					try {
						h0(false);
					} catch (ipw200p1) {}
					return;
				}
				// Only one lookup at a time: a non-zero pending id rejects a new call, and an id
				// is recorded only when e is positive, which is also what enables the wait below.
				if (pendingRequestId != 0) {
					throw new ipw200p1(530, "Busy performing current action.");
				} else if (((ipw200fj)this).e > 0) {
					pendingRequestId = c;
				}
			}

			statusText = "";
			mailServer = "";
			domain = A_0;
			byte[] nameBytes = ipw200pz.h(A_0);
			int start = A_0.LastIndexOf('@') + 1;

			byte[] query = new byte[13 + A_0.Length - start + 5];
			int pos = 0;

			query[pos++] = (byte)((c & 65280) >> 8);
			query[pos++] = (byte)(c & 255);
			query[pos++] = (byte)1;
			query[pos++] = (byte)0;
			query[pos++] = (byte)0;
			query[pos++] = (byte)1;
			query[pos++] = (byte)0;
			query[pos++] = (byte)0;
			query[pos++] = (byte)0;
			query[pos++] = (byte)0;
			query[pos++] = (byte)0;
			query[pos++] = (byte)0;
			int dot;
			do { 
				int length;
				dot = A_0.IndexOf('.', start);

				if (dot == -1) {
					length = A_0.Length - start;
				} else {
					length = dot - start;
				}

				query[pos++] = (byte)length;
				ipw200b.a(nameBytes, start, query, pos, length);
				pos += length;
				if (dot != -1) {
					start = dot + 1;
				} else {
					break;
				}

			} while (true);
			query[pos++] = (byte)0;
			query[pos++] = (byte)0;
			// Question type 15 (MX) and class 1.
			query[pos++] = (byte)15;
			query[pos++] = (byte)0;
			query[pos++] = (byte)1;
			c++;
			c = c & 32767;
			// The id is kept in 1..32767 because 0 means no pending request.
			if (c == 0) {
				c++;
			}
		
			try {
				long startTime = ipw200b.a();
				if (!hz()) {
					h0(true);
				}
				
				d(query);
				lock (((ipw200pw)this).s) {
					while (hz() && pendingRequestId != 0) {
						// The deadline is fixed at startTime plus e times h, so each wait uses
						// only the time remaining and error 201 is thrown once it is reached.
						int remaining = (int)(startTime + ((ipw200fj)this).e * ((ipw200fj)this).h - ipw200b.a());
						if (remaining <= 0) {
							throw new ipw200p1(201, "Timeout.");
						} else {
							en(remaining);
						}
						continue;
					}
				}
			}
			finally {
				lock (((ipw200pw)this).s) {
					// The pending id is cleared even on timeout or error so the next call is not
					// rejected as busy.
					pendingRequestId = 0;
				}
			}
		}
		internal override void f5() {
			e(null);
		}
		public int q() {
			return aq();
		}
		public void i(int A_0) {
			p(A_0);
		}

		public string r() {
			return ap();
		}

		public virtual void d0(string A_0) {
			r(A_0);
		}

		public bool s() {
			return pendingRequestId == 0;
		}

		public string t() {
			return mailServer;
		}

		public int u() {
			lock (((ipw200pw)this).s) {
				return c;
			}
		}

		public void j(int A_0) {
			lock (((ipw200pw)this).s) {
				if (A_0 < 1 || A_0 > 32767) {
					throw new ipw200p1(202, "RequestId out of range.");
				} else {
					c = A_0;
				}
			}
		}

		public virtual String d2() {
			return statusText;
		}

		/// <summary>
		/// Follows compression pointers, and 0 marks next as unset; the return value is the offset
		/// after the name's own bytes, or just after the first pointer.
		/// </summary>
		private int ReadName(byte[] A_0, int A_1, ipw200q A_2) {
			if (A_1 >= A_0.Length) {
				return A_0.Length;
			} else {
				int next = 0;
				int limit = A_1;
				while (A_1 < A_0.Length && A_0[A_1] != 0) {
					if ((A_0[A_1] & 192) > 0) {
						if (next == 0) {
							next = A_1 + 2;
						}
						int pointer = ipw200pz.h(A_0, A_1, 2) & 16383;
						if (pointer >= limit) {
							break;
						}
						limit = pointer;
						A_1 = pointer;
					} else {
						if (A_2.a() > 0) {
							A_2.a('.');
						}
						A_2.a(ipw200pz.d(A_0, A_1 + 1, A_0[A_1]));
						A_1 += A_0[A_1] + 1;
					}
				}
				if (next > 0) {
					return next;
				} else {
					return A_1 + 1;
				}
			}
		}
		public override void d3(byte[] A_0, string A_1, int A_2) {
			ipw200q questionName = new ipw200q();
			if (A_0.Length < 12) {
				return;
			}
			int id = ipw200pz.h(A_0, 0, 2);
			int rcode = A_0[3] & 15;
			int offset = 12;
			bool truncated = false;
			// Non-zero rcodes set the text and fall through to the code after the switch. Case 0
			// returns from inside the switch, so it never reaches that code.
			switch (rcode) {
			case 1:
				statusText = "Format error";
				break;
			case 2:
				statusText = "Server failure";
				break;
			case 3:
				statusText = "Name error";
				break;
			case 4:
				statusText = "Not implemented";
				break;
			case 5:
				statusText = "Refused";
				break;
			default:
				statusText = "Unknown Error";
				break;
			case 0:
				int questionCount = ipw200pz.h(A_0, 4, 2);
				int answerCount = ipw200pz.h(A_0, 6, 2);
				if (answerCount == 0) {
					statusText = "No mail servers were found.";
					a(id, questionName.c(), "", 0, 0, 100, statusText, truncated);
					return;
				}
				for (int i = 0; i < questionCount; i++) {
					// The 4 skips each question's type and class.
					offset = ReadName(A_0, offset, questionName) + 4;
				}
				string bestServer = "";
				int bestPreference = 65535;
				bool found = false;
				for (int i = 0; i < answerCount; i++) {
					ipw200q recordName = new ipw200q();
					offset = ReadName(A_0, offset, recordName);
					int type = ipw200pz.h(A_0, offset, 2);
					offset += 2;
					int recordClass = ipw200pz.h(A_0, offset, 2);
					offset += 2;
					int ttl = ipw200pz.h(A_0, offset, 4);
					offset += 4;
					int dataLength = ipw200pz.h(A_0, offset, 2);
					offset += 2;
					if (type == 15 && recordClass == 1) {
						found = true;
						int preference = ipw200pz.h(A_0, offset, 2);
						ipw200q server = new ipw200q();
						ReadName(A_0, offset + 2, server);
						// A strictly lower preference wins, so among equal values the first record
						// is kept; with preferences 10 and 5 the server at 5 becomes mailServer.
						if (preference < bestPreference) {
							bestPreference = preference;
							bestServer = server.c();
						}
						a(id, questionName.c(), server.c(), preference, ttl, rcode, "OK", truncated);
					}
					offset += dataLength;
				}
				mailServer = bestServer;
				if (!found) {
					statusText = "No mail servers were found.";
					a(id, questionName.c(), "", 0, 0, 100, statusText, truncated);
					return;
				}
				statusText = "OK";
				return;
			}
			ReadName(A_0, offset, questionName);
			a(id, questionName.c(), "", 0, 0, rcode, statusText, truncated);
		}
		public virtual int d1() {
			return 0;
		}
		public virtual void a(int A_0, string A_1, string A_2, int A_3, int A_4, int A_5, string A_6, bool A_7) {
			// A reply whose id matches the pending request ends the wait in e; replies with other
			// ids still raise events.
			if (A_0 == pendingRequestId) {
				pendingRequestId = 0;
				ipw200p2.a(((ipw200pw)this).s);
			}
			if (mxEvents != null) {
				mxEvents.FireResponse(A_0, A_1, A_2, A_3, A_4, A_5, A_6, A_7);
			}
		}

		public override void FireError(int code, string description) {
			// An error clears the pending id so a waiting e stops waiting.
			pendingRequestId = 0;
			if (mxEvents != null) {
				mxEvents.FireError(code, description);
			}
		}
		private int pendingRequestId = 0;
		private IMxEvents mxEvents;
		private string mailServer = "";
		private string domain = "";
		protected internal int c = 1;
		private string statusText = "";
	}
}
