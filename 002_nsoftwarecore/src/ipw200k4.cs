/*
 * Parses a WebDAV multistatus reply as a stream of XML callbacks and passes each response to the
 * owner ipw200k3. A state number tracks the nesting: 0 is outside, 1 is inside multistatus, 2 is
 * inside response, 3 is inside propstat and 4 is inside prop. A depth counter skips elements it
 * does not recognise and measures how deep it is inside a property. When owner.bkv is set, it
 * gathers a fixed set of DAV properties for each resource and reports them when the propstat
 * closes. Otherwise it records each property's raw XML, namespace and attributes in the owner's
 * property list and stamps the propstat status onto them.
 */
namespace nsoftware.core {
	using System;
	using nsoftware.core.j2cs;
	using nsoftware.BribeNex;

	/// <summary>
	/// In state 4, depth counts open elements below prop, so 0 means the next start tag is a direct
	/// property. In other states, a depth above 0 means the parser is inside an ignored element.
	/// </summary>
	internal class ipw200k4 : ipw200lh {
		private bool isCollection = false;
		private ipw200k3 owner;
		private int state = 0;
		private int depth = 0;
		private nsoftware.core.j2cs.ipw200q currentText;
		private nsoftware.core.j2cs.ipw200q propertyXml;
		private ipw200p5 responseXml;
		private nsoftware.core.j2cs.ipw200q href = new nsoftware.core.j2cs.ipw200q();
		private nsoftware.core.j2cs.ipw200q status = new nsoftware.core.j2cs.ipw200q();
		private nsoftware.core.j2cs.ipw200q responseDescription = new nsoftware.core.j2cs.ipw200q();
		private nsoftware.core.j2cs.ipw200q displayName = new nsoftware.core.j2cs.ipw200q();
		private nsoftware.core.j2cs.ipw200q contentLanguage = new nsoftware.core.j2cs.ipw200q();
		private nsoftware.core.j2cs.ipw200q contentLength = new nsoftware.core.j2cs.ipw200q();
		private nsoftware.core.j2cs.ipw200q contentType = new nsoftware.core.j2cs.ipw200q();
		private nsoftware.core.j2cs.ipw200q lastModified = new nsoftware.core.j2cs.ipw200q();
		/// <summary>
		/// Owner property count when the current propstat opened, or -1 when no propstat is open.
		/// The status message is applied to properties from this index on.
		/// </summary>
		private int firstPropertyIndex = -1;
		/// <summary>
		/// Prefixes and namespaceUris are parallel lists of the in-scope prefix mappings, kept by
		/// id and ie.
		/// </summary>
		private nsoftware.core.j2cs.ipw200g prefixes = new nsoftware.core.j2cs.ipw200g();
		private nsoftware.core.j2cs.ipw200g namespaceUris = new nsoftware.core.j2cs.ipw200g();
		private nsoftware.core.j2cs.ipw200g attributes = new nsoftware.core.j2cs.ipw200g();
		internal ipw200k4(ipw200k3 A_0, Object A_1)
			: base (null,A_1) {
			owner = A_0;
			o(false);
			p(true);
		}

		/// <summary>
		/// Each character goes into whichever raw-XML buffers are open before the base sees it.
		/// This lets propertyXml and responseXml hold the element's source text, closing tag
		/// included.
		/// </summary>
		public override void h8(string A_0) {
			if (A_0 == null || A_0.Length == 0) {
				return;
			}
			for (int i = 0; i < A_0.Length; ++i) {
				char c = A_0[i];
				if (propertyXml != null) {
					propertyXml.a(c);
				}
				if (responseXml != null) {
					responseXml.c((int) c);
				}
				base.h8(ipw200pz.a(A_0, i, i + 1));
			}
		}

		/// <summary>
		/// Resetting the state lets a new parse start outside multistatus.
		/// </summary>
		public override void h9() {
			base.h9();
			this.state = 0;
		}

		/// <summary>
		/// Builds prefix="uri" pairs from the in-scope mappings and the current element's
		/// attributes. It also keeps a copy of the attributes in this.attributes, because ib needs
		/// them after the base has moved on. Errors on attributes go to g; errors on prefixes are
		/// dropped.
		/// </summary>
		private string BuildNamespaceDeclarations() {
			nsoftware.core.j2cs.ipw200q builder = new nsoftware.core.j2cs.ipw200q();
			for (int i = 0; i < this.prefixes.ad(); ++i) {
				try {
					builder.a("").a((string) this.prefixes.d(i)).a("=\"").a((string) this.namespaceUris.d(i)).a("\"");
				}
				catch (Exception el) {
				}
			}
			for (int i = 0; i < this.dnx.ad(); ++i) {
				ipw200lb attribute = (ipw200lb) this.dnx.d(i);
				try {
					builder.a(attribute.a()).a("=\"").a(attribute.d()).a("\"");
				}
				catch (ipw200p1 ex) {
					this.g(ex);
				}

			}
			this.attributes = (nsoftware.core.j2cs.ipw200g) this.dnx.Clone();
			return builder.c();
		}

		public override void ia(String A_0, String A_1, String A_2, bool A_3) {
			// Text is collected only for the element just opened, so any start tag stops text
			// going to the previous target.
			this.currentText = null;
			// Inside an ignored element, only the nesting is counted, until the matching end tags
			// bring depth back to 0.
			if (this.depth > 0 && this.state != 4) {
				++this.depth;
				return;
			}
			// A_0 is the namespace and A_1 the local name, so the DAV element response is matched
			// as "DAV:response".
			String name = A_0 + A_1;
			switch (this.state) {
				case 0:
					if (name.Equals("DAV:multistatus")) {
						this.state = 1;
					}
					else {
						++this.depth;
					}
					break;
				case 1:
					if (name.Equals("DAV:response")) {
						this.state = 2;
						owner.a1();
						this.responseXml = new ipw200p5();
						this.href = new nsoftware.core.j2cs.ipw200q();
						this.responseXml.c("<").c(A_2).c(this.BuildNamespaceDeclarations()).c(">");
					}
					else {
						++this.depth;
					}
					break;
				case 2:
					if (name.Equals("DAV:propstat")) {
						this.state = 3;
						// The owner's current property count marks where this propstat's
						// properties begin.
						this.firstPropertyIndex = owner.a3();
						this.status = new nsoftware.core.j2cs.ipw200q();
					}
					else {
						if (name.Equals("DAV:href")) {
							this.currentText = this.href;
						}
						++this.depth;
					}
					break;
				case 3:
					if (name.Equals("DAV:prop")) {
						this.state = 4;
					}
					else {
						if (name.Equals("DAV:status")) {
							this.currentText = this.status;
						}
						else if (name.Equals("DAV:responsedescription")) {
							this.currentText = this.responseDescription;
						}
						++this.depth;
					}
					break;
				case 4:
					if (this.depth == 0) {
						// The known properties, and any name found in owner.p, get a fresh text
						// buffer. The buffer is only stored into a field when the element closes.
						if (this.owner.bkv) {
							if (name.Equals("DAV:displayname")) {
								this.currentText = new nsoftware.core.j2cs.ipw200q();
							}
							else if (name.Equals("DAV:getcontentlanguage")) {
								this.currentText = new nsoftware.core.j2cs.ipw200q();
							}
							else if (name.Equals("DAV:getcontentlength")) {
								this.currentText = new nsoftware.core.j2cs.ipw200q();
							}
							else if (name.Equals("DAV:getcontenttype")) {
								this.currentText = new nsoftware.core.j2cs.ipw200q();
							}
							else if (name.Equals("DAV:getlastmodified")) {
								this.currentText = new nsoftware.core.j2cs.ipw200q();
							}
							else if (this.owner.p.b(A_1) >= 0) {
								this.currentText = new nsoftware.core.j2cs.ipw200q();
							}
						}
						else {
							this.propertyXml = new nsoftware.core.j2cs.ipw200q();
							// A_3 marks an empty element, which is written as a self-closing tag.
							this.propertyXml.a("<").a(A_2).a(this.BuildNamespaceDeclarations()).a(A_3 ? "/>" : ">");
						}
					}
					// The counter goes up for every element in state 4, the property element
					// itself included. A nested resourcetype/collection therefore sits at depth 2.
					++this.depth;
					break;
				default:
					break;
			}
		}

		public override void ib(String A_0, String A_1, String A_2, bool A_3) {
			// End tags of ignored elements only unwind the depth counter.
			if (this.depth > 0 && this.state != 4) {
				--this.depth;
				return;
			}
			switch (this.state) {
				case 1:
					this.state = 0;
					break;
				case 2:
					this.state = 1;
					if (!this.owner.bkv) {
						// Hands over the href and the whole response as raw XML before both are
						// cleared.
						this.owner.i(this.href.c(), this.responseXml.f());
					}
					this.href = null;
					this.responseXml = null;
					break;
				case 3:
					this.state = 2;
					if (this.owner.bkv) {
						this.owner.a(this.href.c(), this.displayName.c(), this.contentLanguage.c(), this.contentLength.c(), this.contentType.c(), this.lastModified.c(), this.isCollection);
					}
					else {
						try {
							// For a status such as HTTP/1.1 404 Not Found, the code is 404 and the
							// message is Not Found. With a responsedescription, the message
							// becomes "Not Found: description".
							String code = this.b(this.status.c());
							String message = this.c(this.status.c());
							if (!code.Equals("200") && this.responseDescription.a() > 0) {
								message = message + ": " + this.responseDescription.c();
							}
							if (this.firstPropertyIndex > -1 && this.status.a() > 0) {
								// Every property added since this propstat opened gets the same
								// message.
								for (int i = this.firstPropertyIndex; i < this.owner.a3(); ++i) {
									this.owner.f(i).d(message);
								}
							}
						}
						catch (ipw200p1 p1) {
						}
					}
					this.displayName = new nsoftware.core.j2cs.ipw200q();
					this.contentLanguage = new nsoftware.core.j2cs.ipw200q();
					this.contentLength = new nsoftware.core.j2cs.ipw200q();
					this.contentType = new nsoftware.core.j2cs.ipw200q();
					this.lastModified = new nsoftware.core.j2cs.ipw200q();
					this.isCollection = false;
					// All per-propstat fields are reset here so the next propstat starts empty.
					if (this.owner.p.a() > 0 && this.owner.bkv) {
						this.owner.a1();
					}
					this.firstPropertyIndex = -1;
					this.status = new nsoftware.core.j2cs.ipw200q();
					break;
				case 4:
					// A depth of 0 here means the prop element itself is closing.
					if (this.depth == 0) {
						this.state = 3;
					}
					else {
						--this.depth;
						// The depth just fell back to 0, so a direct property element has closed.
						if (this.depth == 0) {
							String name = A_0 + A_1;
							try {
								if (this.owner.bkv) {
									if (name.Equals("DAV:displayname")) {
										this.displayName = this.currentText;
									}
									else if (name.Equals("DAV:getcontentlanguage")) {
										this.contentLanguage = this.currentText;
									}
									else if (name.Equals("DAV:getcontentlength")) {
										this.contentLength = this.currentText;
									}
									else if (name.Equals("DAV:getcontenttype")) {
										this.contentType = this.currentText;
									}
									else if (name.Equals("DAV:getlastmodified")) {
										this.lastModified = this.currentText;
									}
									else if (this.owner.p.b(A_1) >= 0) {
										int index = this.owner.a3();
										// Grows the owner's list by one, then fills the new last
										// entry.
										this.owner.h(index + 1);
										ipw200gm property = this.owner.f(index);
										property.b(A_1);
										property.c(A_0);
										property.e(this.currentText == null ? "" : this.currentText.c());
									}
								}
								else {
									int index = this.owner.a3();
									this.owner.h(index + 1);
									ipw200gm property = this.owner.f(index);
									String attributeText = "";
									for (int i = 0; i < this.attributes.ad(); ++i) {
										if (i > 0) {
											attributeText = attributeText + " ";
										}
										ipw200lb attribute = (ipw200lb) this.attributes.e(i);
										attributeText = attributeText + attribute.c() + ":" + attribute.a() + "=\"" + attribute.d() + "\"";
									}
									this.attributes.Clear();
									// The prefix is the part of the qualified name before the
									// colon, or empty when there is none. Its URI is found in the
									// owner's declaration list.
									String prefix = (A_2.IndexOf(":") >= 0) ? ipw200pz.a(A_2, 0, A_2.IndexOf(":")) : "";
									property.a(attributeText);
									property.b(A_1);
									property.c(this.LookupNamespace(prefix));
									String xml = this.propertyXml.c();
									// Keeps only the inner content. For example, with
									// "<x:a>v</x:a>", start is 5 and end is 6, which gives "v".
									// With a self-closing "<x:a/>", end is 0, so no value is set.
									int start = xml.IndexOf(">") + 1;
									int end = xml.LastIndexOf("<");
									if (start > 0 && end > start) {
										property.e(ipw200pz.a(xml, start, end));
									}
									this.propertyXml = null;
								}
							}
							catch (ipw200p1 q0) {
							}
						}
						else if (this.depth == 1 && this.owner.bkv && (A_0 + A_1).Equals("DAV:collection")) {
							this.isCollection = true;
						}
					}
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Resolves an entity name into A_1. It handles the five predefined XML names and decimal
		/// character references, so "#65" gives 'A'. Anything else, including a hex form such as
		/// "#x41", is put back as the literal "&amp;name;".
		/// </summary>
		public override void ic(String A_0, nsoftware.core.j2cs.ipw200q A_1) {
			A_1.c(0);
			if (A_0.Equals("lt")) {
				A_1.a("<");
			}
			else if (A_0.Equals("gt")) {
				A_1.a(">");
			}
			else if (A_0.Equals("amp")) {
				A_1.a("&");
			}
			else if (A_0.Equals("apos")) {
				A_1.a("'");
			}
			else if (A_0.Equals("quot")) {
				A_1.a("\"");
			}
			else if (A_0.StartsWith("#")) {
				try {
					char c = (char) Int32.Parse(ipw200pz.a(A_0, 1));
					A_1.a(c);
				}
				catch (Exception el) {
				}
			}
			if (A_1.a() == 0) {
				A_1.a("&" + A_0 + ";");
			}
		}

		/// <summary>
		/// Linear search of the owner's declarations by prefix, returning "" when nothing matches.
		/// </summary>
		private string LookupNamespace(string A_0) {
			for (int i = 0; i < this.owner.az().ad(); ++i) {
				ipw200lg declaration = (ipw200lg) this.owner.az().e(i);
				if (declaration.b().Equals(A_0)) {
					return declaration.a();
				}
			}
			return "";
		}

		/// <summary>
		/// Returns the second tokenizer token as the status code. Any tokenizer failure gives
		/// "200".
		/// </summary>
		protected internal string b(string A_0) {
			nsoftware.core.j2cs.ipw200i tokenizer = new nsoftware.core.j2cs.ipw200i(A_0);
			try {
				tokenizer.c();
				String code = tokenizer.c();
				return code;
			}
			catch (Exception el) {
				return "200";
			}
		}

		protected internal string c(string A_0) {
			nsoftware.core.j2cs.ipw200i tokenizer = new nsoftware.core.j2cs.ipw200i(A_0);
			try {
				tokenizer.c();
				String code = tokenizer.c();
				// Skips the code and one separator character. For "HTTP/1.1 404 Not Found", i = 9
				// + 3 + 1 = 13, leaving "Not Found". When nothing follows, the result is "OK".
				int i = A_0.IndexOf(code) + code.Length + 1;
				if (i < A_0.Length) {
					return ipw200pz.a(A_0, i);
				}
				return "OK";
			}
			catch (Exception el) {
				return "OK";
			}
		}

		/// <summary>
		/// Adds the URI to the owner's global declarations only if that URI is not already there.
		/// The in-scope list adds the prefix, or updates the URI of an existing prefix.
		/// </summary>
		public override void id(string A_0, string A_1) {
			nsoftware.core.j2cs.ipw200g declarations = this.owner.az();
			bool found = false;
			for (int i = 0; i < declarations.ad(); ++i) {
				if (((ipw200lg) declarations.e(i)).a().Equals(A_1)) {
					found = true;
				}
			}
			if (!found) {
				this.owner.az().Add(new ipw200lg(A_1, A_0) as Object);
			}
			int index = this.prefixes.IndexOf((Object) A_0);
			if (index < 0) {
				this.prefixes.b(A_0);
				this.namespaceUris.b(A_1);
			}
			else {
				this.namespaceUris.a((Object) A_1, index);
			}
		}

		/// <summary>
		/// Removes a mapping when its scope ends, so later namespace declarations no longer include
		/// it.
		/// </summary>
		public override void ie(string A_0) {
			int i = this.prefixes.IndexOf((Object) A_0);
			if (i > -1) {
				this.prefixes.c4(i);
				this.namespaceUris.c4(i);
			}
		}

		/// <summary>
		/// Character data is kept only while a text target is set by ia.
		/// </summary>
		public override void @if(string A_0) {
			if (this.currentText != null) {
				this.currentText.a(A_0);
			}
		}

		/// <summary>
		/// Only CDATA sections add their content to the current text.
		/// </summary>
		public override void ig(string A_0, string A_1) {
			if (this.currentText != null && A_0.Equals("CDATA")) {
				this.currentText.a(A_1);
			}
		}
	}
}
