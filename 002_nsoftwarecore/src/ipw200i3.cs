/*
 * Implements an NNTP client on top of ipw200h0. The public entry points map to numeric action
 * codes, which DoAction runs one at a time. DoAction connects on demand and sends commands through
 * SendCommand, which checks the status reply. For multi-line replies it calls ReceiveData, which
 * keeps calling fk until ez, fed the incoming lines, sets parseState back to 0. ez parses headers,
 * bodies, group lists, overviews and search hits into the fields and the three result lists, and
 * passes each item to the INntpEvents listener when one is registered.
 */
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core{
	internal class ipw200i3:ipw200h0{
		private int transferredBytes;
		private int currentAction;
		/// <summary>
		/// Selects how ez handles incoming data: 0 passes it to the base class, 1 article headers,
		/// 2 first body line, 3 further body lines, 4 LIST or NEWGROUPS lines, 5 XOVER lines, 6
		/// XPAT lines.
		/// </summary>
		private int parseState;
		/// <summary>
		/// Maximum number of body lines copied into articleText; 0 means no cap.
		/// </summary>
		private long maxLines;
		/// <summary>
		/// Line length passed to the header-building calls in PostArticle; the setter turns
		/// negative values into 0.
		/// </summary>
		private int maxHeaderLength = 80;
		private long firstArticle;
		private long lastArticle;
		private long articleCount;
		private long lineCount;
		private String sender = "";
		private String replyTo = "";
		private String subject = "";
		private String newsgroups = "";
		private String references = "";
		private String organization = "";
		private String otherHeaders = "";
		private String rawCommand = "";
		/// <summary>
		/// Copies of the fetched headers and body. PrepareArticle creates them only when the value
		/// read through ipw200fj is nonzero; while they are null, nothing is kept.
		/// </summary>
		private ipw200q articleHeaders;
		private ipw200p5 articleText;
		private String user = "";
		private String password = "";
		private String currentGroup = "";
		private String currentArticle = "";
		private String lastHeaderName = "";
		private String checkDate = "000101 000000";
		/// <summary>
		/// Range argument for XOVER; the default "-" is sent as is.
		/// </summary>
		private String overviewRange = "-";
		private String searchHeader = "";
		private String searchPattern = "";
		private String searchRange = "";
		/// <summary>
		/// Collects partial lines in parse states 4 to 6 until a line end arrives.
		/// </summary>
		private ipw200p5 lineBuffer = new ipw200p5();
		/// <summary>
		/// True when the next chunk begins a line, so the leading-dot test in ez applies only at
		/// line starts.
		/// </summary>
		private bool atLineStart;
		private INntpEvents events;
		private String articleDate = "";
		private String articleMessageId = "";
		private ipw200g headerList = new ipw200g();
		private ipw200g overviewList = new ipw200g();
		private ipw200g groupList = new ipw200g();
		/// <summary>
		/// Caps on the header, overview and group lists: -1 means no cap and 0 keeps nothing.
		/// Events fire either way.
		/// </summary>
		private int headerLimit = -1;
		private int articleInfoLimit = -1;
		private int groupInfoLimit = -1;
		/// <summary>
		/// 119 is the standard NNTP port. Errors from these initial settings are swallowed so they
		/// do not abort construction.
		/// </summary>
		public ipw200i3(Object owner, Object context) : base(owner, context) {
			if (owner is INntpEvents) {
				events = (INntpEvents)owner;
			}
			try {
				ek(5000);
				af(119);
			} catch (ipw200p1) { 
			}
			ResetState();
		}
		public override void dl() {
			ResetState();
		}
		private void ResetState() {
			transferredBytes = 0;
			currentAction = 0;
			parseState = 0;
			maxLines = 0L;
			maxHeaderLength = 80;
			firstArticle = 0L;
			lastArticle = 0L;
			articleCount = 0L;
			lineCount = 0L;
			sender = "";
			replyTo = "";
			subject = "";
			newsgroups = "";
			references = "";
			organization = "";
			otherHeaders = "";
			rawCommand = "";
			articleHeaders = null;
			articleText = null;
			user = "";
			password = "";
			currentGroup = "";
			currentArticle = "";
			lastHeaderName = "";
			checkDate = "000101 000000";
			overviewRange = "-";
			searchHeader = "";
			searchPattern = "";
			searchRange = "";
			lineBuffer = new ipw200p5();
			atLineStart = false;
			articleDate = "";
			articleMessageId = "";
			headerList = new ipw200g();
			overviewList = new ipw200g();
			groupList = new ipw200g();
			headerLimit = -1;
			articleInfoLimit = -1;
			groupInfoLimit = -1;
			byx = 119;
			i(ipw200pw.f);
			ResetMessage();
		}
		public override void eg(Object listener) {
			if (listener is INntpEvents) {
				events = (INntpEvents)listener;
			}
			base.eg(listener);
		}
		/// <summary>
		/// When setting.c() is true, the current value is returned as text; otherwise setting.h()
		/// is stored and "" is returned. MaxHeaderLength goes through e(int), so negative values
		/// become 0. Other names go to the base class.
		/// </summary>
		protected internal override String d4(ipw200px setting) {
			if (setting.a("MaxHeaderLength")) {
				if (setting.c()) {
					return an().ToString();
				}
				e(setting.h());
			} else if (setting.a("ArticleInfoLimit")) {
				if (setting.c()) {
					return articleInfoLimit.ToString();
				}
				articleInfoLimit = setting.h();
			} else if (setting.a("GroupInfoLimit")) {
				if (setting.c()) {
					return groupInfoLimit.ToString();
				}
				groupInfoLimit = setting.h();
			} else if (setting.a("HeaderLimit")) {
				if (setting.c()) {
					return headerLimit.ToString();
				}
				headerLimit = setting.h();
			} else {
				return base.d4(setting);
			}
			return "";
		}
		/// <summary>
		/// These entry points each run one action code through DoAction: 1 connect, 2 disconnect, 3
		/// LIST, 4 NEWGROUPS, 5 XOVER, 6 ARTICLE, 7 HEAD, 8 BODY, 9 post, 10 reset message, 11
		/// XPAT.
		/// </summary>
		public void i() {
			c(1);
		}
		public override void fa() {
			c(2);
		}
		public void j() {
			c(6);
		}
		public void k() {
			c(8);
		}
		public void l() {
			c(7);
		}
		public void m() {
			c(5);
		}
		public void n() {
			c(11);
		}
		public void o() {
			c(3);
		}
		public void p() {
			c(4);
		}
		public String e(String text) {
			return ipw200fh.a(text);
		}
		public void q() {
			c(9);
		}
		public void r() {
			c(10);
		}
		public void a(ipw200r stream) {
			c(stream);
			if (base.i != null) {
				byw = "";
			}
		}
		/// <summary>
		/// Sends one command ending in CR LF, logging commands that start with "AUTHINFO PASS "
		/// with the password masked. A reply line whose fourth character is '-', or a final line
		/// starting with '1', makes the loop call fc and examine byt again. A final line starting
		/// with '2' or '3' returns; anything else, or an empty reply, throws error 181. For
		/// example, "381 ..." returns so AUTHINFO PASS can follow, while "480 ..." throws.
		/// </summary>
		private void SendCommand(String command) 
		{
			if (command != null) {
				ed(0, command.StartsWith("AUTHINFO PASS ") ? "AUTHINFO PASS ********" : command);
			}
			o(command, new String((char)13, 1) + (char)10);
			bool failed = false;
			for (;;) {
				ed(1, byt);
				int replyLength = byt.Length;
				if (replyLength <= 3 || byt[3] != '-') {
					if (replyLength > 0) {
						switch (byt[0]) {
							case '1':
								break;
							case '2':
								case '3':
								return;
							default:
								failed = true;
								break;
						}
					} else {
						failed = true;
					}
				}
				if (failed) {
					throw new ipw200p1(181, "NNTP protocol error. " + byt + ".");
				}
				fc();
			}
		}
		public bool s() {
			return currentAction == 0;
		}
		public void c(int action) {
			DoAction(action);
		}
		/// <summary>
		/// Code 0 only calls f5. Any other code throws error 187 while another action runs. Every
		/// code except 1 and 2 connects first when ij() is false. ipw200p1 errors are handed to er.
		/// The nested finally clears currentAction even if the cleanup before it throws.
		/// </summary>
		private void DoAction(int action) 
		{
			if (action == 0) {
				f5();
				return;
			}
			if (currentAction != 0) {
				throw new ipw200p1(187, "Busy performing current action.");
			}
			e0();
			if (!ij() && action != 1 && action != 2) {
				Connect();
			}
			currentAction = action;
			try {
				switch (action) {
					case 1:
						Connect();
						break;
					case 2:
						Disconnect();
						break;
					case 3:
						SendCommand("LIST");
						ReceiveData(4);
						break;
					case 4:
						SendCommand("NEWGROUPS " + checkDate);
						ReceiveData(4);
						break;
					case 5:
						if (((ipw200pw)this).o.a() == 1) {
							((ipw200pw)this).o.c("ISO-2022-JP");
						}
						SendCommand("XOVER " + overviewRange);
						ReceiveData(5);
						break;
					case 6:
						PrepareArticle();
						SendCommand("ARTICLE " + currentArticle);
						ReceiveData(1);
						break;
					case 7:
						PrepareArticle();
						SendCommand("HEAD " + currentArticle);
						ReceiveData(1);
						break;
					case 8:
						PrepareArticle();
						if (((ipw200pw)this).o.a() == 1) {
							((ipw200pw)this).o.c("ISO-2022-JP");
						}
						SendCommand("BODY " + currentArticle);
						ReceiveData(2);
						break;
					case 10:
						ResetMessage();
						break;
					case 9:
						PostArticle();
						break;
					case 11:
						SearchGroup();
						ReceiveData(6);
						break;
					case 13:
						SelectGroup();
						break;
					case 12:
						// A raw command gets only its status reply checked; no multi-line data is
						// read for it, and an empty command sends nothing.
						if (rawCommand.Length > 0) {
							SendCommand(rawCommand);
						}
						break;
				}
			} catch (ipw200p1 ex) {
				er(ex);
			} finally {
				try {
					if (((ipw200pw)this).p != null) {
						if (((ipw200pw)this).p.a() == 201) {
							ep(false);
						}
						f0();
					}
				} finally {
					currentAction = 0;
				}
			}
		}
		/// <summary>
		/// Clears the list the reply will fill: headers for state 1, groups for 4, overviews for 5.
		/// State 6 hits are raised only as events. It then calls fk until ez sets parseState back
		/// to 0, and throws error 32000 if ij() turns false first.
		/// </summary>
		private void ReceiveData(int state) 
		{
			switch (state) {
				case 1:
					headerList.Clear();
					break;
				case 4:
					groupList.Clear();
					break;
				case 5:
					overviewList.Clear();
					break;
			}
			parseState = state;
			atLineStart = true;
			transferredBytes = 0;
			lineBuffer.a();
			fs(true);
			for (; parseState != 0; ) {
				if (!ij()) {
					throw new ipw200p1(32000, "Connection closed.");
				}
				fk();
			}
			fs(false);
		}
		private void ResetMessage() {
			sender = replyTo = articleDate = articleMessageId = subject = newsgroups = references = organization = otherHeaders = byv = rawCommand = searchHeader = searchPattern = searchRange = lastHeaderName = "";
			articleHeaders = null;
			articleText = null;
			lineCount = 0L;
		}
		/// <summary>
		/// Connects only when ij() is false. The null command is not logged, but its reply must
		/// still start with 2 or 3. AUTHINFO USER and PASS follow only when set. On any error the
		/// connection is dropped, errors from that are ignored, and the original error is rethrown.
		/// </summary>
		private void Connect() 
		{
			if (!ij()) {
				ed(2, "Connecting to news server.");
				ft();
				try {
					SendCommand((String)null);
					if (user.Length > 0) {
						SendCommand("AUTHINFO USER " + user);
					}
					if (password.Length > 0) {
						SendCommand("AUTHINFO PASS " + password);
					}
				} catch (ipw200p1 ex) {
					try {
						Disconnect();
					} catch (ipw200p1) {
					}
					throw ex;
				}
			}
		}
		/// <summary>
		/// ep(false) sits in finally, so it still runs when QUIT gets an error reply.
		/// </summary>
		private void Disconnect() 
		{
			if (ij()) {
				try {
					ed(2, "Forcing disconnection from NNTP server.");
					SendCommand("QUIT");
				} finally {
					ep(false);
				}
			}
		}
		/// <summary>
		/// Requires a sender, a subject and a target group, with Newsgroups taking precedence over
		/// CurrentGroup. After POST is accepted, the header block ends with a blank line. The
		/// articleText body and, when cf() is nonzero, the data sent through base.a go out between
		/// the start and end transfer events. A lone "." ends the posting.
		/// </summary>
		private void PostArticle() 
		{
			if (sender.Length == 0) {
				throw new ipw200p1(184, "Please specify a sender (From).");
			}
			if (subject.Length == 0) {
				throw new ipw200p1(185, "Please specify a subject (Subject).");
			}
			if (newsgroups.Length == 0 && currentGroup.Length == 0) {
				throw new ipw200p1(186, "Please specify at least a newsgroup to post to (CurrentGroup or Newsgroups).");
			}
			String targetGroups = newsgroups.Length > 0 ? newsgroups : currentGroup;
			SendCommand("POST");
			ipw200q headerText = new ipw200q();
			headerText.a(((ipw200pw)this).o.a("From: ", sender, maxHeaderLength) + new String((char)13, 1) + (char)10);
			headerText.a(((ipw200pw)this).o.a("Subject: ", subject, maxHeaderLength) + new String((char)13, 1) + (char)10);
			headerText.a(((ipw200pw)this).o.a("Newsgroups: " + targetGroups, maxHeaderLength) + new String((char)13, 1) + (char)10);
			if (((ipw200pw)this).o.e().Length > 0) {
				int contentTypeIndex = otherHeaders.ToLower().IndexOf("content-type:");
				// Adds a Content-Type with the charset from o.e() unless otherHeaders already has
				// one at the start of a line. For "X-A: 1\r\ncontent-type: x", the index is 9 and
				// CR LF sits at 7, so none is added. For "x-content-type: y", the index is 2 with
				// no CR LF before it, so one is added. Index 0 counts as present.
				if (contentTypeIndex == -1 || contentTypeIndex > 0 && otherHeaders.LastIndexOf(new String((char)13, 1) + (char)10, contentTypeIndex) + 2 != contentTypeIndex) {
					headerText.a(((ipw200pw)this).o.a("Content-Type: text/plain; charset=" + ((ipw200pw)this).o.e(), maxHeaderLength) + new String((char)13, 1) + (char)10);
				}
			}
			if (replyTo.Length > 0) {
				headerText.a(((ipw200pw)this).o.a("Reply-To: ", replyTo, maxHeaderLength) + new String((char)13, 1) + (char)10);
			}
			if (references.Length > 0) {
				headerText.a(((ipw200pw)this).o.a("References: " + references, maxHeaderLength) + new String((char)13, 1) + (char)10);
			}
			if (organization.Length > 0) {
				headerText.a(((ipw200pw)this).o.a("Organization: ", organization, maxHeaderLength) + new String((char)13, 1) + (char)10);
			}
			if (otherHeaders.Length > 0) {
				headerText.a(otherHeaders);
			}
			headerText.a("\r\n");
			bm(headerText.c());
			long fileSize = cf();
			long totalSize = fileSize;
			if (articleText != null) {
				totalSize += articleText.d();
			}
			if (totalSize != 0L) {
				base.m[0].cir = totalSize;
				base.l = 0L;
				de(0);
				if (articleText != null) {
					fd(ipw200p0.a(articleText).c(), 2);
				}
				if (fileSize != 0L) {
					base.a(byv, 2, 1, false);
				}
				df(0);
			}
			f(ipw200pw.f);
			SendCommand(".");
		}
		private void SearchGroup() {
			// Joins with single spaces, e.g. "Subject", "1-100" and "*foo*" give "XPAT Subject
			// 1-100 *foo*".
			String arguments = searchHeader + " " + searchRange + " " + searchPattern;
			SendCommand("XPAT " + arguments);
		}
		/// <summary>
		/// Parses a GROUP reply such as "211 1234 3000 4233 misc.test": the status token is
		/// skipped, giving count 1234, first 3000 and last 4233. On a parse or protocol error,
		/// currentGroup is cleared before the error is raised.
		/// </summary>
		private void SelectGroup() 
		{
			try {
				SendCommand("GROUP " + currentGroup);
				ipw200k1 tokens = new ipw200k1(byt, " ");
				tokens.a();
				articleCount = Int64.Parse(tokens.a());
				firstArticle = Int64.Parse(tokens.a());
				lastArticle = Int64.Parse(tokens.a());
			} catch (FormatException) { 
				currentGroup = "";
				throw new ipw200p1(181, "NNTP protocol error.");
			} catch (ipw200p1 ex) {
				currentGroup = "";
				throw ex;
			}
		}
		private void PrepareArticle() {
			ResetMessage();
			if (((ipw200fj)this).f != 0L) {
				articleHeaders = new ipw200q();
				articleText = new ipw200p5();
			}
		}
		/// <summary>
		/// LIST lines give the last article number before the first, so "misc.test 4233 3000 y"
		/// yields last 4233 and first 3000. The posting flag comes from comparing the fourth token
		/// with "Y" through ipw200pz.c. Numbers that fail to parse stay 0.
		/// </summary>
		private void ParseGroupLine(String line) 
		{
			ipw200k1 tokens = new ipw200k1(line, " ");
			String group = tokens.a();
			String lastText = tokens.a();
			String firstText = tokens.a();
			bool canPost = ipw200pz.c(tokens.a(), "Y");
			long first = 0L;
			long last = 0L;
			try {
				first = Int64.Parse(firstText);
				last = Int64.Parse(lastText);
			} catch (FormatException) {
			}
			a(group, first, last, canPost);
		}
		/// <summary>
		/// Tab-separated XOVER fields in order: number, subject, from, date, message-id,
		/// references, size, lines, with tokens.b() supplying the rest. Parsing stops at the first
		/// bad number, so it and every later number stay 0.
		/// </summary>
		private void ParseOverviewLine(String line) 
		{
			ipw200k1 tokens = new ipw200k1(line, "\t");
			long articleNumber = 0L;
			long articleSize = 0L;
			long articleLines = 0L;
			String numberText = tokens.a();
			String articleSubject = ((ipw200pw)this).o.e(tokens.a());
			String articleFrom = ((ipw200pw)this).o.e(tokens.a());
			String date = tokens.a();
			String messageId = tokens.a();
			String articleReferences = tokens.a();
			String sizeText = tokens.a();
			String linesText = tokens.a();
			try {
				articleNumber = Int64.Parse(numberText);
				articleSize = Int64.Parse(sizeText);
				articleLines = Int64.Parse(linesText);
			} catch (FormatException) {
			}
			a(articleNumber, articleSubject, articleFrom, date, messageId, articleReferences, articleSize, articleLines, tokens.b());
		}
		/// <summary>
		/// Any failure, including a bad article number, is rethrown as ipw200p1, which ez records
		/// through g without ending the listing.
		/// </summary>
		private void ParseSearchLine(String line) 
		{
			try {
				ipw200i tokens = new ipw200i(line);
				long articleNumber = Int64.Parse(tokens.c());
				a(articleNumber, tokens.c());
			} catch (Exception ex) { 
				throw new ipw200p1(ex);
			}
		}
		/// <summary>
		/// DoAction calls this at the start of each action; it adds o.b() after the base step.
		/// </summary>
		internal override void e0() {
			base.e0();
			((ipw200pw)this).o.b();
		}
		public String t() {
			return d1();
		}
		public void f(String value) 
		{
			try {
				eh(value);
			} catch (ipw200p1 ex) {
				throw ex;
			}
		}
		public int u() {
			return d3();
		}
		public void d(int port) 
		{
			try {
				af(port);
			} catch (ipw200p1 ex) {
				throw ex;
			}
		}
		public String v() {
			return user;
		}
		public void g(String value) {
			user = value != null ? value : "";
		}
		public String w() {
			return password;
		}
		public void h(String value) {
			password = value != null ? value : "";
		}
		public String x() {
			return sender;
		}
		public void i(String value) {
			sender = ipw200pz.t(value);
		}
		public String y() {
			return replyTo;
		}
		public void j(String value) {
			replyTo = value != null ? value : "";
		}
		public String z() {
			return subject;
		}
		public void k(String value) {
			subject = ipw200pz.t(value);
		}
		public string aa() {
			return newsgroups;
		}
		public void l(String value) {
			newsgroups = value != null ? value : "";
		}
		public string ab() {
			return references;
		}
		public void m(String value) {
			references = ipw200pz.t(value);
		}
		public string ac() {
			return organization;
		}
		public void n(String value) {
			organization = value != null ? value : "";
		}
		public string ad() {
			return otherHeaders;
		}
		public void o(String value) {
			otherHeaders = ipw200pz.r(value);
		}
		public string ae() {
			if (articleHeaders != null) {
				return articleHeaders.c();
			}
			return "";
		}
		public string af() {
			if (articleText == null) {
				return "";
			}
			return articleText.g();
		}
		/// <summary>
		/// A null value removes the message text; otherwise the text is converted through o.f into
		/// a new buffer that PostArticle sends.
		/// </summary>
		public void p(String value) {
			if (value == null) {
				articleText = null;
				return;
			}
			articleText = new ipw200p5().c(((ipw200pw)this).o.f(value));
			articleText.a(((ipw200pw)this).o.e());
		}
		public string ag() {
			return checkDate;
		}
		public void q(String value) {
			checkDate = value != null ? value : "";
		}
		public string ah() {
			return currentGroup;
		}
		/// <summary>
		/// Setting a nonempty group runs GROUP at once, which may connect and, on failure, clears
		/// currentGroup again.
		/// </summary>
		public void r(String value) {
			currentGroup = value != null ? value : "";
			if (currentGroup.Length > 0) {
				DoAction(13);
			}
		}
		public long ai() {
			if (firstArticle > long.MaxValue) {
				return -1L;
			}
			return firstArticle;
		}
		public long aj() {
			if (lastArticle > long.MaxValue) {
				return -1L;
			}
			return lastArticle;
		}
		public long ak() {
			if (articleCount > long.MaxValue) {
				return -1L;
			}
			return articleCount;
		}
		public string al() {
			return currentArticle;
		}
		public void s(String value) {
			if (value == null) {
				value = "";
			}
			if (value.Equals(currentArticle)) {
				return;
			}
			currentArticle = value;
		}
		public string am() {
			return overviewRange;
		}
		public void t(String value) {
			overviewRange = value != null ? value : "";
		}
		public int an() {
			return maxHeaderLength;
		}
		public void e(int value) {
			maxHeaderLength = value > 0 ? value : 0;
		}
		public void u(String value) {
			// The command is sent immediately; an empty value sends nothing.
			rawCommand = value != null ? value : "";
			DoAction(12);
		}
		public long ao() {
			return maxLines;
		}
		public void a(long value) {
			maxLines = value;
		}
		public string ap() {
			return searchHeader;
		}
		public void v(String value) {
			searchHeader = value == null ? "" : value;
		}
		public string aq() {
			return searchPattern;
		}
		public void w(String value) {
			searchPattern = value != null ? value : "";
		}
		public string ar() {
			return searchRange;
		}
		public void x(String value) {
			searchRange = value != null ? value : "";
		}
		public string @as() {
			return articleDate;
		}
		public string at() {
			return articleMessageId;
		}
		public ipw200g au() {
			return headerList;
		}
		public ipw200g av() {
			return overviewList;
		}
		public ipw200g aw() {
			return groupList;
		}
		public override void c9(String connectionEvent, int statusCode, String description, String extra) {
			if (events != null) {
				events.FireConnectionStatus(connectionEvent, statusCode, description);
			}
		}
		/// <summary>
		/// Status 0 only logs; any other status records error 182 through g.
		/// </summary>
		public override void da(int statusCode, String description) {
			if (statusCode == 0) {
				ed(2, "Connected.");
			} else {
				((ipw200pw)this).g(new ipw200p1(182, "Error communicating with server."));
			}
		}
		public override void dh(int statusCode, String description) {
			if (statusCode == 0) {
				ed(2, "Disconnected.");
			} else {
				((ipw200pw)this).g(new ipw200p1(182, "Error communicating with server."));
			}
		}
		/// <summary>
		/// Handles one incoming line or chunk according to parseState, where lineEnd marks data
		/// that ends a line. Reaching the end of a reply sets parseState to 0, which stops the
		/// ReceiveData loop.
		/// </summary>
		public override void ez(byte[] data, bool lineEnd) {
			int state = parseState;
			switch (state) {
				case 0:
					base.ez(data, lineEnd);
					break;
				case 1:
					if (lineEnd) {
						// A blank line switches to body parsing in state 2, and a lone "." (byte
						// 46) ends the reply.
						if (data.Length == 0) {
							if (byw.Length != 0) {
								try {
									((ipw200h0)this).c(0L);
								} catch (ipw200p1 ex) {
									er(ex);
									((ipw200pw)this).g(ex);
								}
							}
							atLineStart = true;
							parseState = 2;
						} else if (data.Length == 1 && data[0] == 46) {
							parseState = 0;
						} else {
							String line = ipw200pz.f(data);
							// An empty name is treated as a continuation: lastHeaderName keeps the
							// previous header, so the value is appended to that same field.
							String headerName = ipw200jx.c(line);
							String headerValue = ipw200jx.b(line);
							a(headerName, headerValue);
							if (headerName.Length > 0) {
								lastHeaderName = headerName;
							}
							if (articleHeaders != null) {
								if (headerName.Length > 0) {
									articleHeaders.a(headerName).a(":");
								}
								articleHeaders.a(" ").a(headerValue).a(new String((char)13, 1) + (char)10);
							}
							// Content-Type also goes to o.g, and Subject, From and Reply-To values
							// pass through o.e before being appended.
							if (ipw200pz.c(lastHeaderName, "Content-Type")) {
								((ipw200pw)this).o.g(headerValue);
								if (articleText != null) {
									articleText.a(((ipw200pw)this).o.d());
								}
							} else if (ipw200pz.c(lastHeaderName, "Subject") || ipw200pz.c(lastHeaderName, "From") || ipw200pz.c(lastHeaderName, "Reply-To")) {
								headerValue = ((ipw200pw)this).o.e(headerValue);
							}
							if (ipw200pz.c(lastHeaderName, "from")) {
								sender += headerValue;
							} else if (ipw200pz.c(lastHeaderName, "reply-to")) {
								replyTo += headerValue;
							} else if (ipw200pz.c(lastHeaderName, "newsgroups")) {
								newsgroups += headerValue;
							} else if (ipw200pz.c(lastHeaderName, "references")) {
								references += headerValue;
							} else if (ipw200pz.c(lastHeaderName, "organization")) {
								organization += headerValue;
							} else if (ipw200pz.c(lastHeaderName, "subject")) {
								subject += headerValue;
							} else if (ipw200pz.c(lastHeaderName, "message-id")) {
								articleMessageId += headerValue;
							} else if (ipw200pz.c(lastHeaderName, "date")) {
								articleDate += headerValue;
							}
						}
					}
					break;
				case 2:
				case 3:
					// The first body call raises the start-of-transfer event and resets lineCount;
					// an empty first line is then dropped.
					if (parseState == 2) {
						de(1);
						parseState = 3;
						lineCount = 0L;
						if (data.Length == 0) {
							break;
						}
					}
					// At a line start, a lone "." ends the body and raises the end event;
					// otherwise one leading dot is removed, so "..x" is passed on as ".x".
					if (atLineStart && data.Length > 0 && data[0] == 46) {
						if (data.Length == 1) {
							cg();
							df(1);
							parseState = 0;
							return;
						}
						data = ipw200pz.k(data, 1, data.Length - 1);
					}
					atLineStart = lineEnd;
					try {
						a(data, lineEnd ? ipw200pw.f : ipw200pw.bie);
					} catch (ipw200p1 ex) {
						er(ex);
						((ipw200pw)this).g(ex);
					}
					if (lineEnd) {
						lineCount++;
					}
					if (articleText != null) {
						if (maxLines == 0L || lineCount <= maxLines) {
							articleText.b(data);
							if (lineEnd) {
								articleText.c(ipw200pw.f);
							}
						}
					}
					// Adds 2 for each line end's CR LF.
					transferredBytes += data.Length + (lineEnd ? 2 : 0);
					a(1, transferredBytes, data, lineEnd);
					break;
				default:
					// The listing ends when lineBuffer.d() is 0, or is 1 with a first byte of 46.
					// A parse error on a complete line is recorded through g, and reading
					// continues.
					lineBuffer.b(data);
					if (lineBuffer.d() == 0 || lineBuffer.d() == 1 && lineBuffer.e()[0] == 46) {
						parseState = 0;
						return;
					}
					if (lineEnd) {
						try {
							switch (parseState) {
								case 4:
									ParseGroupLine(lineBuffer.f());
									break;
								case 5:
									ParseOverviewLine(lineBuffer.f());
									break;
								case 6:
									ParseSearchLine(lineBuffer.f());
									break;
							}
						} catch (ipw200p1 ex) {
							((ipw200pw)this).g(ex);
						}
						lineBuffer.a();
					}
					break;
			}
		}
		public override void de(int direction) {
			if (events != null) {
				events.FireStartTransfer(direction);
			}
		}
		public override void df(int direction) {
			if (events != null) {
				events.FireEndTransfer(direction);
			}
		}
		/// <summary>
		/// Like the other forwarders below, this fires only when an INntpEvents listener is set.
		/// </summary>
		public void a(int direction, int bytesTransferred, byte[] text, bool lineEnd) {
			if (events != null) {
				events.FireTransfer(direction, bytesTransferred, base.m[direction].b(bytesTransferred), text, lineEnd);
			}
		}
		public override void c8(int direction, long bytesTransferred, byte[] text) {
			if (events != null) {
				events.FireTransfer(direction, bytesTransferred, base.m[direction].b(bytesTransferred), text, false);
			}
		}
		public virtual void a(String field, String value) {
			// An empty field appends the value to the last stored entry. With a positive
			// headerLimit, new entries need headerList.ad() below the limit, and continuations
			// need it at most equal to the limit.
			if (field.Length == 0 && headerLimit != 0 && (headerLimit == -1 || headerList.ad() <= headerLimit)) {
				((ipw200g5)headerList.ae()).c(value);
			} else if (headerLimit == -1 || headerList.ad() < headerLimit) {
				headerList.b(new ipw200g5(field, value));
			}
			if (events != null) {
				events.FireHeader(field, value);
			}
		}
		public virtual void a(String group, long firstArticleNumber, long lastArticleNumber, bool canPost) {
			// The group is stored only while groupInfoLimit allows, but GroupList still fires for
			// every line.
			if (groupInfoLimit == -1 || groupList.ad() < groupInfoLimit) {
				ipw200g4 groupInfo = new ipw200g4(group, firstArticleNumber, lastArticleNumber, canPost);
				groupList.b(groupInfo);
			}
			if (events != null) {
				events.FireGroupList(group, firstArticleNumber, lastArticleNumber, canPost);
			}
		}
		public virtual void a(long articleNumber, String articleSubject, String articleFrom, String date, String messageId, String articleReferences, long articleSize, long articleLines, String otherHeaderText) {
			if (articleInfoLimit == -1 || overviewList.ad() < articleInfoLimit) {
				ipw200fa overview = new ipw200fa(articleNumber, articleSubject, articleFrom, date, messageId, articleReferences, articleSize, articleLines, otherHeaderText);
				overviewList.b(overview);
			}
			if (events != null) {
				events.FireGroupOverview(articleNumber, articleSubject, articleFrom, date, messageId, articleReferences, articleSize, articleLines, otherHeaderText);
			}
		}
		public virtual void a(long articleNumber, String header) {
			if (events != null) {
				events.FireGroupSearch(articleNumber, header);
			}
		}
		public override void FireError(int code, string description) {
			if (events != null) {
				events.FireError(code, description);
			}
		}
		public override void ed(int direction, String message) {
			if (events != null) {
				events.FirePITrail(direction, message);
			}
		}
	}
}
