/*
 * Sends a request through the base class and then handles the response body in one of three ways:
 * when the string returned by bn() contains "xml" it goes to the XML parser field, when it
 * contains "json" it goes to the JSON parser field, and otherwise it is raised as one Characters
 * event. The flag dcd records which parser handled the body last, and most query methods branch on
 * it to read from that side. The event overrides and Fire methods pass notifications on to the
 * owner when the owner implements IRestEvents. A second class splits CRLF-delimited header text
 * into entries, joining folded continuation lines, and can also rebuild or search that text.
 */
using System;

namespace nsoftware.core
{

/// <summary>
/// The dcd flag chooses the parser that answers queries: true selects dcb (the XML side) and false
/// selects jsonParser. It is set by b() and by ParseJson() before either one parses anything.
/// </summary>
internal class ipw200jw : ipw200hb, IXmlpEvents, IJsonpEvents {
	protected internal ipw200lh dcb;
	private ipw200h9 jsonParser;
	private IRestEvents restEvents;
	private string xPath;
	private int stringProcessingOptions;
	protected internal bool dcd;
	/// <summary>
	/// If the owner does not implement IRestEvents, restEvents stays null and every forwarder below
	/// does nothing. Both parsers are created before dl() runs because dl() calls into both of
	/// them. An ipw200p1 thrown by dl() is swallowed so the constructor still finishes.
	/// </summary>
	public ipw200jw(object owner, object state) : base(owner, state) {
		this.dcd = true;
		if (owner is IRestEvents) {
			this.restEvents = (IRestEvents) owner;
		}
		this.dcb = new ipw200lh(this, ((ipw200pw) this).s);
		this.jsonParser = new ipw200h9(this, ((ipw200pw) this).s);
		try {
			this.dl();
		} catch (ipw200p1) {
		}
	}
	/// <summary>
	/// Both parser fields are disposed before the base class gets its turn.
	/// </summary>
	public override void hy(bool disposing) {
		if (this.dcb != null) {
			this.dcb.Dispose();
		}
		if (this.jsonParser != null) {
			this.jsonParser.Dispose();
		}
		base.hy(disposing);
	}
	/// <summary>
	/// In each branch, when setting.c() is true the current value is returned; otherwise the value
	/// taken from setting is applied. ParseJSON has no read form: it only triggers a JSON parse of
	/// the current body. Names not listed here go to the base class.
	/// </summary>
	protected internal override string d4(ipw200px setting) {
		if (setting.a("From")) {
			if (setting.c()) {
				return this.bv() ?? "";
			}
			this.bc(setting.f());
		} else if (setting.a("CacheContent")) {
			if (setting.c()) {
				return this.dcb.ac().ToString() ?? "";
			}
			this.dcb.l(setting.g());
		} else if (setting.a("ParseJSON")) {
			if (!setting.c()) {
				this.ParseJson();
			}
		} else if (setting.a("AttachedFile")) {
			if (setting.c()) {
				return this.cd();
			}
			this.bl(setting.e());
		} else if (setting.a("StringProcessingOptions")) {
			if (setting.c()) {
				// string.Concat on an int gives its decimal text, so a stored 2 reads back as "2".
				return string.Concat(this.e()) ?? "";
			}
			this.a(setting.h());
		} else {
			return base.d4(setting);
		}
		return "";
	}
	/// <summary>
	/// Clearing xPath makes the next b() or ParseJson() skip the path lookup, and the options value
	/// goes back to 0.
	/// </summary>
	public override void dl() {
		base.a(-1L);
		this.xPath = "";
		this.stringProcessingOptions = 0;
		this.d(ipw200pw.bie);
		base.g1(4);
		this.cy("text/xml");
		this.dcb.ab();
		this.jsonParser.d();
	}
	public override void gr(string url) {
		this.Request(url, 1);
	}
	public override void gs(string url) {
		this.Request(url, 2);
	}
	public override void gt(string url) {
		this.Request(url, 5);
	}
	/// <summary>
	/// The request error is held instead of thrown so that the body is still parsed and its events
	/// still fire. A parse error is rethrown only when the request itself succeeded. If both fail,
	/// the caller sees the request error.
	/// </summary>
	private void Request(string url, int method) {
		ipw200p1 requestError = null;
		this.dj(url);
		try {
			base.g1(method);
		} catch (ipw200p1 e) {
			requestError = e;
		}
		try {
			// "xml" is tested first, so a string containing both "xml" and "json" takes the XML
			// branch.
			if (this.bn().IndexOf("xml") >= 0) {
				this.b();
			} else if (this.bn().IndexOf("json") >= 0) {
				this.ParseJson();
			} else {
				this.FireCharacters(ipw200pz.a(this.b8(), this.fu()));
			}
		} catch (ipw200p1 e) {
			if (requestError == null) {
				throw e;
			}
		}
		if (requestError != null) {
			throw requestError;
		}
	}
	/// <summary>
	/// dcd is set before parsing, so queries are routed to the XML side even if the parse throws.
	/// Options 0 or 1 are passed to dcb as 0, and options 2 or 3 as 1. When xPath is non-empty and
	/// dcb.s(xPath) returns true, the code calls u(xPath) and then throws ipw200p1 with code 0,
	/// carrying the text from aw(). Request catches that exception like any other parse error.
	/// </summary>
	protected internal void b() {
		this.dcd = true;
		this.dcb.ab();
		this.dcb.d((this.stringProcessingOptions <= 1) ? 0 : 1);
		this.dcb.k(ipw200pz.g(this.b8()));
		if (this.xPath.Length > 0 && this.dcb.s(this.xPath)) {
			this.dcb.u(this.xPath);
			throw new ipw200p1(0, this.dcb.aw());
		}
	}
	/// <summary>
	/// Unlike b(), the 0–3 options value is passed to the JSON parser unchanged.
	/// </summary>
	private void ParseJson() {
		this.dcd = false;
		this.jsonParser.d();
		this.jsonParser.d(this.stringProcessingOptions);
		this.jsonParser.k(ipw200pz.g(this.b8()));
		if (this.xPath.Length > 0 && this.jsonParser.h(this.xPath)) {
			this.jsonParser.i(this.xPath);
			throw new ipw200p1(0, this.jsonParser.ab());
		}
	}
	/// <summary>
	/// In JSON mode there is no value to return here, so the result is "".
	/// </summary>
	public string a(string path) {
		if (!this.dcd) {
			return "";
		}
		return this.dcb.j(path);
	}
	public bool b(string path) {
		if (!this.dcd) {
			return this.jsonParser.h(path);
		}
		return this.dcb.n(path);
	}
	public bool c(string path) {
		if (!this.dcd) {
			return this.jsonParser.j(path);
		}
		return this.dcb.o(path);
	}
	/// <summary>
	/// This getter and the setter below always use the XML parser, whatever mode is current.
	/// </summary>
	public bool c() {
		return this.dcb.am();
	}
	public void a(bool value) {
		this.dcb.p(value);
	}
	public bool d() {
		if (!this.dcd) {
			return this.jsonParser.h();
		}
		return this.dcb.al();
	}
	/// <summary>
	/// The same value is applied to both parsers, so it still holds after a later switch between
	/// XML and JSON.
	/// </summary>
	public void b(bool value) {
		this.dcb.o(value);
		this.jsonParser.a(value);
	}
	public int e() {
		return this.stringProcessingOptions;
	}
	/// <summary>
	/// Only 0 to 3 inclusive are accepted; for example, 4 throws code 202 and leaves the previous
	/// value in place.
	/// </summary>
	public void a(int value) {
		if (value < 0 || value > 3) {
			throw new ipw200p1(202, "StringProcessingOptions may be set to 0, 1, 2, or 3.");
		}
		this.stringProcessingOptions = value;
	}
	public nsoftware.core.j2cs.ipw200g f() {
		if (!this.dcd) {
			return new nsoftware.core.j2cs.ipw200g();
		}
		return this.dcb.af();
	}
	/// <summary>
	/// In JSON mode each child from jsonParser.u() is wrapped in a new ipw200lf, which takes
	/// child.d() as its third constructor argument and child.m() through j(). Both the list and its
	/// elements are new objects built on each call.
	/// </summary>
	public nsoftware.core.j2cs.ipw200g g() {
		if (this.dcd) {
			return this.dcb.ae();
		}
		nsoftware.core.j2cs.ipw200g children = this.jsonParser.u();
		nsoftware.core.j2cs.ipw200g result = new nsoftware.core.j2cs.ipw200g();
		for (int index = 0; index < children.ad(); index++) {
			ipw200h8 child = (ipw200h8) children.e(index);
			ipw200lf element = new ipw200lf((ipw200lf) null, "", child.d(), "", "", new nsoftware.core.j2cs.ipw200g(), new nsoftware.core.j2cs.ipw200g(), 0, 0);
			element.j(child.m());
			result.Add(element);
		}
		return result;
	}
	public string h() {
		if (!this.dcd) {
			return this.jsonParser.v();
		}
		return this.dcb.aq();
	}
	public string i() {
		if (!this.dcd) {
			return "";
		}
		return this.dcb.@as();
	}
	public string j() {
		if (!this.dcd) {
			return this.jsonParser.w();
		}
		return this.dcb.at();
	}
	public string k() {
		if (!this.dcd) {
			return this.jsonParser.y();
		}
		return this.dcb.ax();
	}
	/// <summary>
	/// The path is applied only to the parser selected by the current mode.
	/// </summary>
	public void d(string path) {
		if (this.dcd) {
			this.dcb.u(path);
		} else {
			this.jsonParser.i(path);
		}
	}
	public string l() {
		if (!this.dcd) {
			return "";
		}
		return this.dcb.av();
	}
	public string m() {
		if (!this.dcd) {
			return this.jsonParser.aa();
		}
		return this.dcb.ao();
	}
	public string n() {
		if (!this.dcd) {
			return this.jsonParser.ab();
		}
		return this.dcb.aw();
	}
	public nsoftware.core.j2cs.ipw200g o() {
		if (!this.dcd) {
			return new nsoftware.core.j2cs.ipw200g();
		}
		return this.dcb.ad();
	}
	public string p() {
		return this.xPath;
	}
	/// <summary>
	/// The stored path is used by the next b() or ParseJson(); an empty string skips the lookup.
	/// </summary>
	public void e(string path) {
		this.xPath = path;
	}
	public override void da(int statusCode, string description) {
		if (this.restEvents != null) {
			this.restEvents.FireConnected(statusCode, description);
		}
	}
	public override void de(int direction) {
		if (this.restEvents != null) {
			this.restEvents.FireStartTransfer(direction);
		}
	}
	public override void ge(int direction, long bytesTransferred, int percentDone, byte[] text) {
		if (this.restEvents != null) {
			this.restEvents.FireTransfer(direction, bytesTransferred, percentDone, text);
		}
	}
	public override void df(int direction) {
		if (this.restEvents != null) {
			this.restEvents.FireEndTransfer(direction);
		}
	}
	/// <summary>
	/// The detail argument is not forwarded.
	/// </summary>
	public override void c9(string connectionEvent, int statusCode, string description, string detail) {
		if (this.restEvents != null) {
			this.restEvents.FireConnectionStatus(connectionEvent, statusCode, description);
		}
	}
	public override void dc(string location, bool[] accept) {
		if (this.restEvents != null) {
			this.restEvents.FireRedirect(location, accept);
		}
	}
	public override void dh(int statusCode, string description) {
		if (this.restEvents != null) {
			this.restEvents.FireDisconnected(statusCode, description);
		}
	}
	/// <summary>
	/// This and the cookie forwarder below pass events on only while field p of the ipw200pw view
	/// is null.
	/// </summary>
	public override void db(string field, string value) {
		if (this.restEvents != null && ((ipw200pw) this).p == null) {
			this.restEvents.FireHeader(field, value);
		}
	}
	public override void dg(string name, string value, string expires, string domain, string path, bool secure) {
		if (this.restEvents != null && ((ipw200pw) this).p == null) {
			this.restEvents.FireSetCookie(name, value, expires, domain, path, secure);
		}
	}
	public override void FireError(int code, string description) {
		if (this.restEvents != null) {
			this.restEvents.FireError(code, description);
		}
	}
	public override void dd(string httpVersion, int statusCode, string description) {
		if (this.restEvents != null) {
			this.restEvents.FireStatus(httpVersion, statusCode, description);
		}
	}
	public override void di(int logLevel, string message, string logType) {
		if (this.restEvents != null) {
			this.restEvents.FireLog(logLevel, message, logType);
		}
	}
	public virtual void FireCharacters(string text) {
		if (this.restEvents != null) {
			this.restEvents.FireCharacters(text);
		}
	}
	public virtual void FireComment(string text) {
		if (this.restEvents != null) {
			this.restEvents.FireComment(text);
		}
	}
	public virtual void FireEndElement(string nameSpace, string element, string QName, bool isEmpty) {
		if (this.restEvents != null) {
			this.restEvents.FireEndElement(nameSpace, element, QName, isEmpty);
		}
	}
	/// <summary>
	/// The single-name overloads fill namespace and QName with "" and isEmpty with false.
	/// </summary>
	public virtual void FireEndElement(string element) {
		if (this.restEvents != null) {
			this.restEvents.FireEndElement("", element, "", false);
		}
	}
	public virtual void FireEndPrefixMapping(string prefix) {
		if (this.restEvents != null) {
			this.restEvents.FireEndPrefixMapping(prefix);
		}
	}
	public virtual void FireEvalEntity(string entity, string[] value) {
		if (this.restEvents != null) {
			this.restEvents.FireEvalEntity(entity, value);
		}
	}
	public virtual void FireIgnorableWhitespace(string text) {
		if (this.restEvents != null) {
			this.restEvents.FireIgnorableWhitespace(text);
		}
	}
	public virtual void FireMeta(string text) {
		if (this.restEvents != null) {
			this.restEvents.FireMeta(text);
		}
	}
	public virtual void FirePI(string text) {
		if (this.restEvents != null) {
			this.restEvents.FirePI(text);
		}
	}
	public virtual void FireSpecialSection(string sectionId, string text) {
		if (this.restEvents != null) {
			this.restEvents.FireSpecialSection(sectionId, text);
		}
	}
	public virtual void FireStartElement(string nameSpace, string element, string QName, bool isEmpty) {
		if (this.restEvents != null) {
			this.restEvents.FireStartElement(nameSpace, element, QName, isEmpty);
		}
	}
	public virtual void FireStartElement(string element) {
		if (this.restEvents != null) {
			this.restEvents.FireStartElement("", element, "", false);
		}
	}
	public virtual void FireStartPrefixMapping(string prefix, string URI) {
		if (this.restEvents != null) {
			this.restEvents.FireStartPrefixMapping(prefix, URI);
		}
	}
	/// <summary>
	/// Both document notifications have empty bodies, so nothing is forwarded to restEvents.
	/// </summary>
	public void FireStartDocument() {
	}
	public void FireEndDocument() {
	}
}

/// <summary>
/// Holds raw header text and the list built from it.
/// </summary>
internal class ipw200jx {
	/// <summary>
	/// A line that starts with a space or tab continues the previous header.
	/// </summary>
	private static bool IsFoldingWhitespace(char value) {
		return value == ' ' || value == '\u0009';
	}
	private string headerText;
	private nsoftware.core.j2cs.ipw200g headers;
	/// <summary>
	/// The constructor stores the text and parses it at once. A later call to d(text) only stores
	/// new text, so b() must be called again to rebuild the list.
	/// </summary>
	internal ipw200jx(string text) {
		this.headerText = "";
		this.headers = new nsoftware.core.j2cs.ipw200g();
		this.d(text);
		this.b();
	}
	public void d(string text) {
		this.headerText = text;
	}
	public int a() {
		return this.headers.ad();
	}
	public string a(int index) {
		return ((ipw200g5) this.headers.d(index)).a();
	}
	public string b(int index) {
		return ((ipw200g5) this.headers.d(index)).b();
	}
	public void b() {
		c(this.headers, this.headerText);
	}
	/// <summary>
	/// Returns "" for null, empty or folded lines, and the text before the first colon otherwise.
	/// When there is no colon, the whole line is used; for "Host: x" the colon is at 4, so
	/// characters 0 to 4 are taken.
	/// </summary>
	internal static string c(string line) {
		if (line == null || line.Length == 0 || IsFoldingWhitespace(line[0])) {
			return "";
		}
		int colon = line.IndexOf(':');
		if (colon == -1) {
			colon = line.Length;
		}
		return ipw200pz.a(line, 0, colon);
	}
	/// <summary>
	/// A colon followed by a space is skipped as two characters; a bare colon is skipped as one. A
	/// line with no colon at all yields "".
	/// </summary>
	internal static string b(string line) {
		if (line == null || line.Length == 0 || IsFoldingWhitespace(line[0])) {
			return ipw200pz.a(line, 0);
		}
		int colon = line.IndexOf(": ");
		if (colon != -1) {
			return ipw200pz.a(line, colon + 2);
		}
		colon = line.IndexOf(':');
		if (colon != -1) {
			return ipw200pz.a(line, colon + 1);
		}
		return "";
	}
	public static void c(nsoftware.core.j2cs.ipw200g list, string text) {
		a(list, text, null);
	}
	/// <summary>
	/// The list is cleared first, so text that is empty or null leaves it empty. Each outer pass
	/// builds one logical line by joining physical lines whose successor begins with a space or
	/// tab, and it keeps the CRLF between them.
	/// </summary>
	public static void a(nsoftware.core.j2cs.ipw200g list, string text, string[] error) {
		list.Clear();
		if (text == null || text.Length == 0) {
			return;
		}
		int position = 0;
		while (position < text.Length) {
			string line = "";
			while (position < text.Length) {
				int lineEnd = text.IndexOf("\r\n", position);
				if (lineEnd == -1) {
					int start = position;
					position = text.Length;
					line = line + ipw200pz.a(text, start);
					break;
				}
				line = line + ipw200pz.a(text, position, lineEnd);
				position = lineEnd + 2;
				// position is already past the CRLF, so this checks the first character of the
				// next physical line.
				if (position == text.Length || !IsFoldingWhitespace(text[position])) {
					break;
				}
				line = line + "\r\n";
			}
			if (line.Length != 0) {
				int index = 0;
				bool inQuotes = false;
				// Colons inside double quotes do not end the name.
				for (; index < line.Length; index++) {
					char current = line[index];
					if (current == '\"') {
						inQuotes = !inQuotes;
					}
					if (current == ':' && !inQuotes) {
						break;
					}
				}
				// A line with no unquoted colon is dropped. When an error array is supplied, its
				// message goes into error[0], and each later bad line overwrites it.
				if (index >= line.Length) {
					if (error != null) {
						error[0] = "Invalid header line '" + line + "'.";
					}
				} else {
					// The post-increment moves index past the colon; the empty loop below then
					// skips leading spaces and tabs before the value.
					string name = ipw200pz.a(line, 0, index++).Trim();
					for (; index < line.Length && IsFoldingWhitespace(line[index]); index++) {
					}
					string value = ipw200pz.a(line, index).Trim();
					// An entry with an empty name is not added as a new entry; its value is passed
					// to c() on list.ae().
					if (name.Length == 0) {
						((ipw200g5) list.ae()).c(value);
					} else {
						list.b(new ipw200g5(name, value));
					}
				}
			}
		}
	}
	/// <summary>
	/// For example, an entry whose a() is "Host" and b() is "x" becomes "Host: x\r\n"; an empty a()
	/// gives " x\r\n".
	/// </summary>
	public static string a(nsoftware.core.j2cs.ipw200g list) {
		string result = "";
		for (int index = 0; index < list.ad(); index++) {
			ipw200g5 header = (ipw200g5) list.d(index);
			if (header.a().Length > 0) {
				result = result + header.a() + ":";
			}
			result = result + " " + header.b() + "\r\n";
		}
		return result;
	}
	/// <summary>
	/// Does a linear scan and returns at the first entry whose d(name) is true.
	/// </summary>
	public static bool b(nsoftware.core.j2cs.ipw200g list, string name) {
		for (int index = 0; index < list.ad(); index++) {
			if (((ipw200g5) list.d(index)).d(name)) {
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// A null list returns null; otherwise the first matching entry is returned.
	/// </summary>
	public static ipw200g5 a(nsoftware.core.j2cs.ipw200g list, string name) {
		if (list == null) {
			return null;
		}
		for (int index = 0; index < list.ad(); index++) {
			ipw200g5 header = (ipw200g5) list.d(index);
			if (header.d(name)) {
				return header;
			}
		}
		return null;
	}
	/// <summary>
	/// Drops each CRLF that is followed by a space or tab and keeps the others, except one at the
	/// very end. "A: 1\r\n 2\r\nB: 3\r\n" becomes "A: 1 2\r\nB: 3".
	/// </summary>
	public static string a(string text) {
		string result = "";
		int position = 0;
		while (position < text.Length) {
			int lineEnd = text.IndexOf("\r\n", position);
			if (lineEnd < 0) {
				result = result + ipw200pz.a(text, position);
				position = text.Length;
			} else {
				result = result + ipw200pz.a(text, position, lineEnd);
				position = lineEnd + 2;
				if (position < text.Length && !IsFoldingWhitespace(text[position])) {
					result = result + "\r\n";
				}
			}
		}
		return result;
	}
}

/// <summary>
/// Pairs two integers given at construction; both are private and set only in the constructor.
/// </summary>
internal class ipw200jy {
	private int first;
	private int second;
	internal ipw200jy(int first, int second) {
		this.first = first;
		this.second = second;
	}
}

}
