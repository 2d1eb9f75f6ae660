/*
 * Parses a MIME body into a list of parts and builds a MIME body back from such a list. A decode
 * action (buildParts with 1, 2 or 6) reads from a file whose name comes from the message's raw
 * bytes, from those bytes in memory, or from inputStream. reset then scans that source, parsing
 * the top-level headers and, when there is a boundary, recording each part's header offset, body
 * offset and lengths without copying the body. decodePart later rereads one part's range from the
 * same kind of source, chosen by lastAction, and decodes it. Encode actions (3, 4, 7) run
 * buildMessage, which writes headers, boundaries and encoded bodies, while busyAction keeps a
 * second action from starting.
 */
using System;
using System.IO;

using nsoftware.core.j2cs;

namespace nsoftware.core {
	internal class MIME : ics200el {
		#region Member Fields

		/// <summary>
		/// Shared coder whose input (bmy) and output (bmz) are set per call by decodePart and
		/// writeBodyPartToFile and nulled in their finally blocks, so only one of those calls can
		/// use it at a time.
		/// </summary>
		private ics200es coder;
		/// <summary>
		/// Nonzero while buildParts runs and holds its action code; the finally block in buildParts
		/// sets it back to 0.
		/// </summary>
		private int busyAction;
		/// <summary>
		/// Action code of the last buildParts call, set even when that call failed; decodePart and
		/// getRawBytes use it to choose where part bytes are reread from.
		/// </summary>
		private int lastAction;
		private bool dontQuoteBoundary;
		private bool includeHeaders;
		private bool allowBlankLineBeforeHeaders;
		/// <summary>
		/// Sum of all part sizes plus one, set by buildMessage; writeBodyPartToFile divides by it
		/// to share the 0 to 100 progress range among parts.
		/// </summary>
		private long totalBodySize;
		private int progress;
		private bool dontFoldHeaders;
		private bool ignoreInvalidQPEncoding;
		private ics200l5 message;
		private ics200m inputStream;
		private ics200m outputStream;
		private IMimeEvents eventHandler;
		private bool requireVersionHeader;
		private bool autoJapaneseCharset;
		private bool allowMissingBoundary;
		private bool sanitizeFilename;
		private string boundaryPrefix = "boundary";
		private int maxParts = 100;
		/// <summary>
		/// Header block that parseHeaders reads; buildParts fills it from the current headers
		/// before reset, and reset replaces it for each part.
		/// </summary>
		private byte[] headerBytes = ics200d9.bim;
		/// <summary>
		/// Raw message bytes saved when a decode starts, because clearParts replaces message;
		/// decodePart uses them to reopen the same source.
		/// </summary>
		private byte[] sourceBytes = ics200d9.bim;
		private bool quoteBoundary = true;
		private string tempFilePath = "";
		private ics200c parts = new ics200c();
		/// <summary>
		/// Semicolon-separated entries of the form charset:replacement, applied by parseHeaders.
		/// </summary>
		private string alternateCharsetNames = "";
		private static Random rand = new Random();

		#endregion

		#region Constructors

		public MIME(object eventhook, object eventProxy) : base(eventProxy) {
			eventHandler = eventhook as IMimeEvents;
			this.initialize();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns every option to the same defaults as the field initializers, with a new coder
		/// and a message from createMessage.
		/// </summary>
		private void initialize() {
			coder = new ics200es(null, new object());

			busyAction = 0;
			lastAction = 0;

			boundaryPrefix = "boundary";
			maxParts = 100;

			dontQuoteBoundary = false;
			includeHeaders = false;
			allowBlankLineBeforeHeaders = false;

			headerBytes = ics200d9.bim;
			sourceBytes = ics200d9.bim;

			totalBodySize = 0L;
			progress = 0;
			dontFoldHeaders = false;
			ignoreInvalidQPEncoding = false;
			quoteBoundary = true;

			tempFilePath = "";

			parts = new ics200c();

			inputStream = null;
			outputStream = null;

			requireVersionHeader = false;
			autoJapaneseCharset = false;
			allowMissingBoundary = false;
			sanitizeFilename = false;

			message = createMessage();
		}
		public void setDontFoldHeaders(bool value)
		{
			dontFoldHeaders = value;
		}
		public bool getDontFoldHeaders()
		{
			return dontFoldHeaders;
		}
		public bool getAutoJapaneseCharset()
		{
			return autoJapaneseCharset;
		}
		public void setAutoJapaneseCharset(bool value)
		{
			autoJapaneseCharset = value;
		}
		public bool getAllowMissingBoundary()
		{
			return allowMissingBoundary;
		}
		public void setAllowMissingBoundary(bool value)
		{
			allowMissingBoundary = value;
		}
		public bool getSanitizeFilename()
		{
			return sanitizeFilename;
		}
		public void setSanitizeFilename(bool value)
		{
			sanitizeFilename = value;
		}

		/// <summary>
		/// In each branch, when propid.c() is true the current value is returned as text; otherwise
		/// the value taken from propid is stored and the method falls through to return an empty
		/// string.
		/// </summary>
		protected internal override string ho(ics200ea propid) {
			if(propid.a("TempFilePath")) {
				if (propid.c()) return getTempFilePath();
				setTempFilePath(propid.e());
			}
			else if (propid.a("MaxParts")) {
				if (propid.c()) return getMaxParts().ToString();
				setMaxParts(propid.h());
			}
			else if (propid.a("IncludeHeaders")) {
				if (propid.c()) return includeHeaders.ToString();
				includeHeaders = propid.g();
			}
			else if (propid.a("RequireVersionHeader")) {
				if (propid.c()) return requireVersionHeader.ToString();
				requireVersionHeader = propid.g();
			}
			else if (propid.a("DontFoldHeaders")) {
				if (propid.c()) return getDontFoldHeaders().ToString();
				setDontFoldHeaders(propid.g());
			}
			else if (propid.a("FoldHeaders")) {
				// FoldHeaders is the inverted view of the same dontFoldHeaders flag, so setting
				// one changes the other.
				if (propid.c()) return (!getDontFoldHeaders()).ToString();
				setDontFoldHeaders(!propid.g());
			}
			else if (propid.a("DontQuoteBoundary")) {
				if (propid.c()) return getDontQuoteBoundary().ToString();
				setDontQuoteBoundary(propid.g());
			}
			else if (propid.a("AllowBlankLineBeforeHeaders")) {
				if (propid.c()) return getAllowBlankLineBeforeHeaders().ToString();
				setAllowBlankLineBeforeHeaders(propid.g());
			}
			else if (propid.a("IgnoreInvalidQPEncoding")) {
				if (propid.c()) return ignoreInvalidQPEncoding.ToString();
				ignoreInvalidQPEncoding = propid.g();
			}
			else if (propid.a("AutoJapaneseCharset")) {
				if (propid.c()) return getAutoJapaneseCharset().ToString();
				setAutoJapaneseCharset(propid.g());
			}
			else if (propid.a("AllowMissingBoundary")) {
				if (propid.c()) return getAllowMissingBoundary().ToString();
				setAllowMissingBoundary(propid.g());
			}
			else if (propid.a("SanitizeFilename")) {
				if (propid.c()) return getSanitizeFilename().ToString();
				setSanitizeFilename(propid.g());
			}
			else if (propid.a("AlternateCharsetNames")) {
				if (propid.c()) return (alternateCharsetNames);
				alternateCharsetNames = propid.f();
			}
			else {
				// BodyOffset, PartsOffset and PartsLength are answered only when propid.c() is
				// true; any other call with these names goes to the base class. PartsOffset is the
				// part's start before its headers and PartsLength counts headers and body
				// together.
				if (propid.a("BodyOffset") && propid.c()) {
					if (message == null) {
						return "";
					}
					return String.Concat(message.v);
				}
				if (propid.a("PartsOffset") && propid.c()) {
					ics200l5 part = getParts(propid.a());
					if (part == null)
					{
						return "";
					}
					return String.Concat(part.x);
				}
				if (propid.a("PartsLength") && propid.c()) {
					ics200l5 lengthPart = getParts(propid.a());
					if (lengthPart == null) {
						return "";
					}
					return String.Concat(lengthPart.y);
				}
				return base.ho(propid);
			}

			return "";
		}

		/// <summary>
		/// Unless the new limit is -1, which reset treats as no limit, it is also applied to the
		/// parts already held.
		/// </summary>
		public void setMaxParts(int maxParts) {
			this.maxParts = maxParts;
			if (parts.a() > maxParts && maxParts != -1) {
				parts.a(maxParts);
			}
		}
		public int getMaxParts() {
			return maxParts;
		}

		/// <summary>
		/// A new message object replaces the old one, so its headers, boundary, raw bytes and
		/// offsets are dropped along with the parts.
		/// </summary>
		public void clearParts() {
			parts.Clear();

			message = createMessage();
		}

		public void encodeToFile() {
			packMIME(3);
		}

		public void encodeToBytes() {
			packMIME(4);
		}

		/// <summary>
		/// Goes through buildParts, so it is refused while another action runs, and it leaves
		/// lastAction at 5.
		/// </summary>
		public void clearAll() {
			packMIME(5);
		}

		public void setTempFilePath(string path) {
			tempFilePath = ics200ec.o(path);
		}

		public string getTempFilePath() {
			return tempFilePath;
		}

		public string getBoundary() {
			return message.b();
		}

		public void setBoundary(string value) {
			message.d(value);
		}

		/// <summary>
		/// After a decode from a file (1) or from bytes (2), the top-level body is decoded again
		/// from its stored offsets into message.cxg before that is returned. An ics200ee during
		/// this returns ics200d9.bim instead.
		/// </summary>
		public byte[] getRawBytes() {
			try {
				if (lastAction == 2 || lastAction == 1) {
					this.decodePart(message, false);
				}
				return message.cxg;
			} catch (ics200ee) {
				return ics200d9.bim;
			}
		}

		public string getHeadersString() {
			return message.k();
		}

		public bool getDontQuoteBoundary() {
			return dontQuoteBoundary;
		}
		public void setDontQuoteBoundary(bool value) {
			dontQuoteBoundary = value;
		}
		public bool getAllowBlankLineBeforeHeaders() {
			return allowBlankLineBeforeHeaders;
		}
		public void setAllowBlankLineBeforeHeaders(bool value) {
			allowBlankLineBeforeHeaders = value;
		}

		public ics200c getParts()
		{
			return parts;
		}

		/// <summary>
		/// Throws error 202 for any index outside 0 to count - 1.
		/// </summary>
		public ics200l5 getParts(int index) {
			if (index < 0 || index >= parts.a()) {
				ics200ee ex = new ics200ee(202, "MIMEPart index was outside the bounds of the array.");
				throw ex;
			}

			return (ics200l5)parts.c(index);
		}

		/// <summary>
		/// Rereads one part using the body offset (v) and length (w) that reset stored, from the
		/// source used by the last decode action. It then decodes by the part's encoding into
		/// part.cxg, or, for an attachment, into a temporary file whose name is stored on the part.
		/// Any other lastAction leaves source null.
		/// </summary>
		public void decodePart(ics200l5 part, bool asAttachment) {
			ics200m source = null;
			int startPosition = 0;

			try {
				bool closeSource = true;
				ics200b tempFile;
				switch(lastAction) {
					case 1 :
						try {
							string fileName;
							if (base.m.b().Length > 0) {
								fileName = ics200ec.a(sourceBytes, base.m.b());
							}
							else {
								fileName = ics200ec.f(sourceBytes);
							}
							source = ics200m.a(new ics200i (ics200m.a(new ics200p(fileName)))); 
						} catch (System.IO.IOException) {
							ics200ee ex = new ics200ee (303, "Could not open file \"" + ics200ec.f(message.cxg) + "\".");
							throw ex;
						}								
						break;
					case 2 :
						source = new ics200o(sourceBytes);
						break;
					// The caller's stream is not closed here, and its da() value is kept so the
					// finally block can pass the distance moved to inputStream.c9.
					case 6 :
						source = inputStream;
						try {
							startPosition = (int)inputStream.da();
						}
						catch (System.IO.IOException) {
							// ignore
						}
						closeSource = false;
						break;
				}
				coder.bmy = new ics200l4(source, part.v, part.w, closeSource);

				tempFile = null;

				if (asAttachment) {
					try {
						tempFile = ics200b.a(tempFilePath);
						coder.bmz = ics200m.a(new ics200j (ics200m.a(new ics200q(tempFile))));
					}
					catch (System.IO.IOException) {
						ics200ee ex = new ics200ee (306, "Could not create temporary file.");
						throw ex;
					}
				}
				else {
					coder.bmz = new ics200n();
				}

				try {
					// Encodings 1, 2 and 5 use coder routines, with 1 honouring
					// IgnoreInvalidQPEncoding. Any other value copies the range unchanged in 64
					// KiB chunks.
					switch (part.h()) {
						case 1 :
							coder.g(ignoreInvalidQPEncoding);
							break;
						case 2 :
							coder.@as();
							break;
						case 5 :
							coder.am();
							coder.a1();
							break;
						default :

							int bytesRead;
							byte[] buffer = new byte[65536];
							while ((bytesRead = coder.bmy.c7(buffer)) > 0) {
								coder.bmz.c2(buffer, 0, bytesRead);
							}
							break;
					}
				}
				catch (System.IO.IOException) {
					ics200ee ex = new ics200ee(304, "Could not write to file.");
					throw ex;
				}

				if (asAttachment) {
					part.n(tempFile.g());
				}
				else {
					part.cxg = ((ics200n)coder.bmz).b();
				}
			}
			finally {
				// c4 is skipped on the input for action 6, where closeSource was also false. Both
				// coder slots are then nulled so no later call sees these streams.
				if (coder.bmy != null
					  && 6 != lastAction
				) {
					try {
						coder.bmy.c4();
					} catch (System.IO.IOException) {
					}
				}
				if (coder.bmz != null) {
					try {
						coder.bmz.c4();
					}
					catch (System.IO.IOException) {
					}
				}

				if (6 == lastAction
					&& inputStream != null
				) {                    
					try {
						inputStream.c9(inputStream.da() - startPosition);
					}
					catch (System.IO.IOException) {
						// ignore
					}
				}

				coder.bmy = null;
				coder.bmz = null;
			}
		}

		public int getPartsBodyOverhead(int partIndex) {
			return getParts(partIndex).n();
		}

		/// <summary>
		/// Scans the source: reads the top-level header block from the stream only when headerBytes
		/// is empty, parses it, optionally checks MIME-Version, and then splits the body. Each part
		/// gets x (start of its headers), v (start of its body), w (body length) and y (headers
		/// plus body length).
		/// </summary>
		internal void reset(ics200m buffer, long bufSize) {
			ics200l3 sbuf = new ics200l3(new ics200l2(buffer, bufSize, 0, 100, this, base.q), ics200d9.biq);

			if (headerBytes.Length == 0) {
				ics200ei headerBuilder = new ics200ei();
				headerBuilder.a(sbuf.c());
				headerBuilder.c(ics200d9.bip);
				headerBytes = headerBuilder.c();
			}

			parseHeaders(message);

			// Parenthesized comments are removed before comparing, so "1.0 (x)" passes. A missing
			// header leaves version empty and fails with error 281.
			if (requireVersionHeader) {
				ics200c headers = message.j();
				string version = "";
				for (int i = 0; i < headers.a(); i++) {
					ics200en header = (ics200en)headers.b(i);
					if (header.d("MIME-Version")) {
						version = header.b();
						version = ics200eg.a(version, "(\\([^\\)]*\\))", "");
						version = version.Trim();
						break;
					}
				}
				if (!version.Equals("1.0")) {
					ics200ee ex = new ics200ee(281, "Unknown MIME Version.");
					throw ex;
				}
			}

			message.v = sbuf.d();
			message.x = sbuf.d();

			// With no boundary, the message itself is the only part and runs to the end of the
			// source; for example, bufSize 1000 and body offset 120 give w = y = 880.
			if(getBoundary().Length == 0) {
				message.w = bufSize - message.v;
				message.y = bufSize - message.x;
				parts.Add(message);
			}
			else {
				// Skips the preamble up to the first boundary line; message.w is then the preamble
				// length with the boundary marker subtracted.
				sbuf.a(true);
				sbuf.a(ics200ec.g("--" + getBoundary()));

				sbuf.a(base.m);

				message.w = sbuf.d() - message.v - (getBoundary().Length + 2);

				string boundaryStr = "--" + getBoundary();
				// For boundary "abc" this is "--abc" (5) plus 2, giving 7; it is subtracted from
				// the scan position at each part's end.
				int boundaryLen = boundaryStr.Length + 2; // + nlslen 

				// Split the file into multiple parts
				while ((maxParts == -1 || parts.a() < maxParts)) {
					sbuf.a(false);

					sbuf.a(ics200d9.biq);

					long startPos = sbuf.d();

					byte[] tmpLine = sbuf.c();

					// With AllowBlankLineBeforeHeaders, an empty line after a boundary is skipped
					// and the next line is used. In the case tested below, ics200d9.bip is put in
					// front of that line so it is handled like the usual line.
					if (tmpLine.Length == 0 && getAllowBlankLineBeforeHeaders()) {
						tmpLine = sbuf.c();
						if (tmpLine.Length != 0 &&
							false == ics200ei.e(tmpLine, ics200ec.g("--")) &&
							false == ics200ei.e(tmpLine, ics200d9.bip)
						) {
							ics200ei tmpLineBuilder = new ics200ei(ics200d9.bip);
							tmpLineBuilder.c(tmpLine);
							tmpLine = tmpLineBuilder.c();
						}
					}

					// A "--" right after a boundary is the closing delimiter of the MIME standard,
					// so scanning stops.
					if (ics200ei.e(tmpLine, ics200ec.g("--"))) {
						break;
					}

					ics200l5 newPart = createPart();

					// The line's bytes after its first two become the header block with bip
					// appended, and startPos moves past those two bytes so x points at the
					// headers.
					if (ics200ei.e(tmpLine, ics200d9.bip)) {
						ics200ei partHeaderBuilder = new ics200ei();
						partHeaderBuilder.a(tmpLine, 2, tmpLine.Length - 2);
						partHeaderBuilder.c(ics200d9.bip);
						startPos += 2;

						headerBytes = partHeaderBuilder.c();
					}
					else {
						headerBytes = ics200d9.bim;
					}

					parseHeaders(newPart);

					newPart.x = startPos;
					newPart.v = sbuf.d();

					sbuf.a(true);
					sbuf.a(ics200ec.f(boundaryStr));

					// If no further boundary is found, AllowMissingBoundary keeps everything to
					// the end as the last part, without subtracting boundaryLen; otherwise error
					// 282 is thrown.
					if (false == sbuf.f()) {
						if (getAllowMissingBoundary()) {
							newPart.w = sbuf.d() - newPart.v;
							newPart.y = sbuf.d() - newPart.x;
							addPart(newPart);
							break;
						}
						ics200ee ex = new ics200ee(282, "No MIME-boundary found.");
						throw ex;
					}

					newPart.w = sbuf.d() - newPart.v - boundaryLen;
					newPart.y = sbuf.d() - newPart.x - boundaryLen;
					addPart(newPart);
				}
			}

			try {
				buffer.c9(-sbuf.e());
			}
			catch (System.IO.IOException ex) {
				ics200ee ex10 = new ics200ee(ex);
				throw ex10;
			}
		}

		/// <summary>
		/// Virtual factories that let a subclass supply its own message and part objects;
		/// initialize and clearParts use createMessage, and reset uses createPart.
		/// </summary>
		protected internal virtual ics200l5 createMessage() {
			return new ics200l5(false, this);
		}
		protected internal virtual ics200l5 createPart() {
			return new ics200l5(false, this);
		}

		/// <summary>
		/// Renders a part's headers as lines ending in CRLF. For the top-level message it first
		/// sets a boundary if there is none (boundaryPrefix plus text derived from rand.Next()),
		/// gives it multipart/mixed when part.f() is empty, and adds MIME-Version 1.0 at position 0
		/// if that header is absent.
		/// </summary>
		private string buildHeaders(ics200l5 part) {
			if (part == message
				&& getBoundary().Length == 0
			) {
				setBoundary(boundaryPrefix + ics200ec.e(ics200ec.a(1, ics200ec.a(rand.Next()))));
			}

			if (part == message && part.f().Equals("")) {
				part.h("multipart/mixed");
			}

			ics200l sbuf = new ics200l();
			ics200c headers = part.j();

			if (part == message) {
				ics200c temp = part.j();
				if (false == ics200e0.b(temp, "MIME-Version"))
					temp.a(new ics200en("MIME-Version", "1.0"), 0);
			}

			for (int i=0; i<headers.a(); i++) {
				ics200en header = (ics200en)headers.b(i);
				string name = header.a() + ": ";
				// Passes a width limit of 70, or int.MaxValue when DontFoldHeaders is set.
				if (!dontFoldHeaders) {
					sbuf.a(base.m.a(name, header.b(), 70));
				}
				else {
					sbuf.a(base.m.a(name, header.b(), int.MaxValue));
				}
				sbuf.a("\r\n");
			}

			return sbuf.c();
		}

		/// <summary>
		/// Turns headerBytes into header objects, passes each value through base.m.e, fires a
		/// Header event for each, and stores the list on the part. fromPart is -1 for the top-level
		/// message and otherwise the current part count, which is the index the new part will
		/// receive.
		/// </summary>
		private void parseHeaders(ics200l5 part) {
			string headerText = base.m.a(headerBytes);
			ics200c headerList = new ics200c();

			ics200e0.c(headerList, headerText);

			for (int i=0; i<headerList.a(); i++) {
				ics200en header = (ics200en)headerList.b(i);
				header.b(base.m.e(header.b()));
			}

			int fromPart = parts.a();

			// this is to make sure headers aren't added to both parts and MIMEMessage
			if (part == message) {
				fromPart = -1;
			}

			for (int i=0; i<headerList.a(); i++) {
				ics200en header = (ics200en)headerList.b(i);
				FireHeader(fromPart, header.a(), ics200ec.g(header.b()));
			}

			part.a(headerList, true, part == message);

			string charset = part.g9();

			// Matching ignores case. With "a:b;c:d" and charset "C", part.o receives the entry
			// from position charset.Length + 1, here "d". When several entries match, the last
			// applied wins.
			if (alternateCharsetNames.Length > 0 && charset.Length > 0
				  && alternateCharsetNames.ToLower().Contains(charset.ToLower() + ":")
			) {
				string[] charsetEntries = ics200ec.a(alternateCharsetNames, ";", true);

				for (int i2=0; i2 < charsetEntries.Length; i2++) {
					if (charsetEntries[i2].ToLower().StartsWith(charset.ToLower() + ":")) {
						part.o(ics200ec.a(charsetEntries[i2], charset.Length + 1));
					}
				}
			}
		}

		private void writeBodyPartToFile(ics200m buffer, int atIndex) {
			writeBodyPartToFile(buffer, getParts(atIndex));
		}

		/// <summary>
		/// Encodes one part into the output. The body comes from part.r() if set, else from the
		/// file named by part.l(), else from part.cxg. This part's progress runs from progress to
		/// progress plus its share; for example, size 300 with totalBodySize 1001 gives 29, by
		/// integer division. Only the input gets c4 in finally, because the output belongs to
		/// buildParts.
		/// </summary>
		private void writeBodyPartToFile(ics200m sourceBuffer, ics200l5 part) {
			try {
				ics200m partSource;
				if (part.r() != null) {
					partSource = part.r();
				}
				else {
					if (part.l().Length > 0) {
						try {
							partSource = ics200m.a(new ics200i (ics200m.a(new ics200p(part.l()))));
						}
						catch (System.IO.IOException) {
							ics200ee ex2 = new ics200ee (4, "Could not open file \"" + part.l() + "\" for read.");
							throw ex2;
						}
					}
					else {
						partSource = new ics200o(part.cxg);
					}
				}

				int partSize = part.n();
				int pctDone = (int)((long)partSize * 100 / totalBodySize);
				coder.bmy = new ics200l2(
					partSource, partSize, progress, progress + pctDone, this, base.q
				);

				coder.bmz = sourceBuffer;
				progress += pctDone;

				try {
					int encoding = part.h();

					switch (encoding) {
						case 1:
							coder.a2();
							break;
						case 2:
							coder.aq();
							break;
						default:

							int bytesRead;
							byte[] buf = new byte[20000];
							while ((bytesRead = coder.bmy.c7(buf)) > 0) {
								coder.bmz.c2(buf, 0, bytesRead);
							}
							break;
					}
				}
				catch (System.IO.IOException) {
					ics200ee ex2 = new ics200ee(304, "Could not write to file.");
					throw ex2;
				}
			}
			finally {
				if (coder.bmy != null) {
					try {
						coder.bmy.c4();
					}
					catch (System.IO.IOException) {
					}
				}
				coder.bmy = null;
				coder.bmz = null;
			}
		}

		private static void writeBytes(ics200m buf, byte[] bytesToWrite) {
			writeBytes(buf, bytesToWrite, 0, bytesToWrite.Length);
		}

		/// <summary>
		/// Any exception from the write is wrapped as error 304.
		/// </summary>
		private static void writeBytes(ics200m buf, byte[] bytesToWrite, int offset, int count) {
			try {
				buf.c2(bytesToWrite, offset, count);
			}
			catch (Exception ex) {
				{
					ics200ee ex10 = new ics200ee(ex, 304, "Could not write to file.");
					throw ex10;
				}
			}
		}

		/// <summary>
		/// Writes the top-level headers only with IncludeHeaders, but buildHeaders(message) always
		/// runs because it sets the boundary used below. Each part is written as bip, headers, bip,
		/// body, bip and boundary. The trailing "--" and CRLF make the last boundary the closing
		/// one. With no parts, only the optional headers are written.
		/// </summary>
		private void buildMessage(ics200m messageBuffer) {
			string mainHeaders = buildHeaders(message);
			if (includeHeaders) {
				writeBytes(messageBuffer, ics200ec.f(mainHeaders));
			}

			if (parts.a() > 0) {
				if (quoteBoundary)  {
					writeBytes(messageBuffer, ics200d9.bip);
				}
				byte[] boundaryBytes = ics200ec.f("--" + getBoundary());
				writeBytes(messageBuffer, boundaryBytes);

				progress = 0;
				// Starting at 1 keeps the division in writeBodyPartToFile from dividing by zero
				// when every part is empty.
				totalBodySize = 1;
				for (int i=0; i<parts.a(); i++) {
					totalBodySize += getPartsBodyOverhead(i);
				}

				for (int i=0; i<parts.a(); i++) {
					ics200l5 thePart = getParts(i);
					writeBytes(messageBuffer, ics200d9.bip);
					writeBytes(messageBuffer, ics200ec.f(buildHeaders(thePart)));
					writeBytes(messageBuffer, ics200d9.bip);

					writeBodyPartToFile(messageBuffer, i);

					writeBytes(messageBuffer, ics200d9.bip);
					writeBytes(messageBuffer, boundaryBytes);
				}

				writeBytes(messageBuffer, ics200ec.f("--" + "\r\n"));
			}
		}

		public void packMIME(int outputTo) {
			buildParts(outputTo);
		}

		/// <summary>
		/// The busy check and set happen together under the lock on q, so two threads cannot both
		/// start; a second call gets error 284. Actions 1, 2 and 6 decode, 3, 4 and 7 encode to a
		/// file, to bytes or to outputStream, and 5 only clears.
		/// </summary>
		private void buildParts(int payloadOption) {
			lock(base.q) {
				if (busyAction != 0) {
					ics200ee ex = new ics200ee(284, "Busy performing current action.");
					throw ex;
				}
				busyAction = payloadOption;
			}

			ics200m source = null;
			ics200m target = null;

			// Attempt building
			try {
				switch (payloadOption) {
					case 1:

						sourceBytes = message.cxg;
						string sourceFileName;
						if (base.m.b().Length > 0) {
							headerBytes = ics200ec.a(getHeadersString(), base.m.b());
							sourceFileName = ics200ec.a(sourceBytes, base.m.b());
						}
						else {
							headerBytes = ics200ec.g(getHeadersString());
							sourceFileName = ics200ec.f(sourceBytes);
						}

						source = ics200m.a(new ics200i (ics200m.a(new ics200p(sourceFileName))));

						// clearParts replaces message, so the raw bytes saved above are put back
						// on the new one. headerBytes was already built from the old headers, so
						// reset parses those instead of reading headers from the source.
						clearParts();
						message.cxg = sourceBytes;

						reset(source, new ics200b(sourceFileName).d());
						break;
					case 2:
						sourceBytes = message.cxg;
						if (base.m.b().Length > 0) {
							headerBytes = ics200ec.a(getHeadersString(), base.m.b());
						}
						else {
							headerBytes = ics200ec.g(getHeadersString());
						}

						source = new ics200o(message.cxg);

						clearParts();
						message.cxg = sourceBytes;

						reset(source, sourceBytes.Length);
						break;
					case 6 :
						sourceBytes = message.cxg;
						if (base.m.b().Length > 0) {
							headerBytes = ics200ec.a(getHeadersString(), base.m.b());
						}
						else {
							headerBytes = ics200ec.g(getHeadersString());
						}
						
						source = inputStream;
						clearParts();
						message.cxg = sourceBytes;
						reset(source, source.da());
						break;
					case 3:

						target = ics200m.a(new ics200j (ics200m.a(new ics200q(ics200ec.f(message.cxg)))));

						buildMessage(target);
						break;
					case 4:
						target = new ics200n();

						buildMessage(target);

						// The built bytes become message.cxg, which getRawBytes then returns as
						// is.
						message.cxg = ((ics200n)target).b();
						break;
					case 7:
						target = outputStream;

						buildMessage(target);
						break;
					case 5:
						clearParts();
						break;
				}
			}
			catch (System.IO.IOException) {
				ics200ee ex10 = new ics200ee(303, "Could not open file.");
				throw ex10;
			}
			finally {
				// Cleanup opened buffers
				if (source != null && 6 != payloadOption) {
					try {
						source.c4();
					}
					catch (System.IO.IOException) {
					}
				}
				if (target != null) {
					try {
						target.c4();
					}
					catch (System.IO.IOException) {
					}
				} 

				lastAction = payloadOption;
				busyAction = 0;
			}
		}

		/// <summary>
		/// Both events go to the constructor's event hook only when it implements IMimeEvents;
		/// otherwise they are dropped.
		/// </summary>
		public virtual void FireHeader(int part, string name, byte[] headers) {
			if (eventHandler != null)
				eventHandler.FireHeader(part, name, headers);
		}
		public virtual void FireProgress(int percentdone) {
			if (eventHandler != null)
				eventHandler.FireProgress(percentdone);
		}

		/// <summary>
		/// Virtual so a subclass can handle parts as reset adds them; the boundary-less single
		/// message is added to the list directly, not through here.
		/// </summary>
		public virtual void addPart(ics200l5 part){
			parts.Add(part);
			return;
		}

		#endregion
	}
}
