/*
 * Represents one OData entry backed either by a JSON object node or, through the base class, by
 * Atom XML elements, and answers the same accessors for both; each overridden accessor checks
 * isJson and otherwise defers to the base. Property and link lists are built on first use and
 * cached; gm drops both caches and gn drops the property cache. The etag and edit link are filled
 * as a side effect of building links. ToJson and ToAtom sort properties by name and turn
 * slash-separated names back into nesting.
 */
using System;
using System.Text;
using Array = System.Array;
using nsoftware.core.j2cs;
namespace nsoftware.core {
	class ODataEntry : ipw200fg {
		private ipw200g properties;
		private ipw200g links;
		private String editLink;
		private String etag;
		private String xPathPrefix;
		private bool isJson;
		private ipw200h8 jsonNode;
		private int entryIndex;
		private String contextUrl;
		private String jsonUpdated = "";
		private int metadataLevel = MetadataMinimal;
		/// <summary>
		/// index is used only to build the id when metadata is not full, and a non-null
		/// entryEditLink is returned by GetEditLink without a link scan.
		/// </summary>
		internal ODataEntry(ipw200h8 node, int index, String updated, String pathPrefix, int level, String context, String entryEditLink)
		     {
			xPathPrefix = pathPrefix;
			jsonNode = node;
			entryIndex = index;
			jsonUpdated = updated;
			metadataLevel = level;
			contextUrl = context;
			editLink = entryEditLink;
			isJson = true;
		}
		private static int MetadataMinimal = 0;
		private static int MetadataFull = 1;
		private static int MetadataNone = 2;
		private static String TitleKey = "title";
		private static String MetadataMarker = "$metadata#";
		private static String OdataId = "@odata.id";
		private static String OdataType = "@odata.type";
		private static String OdataEtag = "@odata.etag";
		private static String OdataEditLink = "@odata.editLink";
		private static String OdataMediaEtag = "@odata.mediaEtag";
		private static String OdataMediaEditLink = "@odata.mediaEditLink";
		/// <summary>
		/// Plain substring test with full checked first, e.g.
		/// "application/json;odata.metadata=none" gives MetadataNone and a type without the
		/// parameter gives MetadataMinimal.
		/// </summary>
		public static int GetMetadataLevel(String contentType) {
			if (contentType.IndexOf("odata.metadata=full") >= 0)
				return MetadataFull;
			else if (contentType.IndexOf("odata.metadata=none") >= 0)
				return MetadataNone;
			return MetadataMinimal;
		}
		public bool IsJson()
		{
			return isJson;
		}
		public override String gh(String name) {
			if (isJson)
				return GetJsonValue(name);
			return base.gh(name);
		}
		public override String gi() {
			if (isJson) {
				if (metadataLevel == MetadataFull)
					return GetJsonValue(OdataId);
				else
					return BuildIdFromContext();
			}
			return base.gi();
		}
		public override String gj() {
			if (isJson)
				return GetJsonValue(TitleKey);
			return base.gj();
		}
		public override String gk() {
			if (isJson)
				return jsonUpdated;
			return base.gk();
		}
		public override String gl() {
			if (isJson)
				return GetJsonValue(OdataType);
			return base.gl();
		}
		public ipw200g GetLinks() {
			if (isJson)
				return GetJsonLinks();
			return GetAtomLinks();
		}
		public ipw200g GetProperties() {
			if (isJson)
				return GetJsonProperties();
			return GetAtomProperties();
		}
		/// <summary>
		/// Built once and cached; with no JSON node it returns null rather than an empty list.
		/// </summary>
		public ipw200g GetJsonProperties() {
			if (properties == null && jsonNode != null) {
				properties = new ipw200g();
				if (jsonNode != null)
					CollectJsonProperties(jsonNode, "");
			}
			return properties;
		}
		public ipw200g GetJsonLinks() {
			if (links == null) {
				links = new ipw200g();
				if (jsonNode != null) {
					for (ipw200h8 child = jsonNode.g(); child != null; child = child.h()) {
						String key = child.d();
						String value = child.m();
						if (!ipw200pz.c(key) && key[0] == '@') {
							if (key.Equals(OdataEditLink)) {
								editLink = value;
								// All members of the object are searched, so the etag may
								// appear before or after the edit link.
								String editTag = FindSiblingValue(jsonNode.g(), OdataEtag);
								if (!ipw200jb.e(editTag) && ipw200jb.e(etag))
									etag = editTag;
							}
							else if (key.Equals(OdataMediaEditLink)) {
								// Unlike the edit-link case, this search starts at the media edit
								// link member, so a @odata.mediaEtag placed before it is not
								// found.
								String mediaTag = FindSiblingValue(child, OdataMediaEtag);
								if (!ipw200jb.e(mediaTag) && ipw200jb.e(etag))
									etag = mediaTag;
							}
						}
					}
				}
			}
			return links;
		}
		/// <summary>
		/// Checks start itself and then each following sibling via h(); null when no key matches.
		/// </summary>
		private String FindSiblingValue(ipw200h8 start, String key)
		{
			for (ipw200h8 node = start; node != null; node = node.h()) {
				if (node.d().Equals(key))
					return node.m();
			}
			return null;
		}
		/// <summary>
		/// Replaces the $metadata# marker with the next segment plus the index in parentheses,
		/// keeping text from the next slash on. Example: "svc/$metadata#Products" with entryIndex 3
		/// gives "svc/Products(3)", and "svc/$metadata#Products/$entity" gives
		/// "svc/Products(3)/$entity". An empty context or no marker yields "".
		/// </summary>
		private String BuildIdFromContext()
		{
			if (ipw200pz.c(contextUrl))
				return "";
			int markerPos = contextUrl.IndexOf(MetadataMarker);
			if (markerPos >= 0) {
				int slashPos = contextUrl.IndexOf('/', markerPos);
				if (slashPos < 0)
					slashPos = contextUrl.Length;
				StringBuilder id = new StringBuilder();
				id.Append(ipw200pz.a(contextUrl
				       , 0, markerPos));
				id.Append(ipw200pz.a(contextUrl
				       , markerPos + MetadataMarker.Length, slashPos));
				id.Append('(');
				id.Append(entryIndex);
				id.Append(')');
				id.Append(ipw200pz.a(contextUrl
				       , slashPos));
				return id.ToString();
			}
			return "";
		}
		/// <summary>
		/// A missing member gives "" rather than null.
		/// </summary>
		private String GetJsonValue(String key)
		{
			ipw200h8 node = jsonNode.d(key);
			if (node == null)
				return "";
			return node.m();
		}
		private void CollectJsonProperties(ipw200h8 node, String path)
		{
			if (node == null)
				return;
			int arrayIndex = 0;
			String prefix = path;
			if (!ipw200jb.e(prefix)) {
				if (node.c() == 1)
					prefix = prefix + "/[" + (arrayIndex =
					       arrayIndex + 1) + "]";
				else if (!path.EndsWith("/"))
					prefix += "/";
			}
			ipw200h8 child = node.g();
			String annotatedName = null;
			String annotatedType = null;
			String typeName = null;
			while (child != null) {
				if (child.j() > 0)
					CollectJsonProperties(child, prefix + child.d());
				else {
					String key = child.d();
					// Annotations on the object itself are not properties.
					if (!ipw200pz.c(key) && key[0] == '@') {
						child = child.h();
						continue;
					}
					int atPos = key.IndexOf(
					    '@');
					if (atPos > 0) {
						annotatedName = ipw200pz.a(key, 0, atPos);
						if (ipw200pz.a(key, atPos).Equals("@odata.type"))
							annotatedType = child.m();
						child = child.h();
						continue;
					}
					if (annotatedName != null && key.Equals(annotatedName)) {
						typeName = annotatedType;
						if (typeName != null && typeName.StartsWith("#")) typeName = ipw200pz.a(typeName, 1);
						annotatedName =
						    null;
						annotatedType = null;
					}
					else {
						switch (
						    child.c()) {
						case 3: {
								typeName = "Int32";
								break;
							}

						case 4: {
								typeName = "Boolean";
								break;
							}

						default: {
								typeName = null;
								break;
							}

						}
					}
					String value = child.m();
					ODataProperty property = new ODataProperty();
					property.SetName(prefix + key);
					property.SetValue(value);
					// SetIsNull runs after SetValue, so only the text null marks the property
					// null, and its stored value then becomes "".
					property.SetIsNull(ipw200jb.e(value, "null"));
					property.SetTypeName(typeName);
					property.SetXPath(xPathPrefix
					     + prefix + key);
					property.SetAttributes(null);
					properties.Add(property);
				}
				if (arrayIndex > 0)
					prefix = path + "/[" + (arrayIndex = arrayIndex + 1)
					     + "]";
				child = child.h();
			}
		}
		internal ODataEntry()
		{
		}
		internal ODataEntry(ipw200lf entryElement, ipw200lf feedElement
		    , int version, String baseUrl, String pathPrefix) : base(entryElement
		     , feedElement, version, baseUrl)
		{
			xPathPrefix = pathPrefix;
		}
		/// <summary>
		/// A null etag means no scan has run; setting "" first lets the scan, which fills only an
		/// empty etag, store the first one found, and later calls skip the scan even if none was
		/// found.
		/// </summary>
		public String GetETag() {
			if (etag == null) {
				etag = "";
				this.GetLinks();
			}
			return etag;
		}
		public void SetETag(String value) {
			etag = value;
		}
		public String GetEditLink() {
			if (editLink == null) {
				editLink = "";
				this.GetLinks();
			}
			return editLink;
		}
		public override void gm(String value) {
			base.gm(value);
			properties = null;
			links = null;
		}
		/// <summary>
		/// Part 0 joins n() and m() as "N &lt;M&gt;", leaving out either part when empty; 1 gives
		/// n(), 2 gives m(), other parts "".
		/// </summary>
		public String GetAuthor(int part) {
			if (part == 0) {
				String author = "";
				String name = n();
				String email = m();
				if (!ipw200jb.e(name))
					author += name;
				if (!ipw200jb.e(email)) {
					author += " <";
					author += email;
					author += ">";
				}
				return author;
			}
			else if (part == 1)
				return n();
			else if (part == 2)
				return m();
			return "";
		}
		/// <summary>
		/// For part 0, text before the first " &lt;" goes to f and text between it and the first
		/// "&gt;" goes to e, so "N &lt;M&gt;" gives f("N") and e("M"); text lacking either marker
		/// goes wholly to f and e is cleared.
		/// </summary>
		public void SetAuthor(int part, String value) {
			if (part == 0) {
				int openPos = value.IndexOf(" <");
				int closePos = value.IndexOf(">");
				if (openPos == -1 || closePos == -1) {
					f(value);
					e("");
					return;
				}
				f(ipw200pz.a(value, 0, openPos));
				e(ipw200pz.a(value, openPos + 2, closePos));
			}
			else if (part == 1)
				f(value);
			else if (part == 2)
				e(value);
		}
		/// <summary>
		/// Scans the link children of bhr: only rel values with the schemas prefix tested below
		/// become ODataLink entries, rel "edit" sets editLink, and "edit" or "edit-media" may fill
		/// an empty etag.
		/// </summary>
		public ipw200g GetAtomLinks() {
			if (links == null) {
				links = new ipw200g();
				if (bhr != null) {
					for (ipw200lf child = bhr.g(); child != null; child = child.h()) {
						if (ipw200jb.e("link", child.d())) {
							String rel = GetAttributeValue(child, "rel");
							String href = GetAttributeValue(child, "href");
							if (rel != null) {
								if (rel.StartsWith("http://schemas.microsoft.com"))
									links.Add(
									    new ODataLink(GetAttributeValue(child, "title"), href, rel));
								else if (rel.Equals(
									     "edit")) {
									editLink = href;
									if (!ipw200jb.e(
										GetAttributeValue(child, "etag")) && ipw200jb.e(etag)) etag = GetAttributeValue(child, "etag");
								}
								else if (rel.Equals(
									     "edit-media")) {
									if (!ipw200jb.e(
										GetAttributeValue(child, "etag")) && ipw200jb.e(etag)) etag = GetAttributeValue(child, "etag");
								}
							}
						}
					}
				}
			}
			return links;
		}
		/// <summary>
		/// Each property becomes an entry whose kind comes from its type name, and the writer
		/// rebuilds nesting from the slash-separated names.
		/// </summary>
		public Byte[] ToJson() {
			ODataJsonWriter writer = new ODataJsonWriter();
			GetJsonProperties();
			ipw200g values = new ipw200g();
			for (int index = 0; index < properties.ad(); index++) {
				ODataProperty property = (ODataProperty) (properties.e(index));
				JsonValueEntry entry = new JsonValueEntry(property.GetName(), property.GetValue(), property.GetValueKind());
				values.Add(entry);
			}
			return writer.Write(values);
		}
		/// <summary>
		/// Writes root, namespace declarations, id, title, summary, author, optional links, a
		/// category for the type, and a content element whose properties element nests one data
		/// element per name segment.
		/// </summary>
		public Byte[] ToAtom(ipw200g namespaces, bool includeLinks, int version)
		{
			ipw200ll writer = new ipw200ll(null, new Object());
			writer.g(" ");
			String metadataNs = this.GetMetadataNamespace(version);
			String dataNs = GetDataNamespace(version);
			if (namespaces == null)
				namespaces = new ipw200g();
			// A null or empty list gets the Atom default namespace plus the d and m prefixes; a
			// caller's empty list receives these entries in place.
			if (namespaces.ad() <= 0) {
				namespaces.Add(new ipw200lg(
				    "http://www.w3.org/2005/Atom", ""));
				namespaces.Add(new ipw200lg(dataNs, "d"));
				namespaces
				.Add(new ipw200lg(metadataNs, "m"));
			}
			String atomPrefix = "";
			String dataPrefix = "";
			String metadataPrefix = "";
			writer.a("1.0", true, true);
			// An empty bhr.b() is set to the Atom namespace before the root element is opened from
			// bhr.
			if (ipw200jb.e(bhr.b()))
				bhr.c("http://www.w3.org/2005/Atom");
			writer.b(bhr.a(), bhr.b());
			String text;
			// Prefixes bound to the Atom, data and metadata namespaces are kept for the element
			// names below; an empty prefix leaves names unqualified.
			for (int nsIndex = 0; nsIndex < namespaces.ad(); nsIndex++) {
				ipw200lg ns = (ipw200lg) (namespaces.e(nsIndex));
				String attrName = "xmlns";
				if (!ipw200jb.e(ns.b()))
					attrName = attrName + ":" + ns.b();
				writer.b(attrName, "", ns.a());
				if (ipw200jb.e(ns.a(), "http://www.w3.org/2005/Atom"))
					atomPrefix = ns.b();
				else if (ipw200jb.e(ns.a(), dataNs))
					dataPrefix = ns.b();
				else if (ipw200jb.e(ns.a(), metadataNs))
					metadataPrefix = ns.b();
			}
			if (!ipw200jb.e(atomPrefix))
				atomPrefix += ":";
			if (!ipw200jb.e(dataPrefix))
				dataPrefix += ":";
			if (!ipw200jb.e(metadataPrefix))
				metadataPrefix += ":";
			// The id is written only when non-empty, but title and author are always written.
			text = gi();
			if (!ipw200jb.e(text))
				writer.a(atomPrefix + "id", "http://www.w3.org/2005/Atom", text);
			writer.b(atomPrefix + "title", "http://www.w3.org/2005/Atom");
			writer.b("type", "http://www.w3.org/2005/Atom", "text");
			writer.i(gj());
			writer.j();
			text = ak();
			if (!ipw200jb.e(text)) {
				writer.b(atomPrefix + "summary", "http://www.w3.org/2005/Atom");
				writer.b("type", "http://www.w3.org/2005/Atom", "text");
				writer.i(text);
				writer.j();
			}
			text = m();
			writer.b(atomPrefix + "author", "http://www.w3.org/2005/Atom");
			writer.a(atomPrefix + "name", "http://www.w3.org/2005/Atom", n());
			if (!ipw200jb.e(text))
				writer.a(atomPrefix + "email", "http://www.w3.org/2005/Atom", text);
			writer.j();
			if (includeLinks) {
				this.GetLinks();
				for (int linkIndex = 0; linkIndex < links.ad(); linkIndex++) {
					ODataLink link = (ODataLink) (links.e(linkIndex));
					writer.b(atomPrefix + "link", "http://www.w3.org/2005/Atom");
					writer.b("rel", "http://www.w3.org/2005/Atom", link.GetRel());
					writer.b("title", "http://www.w3.org/2005/Atom", link.GetTitle());
					writer.b("href", "http://www.w3.org/2005/Atom", link.GetHref());
					writer.b("type", "http://www.w3.org/2005/Atom", "application/atom+xml;type=entry");
					writer.j();
				}
			}
			text = gl();
			if (!ipw200jb.e(text) && text[0] == '#')
				text = ipw200pz.a(text, 1);
			if (!ipw200jb.e(text)) {
				writer.b(atomPrefix + "category", "http://www.w3.org/2005/Atom");
				writer.b("term", "http://www.w3.org/2005/Atom", text);
				writer.b("scheme", "http://www.w3.org/2005/Atom", GetSchemeNamespace(version));
				writer.j();
			}
			writer.b(atomPrefix + "content", "http://www.w3.org/2005/Atom");
			writer.b("type", "http://www.w3.org/2005/Atom", "application/xml");
			writer.b(metadataPrefix + "properties", metadataNs);
			this.GetProperties();
			// Sorting puts names that share leading segments together, so OpenPropertyPath reopens
			// only the differing ones; each leaf stays open until the next path is opened.
			if (properties.ad() > 0) {
				SortProperties(properties);
				ipw200g openElements = new ipw200g();
				for (int propIndex = 0; propIndex < properties.ad(); propIndex++) {
					ODataProperty property = (ODataProperty) (properties.e(propIndex));
					OpenPropertyPath(writer, dataPrefix
					   , property.GetName(), openElements, version);
					if (!ipw200jb.e(property.GetTypeName()))
						writer.b(metadataPrefix + "type", metadataNs, property.GetTypeName());
					if (property.IsNull())
						writer.b(metadataPrefix + "null", metadataNs, "true");
					else
						writer.i(property.GetValue());
				}
				while (openElements.ad() > 0) {
					writer.j();
					openElements.c4(openElements.ad() - 1);
				}
			}
			// These close properties, content and the root, in that order.
			writer.j();
			writer.j();
			writer.j();
			return writer.g();
		}
		/// <summary>
		/// openElements lists the open data elements from the outermost; shared leading segments
		/// stay open, deeper ones close, and the rest of name opens. Example: open [Address, City]
		/// and name Address/Zip close City and open Zip. An empty name throws error 906.
		/// </summary>
		private void OpenPropertyPath(ipw200ll writer, String prefix, String name, ipw200g
		     openElements, int version)
		{
			if (ipw200jb.e(name))
				throw new ipw200p1(906, "Name cannot be empty.");
			String[] parts = ipw200pz.d(name, "/");
			int depth = 0;
			{
				depth = 0;
				for (; depth < openElements.ad(); depth++) {
					if (depth >= parts.Length || !ipw200jb.e(parts[depth], (String) openElements.e(depth)))
						break;
				}
				for (; openElements.ad() > depth; openElements.c4(openElements.ad() - 1))
					writer.j();
				for (; depth < parts.Length; openElements.Add(parts[depth]), depth++) {
					writer.b(prefix + parts[depth], GetDataNamespace(version));
				}
			}
		}
		/// <summary>
		/// Bubble sort with the culture-sensitive String.CompareTo; each pass carries the smallest
		/// remaining name forward, a pass without swaps ends it, and equal names keep their order.
		/// </summary>
		private void SortProperties(ipw200g list)
		{
			if (list == null || list.ad() <= 1)
				return;
			int last = list.ad() - 1;
			bool swapped = false;
			{
				for (int pass = 0; pass < last; pass++) {
					swapped = false;
					for (int index
					         = last; index > pass; index--) {
						String current = ((ODataProperty) (
						     list.e(index))).GetName();
						String previous = ((ODataProperty) (
						     list.e(index - 1))).GetName();
						if (current
						    .CompareTo(previous) < 0) {
							Object item = list.e(index);
							list.c4(index);
							list.c5(item, index - 1);
							swapped = true;
						}
					}
					if (!swapped)
						return;
				}
			}
		}
		/// <summary>
		/// Each segment is found with f() or created under the current node, so "A/B" creates A
		/// then B when missing; the last node takes the value and bht is set. The property cache is
		/// dropped either way; links stay cached.
		/// </summary>
		public override void gn(String path, String value)
		{
			if (isJson) {
				String[] segments = ipw200pz.d(path, "/");
				ipw200h8 node = jsonNode;
				for (int index = 0; index < segments.Length; index++) {
					String segment = segments[index];
					if (node.f(segment) != null)
						node = node.f(segment);
					else {
						ipw200h8 created = new ipw200h8();
						created.c(segment);
						node.b(created);
						node = node.f
						     (segment);
					}
				}
				node.g(value);
				bht = true;
			}
			else
				base.gn(path, value);
			properties = null;
		}
		/// <summary>
		/// Uses the first content child when s() is 3 (XPath base /content/properties/) or the
		/// first properties child (/properties/); without bhr it returns null.
		/// </summary>
		public ipw200g GetAtomProperties() {
			if (properties == null && bhr != null) {
				properties = new ipw200g();
				if (bhr != null) {
					for (ipw200lf child = bhr.g(); child != null; child = child.h()) {
						if (ipw200jb.e("content", child.d()) && s()
						     == 3) {
							CollectAtomProperties(child.i("properties"), "", "/content/properties/");
							break;
						}
						else if (ipw200jb.e(
						             "properties", child.d())) {
							CollectAtomProperties(child, "", "/properties/");
							break;
						}
					}
				}
			}
			return properties;
		}
		/// <summary>
		/// Elements with children recurse and add their name to path; each leaf becomes a property
		/// named like Address/City with its type attribute, text, attribute text and XPath.
		/// </summary>
		private void CollectAtomProperties(ipw200lf element, String path, String xPathBase)
		{
			if (element == null)
				return;
			if (!ipw200jb.e(path) && !path.EndsWith("/"))
				path += "/";
			for (ipw200lf child = element.g(); child != null; child = child.h()) {
				if (child.k() > 0)
					CollectAtomProperties(child, path + child.d(), xPathBase);
				else {
					ODataProperty property = new ODataProperty();
					property.SetName(path + child.d());
					property.SetTypeName(GetAttributeValue(child, "type"));
					property.SetIsNull(ipw200jb.e(GetAttributeValue(child, "null"), "true"));
					property.SetValue(child.n());
					property.SetAttributes(GetAttributesText(child));
					property.SetXPath(xPathPrefix
					     + xPathBase + path + child.d());
					properties.Add(property);
				}
			}
		}
		private String GetAttributeValue(ipw200lf element, String attributeName)
		{
			ipw200lb attribute = a(element.drl
			    , attributeName);
			if (attribute == null)
				return "";
			return attribute.d();
		}
		/// <summary>
		/// Joins every attribute as name="value" with single spaces, e.g. type="Edm.Int32"
		/// null="true"; values are not escaped.
		/// </summary>
		private String GetAttributesText(ipw200lf element)
		{
			String text = "";
			for (int index = 0; index < element.drl.ad(); index++) {
				ipw200lb attribute = (ipw200lb) (
				    element.drl.d(index));
				text = text + attribute.a() + "=\"" +
				     attribute.d() + "\" ";
			}
			return text.Trim();
		}
		/// <summary>
		/// Version 2 selects the OASIS namespaces and any other value the older data services ones;
		/// the metadata and scheme methods below follow the same rule.
		/// </summary>
		private String GetDataNamespace(int version) {
			if (version == 2)
				return "http://docs.oasis-open.org/odata/ns/data";
			return "http://schemas.microsoft.com/ado/2007/08/dataservices";
		}
		private String GetMetadataNamespace(int version) {
			if (version == 2)
				return "http://docs.oasis-open.org/odata/ns/metadata";
			return "http://schemas.microsoft.com/ado/2007/08/dataservices/metadata";
		}
		private String GetSchemeNamespace(int version) {
			if (version == 2)
				return "http://docs.oasis-open.org/odata/ns/scheme";
			return "http://schemas.microsoft.com/ado/2007/08/dataservices/scheme";
		}
	}
}
