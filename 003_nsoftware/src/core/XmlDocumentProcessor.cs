/*
 * Combines a parser and an XmlOutputWriter in one object. Parse feeds text from a file, a stream
 * or an in-memory string to the parser, whose callbacks come back through the Fire methods and go
 * on to the owner. StartElement, EndElement and WriteElement send output to the writer. The writer
 * is opened lazily on the first write call, when it receives the file, stream, close flag and
 * optional declaration, and Close ends it so the next write opens it again. Named settings are
 * read or changed through ho, which routes each name to the parser, the writer or a local flag.
 */
using nsoftware.core.j2cs;
namespace nsoftware.core {
	internal class XmlDocumentProcessor : ics200d9, IXmlpEvents, IXmlwEvents {
		private ics200iw parser;
		private XmlOutputWriter writer;
		private XmlDeclarationInfo declaration = new XmlDeclarationInfo();
		private string inputText = "";
		private System.Text.StringBuilder outputText = new System.Text.StringBuilder();
		private string inputFile = "";
		private bool overwrite;
		private bool closeInput;
		private string outputFile = "";
		private bool closeInputStream = true;
		private ics200m inputStream;
		private ics200m outputStream;
		private bool writerOpen;
		private bool closeOutputStream = true;
		private bool includeDeclaration = true;
		private IXmlEvents events;
		/// <summary>
		/// The owner receives events only if it implements IXmlEvents. Errors from the first Reset
		/// are ignored, so construction does not fail on them.
		/// </summary>
		public XmlDocumentProcessor(object owner, object syncRoot) : base(syncRoot) {
			if (owner is IXmlEvents) {
				events = (IXmlEvents) owner;
			}
			parser = new ics200iw(this, syncRoot);
			writer = new XmlOutputWriter(this, syncRoot);
			try {
				Reset();
			}
			catch (ics200ee) {}
		}
		public override void cd(bool A_0) {
			parser.cd(A_0);
			writer.cd(A_0);
			base.cd(A_0);
		}
		public void SetParserMode(bool value) {
			parser.m(value);
		}
		public void SetInputText(string text) {
			inputText = text;
		}
		public string GetOutputText() {
			// The writer's in-memory buffer fills only when no file or stream was active, so
			// output written to a file or stream does not appear here.
			return ics200ec.d(writer.GetOutputBytes());
		}
		public int GetChildCount() {
			return parser.a0();
		}
		public ics200c GetAttributes() {
			return parser.ap();
		}
		public string GetElementName() {
			return parser.ay();
		}
		public string GetNamespace() {
			return parser.az();
		}
		public string GetPrefix() {
			return parser.a2();
		}
		public void SetXPath(string xpath) {
			parser.q(xpath);
		}
		public string GetXPath() {
			return parser.aw();
		}
		public string GetText() {
			return parser.a1();
		}
		/// <summary>
		/// Clears the texts, file names and flags and resets the parser and the writer, which
		/// closes any open output. The input and output stream fields and both close-after-process
		/// flags keep their values.
		/// </summary>
		public void Reset() {
			inputText = "";
			outputText = new System.Text.StringBuilder();
			inputFile = "";
			outputFile = "";
			declaration.Reset();
			overwrite = false;
			closeInput = false;
			writerOpen = false;
			includeDeclaration = true;
			parser.am();
			writer.Reset();
		}
		public void Parse() {
			// A file name takes precedence over a stream, and the in-memory text is parsed only
			// when neither is set. Input opened from a file is always closed afterwards; a
			// supplied stream is closed only when CloseInputStreamAfterProcess is true.
			if (inputStream != null || b1(inputFile) > 0) {
				try {
					parser.am();
					if (b1(inputFile) > 0) {
						inputStream = new ics200p(inputFile);
						closeInput = true;
					} else {
						closeInput = closeInputStream;
					}
					// The reader built by ics200ef.a feeds the parser in chunks of up to 131072
					// characters, so large input is never held in one string.
					System.IO.TextReader reader = ics200ef.a(inputStream, base.m.c());
					char[] buffer = new char[131072];
					int read = 0;
					while ((read = reader.Read(buffer, 0, buffer.Length)) > 0) {
						string chunk = new string(buffer, 0, read);
						parser.j(chunk);
					}
					return;
				}
				catch (System.IO.IOException ex) {
					// Read failures become error 305 naming the input file, which is empty when a
					// stream was used.
					throw new ics200ee(305, "Can't read file \"" + inputFile + "\": " + ics200ee.d(ex));
				}
				finally {
					if (closeInput && inputStream != null) {
						try {
							inputStream.c4();
						}
						catch (System.IO.IOException) {}
						inputStream = null;
					}
				}
			}
			parser.j(inputText);
		}
		public void Close() {
			writer.Close();
			writerOpen = false;
		}
		public void StartElement(string name, string namespaceUri) {
			this.EnsureWriterOpen();
			writer.StartElement(name, namespaceUri);
		}
		public void EndElement() {
			this.EnsureWriterOpen();
			writer.EndElement();
		}
		public void WriteElement(string name, string namespaceUri, string text) {
			this.EnsureWriterOpen();
			writer.WriteElement(name, namespaceUri, text);
		}
		public bool HasXPath(string xpath) {
			return parser.o(xpath);
		}
		public bool TryXPath(string xpath) {
			return parser.k(xpath);
		}
		public string GetAttribute(string name) {
			return parser.i(name);
		}
		/// <summary>
		/// For each recognised name, the current value is returned as text when A_0.c() is true;
		/// otherwise the value from A_0 is applied and an empty string is returned. Booleans come
		/// back as "True" or "False", and unrecognised names go to base.ho.
		/// </summary>
		protected internal override string ho(ics200ea A_0) {
			if (A_0.a("IgnoreBadAttributePrefixes")) {
				if (A_0.c()) {
					return parser.ag().ToString() + "";
				}
				parser.h(A_0.g());
			} else if (A_0.a("IgnoreBadElementPrefixes")) {
				if (A_0.c()) {
					return parser.ah().ToString() + "";
				}
				parser.i(A_0.g());
			} else if (A_0.a("CacheContent")) {
				if (A_0.c()) {
					return parser.an().ToString() + "";
				}
				parser.j(A_0.g());
			} else if (A_0.a("HTMLComments")) {
				// HTMLComments, ErrorOnEmptyAttr and CheckPendingException are passed whole to the
				// parser's own ho.
				return parser.ho(A_0);
			} else if (A_0.a("ResolveXPathOnSet")) {
				if (A_0.c()) {
					return parser.af().ToString() + "";
				}
				parser.g(A_0.g());
			} else if (A_0.a("CustomNamespace")) {
				if (A_0.c()) {
					return "";
				}
				parser.g(A_0.e());
			} else if (A_0.a("PreserveWhitespace")) {
				if (A_0.c()) {
					return parser.z().ToString() + "";
				}
				parser.c(A_0.g());
			} else if (A_0.a("ErrorOnEmptyAttr")) {
				return parser.ho(A_0);
			} else if (A_0.a("HasXPath") && !A_0.c()) {
				return parser.o(A_0.e()).ToString() + "";
			} else if (A_0.a("CheckPendingException")) {
				return parser.ho(A_0);
			} else if (A_0.a("AllowLeadingDigit")) {
				if (A_0.c()) {
					return parser.@as().ToString() + "";
				}
				parser.k(A_0.g());
			} else if (A_0.a("FlushOnEOL")) {
				if (A_0.c()) {
					return parser.at().ToString() + "";
				}
				parser.l(A_0.g());
			} else if (A_0.a("XContents") && A_0.c()) {
				return parser.ax();
			} else if (A_0.a("CloseInputStreamAfterProcess")) {
				if (A_0.c()) {
					return closeInputStream.ToString() + "";
				}
				closeInputStream = A_0.g();
			} else if (A_0.a("CloseStream") || A_0.a("CloseOutputStreamAfterProcess")) {
				if (A_0.c()) {
					return closeOutputStream.ToString() + "";
				}
				closeOutputStream = A_0.g();
			} else if (A_0.a("QuoteChar")) {
				if (A_0.c()) {
					return writer.GetQuoteChar().ToString() + "";
				}
				// Only the first character of the given value is used.
				writer.SetQuoteChar(A_0.e()[0]);
			} else if (A_0.a("EOL")) {
				if (A_0.c()) {
					return writer.GetEol() + "";
				}
				writer.SetEol(A_0.e());
			} else if (A_0.a("IncludeXMLDeclaration")) {
				if (A_0.c()) {
					return includeDeclaration.ToString() + "";
				}
				includeDeclaration = A_0.g();
			} else if (A_0.a("Indent")) {
				if (A_0.c()) {
					return writer.GetIndent() + "";
				}
				writer.SetIndent(A_0.e());
			} else if (A_0.a("ExtraSpaceChars")) {
				if (A_0.c()) {
					return parser.ar() + "";
				}
				parser.m(A_0.e());
			} else if (A_0.a("ExtraNameChars")) {
				if (A_0.c()) {
					return parser.aq() + "";
				}
				parser.l(A_0.e());
			} else if (A_0.a("Offset")) {
				if (A_0.c()) {
					return "" + parser.au();
				}
			} else if (A_0.a("IncludeElementPrefix")) {
				if (A_0.c()) {
					return parser.ab().ToString() + "";
				}
				parser.d(A_0.g());
			} else if (A_0.a("DisableEvalEntityEvent")) {
				if (A_0.c()) {
					return parser.ac().ToString() + "";
				}
				parser.e(A_0.g());
			} else if (A_0.a("FireAttributeEvent")) {
				if (A_0.c()) {
					return parser.ad().ToString() + "";
				}
				parser.f(A_0.g());
			} else if (A_0.a("StringProcessingOptions")) {
				if (A_0.c()) {
					return "" + parser.ae();
				}
				parser.d(A_0.h());
			} else if (A_0.a("RawText") && A_0.c()) {
				return parser.ai();
			} else if (A_0.a("CurrentElementOffset") && A_0.c()) {
				return parser.b0("CurrentElementOffset");
			} else if (A_0.a("ValidateLessThanSign")) {
				// When reading, the parser receives "ValidateLessThanSign"; when setting, it
				// receives a form such as "ValidateLessThanSign=True".
				return parser.b0("ValidateLessThanSign" + (A_0.c() ? "" : "=" + A_0.g().ToString()));
			} else {
				return base.ho(A_0);
			}
			return "";
		}
		/// <summary>
		/// Runs before every write call but acts only once per open. It refuses an existing output
		/// file unless overwrite is set, configures the writer, and writes the declaration when the
		/// version is non-empty and IncludeXMLDeclaration is true.
		/// </summary>
		private void EnsureWriterOpen() {
			if (!writerOpen) {
				if (b1(outputFile) > 0) {
					ics200b file = new ics200b(outputFile);
					if (!overwrite&& file.b()) {
						throw new ics200ee(304, "OutputFile already exists and Overwrite is False.");
					}
				}
				// The order matters. Because SetOutputStream clears the file name for a non-null
				// stream, the stream wins when both are set, while a null stream leaves the file
				// name in place.
				writer.SetOutputFile(outputFile);
				writer.SetOutputStream(outputStream);
				writer.SetCloseStream(closeOutputStream);
				if (!declaration.IsVersionEmpty() && includeDeclaration) {
					writer.WriteDeclaration(declaration.GetVersion(), !ics200ec.b(declaration.GetEncoding()), declaration.IsStandalone());
				}
				writerOpen = true;
			}
		}
		/// <summary>
		/// Every Fire method here passes the callback on to the owner when the owner implements
		/// IXmlEvents, and otherwise drops it.
		/// </summary>
		public virtual void FireCharacters(string text) {
			if (events != null) {
				events.FireCharacters(text);
			}
		}
		public virtual void FireStartPrefixMapping(string prefix, string uri) {
			if (events != null) {
				events.FireStartPrefixMapping(prefix, uri);
			}
		}
		public virtual void FireEndPrefixMapping(string prefix) {
			if (events != null) {
				events.FireEndPrefixMapping(prefix);
			}
		}
		public virtual void FireIgnorableWhitespace(string text) {
			if (events != null) {
				events.FireIgnorableWhitespace(text);
			}
		}
		public virtual void FireEvalEntity(string entity, string[] value) {
			if (events != null) {
				events.FireEvalEntity(entity, value);
			}
		}
		public virtual void FireStartElement(string namespc, string element, string qname, bool isEmpty) {
			if (events != null) {
				events.FireStartElement(namespc, element, qname, isEmpty);
			}
		}
		public virtual void FireEndElement(string namespc, string sansPrefix, string element, bool isEmpty) {
			if (events != null) {
				events.FireEndElement(namespc, sansPrefix, element, isEmpty);
			}
		}
		public virtual void FirePI(string text) {
			if (events != null) {
				events.FirePI(text);
			}
		}
		public virtual void FireComment(string text) {
			if (events != null) {
				events.FireComment(text);
			}
		}
		public virtual void FireSpecialSection(string sectionID, string text) {
			if (events != null) {
				events.FireSpecialSection(sectionID, text);
			}
		}
		public virtual void FireMeta(string text) {
			if (events != null) {
				events.FireMeta(text);
			}
		}
		public override void FireError(int code, string description) {
			if (events != null) {
				events.FireError(code, description);
			}
		}
	}
}
