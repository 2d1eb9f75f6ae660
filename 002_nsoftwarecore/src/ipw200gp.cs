/*
 * Builds DNS query messages from a name and record type and sends them through the inherited send
 * path, an ipw200gr transport object, or a TCP connection with a two-byte length prefix. Replies
 * arrive in d3, either from the base class or relayed by ipw200gq for TCP; d3 parses them into
 * three record lists, writes an optional text log and raises FireResponse. SendQuery and d3 share
 * the firingResponse flag under the lock s, so a new query does not clear results while the
 * response event is still running. When connectionMode is 0 and a reply sets the truncation flag,
 * d3's finally block resends the same query over TCP.
 */
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core {
	internal class ipw200gp : ipw200iy {
		public ipw200gp(Object A_0, Object A_1) : base(A_0, A_1) {
			// Responses and errors are raised only when the owner implements IDnsEvents; otherwise
			// they are dropped.
			if (A_0 is IDnsEvents) {
				dnsEvents = (IDnsEvents)A_0;
			}

			Reset();
		}

		public override void dz() {
			Reset();
		}

		private void Reset() {
			queryName = "";
			queryType = 1;
			recursionDesired = true;
			queryState = 1;
			recordSource = 0;
			statusCode = 0;
			statusDescription = "";
			responseBuffer = new ipw200p5();
			records = new ipw200g[3];
			firingResponse = false;
			protocolLogEnabled = false;
			protocolLog = new ipw200q();
			tcpClient = null;
			tcpEvents = null;
			useTcp = false;
			connectionMode = 1;
			// Mode 0 leaves transport null, so the forwarding helpers below fall back to the
			// inherited members.
			g(0);
			dohUrl = "";
			dohMethod = 0;
			useIdns = false;
			tcpClient = new ipw200h2(null, ((ipw200pw)this).s);
			// tcpEvents wraps tcpClient and hands each framed TCP reply back to this object's d3.
			tcpEvents = new ipw200gq(this, tcpClient);
			tcpClient.eg(tcpEvents);
			// The three record lists must be filled before ClearResults runs below, because it
			// calls Clear on every slot.
			for (int x = 0; x < records.Length; x++) {
				records[x] = new ipw200g();
			}

			b(true);
			ClearResults();
			try {
				e(true);
			} catch (ipw200p1) {}
		}

		private void ClearResults() {
			statusCode = 0;
			statusDescription = "";
			queryState = 1;
			responseTruncated = false;
			for (int x = 0; x < records.Length; x++) {
				records[x].Clear();
			}

			// The log buffer is reset only while logging is on; otherwise the old text is left in
			// place.
			if (protocolLogEnabled) {
				protocolLog.c(0);
			}
		}

		public override void d0(string A_0) {
			if (hz()) {
				h0(false);
			}
			if (!ipw200pz.c(A_0) && A_0.ToLower().StartsWith("https://")) {
				dohUrl = A_0;
			} else {
				base.d0(A_0);
			}
		}

		public ipw200g i() {
			// Slot 0 holds answers, 1 authority records and 2 additional records, matching how d3
			// files them.
			return records[recordSource];
		}

		public String a(int A_0, string A_1) {
			ipw200g x = i();
			// The index is checked against the record list chosen by recordSource, not against the
			// answers.
			if (A_0 < 0 || A_0 >= x.ad()) {
				string aa = "Invalid record index (out of range).";
				throw new ipw200p1(220, aa);
			}
			return ipw200pz.g(((ipw200gt)x.d(A_0)).a(A_1));
		}

		public void f(int A_0) {
			queryType = A_0;
		}

		public int j() {
			return queryType;
		}

		public string k() {
			return queryName;
		}

		public void b(bool A_0) {
			recursionDesired = A_0;
		}

		public bool l() {
			return recursionDesired;
		}

		public override int d1() {
			return statusCode;
		}

		public override string d2() {
			return statusDescription;
		}

		public void g(int A_0) {
			transportMode = A_0;
			// Each call replaces the transport object, so anything queued on the old one is no
			// longer reachable from here.
			transport = transportMode == 0 ? null : new ipw200gr(dnsEvents, ((ipw200pw)this).s, this);
		}

		public int m() {
			return transportMode;
		}

		public string n() {
			return dohUrl;
		}

		public int o() {
			return dohMethod;
		}

		public int p() {
			return recordSource;
		}

		public void h(int A_0) {
			if (A_0 < 0 || A_0 > 3) {
				string x = "Invalid record source.";
				throw new ipw200p1(222, x);
			}
			recordSource = A_0;
		}

		public override void d7() {
			InterruptTransport();
			if (useTcp && tcpClient.ij()) {
				tcpClient.d7();
			}
		}

		internal override void en(int A_0) {
			base.en(A_0);
			tcpClient.en(A_0);
		}

		/// <summary>
		/// These six helpers each forward to the transport object when one exists and otherwise to
		/// the inherited member, so the query code does not depend on the mode.
		/// </summary>
		private bool IsConnected() {
			if (transport != null) {
				return transport.a();
			} else {
				return hz();
			}
		}

		private void SetConnected(bool A_0) {
			if (transport != null) {
				transport.b(A_0);
			} else {
				h0(A_0);
			}
		}

		private void SendDatagram(byte[] A_0) {
			if (transport != null) {
				transport.a(A_0, A_0.Length);
			} else {
				d(A_0);
			}
		}

		private void WaitForEvents() {
			if (transport != null) {
				transport.b();
			} else {
				fk();
			}
		}

		private void ClearInput() {
			if (transport != null) {
				transport.d();
			} else {
				fd();
			}
		}

		private void InterruptTransport() {
			if (transport != null) {
				transport.c();
			} else {
				f5();
			}
		}

		private void Connect() {
			tcpClient.er(null);
			// TCP is opened only when not already connected, with the timeout, server and port
			// copied from the inherited settings each time.
			if (useTcp) {
				if (!tcpClient.ij()) {
					tcpClient.ej(e7());
					tcpClient.eh(ap());
					tcpClient.af(aq());
					tcpClient.b(true, true);
				}
			} else {
				if (!IsConnected()) {
					SetConnected(true);
				}
			}
		}

		private void Disconnect() {
			SetConnected(false);
			tcpClient.b(false, true);
		}

		private void SendQuery(string A_0) {
			lock (((ipw200pw)this).s) {
				// Waiting here keeps ClearResults from wiping records that a FireResponse handler
				// may still be reading.
				while (firingResponse) {
					WaitForEvents();
				}

				ClearResults();
				queryName = ipw200pz.t(A_0);

				// An empty name, after ipw200pz.t, is not an error: the connection is dropped and
				// nothing is sent.
				if (queryName.Length == 0) {
					Disconnect();
					return;
				} else {
					if (r().Length == 0) {
						string message = "Could not determine DNS Server address. Please supply in DNSServer property.";
						throw new ipw200p1(224, message);
					}

					Connect();

					int type = queryType;
					// Type 100 is a local code for reverse lookup: the address becomes an arpa
					// name and the query is sent as type 12, PTR.
					if (type == 100) {
						queryName = ToReverseLookupName(queryName);
						type = 12;
					}

					if (transportMode == 3) {
						c = 0;
					}

					// These twelve bytes form the DNS header: a two-byte id, two flag bytes, a
					// question count of 1, and zero answer, authority and additional counts.
					ipw200p5 query = new ipw200p5();
					query.a((byte)((c & 65280) >> 8));
					query.a((byte)(c & 255));
					// The recursion-desired bit is the lowest bit of the first flag byte, so
					// writing 1 here sets bit 0x0100 of the flags word.
					query.a((byte)(recursionDesired ? 1 : 0));
					query.a((byte)0);
					query.a((byte)0);
					query.a((byte)1);
					query.a((byte)0);
					query.a((byte)0);
					query.a((byte)0);
					query.a((byte)0);
					query.a((byte)0);
					query.a((byte)0);

					byte end = 0;
					byte[] nameBytes = ipw200pz.h(queryName);
					if (useIdns && !ipw200pz.a(queryName)) {
						nameBytes = ipw200pz.h(ipw200pz.o(queryName));
					}

					byte start;
					while (end < nameBytes.Length) {
						start = end;

						while (end < nameBytes.Length && nameBytes[end] != 46) {
							++end;
						}

						query.a((byte)(end - start));
						query.c(nameBytes, start, end);

						if (end < nameBytes.Length) {
							++end;
						}
					}
					query.a((byte)0);
					// The question's type is written as a zero byte then the type's low byte, and
					// its class as 0 1.
					query.a((byte)0);
					query.a((byte)type);
					query.a((byte)0);
					query.a((byte)1);
					// The id keeps 15 bits, so 32767 wraps to 0 on the next query.
					c += 1;
					c &= 32767;
					ClearInput();
					tcpClient.fd();
					SendRequest(query.c());

					// With a positive e7(), the call blocks until d3 has set a status and finished
					// raising its event.
					if (e7() > 0) {
						while (statusDescription.Length == 0 || firingResponse) {
							WaitForEvents();
						}
					}
				}
			}
		}

		private void SendRequest(byte[] A_0) {
			if (useTcp) {
				tcpEvents.a(A_0);
			} else {
				SendDatagram(A_0);
			}
		}

		public void d(string A_0) {
			// useTcp is recomputed on every call, so only connectionMode 2 forces TCP; in mode 0
			// it is set later by d3 from the truncation flag.
			useTcp = false;
			if (connectionMode == 2) {
				useTcp = true;
			}

			SendQuery(A_0);
		}

		private string ToReverseLookupName(string A_0) {
			// Tries IPv4 first: the first four dot-separated tokens are prepended one by one,
			// which reverses their order before "in-addr.arpa" is added. Any exception, including
			// fewer than four tokens, empties the result so the IPv6 branch runs next.
			ipw200i x = new ipw200i(A_0, ".");
			string aa = "";
			try {
				for (int at = 0; at < 4; at++) {
					aa = ipw200pz.m(x.c()) + "." + aa;
				}

				aa += "in-addr.arpa";
			} catch (Exception) {
				aa = "";
			}

			if (aa.Length == 0) {
				string[] au = ipw200pz.a(A_0, ":", true, true);
				try {
					int av = 0;
					// Counts non-empty groups so that an empty group can be expanded to the
					// missing 8 minus count groups.
					for (int aw = 0; aw < au.Length; aw++) {
						if (au[aw].Length > 0) {
							++av;
						}
					}

					for (int ax = 0; ax < au.Length; ax++) {
						string ay = au[ax];
						if (ay.Length == 0) {
							// An empty group at the very start or end, as produced by a leading or
							// trailing "::", adds nothing; one in the middle stands for the
							// compressed zeros.
							if (ax != 0 && ax < au.Length - 1) {
								for (int az = 0; az < 8 - av; az++) {
									aa = "0.0.0.0." + aa;
								}
							}
						} else {
							// The group is left-padded to four nibbles and each nibble is
							// prepended, so the order is reversed: "db8" yields "8.b.d.0." in
							// front of the previous text.
							for (int ba = 4 - ay.Length; ba > 0; --ba) {
								aa = "0." + aa;
							}

							for (int bb = 0; bb < ay.Length; bb++) {
								aa = ay[bb] + "." + aa;
							}
						}

					}

					aa += "ip6.arpa";
				} catch (Exception) {
					aa = "";
				}
			}

			// Both branches failing gives error 225 that quotes the input.
			if (aa.Length == 0) {
				throw new ipw200p1(225, "Could not parse address <" + A_0 + ">.");
			} else {
				return aa;
			}
		}

		private bool IsJsonTrue(ipw200h5 A_0, string A_1) {
			// A flag counts only if the path exists and its value text is exactly "true".
			return A_0.o(A_1) && A_0.r().Equals("true");
		}

		private ipw200h8 GetJsonArray(ipw200h5 A_0, string A_1) {
			// A missing section gives an empty array, so its count logs as 0 and AddJsonRecords
			// skips it.
			if (A_0.o(A_1)) {
				return A_0.l();
			} else {
				return new ipw200h8();
			}
		}

		private void AddJsonRecords(ipw200h8 A_0, string A_1) {
			if (A_0.j() > 0) {
				Log("\t" + A_1 + ":").Log("\r\n");

				for (int x = 0; x < A_0.j(); x++) {
					ipw200h8 item = A_0.b(x);
					int ttl = (int)ipw200pz.k(item.f("TTL").m());
					int type = (int)ipw200pz.k(item.f("type").m());
					ipw200gt record = new ipw200gt(ipw200pz.a(item.f("name").m(), new char[]{'.'}), type, ttl, item.f("data").m());
					// The section title chooses the record slot as well as the log heading; any
					// other title logs records without storing them.
					if (A_1.Equals("ANSWERS")) {
						records[0].Add(record);
					} else if (A_1.Equals("AUTHORITY RECORDS")) {
						records[1].Add(record);
					} else if (A_1.Equals("ADDITIONAL RECORDS")) {
						records[2].Add(record);
					}

					if (protocolLogEnabled) {
						LogRecord(record);
					}

				}

			}

		}

		public override void d3(byte[] A_0, string A_1, int A_2) {
			// In this mode the payload is a JSON document: Status becomes the status code, the AD,
			// TC, RD and RA flags are only logged, and the question, answer, authority and
			// additional arrays fill the record lists.
			if (transportMode == 3 && dohMethod == 2) {
				statusDescription = "OK";

				ipw200h5 json = new ipw200h5(this, ((ipw200pw)this).s);
				json.b(ipw200pz.g(A_0));
				json.a(true);
				json.a(1);
				json.u();
				json.h("/json/Status");
				// A missing or non-numeric Status makes int.Parse throw before any record is
				// stored.
				statusCode = int.Parse(json.r());
				Log("Got answer:").Log("\r\n");
				Log("\tHEADER:").Log("\r\n");
				Log("rcode = ").Log(RcodeName(statusCode)).Log("\r\n");
				Log("\t\theader flags: ").Log("response");

				if (IsJsonTrue(json, "/json/AD")) {
					Log(", answer was verified with DNSSEC");
				}

				if (IsJsonTrue(json, "/json/TC")) {
					Log(", response truncated");
				}

				if (IsJsonTrue(json, "/json/RD")) {
					Log(", recursion desired");
				}

				if (IsJsonTrue(json, "/json/RA")) {
					Log(", recursion available");
				}

				Log(".").Log("\r\n");

				ipw200h8 questions = GetJsonArray(json, "/json/Question");
				ipw200h8 answers = GetJsonArray(json, "/json/Answer");
				ipw200h8 additional = GetJsonArray(json, "/json/Additional");
				ipw200h8 authority = GetJsonArray(json, "/json/Authority");
				Log("\t\tquestions = ").Log(questions.j() + "");
				Log(", answers = ").Log(answers.j() + "");
				Log(", authority records = ").Log(authority.j() + "");
				Log(", additional = ").Log(additional.j() + "");

				string questionName = "";
				for (int i = 0; i < questions.j(); i++) {
					if (i == 0) {
						Log("\tQUESTIONS:").Log("\r\n");
					}

					ipw200h8 question = questions.b(i);
					questionName = ipw200pz.a(question.f("name").m(), new char[]{'.'});
					Log("\t\t").Log(questionName).Log(", type = ").Log(question.f("type").m()).Log("\r\n");
				}

				if (statusCode != 0) {
					statusDescription = RcodeName(statusCode);
				}

				// The JSON path checks answers plus additional records, while the binary path
				// below checks answers plus authority records.
				if (answers.j() + additional.j() == 0) {
					statusCode = 100;
					statusDescription = "No records were found.";
				}

				AddJsonRecords(answers, "ANSWERS");
				AddJsonRecords(authority, "AUTHORITY RECORDS");
				AddJsonRecords(additional, "ADDITIONAL RECORDS");

				if (json.o("/json/Comment")) {
					Log("\tComment: " + json.r()).Log("\r\n");
				}

				// The flag is raised only for the duration of the event so that SendQuery waits
				// instead of starting a new query.
				firingResponse = true;
				a(c, questionName, statusCode, statusDescription, false);
				firingResponse = false;
				return;
			}
			try {
				// The status is set before the length check, so even a reply shorter than the
				// 12-byte header releases the wait in SendQuery through the finally block.
				statusDescription = "OK";

				ipw200p5 questionName = new ipw200p5();
				int offset = 0;
				if (A_0.Length < 12) {
					return;
				}

				Log("Got answer:").Log("\r\n");
				Log("\tHEADER:").Log("\r\n");

				// Header fields are big-endian pairs; for flags 0x8183 the rcode (low four bits)
				// is 3, "Name error", and bit 0x0200 marks truncation.
				int id = (A_0[offset++] & 255) * 256 + (A_0[offset++] & 255);
				int flags = (A_0[offset++] & 255) * 256 + (A_0[offset++] & 255);
				int authoritative = (flags & 1024) >> 10;
				statusCode = flags & 15;
				responseTruncated = (flags & 512) == 512;

				if (connectionMode == 0) {
					// In mode 0 the truncation flag chooses TCP, which the finally block then uses
					// to resend the query.
					if ((flags & 512) != 0) {
						useTcp = true;
					} else {
						useTcp = false;
					}

				}

				Log("\t\topcode = ").Log(OpcodeName((flags & 30720) >> 11));
				Log(", id = ").Log(id + "");
				Log(", rcode = ").Log(RcodeName(statusCode)).Log("\r\n");
				Log("\t\theader flags: ").Log(FlagsText(flags)).Log("\r\n");

				int questionCount = (A_0[offset++] & 255) * 256 + (A_0[offset++] & 255);
				int answerCount = (A_0[offset++] & 255) * 256 + (A_0[offset++] & 255);
				int authorityCount = (A_0[offset++] & 255) * 256 + (A_0[offset++] & 255);
				int additionalCount = (A_0[offset++] & 255) * 256 + (A_0[offset++] & 255);
				Log("\t\tquestions = ").Log(questionCount + "");
				Log(", answers = ").Log(answerCount + "");
				Log(", authority records = ").Log(authorityCount + "");
				Log(", additional = ").Log(additionalCount + "").Log("\r\n").Log("\r\n");

				responseBuffer.a(A_0, A_0.Length);

				int i;
				for (i = 0; i < questionCount; i++) {
					offset = ReadName(responseBuffer, offset, questionName);

					int type = (A_0[offset++] & 255) * 256 + (A_0[offset++] & 255);
					int questionClass = (A_0[offset++] & 255) * 256 + (A_0[offset++] & 255);
					if (i == 0) {
						Log("\tQUESTIONS:").Log("\r\n");
					}

					Log("\t\t").Log(questionName.f()).Log(", type = ").Log(TypeName(type));
					Log(", class = ").Log(ClassName(questionClass)).Log("\r\n");
				}

				if (statusCode != 0) {
					statusDescription = RcodeName(statusCode);
				}

				if (answerCount + authorityCount == 0) {
					statusCode = 100;
					statusDescription = "No records were found.";
				}

				int section = 0;
				// At most 256 records are read; with 2 answers, 1 authority and 1 additional
				// record, indexes 0 and 1 go to slot 0, 2 to slot 1 and 3 to slot 2.
				for (i = 0; i < answerCount + authorityCount + additionalCount; i++) {
					if (i >= 256) {
						break;
					}

					ipw200p5 recordName = new ipw200p5();
					offset = ReadName(responseBuffer, offset, recordName);

					int type = (A_0[offset++] & 255) * 256 + (A_0[offset++] & 255);
					// The record class is skipped, and the TTL is read as a 32-bit big-endian
					// value.
					offset += 2;
					int ttl = (A_0[offset++] & 255) * 256 * 256 * 256 + (A_0[offset++] & 255) * 256 * 256 + (A_0[offset++] & 255) * 256 + (A_0[offset++] & 255);
					int dataLength = (A_0[offset++] & 255) * 256 + (A_0[offset++] & 255);
					if (i < answerCount) {
						section = 0;
					} else if (i < answerCount + authorityCount) {
						section = 1;
					} else if (i < answerCount + authorityCount + additionalCount) {
						section = 2;
					}

					records[section].Add(new ipw200gt(A_0, offset, dataLength, recordName.f(), ttl, type));

					offset += dataLength;
				}

				for (i = 0; i < 3; i++) {
					if (protocolLogEnabled) {
						if (records[i].ad() > 0) {
							if (i == 0) {
								Log("\tANSWERS:").Log("\r\n");
							} else if (i == 1) {
								Log("\tAUTHORITY RECORDS:").Log("\r\n");
							} else if (i == 2) {
								Log("\tADDITIONAL RECORDS:").Log("\r\n");
							}

							for (int j = 0; j < records[i].ad(); j++) {
								LogRecord((ipw200gt)records[i].e(j));
							}

						}

					}

				}

				firingResponse = true;
				a(id, questionName.f(), statusCode, statusDescription, authoritative != 0);

			} finally {
				// Disconnects only once a status has been set; errors from the disconnect are
				// ignored so the cleanup steps below still run.
				if (((ipw200fj)this).e > 0 && statusDescription.Length > 0) {
					try {
						Disconnect();
					} catch (ipw200p1) {}
				}

				firingResponse = false;

				// Resends the same name over TCP after a truncated reply in mode 0, and reports
				// any failure through er instead of throwing out of d3.
				if (connectionMode == 0 && useTcp) {
					try {
						SendQuery(queryName);
					} catch (ipw200p1 ex) {
						er(ex);
					}
				}

				ipw200p2.a(((ipw200pw)this).s);
			}
		}

		private int ReadName(ipw200p5 A_0, int A_1, ipw200p5 A_2) {
			A_2.a();
			return AppendName(A_0, A_1, A_2);
		}

		/// <summary>
		/// Follows compression pointers and returns the offset just after the name in the message
		/// itself. After a pointer at offset 40 (bytes C0 0C), it reads from offset 12 but returns
		/// 42; it stops at the end of data if no zero byte appears.
		/// </summary>
		private int AppendName(ipw200p5 A_0, int A_1, ipw200p5 A_2) {
			byte[] x = A_0.c();
			int length = A_0.d();
			int next = -1;
			int limit = A_1;
			while (true) {
				if (A_1 >= length) {
					return next >= 0 ? next : length;
				} else if (x[A_1] == 0) {
					return next >= 0 ? next : A_1 + 1;
				} else if ((x[A_1] & 192) != 0) {
					if (A_1 + 1 >= length) {
						return next >= 0 ? next : length;
					}

					int pointer = 256 * (x[A_1] & 63) + (x[A_1 + 1] & 255);
					if (next < 0) {
						next = A_1 + 2;
					}

					// A pointer must point before the last position jumped from, so each jump
					// moves strictly backwards and a looping pointer ends the name.
					if (pointer >= limit) {
						return next;
					}

					limit = pointer;
					A_1 = pointer;
				} else {
					if (A_2.d() > 0) {
						A_2.a((byte)46);
					}

					A_2.c(x, A_1 + 1, A_1 + 1 + x[A_1]);

					A_1 = A_1 + 1 + (x[A_1] & 255);
				}
			}
		}

		public void a(int A_0, string A_1, int A_2, string A_3, bool A_4) {
			if (dnsEvents != null) {
				dnsEvents.FireResponse(A_0, A_1, A_2, A_3, A_4);
			}

		}

		public override void FireError(int errorCode, string description) {
			if (dnsEvents != null) {
				dnsEvents.FireError(errorCode, description);
			}

		}

		protected internal override string d4(ipw200px A_0) {
			// Handles five settings by name. When A_0.c() is true the current value is returned as
			// text; otherwise the new value is read from A_0 and an empty string is returned.
			// Unknown names, and writes to ResponseTruncated, go to the base class.
			if (A_0.a("DNSProtocolLog")) {
				if (A_0.c()) {
					return protocolLog.c();
				}

				protocolLogEnabled = A_0.g();
			} else if (A_0.a("ConnectionMode")) {
				if (A_0.c()) {
					return connectionMode + "";
				}

				connectionMode = A_0.h();
			} else if (A_0.a("DoHMethod")) {
				if (A_0.c()) {
					return dohMethod + "";
				}

				dohMethod = A_0.h();
			} else if (A_0.a("ResponseTruncated") && A_0.c()) {
				return responseTruncated + "";
			} else if (A_0.a("UseIDNs")) {
				if (A_0.c()) {
					return useIdns + "";
				}

				useIdns = A_0.g();
			} else {
				return base.d4(A_0);
			}

			return "";
		}

		/// <summary>
		/// Returns this so log pieces can be chained; nothing is written while logging is off.
		/// </summary>
		private ipw200gp Log(string A_0) {
			if (protocolLogEnabled) {
				protocolLog.a(A_0);
			}

			return this;
		}

		private ipw200gp LogRecord(ipw200gt A_0) {
			Log("\t->\t").Log(A_0.c()).Log("\r\n");
			Log("\t\ttype\t= ").Log(A_0.i() + "").Log("\r\n");
			Log("\t\tttl\t= ").Log(A_0.g() + "").Log("\r\n");

			for (int x = 0; x < A_0.d(); x++) {
				A_0.a(x);
				Log("\t\t").Log(A_0.f()).Log("\t= ");
				Log(A_0.k()).Log("\r\n");
			}

			return this;
		}

		private static string OpcodeName(int A_0) {
			switch (A_0) {
			case 0:
				return "QUERY";
			case 1:
				return "IQUERY";
			case 2:
				return "STATUS";
			default:
				return "UNKNOWN";
			}
		}

		private static string RcodeName(int A_0) {
			switch (A_0) {
			case 0:
				return "No error";
			case 1:
				return "Format error";
			case 2:
				return "Server failure";
			case 3:
				return "Name error";
			case 4:
				return "Not implemented";
			case 5:
				return "Refused";
			default:
				return "Unknown Error";
			}
		}

		private static string FlagsText(int A_0) {
			string x = (A_0 & 32768) != 0 ? "query" : "response";
			if ((A_0 & 1024) != 0) {
				x += ", authoritative answer";
			}

			if ((A_0 & 512) != 0) {
				x += ", response truncated";
			}

			if ((A_0 & 256) != 0) {
				x += ", recursion desired";
			}

			if ((A_0 & 128) != 0) {
				x += ", recursion available";
			}

			return x + ".";
		}

		private static string TypeName(int A_0) {
			switch (A_0) {
			case 1:
				return "A";
			case 2:
				return "NS";
			case 3:
				return "MD";
			case 4:
				return "MF";
			case 5:
				return "CNAME";
			case 6:
				return "SOA";
			case 7:
				return "MB";
			case 8:
				return "MG";
			case 9:
				return "MR";
			case 10:
				return "NULL";
			case 11:
				return "WKS";
			case 12:
				return "PTR";
			case 13:
				return "HINFO";
			case 14:
				return "MINFO";
			case 15:
				return "MX";
			case 16:
				return "TXT";
			case 17:
				return "RP";
			case 18:
				return "AFSDB";
			case 19:
				return "X25";
			case 20:
				return "ISDN";
			case 21:
				return "RT";
			case 28:
				return "AAAA";
			case 33:
				return "SRV";
			case 35:
				return "NAPTR";
			case 37:
				return "CERT";
			case 38:
				return "A6";
			case 39:
				return "DNAME";
			case 252:
				return "AXFR";
			case 253:
				return "MAILB";
			case 254:
				return "MAILA";
			case 255:
				return "*";
			default:
				return "UNKNOWN";
			}
		}

		private static string ClassName(int A_0) {
			switch (A_0) {
			case 1:
				return "IN";
			case 2:
				return "CS";
			case 3:
				return "CH";
			case 4:
				return "HS";
			case 255:
				return "*";
			default:
				return "UNKNOWN";
			}
		}
		private string queryName = "";
		private int queryType = 1;
		private bool recursionDesired = true;
		private int queryState = 1;
		private int recordSource = 0;
		private int statusCode = 0;
		private string statusDescription = "";
		private ipw200p5 responseBuffer = new ipw200p5();
		/// <summary>
		/// The three record lists for answers, authority and additional sections, indexed as d3
		/// fills them.
		/// </summary>
		private ipw200g[] records = new ipw200g[3];
		/// <summary>
		/// True only while d3 raises the response event; SendQuery waits on it.
		/// </summary>
		private bool firingResponse = false;
		private bool protocolLogEnabled = false;
		private ipw200q protocolLog = new ipw200q();
		/// <summary>
		/// 0 switches to TCP on a truncated reply, 1 never forces TCP, 2 always uses TCP.
		/// </summary>
		private int connectionMode = 1;
		private string dohUrl = "";
		private int transportMode = 0;
		private ipw200gr transport;
		private bool useIdns = false;
		private ipw200h2 tcpClient = null;
		private ipw200gq tcpEvents = null;
		private bool useTcp = false;
		private bool responseTruncated = false;
		private IDnsEvents dnsEvents;
		private int dohMethod = 0;
	}
}
