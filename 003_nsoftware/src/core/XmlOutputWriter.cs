/*
 * Writes XML step by step to a file, to a caller's stream, or to an in-memory buffer when neither
 * is set. Writes go through PrepareWrite, which opens the output on first use and, based on the
 * previous action, closes a pending start tag, indents and tracks depth. A start tag is left open
 * after "<name" so it can still take namespace declarations or become self-closing. Open elements
 * and their namespace mappings live on an ObjectStack, which EndElement pops and Close drains.
 */
using nsoftware.core.j2cs;
namespace nsoftware.core {
	internal class XmlOutputWriter : ics200el {
		private ics200m outputStream;
		private IXmlwEvents events;
		private ics200m activeStream;
		private string outputFile = "";
		private int lastAction;
		private string indent = "\t";
		private int depth;
		private string eol = "\r\n";
		private bool closeActiveStream = true;
		private bool closeStream = true;
		private ics200ei outputBuffer = new ics200ei();
		private ObjectStack openElements = new ObjectStack();
		private bool hasWritten;
		private char quoteChar = '"';
		public XmlOutputWriter(object owner, object syncRoot) : base(syncRoot) {
			if (owner is IXmlwEvents) {
				events = (IXmlwEvents) owner;
			}
			bz("utf-8");
		}
		/// <summary>
		/// A file name and a stream exclude each other: a non-empty file name drops the stream, and
		/// SetOutputStream with a non-null stream clears the file name.
		/// </summary>
		public void SetOutputFile(string fileName) {
			outputFile = fileName!=null?fileName:"";
			if (outputFile.Length > 0) {
				outputStream = null;
			}
		}
		public string GetIndent() {
			return indent;
		}
		public void SetIndent(string value) {
			indent = value!=null?value:"";
		}
		public string GetEol() {
			return eol;
		}
		public void SetEol(string value) {
			eol = value!=null?value:"";
		}
		public bool GetCloseStream() {
			return closeStream;
		}
		public void SetCloseStream(bool value) {
			closeStream = value;
		}
		public char GetQuoteChar() {
			return quoteChar;
		}
		public void SetQuoteChar(char value) {
			quoteChar = value;
		}
		public byte[] GetOutputBytes() {
			return outputBuffer.c();
		}
		protected internal override string ho(ics200ea A_0) {
			if (A_0.a("CloseStream")) {
				if (A_0.c()) {
					return GetCloseStream().ToString() + "";
				}
				SetCloseStream(A_0.g());
			} else if (A_0.a("QuoteChar")) {
				if (A_0.c()) {
					return GetQuoteChar().ToString() + "";
				}
				SetQuoteChar(A_0.e()[0]);
			} else {
				return base.ho(A_0);
			}
			return "";
		}
		/// <summary>
		/// Errors from closing are ignored so Reset always finishes; clearing hasWritten means the
		/// next document gets no leading line break.
		/// </summary>
		public void Reset() {
			try {
				this.CloseOutput();
			}
			catch (ics200ee) {}
			outputBuffer.a();
			openElements.Clear();
			lastAction = 0;
			depth = 0;
			hasWritten = false;
		}
		/// <summary>
		/// Every open element is ended first. The first error stops that loop but is rethrown only
		/// after the output is closed and the state is reset.
		/// </summary>
		public void Close() {
			ics200ee pending = null;
			try {
				while (openElements.Count() > 0) {
					EndElement();
				}
			}
			catch (ics200ee ex) {
				pending = ex;
			}
			this.CloseOutput();
			openElements.Clear();
			lastAction = 0;
			depth = 0;
			if (pending != null) {
				throw pending;
			}
		}
		public void SetOutputStream(ics200m stream) {
			outputStream = stream;
			if (outputStream != null) {
				outputFile = "";
			}
		}
		public void StartElement(string name, string namespaceUri) {
			string[] localName = new string[1];
			string[] prefix = new string[1];
			SplitName(name, prefix, localName);
			// PrepareWrite runs before the push, so the pending start tag and the indentation
			// belong to the parent.
			PrepareWrite(1);
			OpenElement element = new OpenElement(prefix[0], localName[0], namespaceUri);
			if (openElements.IsEmpty()) {
				// The root gets an empty-prefix, empty-URI mapping marked with a(true), the same
				// call CloseStartTag makes after writing a mapping.
				element.AddNamespace("", "").a(true);
			}
			openElements.Push(element);
			// The new element is already on the stack, so the search starts at it. A declaration
			// is added unless the nearest mapping for the prefix matches the namespace: with a
			// parent mapping x to urn:a, a child x:b in urn:b gets its own xmlns:x.
			if (FindNamespace(prefix[0], namespaceUri, true) == null) {
				element.AddNamespace(prefix[0], namespaceUri);
			}
			WriteRaw("<" + name);
		}
		public void EndElement() {
			PrepareWrite(2);
			openElements.Pop();
		}
		/// <summary>
		/// WriteElement("a", "", "hi") gives &lt;a&gt;hi&lt;/a&gt;, while empty text gives &lt;a
		/// /&gt;, because WriteText writes nothing for empty text.
		/// </summary>
		public void WriteElement(string name, string namespaceUri, string text) {
			StartElement(name, namespaceUri);
			WriteText(text);
			EndElement();
		}
		public void WriteText(string text) {
			if (text != null && text.Length > 0) {
				PrepareWrite(4);
				Write(text, true);
			}
		}
		public void WriteDeclaration(string version, bool includeEncoding, bool standalone) {
			PrepareWrite(7);
			WriteRaw("<?xml version=");
			WriteQuoted(version);
			if (includeEncoding) {
				WriteRaw(" encoding=");
				WriteQuoted(base.m.d());
			}
			if (standalone) {
				WriteRaw(" standalone=");
				WriteQuoted("yes");
			}
			WriteRaw("?>");
		}
		/// <summary>
		/// A leading colon, as in ":a", or an empty part, as in "a:", leaves the name invalid and
		/// throws error 402.
		/// </summary>
		private void SplitName(string name, string[] prefix, string[] localName) {
			prefix[0] = "";
			localName[0] = name;
			bool valid = false;
			int colon = name.IndexOf(':');
			if (colon > 0) {
				prefix[0] = ics200ec.a(name, 0, colon);
				localName[0] = ics200ec.a(name, colon + 1);
				valid = IsValidName(prefix[0]);
				valid = valid && IsValidName(localName[0]);
			} else if (colon < 0) {
				valid = IsValidName(localName[0]);
			}
			if (!valid) {
				throw new ics200ee(402, "Invalid XML name: \"" + name + "\".");
			}
		}
		private bool IsValidName(string name) {
			if (name.Length == 0) {
				return false;
			}
			if (!ics200iw.c(name[0])) {
				return false;
			}
			for (int index = 1; index < name.Length; index++) {
				if (!ics200iw.b(name[index])) {
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// A lastAction of 1 or 3 means a start tag is still open. The actions used here are 1 for
		/// start, 2 for end, 4 for text and 7 for declaration.
		/// </summary>
		private void PrepareWrite(int action) {
			OpenElement current;
			// When opening, a file takes precedence over a stream; a failure to open the file
			// becomes error 306.
			if (activeStream == null) {
				if (outputFile.Length > 0) {
					try {
						activeStream = ics200m.a(new ics200j(ics200m.a(new ics200q(outputFile))));
						closeActiveStream = true;
						hasWritten = false;
					}
					catch (System.IO.IOException) {
						string message = "Cannot open file \"" + outputFile + "\".";
						throw new ics200ee(306, message);
					}
				}
				else if (outputStream != null) {
					activeStream = outputStream;
					closeActiveStream = closeStream;
					hasWritten = false;
				}
			}
			current = openElements.IsEmpty() ? null : (OpenElement) openElements.Peek();
			switch (action) {
			case 1:
				if (lastAction == 1 || lastAction == 3) {
					this.CloseStartTag(false);
				}
				this.WriteIndent();
				depth++;
				break;
			case 2:
				if (openElements.IsEmpty()) {
					throw new ics200ee(401, "No elements are currently open.");
				}
				// An end that comes while the start tag is still open closes it as " />" instead
				// of writing a separate closing tag.
				if (lastAction == 1 || lastAction == 3) {
					this.CloseStartTag(true);
					depth--;
				} else {
					depth--;
					this.WriteIndent();
					WriteRaw("</" + current.GetQualifiedName() + ">");
				}
				break;
			case 4:
				if (openElements.IsEmpty()) {
					throw new ics200ee(401, "Can't write content text here.");
				}
				if (lastAction == 1 || lastAction == 3) {
					this.CloseStartTag(false);
				}
				current.hasContent = true;
				break;
			case 3:
				if (lastAction != 1 && lastAction != 3) {
					throw new ics200ee(401, "Attributes cannot be written at this time.");
				}
				break;
			case 5:
				if (lastAction == 1 || lastAction == 3) {
					this.CloseStartTag(false);
				}
				this.WriteIndent();
				break;
			case 6:
				if (lastAction == 1 || lastAction == 3) {
					this.CloseStartTag(false);
				}
				current.hasContent = true;
				break;
			case 7:
				// A declaration is allowed only before any other action or right after an element
				// has ended.
				if (lastAction != 0 && lastAction != 2) {
					throw new ics200ee(401, "Cannot write an XML declaration at this time.");
				}
				break;
			case 8:
				if (lastAction == 1 || lastAction == 3) {
					this.CloseStartTag(false);
				}
				if (current != null) {
					current.hasContent = true;
				}
				break;
			}
			lastAction = action;
		}
		private void CloseStartTag(bool empty) {
			OpenElement element = (OpenElement) openElements.Peek();
			// Each mapping for which c() is false is written as an xmlns or xmlns:prefix attribute
			// and then gets a(true).
			for (int index = 0; index < element.namespaces.a(); index++) {
				ics200iv mapping = (ics200iv) element.namespaces.c(index);
				if (!mapping.c()) {
					mapping.a(true);
					WriteRaw(" xmlns");
					if (mapping.b().Length > 0) {
						WriteRaw(":" + mapping.b());
					}
					WriteRaw("=");
					WriteQuoted(mapping.a());
				}
			}
			WriteRaw(empty ? " />" : ">");
		}
		/// <summary>
		/// Looks outward from the current element for the nearest mapping of the prefix and returns
		/// it only when a(namespaceUri) accepts the URI. With allowRemap false, a conflicting
		/// mapping on the current element throws error 401.
		/// </summary>
		private ics200iv FindNamespace(string prefix, string namespaceUri, bool allowRemap) {
			for (int level = 0; level < openElements.Count(); level++) {
				ics200iv mapping = ((OpenElement) openElements.PeekAt(level)).FindNamespace(prefix);
				if (mapping != null) {
					if (mapping.a(namespaceUri)) {
						return mapping;
					}
					if (level == 0 && !allowRemap) {
						string message = "The prefix \"" + prefix + "\" cannot be mapped to namespace \"" + namespaceUri + "\" because it has already been mapped to \"" + mapping.a() + "\".";
						throw new ics200ee(401, message);
					}
					return null;
				}
			}
			return null;
		}
		private void WriteIndent() {
			// No line break is written before the first output or inside an element that already
			// has text, so mixed content is not padded.
			if (!hasWritten) {
				return;
			}
			if (!openElements.IsEmpty() && ((OpenElement) openElements.Peek()).hasContent) {
				return;
			}
			if (eol.Length > 0) {
				WriteRaw(eol);
			}
			if (indent.Length > 0) {
				for (int level = 0; level < depth; level++) {
					WriteRaw(indent);
				}
			}
		}
		private void WriteQuoted(string value) {
			WriteRaw(quoteChar + Escape(value) + quoteChar);
		}
		private void WriteRaw(string text) {
			Write(text, false);
		}
		private void Write(string text, bool escape) {
			if (text != null && text.Length > 0) {
				string output = escape ? Escape(text) : text;
				WriteBytes(base.m.f(output));
			}
		}
		/// <summary>
		/// Bytes go to the active stream if one is open and otherwise to the memory buffer; an
		/// IOException from the stream is rethrown wrapped in ics200ee.
		/// </summary>
		private void WriteBytes(byte[] data) {
			hasWritten = true;
			if (activeStream != null) {
				try {
					activeStream.c2(data, 0, data.Length);
				}
				catch (System.IO.IOException ex) {
					throw new ics200ee(ex);
				}
			} else {
				outputBuffer.c(data);
			}
		}
		private void CloseOutput() {
			if (closeActiveStream && activeStream != null) {
				try {
					activeStream.c4();
				}
				catch (System.IO.IOException) {}
			}
			// The stream is closed only when closeActiveStream is set. Both stream fields are
			// cleared, so a caller's stream must be given again before the next document.
			outputStream = activeStream = null;
			hasWritten = false;
		}
		private string Escape(string text) {
			// Ampersands are replaced first so that the entities added by later replacements are
			// not escaped again; "a<b" becomes "a&lt;b".
			text = text.Replace("&", "&amp;");
			text = text.Replace("<", "&lt;");
			text = text.Replace(">", "&gt;");
			text = text.Replace("\"", "&quot;");
			text = text.Replace("'", "&apos;");
			return text;
		}
		public override void FireError(int errorCode, string description) {
			if (events != null) {
				events.FireError(errorCode, description);
			}
		}
	}
}
