/*
 * Runs OData requests through the HTTP base class and keeps the parsed results for indexed access.
 * Request methods build a URI from serviceRootUri, resourcePath and query text, add Accept and
 * version headers, and call sendRequest. sendRequest sends the request, turns the body into text
 * and passes it to parseJson or parseXml. Those parsers refill the shared lists: entries from a
 * feed or a single entry, and entitySets, entityTypes and complexTypes from a metadata document.
 * Index fields select one item in each list, and accessors read through currentEntry and
 * currentEntityType, which fall back to emptyEntry or null when an index is out of range. Response
 * headers can change odataVersion, and later requests use it to choose body and Accept formats.
 */
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{

    /// <summary>odata class that manages HTTP request over connection.</summary>
    internal class ipw200jb :ipw200hb
    {

        /// <summary>
        /// Three bytes checked at the start of each response body; when the body begins with them,
        /// they are skipped before the bytes are turned into text.
        /// </summary>
        static byte[] forbiddenChars = {(byte)239, (byte) 187, (byte) 191};

        /// <summary>
        /// Set only when the constructor's sender implements IOdataEvents; every Fire method below
        /// checks it for null, so without it events go nowhere.
        /// </summary>
        private IOdataEvents fEventHandler;
        /// <summary>
        /// Base of every request URI; av, aw, ay, g and az join resourcePath and queryParams onto
        /// it, and ax and ay refuse to run while it is empty.
        /// </summary>
        private string serviceRootUri = "";
        /// <summary>
        /// Path joined to serviceRootUri for entry requests; selectEntry overwrites it with the
        /// path the chosen entry gives, so parsing or selecting entries changes where later updates
        /// and deletes go.
        /// </summary>
        private string resourcePath = "";
        private string queryParams = "";
        /// <summary>
        /// System query option values read only by ay; each non-empty one is appended in the fixed
        /// order filter, orderby, select, skip, top, skiptoken.
        /// </summary>
        private string filter = "";
        private string orderBy = "";
        private string select = "";
        private string skip = "";
        private string top = "";
        /// <summary>
        /// Filled from the next link of a feed response, so the next ay call sends it as $skiptoken
        /// until the caller clears or replaces it.
        /// </summary>
        private string skipToken = "";

        /// <summary>
        /// Zero-based selections into entitySets, the selected type's properties, the chosen
        /// complex type's properties and the navigation properties; init and parseSchema reset all
        /// of them to zero.
        /// </summary>
        private int entityIndex = 0;
        private int propertyIndex = 0;
        private int complexTypePropertyIndex = 0;

        private int navigationPropertyIndex = 0;
        /// <summary>
        /// Index into complexTypes for the selected property's type, or -1 when findIndex finds no
        /// complex type with that name.
        /// </summary>
        private int complexTypeIndex = 0;

        /// <summary>
        /// Replaced by the feed element when an XML feed is parsed; init gives a fresh instance.
        /// </summary>
        private ipw200ff feedData = new ipw200ff();
        /// <summary>
        /// Zero-based position in entries; currentEntry returns emptyEntry whenever it is out of
        /// range, including when entries is empty.
        /// </summary>
        private int entryIndex = 0;
        private ipw200g entries = new ipw200g();
        /// <summary>
        /// Format code from 0 to 2, checked in setNameAndEmailFormat and passed to the entry for
        /// the values read by n and written by h.
        /// </summary>
        private int nameAndEmailFormat = 0;

        /// <summary>
        /// Both parsers live as long as this object and are reset before each parse; g(xpath,
        /// value), z and the entry XML builders also read xmlDataParser's state from the last
        /// parse.
        /// </summary>
        private ipw200lh xmlDataParser;
        private ipw200h9 jsonDataParser;
        private ipw200g entitySets = new ipw200g();
        private ipw200g entityTypes = new ipw200g();
        private ipw200g complexTypes = new ipw200g();
        /// <summary>
        /// Set from the count element of an XML feed, or 0 when that text does not parse.
        /// </summary>
        private int feedCount = 0;
        /// <summary>
        /// Returned by currentEntry when no entry is selected, so reads and writes on an empty list
        /// land in this object; init and g(-1) replace it.
        /// </summary>
        private ipw200jg emptyEntry = new ipw200jg();
        /// <summary>
        /// Header text set through the c0 override and kept apart from the base class headers;
        /// sendRequest joins it to the base header text for one request only.
        /// </summary>
        private String extraHeaders = "";
        /// <summary>
        /// maxVersion holds the value last passed to h, while odataVersion starts equal to it and
        /// is also changed by updateVersion from response headers. Codes: 0 for 1.0 or 2.0, 1 for
        /// 3.0, 2 for 4.0, 3 for auto.
        /// </summary>
        private int maxVersion = 3;
        private int odataVersion = 3;
        /// <summary>
        /// 0 selects JSON and 1 selects Atom/XML in setAccept and useJson; the RequestFormat item
        /// in d4 sets it without a range check.
        /// </summary>
        private int requestFormat = 0;
        /// <summary>
        /// When true, appendPath passes resourcePath through g with false before joining it to the
        /// root.
        /// </summary>
        private bool encodeResourcePath = true;
        /// <summary>odata class Constructor</summary>
        public ipw200jb(Object sender, Object context) :base(sender, context)
        {
            // The sender also serves as the event target when it implements IOdataEvents. Both
            // parsers are created before init runs, because init resets them.
            if (sender is IOdataEvents)
                fEventHandler = (IOdataEvents)sender;
            xmlDataParser = new ipw200lh(null, context);
            jsonDataParser = new ipw200h9(null, context);
            init();
        }



        public override void hy(bool disposing)
        {

            // Both parsers are disposed before the base cleanup runs.
            if (xmlDataParser != null) xmlDataParser.Dispose();
            if (jsonDataParser != null) jsonDataParser.Dispose();
            base.hy(disposing);
        }

        public override void c0(String headers)
        {
            // The header text goes to extraHeaders rather than the base headers, after passing
            // through ipw200h0.a; sendRequest adds it to the base headers only while a request is
            // sent.
            extraHeaders = ipw200h0.a(headers);
        }

        public override String c1()
        {
            return extraHeaders;
        }

        // EncodeResourcePath getter
        public bool j()
        {
            return encodeResourcePath;
        }

        // EncodeResourcePath setter
        public void a(bool value)
        {
            encodeResourcePath = value;
        }

        // Skip token setter
        public void f(String value)
        {
            skipToken = value;
        }

        // Skip token getter
        public String k()
        {
            return skipToken;
        }

        public ipw200ff l()
        {
            return feedData;
        }

        public void a(ipw200ff value)
        {
            feedData = value;
        }

        /// <summary>
        /// This accessor and the ones like it below go through currentEntry, so with no entry
        /// selected they read from or write to emptyEntry instead of failing.
        /// </summary>
        public String m()
        {
            return currentEntry().gi();
        }

        public void g(String value)
        {
            currentEntry().q(value);
        }

        public String n()
        {
            return currentEntry().d(nameAndEmailFormat);
        }

        public void h(String value)
        {
            currentEntry().a(nameAndEmailFormat, value);
        }

        // Entry count getter
        public int o()
        {
            return entries.ad();
        }

        // Entry ETag getter
        public String p()
        {
            return currentEntry().g();
        }

        // Entry ETag setter
        public void i(String value)
        {
            currentEntry().c(value);
        }

        // Entry index getter
        public int q()
        {
            return entryIndex;
        }

        // Entry index setter
        public void g(int value)
        {
            // -1 is the only negative value accepted: it empties entries, resets entryIndex to 0
            // and creates a new emptyEntry, without changing resourcePath. Any other value must be
            // below the entry count, or error 432 is raised.
            if (value == -1)
            {
                entryIndex = 0;
                entries.Clear();
                emptyEntry = new ipw200jg();
                return;
            }
            else if (value < 0 || value >= o())
                throw new ipw200p1(432, "Invalid index (out of bounds).");
            selectEntry(value);
        }

        /// <summary>
        /// 设置indxe
        /// </summary>
        private void selectEntry(int index)
        {
            // Changing the entry also changes the request target: resourcePath takes the path from
            // the chosen entry, so a later update or delete goes to that entry.
            entryIndex = index;
            resourcePath = currentEntry().h();
        }

        private ipw200jg currentEntry()
        {
            // An index outside 0 to count-1 yields emptyEntry; for example, entryIndex 0 with no
            // entries.
            if (entryIndex < 0 || entryIndex >= o())
            {
                return emptyEntry;
            }
            return (ipw200jg)entries.e(entryIndex);
        }

        public ipw200g r()
        {
            return currentEntry().c();
        }

        public ipw200g s()
        {
            return currentEntry().d();
        }

        public String t()
        {
            return currentEntry().ak();
        }

        public void j(String value)
        {
            currentEntry().ac(value);
        }

        public String u()
        {
            return currentEntry().gj();
        }

        public void k(String value)
        {
            currentEntry().ad(value);
        }

        public String v()
        {
            return currentEntry().gl();
        }

        public void l(String value)
        {
            currentEntry().j(value);
        }

        public String w()
        {
            return currentEntry().an();
        }

        public String x()
        {
            return currentEntry().gk();
        }

        public void m(String value)
        {
            currentEntry().gm(value);
        }
        // Query parameters

        public String y()
        {
            return queryParams;
        }

        // Query parameters setter
        public void n(String value)
        {
            queryParams = value;
        }

        // Filter property

        // Filter property getter
        public String z()
        {
            return filter;
        }

        // Filter property setter
        public void o(String value)
        {
            filter = value;
        }

        // OrderBy property

        // OrderBy property getter
        public String aa()
        {
            return orderBy;
        }

        // OrderBy property setter
        public void p(String value)
        {
            orderBy = value;
        }

        // Select property

        // Select property getter
        public String ab()
        {
            return select;
        }

        // Select property setter
        public void q(String value)
        {
            select = value;
        }

        // Skip property

        // Skip property getter
        public String ac()
        {
            return skip;
        }

        // Skip property setter
        public void r(String value)
        {
            skip = value;
        }

        // Top property

        // Top property getter
        public String ad()
        {
            return top;
        }

        // Top property setter
        public void s(String value)
        {
            top = value;
        }

        // Resource path property

        // Resource path property getter
        public String ae()
        {
            return resourcePath;
        }

        // Resource path property setter
        public void t(String value)
        {
            resourcePath = value;
        }

        // OData version property

        public int af()
        {
            return maxVersion;
        }

        // OData version property setter
        public void h(int value)
        {
            maxVersion = value;
            odataVersion = value;
        }

        // Navigation property

        // Navigation property getter
        public ipw200jm ag()
        {
            // Returns null instead of throwing when no entity type is selected, because ah then
            // reports 0.
            if (navigationPropertyIndex < 0 || navigationPropertyIndex >= ah())
            {
                return null;
            }
            return (ipw200jm)currentEntityType().b().e(navigationPropertyIndex);
        }

        // Navigation property count getter
        public int ah()
        {
            ipw200jd entityType = currentEntityType();
            if (entityType == null)
            {
                return 0;
            }
            return entityType.b().ad();
        }

        // Navigation property index getter
        public int ai()
        {
            return navigationPropertyIndex;
        }

        // Navigation property index setter
        public void i(int value)
        {
            if (value < 0 || value >= ah())
                throw new ipw200p1(432, "Invalid index (out of bounds).");
            selectNavigationProperty(value);

        }
        /// <summary>
        /// 设置index
        /// </summary>
        private void selectNavigationProperty(int index)
        {
            navigationPropertyIndex = index;
        }

        // Entity property

        // Entity property getter
        public ipw200jo aj()
        {
            // Null when no entity sets have been parsed or the index is out of range.
            if (entityIndex < 0 || entityIndex >= ak())
            {
                return null;
            }
            return (ipw200jo)entitySets.e(entityIndex);
        }

        private ipw200jd currentEntityType()
        {
            // Looks up the type by the name from entitySet.a(), compared without case against each
            // type's prefix, a dot and its name. A set whose type is missing raises 903 instead of
            // returning null, so every accessor built on this method can throw.
            ipw200jo entitySet = aj();
            if (entitySet == null)
            {
                return null;
            }
            int index = findIndex(entityTypes, entitySet.a(), true);
            if (index < 0)
            {
                throw new ipw200p1(903, "Cannot find entity type: " + entitySet.a() + ".");
            }
            return (ipw200jd)entityTypes.e(index);
        }

        // EntityCount property getter
        public int ak()
        {
            return entitySets.ad();
        }

        //EntityIndex property

        // EntityIndex property getter
        public int al()
        {
            return entityIndex;
        }

        // EntityIndex property setter
        public void j(int value)
        {
            if (value < 0 || value >= ak())
                throw new ipw200p1(432, "Invalid index (out of bounds).");
            selectEntity(value);
        }

        private void selectEntity(int index)
        {
            // Property selection is reset first, then FireProperty is raised once for each
            // property of the new type, and then the navigation selection is reset.
            entityIndex = index;
            selectProperty(0);
            ipw200jd entityType = currentEntityType();
            if (entityType != null)
            {
                for (int i = 0; i < entityType.c().ad(); i++)
                {
                    ipw200jp property = (ipw200jp)currentEntityType().c().e(i);
                    b(property.w(), property.c(), property.b());
                }
            }
            selectNavigationProperty(0);
        }

        public String[] am()
        {
            // Null when no entity set is selected; otherwise the array returned by entityType.a().
            ipw200jd entityType = currentEntityType();
            if (entityType == null)
            {
                return null;
            }
            return entityType.a();
        }

        // EntityProperty property

        // EntityProperty property getter
        public ipw200jp an()
        {
            // Null when the type has no properties or the index is out of range.
            if (propertyIndex < 0 || propertyIndex >= ao())
            {
                return null;
            }
            return (ipw200jp)currentEntityType().c().e(propertyIndex);
        }

        // EntityPropertyCount property getter
        public int ao()
        {
            ipw200jd entityType = currentEntityType();
            if (entityType == null)
            {
                return 0;
            }
            return entityType.c().ad();
        }

        // EntityPropertyIndex property getter
        public int ap()
        {
            return propertyIndex;
        }

        //EntityPropertyIndex property setter
        public void k(int value)
        {
            if (value < 0 || value >= ao())
                throw new ipw200p1(432, "Invalid index (out of bounds).");
            selectProperty(value);
        }

        private void selectProperty(int index)
        {
            // An out-of-range index resets propertyIndex to 0 and leaves complexTypeIndex and
            // complexTypePropertyIndex unchanged.
            if (index < 0 || index >= ao())
            {
                propertyIndex = 0;
                return;
            }
            propertyIndex = index;
            // The property's type name is matched by qualified name against complexTypes; a
            // primitive type gives -1, so aq returns null and @as returns 0.
            complexTypeIndex = findIndex(complexTypes, an().c(), true);
            selectComplexTypeProperty(0);
        }

        // EntityPropertyType property

        // EntityPropertyType property getter
        public ipw200jc aq()
        {
            if (complexTypeIndex < 0 || complexTypeIndex >= complexTypes.ad())
            {
                return null;
            }
            return (ipw200jc)complexTypes.e(complexTypeIndex);
        }

        // EntityPropertyComplexType property

        // EntityPropertyComplexType property getter
        public ipw200jp ar()
        {
            // Null both when the property has no complex type and when the sub-index is out of
            // range.
            ipw200jc complexType = aq();
            if (complexType == null)
            {
                return null;
            }
            if (complexTypePropertyIndex < 0 || complexTypePropertyIndex >= complexType.c().ad())
            {
                return null;
            }
            return (ipw200jp)complexType.c().e(complexTypePropertyIndex);
        }

        //EntityPropertyComplexTypeCount property

        public int @as()
        {
            ipw200jc complexType = aq();
            if (complexType == null)
            {
                return 0;
            }
            return complexType.c().ad();
        }

        // EntityPropertyComplexTypeIndex property

        // EntityPropertyComplexTypeIndex property getter
        public int at()
        {
            return complexTypePropertyIndex;
        }

        // EntityPropertyComplexTypeIndex property setter
        public void l(int value)
        {
            // The bounds come from @as, so with no complex type selected every value throws 432.
            if (value < 0 || value >= @as())
                throw new ipw200p1(432, "Invalid index (out of bounds).");
            selectComplexTypeProperty(value);    
        }

        private void selectComplexTypeProperty(int index)
        {
            // Not range-checked; selectProperty and y call it with 0 even when the complex type
            // has no properties, and ar then returns null.
            complexTypePropertyIndex = index;
        }

        // ServiceRootURI property

        // ServiceRootURI property getter
        public String au()
        {
            return serviceRootUri;
        }

        // ServiceRootURI property setter
        public void u(String value)
        {
           serviceRootUri = value;
        }

        private int getNameAndEmailFormat()
        {
            return nameAndEmailFormat;
        }

        private void setNameAndEmailFormat(int format)
        {
            // Any value outside 0 to 2 is rejected with 905, and the stored format is left
            // unchanged.
            if (format < 0 || format > 2)
                throw new ipw200p1(905, "NameAndEmailFormat must be between 0 and 2.");
            nameAndEmailFormat = format;
        }
        /// <summary>
        /// Initialize all properties
        /// </summary>
        private void init()
        {
            // Clears schema lists, selections, entries and both parsers, and restores
            // encodeResourcePath to true. Runs at construction and again from dl.
            entitySets.Clear();
            entityTypes.Clear();
            complexTypes.Clear();
            entityIndex = 0;
            propertyIndex = 0;
            complexTypePropertyIndex = 0;
            navigationPropertyIndex = 0;
            complexTypeIndex = 0;
            extraHeaders = "";
            feedData = new ipw200ff();
            emptyEntry = new ipw200jg();
            entryIndex = 0;
            entries.Clear();
            xmlDataParser.ab();
            jsonDataParser.d();
            feedCount = 0;
            encodeResourcePath = true;

            // Sets default version to "auto"
            h(3);
            be();
        }

        /// <summary>
        /// 参数是否为空
        /// </summary>
        internal static bool e(String value)
        {
            // Null and zero-length strings are treated alike; whitespace counts as content.
            return value == null || value.Length <= 0;
        }
        /// <summary>
        /// 忽略大小写对比
        /// </summary>
        internal static bool e(String first, String second)
        {
            // If either side is empty the result is false, so two empty strings never compare
            // equal. Both sides are lowercased with the invariant culture, and every name match in
            // this class goes through this helper.
            if (e(first) || e(second))
            {
                return false;
            }
            return first.ToLower(System.Globalization.CultureInfo.InvariantCulture).Equals((second.ToLower(System.Globalization.CultureInfo.InvariantCulture)));
        }

        private String appendPath(String uri, String path, bool encode)
        {
            // An empty path returns uri unchanged, and an empty uri returns path without encoding.
            // Otherwise exactly one slash joins them: 'svc' and 'Products' give 'svc/Products',
            // and 'svc/' gives the same.
            if (e(path))
            {
                return uri;
            }
            if (e(uri))
            {
                return path;
            }
            if (encode)
            {
                path = g(path, false);
            }
            return uri + (uri.EndsWith("/") ? "" : "/") + path;
        }
        /// <summary>
        /// 拼接url
        /// </summary>
        private String appendQuery(String uri, String query)
        {
            // 'svc/Products' plus 'a=1' gives 'svc/Products?a=1'; a second call with 'b=2' gives
            // 'svc/Products?a=1&b=2', because an existing '?' switches the separator to '&'.
            if (e(query))
            {
                return uri;
            }
            return uri + (uri.IndexOf("?") < 0 ? "?" : "&") + query;
        }
        /// <summary>
        /// odata do action
        /// </summary>
        private void sendRequest(int method, String uri, String data)
        {
            // Empty text sends ipw200pw.bie as the body; other text is converted to bytes through
            // the o member before the byte overload runs.
            if (e(data))
            {
                sendRequest(method, uri, ipw200pw.bie);
            }
            else
            {
                sendRequest(method, uri, ((ipw200pw)this).o.f(data));
            }
        }
        /// <summary>
        /// odata do action
        /// </summary>
        private void sendRequest(int method, String uri, byte[] data)
        {
            ipw200p1 error = null;
            p(1);
            dj(uri);
            d(data);

            // extraHeaders are added to the base header text for this request only. After the call
            // the base header text is cleared, so any header added for one request, such as
            // If-Match or the version headers, is gone for the next.
            if (c1().Length > 0)
            {
                base.c0(base.c1() + c1());
            }

            // A failed send is held instead of thrown, so the response body can still be read and
            // used as the error message.
            try
            {
                g1(method);
            }
            catch (ipw200p1 ex)
            {
                error = ex;
            }
            base.c0("");

            byte[] body = b8();
            String xdata = "";
            // When the body starts with the three forbiddenChars bytes, only the bytes after them
            // are converted to text.
            if (ipw200p5.e(body, forbiddenChars))
            {
                xdata = ((ipw200pw)this).o.a(body, forbiddenChars.Length, body.Length - forbiddenChars.Length);
            }
            else
            {
                xdata = ((ipw200pw)this).o.a(body);
            }

            if (error != null)
            {
                // The original error is rethrown when the body is empty, or when its code is 151
                // and the text from a4(b0()) begins with '4'. Otherwise the body text becomes the
                // message of error 902.
                if (e(xdata) || ((error.a() == 151 && a4(b0()).StartsWith("4"))))
                {                    
                    throw error;
                }
                throw new ipw200p1(902, xdata);
            }
            // An empty successful body leaves entries and schema data untouched.
            if (e(xdata))
            {
                return;
            }

            // Only an exact 'application/json' from bn() selects the JSON parser, and the
            // Content-Type response header is passed along so the entry version can be read from
            // it. Anything else is parsed as XML.
            if (bn().Equals("application/json"))
            {
                ipw200jx response = ipw200jx.a(bgp, "Content-Type");
                string contentType = response.b();
                parseJson(xdata, contentType);
            }
            else
			{
                parseXml(xdata);
			}
        }

        /// <summary>
        /// Parse the full JSON feed.
        /// </summary>
        private void parseJson(String json, string contentType)
        {
            // The parser is reset and reloaded on every call, so nothing from an earlier document
            // remains in it.
            jsonDataParser.d();
            jsonDataParser.c(true);
            jsonDataParser.a(true);
            jsonDataParser.k(json);
            jsonDataParser.i("/");

            // The version is read from the content type; files loaded through ReadJSONFile pass an
            // empty string here.
            int version = ipw200jg.b(contentType);

            // A document without @odata.context is only checked for an error object; if it has
            // neither, nothing changes.
            if (jsonDataParser.j("/json/@odata.context"))
            {
                String serviceRootURL = jsonDataParser.ab();
                if (jsonDataParser.j("/json/value"))
                {
                    // When it is a result set.
                    if (jsonDataParser.t() == 1)
                    {
                        entries.Clear();

                        // Children of /json are walked from 1 until a path is missing. 'value'
                        // supplies the records and '@odata.nextLink' the next skip token, in
                        // whatever order the object lists them.
                        int valueIndex = 1;
                        while (jsonDataParser.j("/json/[" + valueIndex++ + "]"))
                        {
                            String name = jsonDataParser.v();
                            if (e("value", name))
                            {
                                int recordIndex = 1;
                                String path = "[1]";
                                // Records are visited with relative paths: '[1]' first, then
                                // '../[2]', '../[3]' and so on, until one is missing. Each entry's
                                // own path uses the entry count plus one, so the first record gets
                                // '/json/value/[1]/'.
                                while (jsonDataParser.j(path))
                                {
                                    ipw200jg entry = new ipw200jg(jsonDataParser.ckn, recordIndex, jsonDataParser.aa(), "/json/value/[" + (entries.ad() + 1) + "]/", version, serviceRootURL, resourcePath);
                                    entries.Add(entry);
                                    fireEntry(entry);

                                    path = "../[" + ++recordIndex + "]";
                                }
                            }
                            else if (e("@odata.nextLink", name))
                            {
                                String value = jsonDataParser.ab();
                                // Only the text after '$skiptoken=' is kept: a next link ending in
                                // '$skiptoken=42' sets skipToken to '42'. Without the marker,
                                // skipToken keeps its old value.
                                int skipTokenIndex = value.IndexOf("$skiptoken=");
                                if (skipTokenIndex >= 0)
                                {
                                    skipTokenIndex += "$skiptoken=".Length;
                                    skipToken = ipw200pz.a(value, skipTokenIndex, value.Length);
                                }
                            }
                        }
                    }
                    // Also runs when value was not of type 1, in which case entries were not
                    // rebuilt and the first existing entry is selected again, with resourcePath
                    // taken from it.
                    selectEntry(0);
                }
                else
                {
                    // When it is a single.
                    entries.Clear();

                    jsonDataParser.i("/json");

                    // A single object becomes the only entry, rooted at '/json/'. An @odata.etag
                    // value replaces the entry's ETag only when it is non-empty.
                    ipw200jg entry = new ipw200jg(jsonDataParser.ckm, 1, jsonDataParser.aa(), "/json/", version, serviceRootURL, resourcePath);

                    if (jsonDataParser.j("/json/@odata.etag"))
                    {
                        String etag = jsonDataParser.ab();
                        if (!e(etag))
                        {
                            entry.c(etag);
                        }
                    }
                    entries.Add(entry);

                    fireEntry(entry);

                    selectEntry(0);
                }
            }
            else if (jsonDataParser.j("/json/error"))
            {
                // Builds 'Code: X, Message: Y'. The code part is added whenever the code node
                // exists, the message part only when it is non-empty, and the comma only when both
                // are present. Error 902 is thrown even if the message ends up empty.
                String message = "";
                if (jsonDataParser.j("/json/error/code"))
                {
                    message = message + "Code: " + jsonDataParser.ab();
                }
                if (jsonDataParser.j("/json/error/message") && !e(jsonDataParser.ab()))
                {
                    if (!e(message))
                    {
                        message = message + ", ";
                    }
                    message = message + "Message: " + jsonDataParser.ab();
                }
                throw new ipw200p1(902, message);
            }
        }

        private void parseXml(String xml)
        {
            // Root names are compared without case: edmx goes to parseSchema, feed and entry
            // rebuild entries, and error throws 902. Any other root returns without changes.
            xmlDataParser.ab();
            xmlDataParser.g(false);
            xmlDataParser.o(true);
            xmlDataParser.h8(xml);
            xmlDataParser.u("/");
            String rootName = xmlDataParser.ar();
            if (e(rootName, "edmx"))
            {
                parseSchema();
                return;
            }
            else if (e(rootName, "feed"))
            {
                entries.Clear();
                xmlDataParser.u("/feed");
                feedData.a(xmlDataParser.dny);
                ipw200lf node = xmlDataParser.dny.g();
                // position counts every child of the feed, not only entry elements, and is passed
                // to each entry.
                int position = 0;
                for (; node != null; node = node.h())
                {
                    if (e("entry", node.a()))
                    {
                        // Entries get paths like '/feed/entry[1]', numbered by entry count so
                        // other children do not shift the numbers; findEntry later reads this
                        // number back.
                        ipw200jg entry = new ipw200jg(node, xmlDataParser.dny, position, "", "/feed/entry[" + (entries.ad() + 1) + "]");
                        entries.Add(entry);
                        fireEntry(entry);
                    }
                    else if (e("link", node.a()) && node.a("rel", "next"))
                    {
                        // For a link with rel next, the first href attribute is checked. The text
                        // after '$skiptoken=' becomes skipToken; a link without the marker leaves
                        // skipToken unchanged.
                        for (int attrIndex = 0; attrIndex < node.drl.ad(); attrIndex++)
                        {
                            ipw200lb attribute = (ipw200lb)node.drl.e(attrIndex);
                            if (e(attribute.a(), "href"))
                            {
                                String href = attribute.d();
                                int tokenIndex = href.IndexOf("$skiptoken=");
                                if (tokenIndex < 0)
                                {
                                    break;
                                }
                                tokenIndex += "$skiptoken=".Length;
                                skipToken = ipw200pz.a(href, tokenIndex, href.Length);
                                break;
                            }
                        }
                    }
                    else if (e("count", node.a()))
                    {
                        try
                        {
                            // A count that fails to parse sets feedCount to 0 instead of stopping
                            // the feed parse.
                            feedCount = ipw200pz.l(xmlDataParser.aw());
                        }
                        catch (Exception)
                        {
                            feedCount = 0;
                        }
                    }
                    position++;
                }
                selectEntry(0);
                return;
            }
            else if (e(rootName, "entry"))
            {
                entries.Clear();
                xmlDataParser.u("/entry");
                ipw200jg entry = new ipw200jg(xmlDataParser.dny, xmlDataParser.dny, 0, "", "/entry");

                // The etag attribute is tried first, then the ETag response header. If neither is
                // non-empty, the entry keeps the ETag it was built with.
                String etag = xmlDataParser.i("etag");
                if (e(etag))
                {
                    etag = getETagHeader();
                }
                if (!e(etag))
                {
                    entry.c(etag);
                }

                entries.Add(entry);
                fireEntry(entry);
                selectEntry(0);
                return;
            }
            else if (e(rootName, "error"))
            {
                String message = "";
                // Same message format as the JSON error path, except that the code part here also
                // requires non-empty text.
                if (xmlDataParser.s("/error/code") && !e(xmlDataParser.aw()))
                {
                    message = message + "Code: " + xmlDataParser.aw();
                }
                if (xmlDataParser.s("/error/message") && !e(xmlDataParser.aw()))
                {
                    if (!e(message))
                    {
                        message = message + ", ";
                    }
                    message = message + "Message: " + xmlDataParser.aw();
                }
                throw new ipw200p1(902, message);
            }
        }
        /// <summary>
        /// 获取请求结果tag
        /// </summary>
        private String getETagHeader()
        {
            // Scans the response headers in order and returns the value of the first one named
            // ETag, matched without case, or an empty string when there is none.
            for (int i = 0; i < bgp.ad(); i++)
            {
                ipw200g5 header = (ipw200g5)bgp.d(i);
                if (e(header.a(), "etag"))
                {
                    return header.b();
                }
            }
            return "";
        }

        private static int getSchemaVersion(String ns, String version)
        {
            // Returns 2 only for the 4.0 edmx namespace together with Version '4.0', which matches
            // the odataVersion code for 4.0. Every other pair gives 1, and that value turns on
            // association handling below.
            if (ns.Equals("http://docs.oasis-open.org/odata/ns/edmx") && version.Equals("4.0"))
            {
                return 2;
            }
            return 1;
        }

        private void parseSchema()
        {
            // All schema lists and selection indexes are reset before reading, so a metadata
            // response replaces earlier schema data instead of merging with it.
            entitySets.Clear();
            entityTypes.Clear();
            complexTypes.Clear();
            ipw200g associations = new ipw200g();
            entityIndex = (propertyIndex = (complexTypeIndex = (navigationPropertyIndex = (complexTypePropertyIndex = 0))));
            xmlDataParser.u("/Edmx");

            int version = getSchemaVersion(xmlDataParser.@as(), xmlDataParser.i("Version"));
            xmlDataParser.u("/Edmx/DataServices");
            // Schema elements are visited from 1 until the path no longer resolves, and within
            // each schema every child is visited by its 1-based position.
            for (int schemaIndex = 1; xmlDataParser.v("/Edmx/DataServices/Schema[" + schemaIndex + "]"); schemaIndex++)
            {
                String schemaNamespace = xmlDataParser.i("Namespace");
                int childCount = xmlDataParser.au();
                for (int childIndex = 1; childIndex <= childCount; childIndex++)
                {
                    String path = "/Edmx/DataServices/Schema[" + schemaIndex + "]/[" + childIndex + "]";
                    xmlDataParser.u(path);
                    if (e(xmlDataParser.ar(), "EntityContainer"))
                    {
                        // Each EntitySet raises FireEntity through aa as soon as it is read,
                        // before the entity types are known.
                        for (int setIndex = 1; xmlDataParser.v(path + "/EntitySet[" + setIndex + "]"); setIndex++)
                        {
                            ipw200jo entitySet = new ipw200jo(schemaNamespace, xmlDataParser, version);
                            aa(entitySet.w());
                            entitySets.Add(entitySet);
                        }
                    }
                    else if (e(xmlDataParser.ar(), "EntityType"))
                    {
                        entityTypes.Add(new ipw200jd(schemaNamespace, xmlDataParser, version));
                    }
                    else if (e(xmlDataParser.ar(), "ComplexType"))
                    {
                        complexTypes.Add(new ipw200jc(schemaNamespace, xmlDataParser, version));
                    }
                    else if (version < 2 && e(xmlDataParser.ar(), "Association"))
                    {
                        // Associations are collected only for pre-4.0 schemas; they are used only
                        // below to complete navigation properties.
                        associations.Add(new ipw200je(schemaNamespace, xmlDataParser));
                    }
                }
            }
            // For pre-4.0 schemas each navigation property is completed from its Association,
            // found by qualified name. The from and to roles are located by the property's role
            // names and their values copied over. A missing association or role throws 903 and
            // leaves the lists partly filled.
            if (version < 2)
            {
                for (int typeIndex = 0; typeIndex < entityTypes.ad(); typeIndex++)
                {
                    ipw200jd entityType = (ipw200jd)entityTypes.e(typeIndex);
                    for (int navIndex = 0; navIndex < entityType.b().ad(); navIndex++)
                    {
                        ipw200jm navigationProperty = (ipw200jm)entityType.b().e(navIndex);
                        int assocIndex = findIndex(associations, navigationProperty.u(), true);
                        if (assocIndex < 0)
                        {
                            throw new ipw200p1(903, "Cannot find relationship: " + navigationProperty.u() + ".");
                        }
                        ipw200je association = (ipw200je)associations.e(assocIndex);

                        navigationProperty.g(association.x());
                        navigationProperty.h(association.y());

                        ipw200jf fromRole = association.a(navigationProperty.a());
                        if (fromRole == null)
                        {
                            throw new ipw200p1(903, "Cannot find from role: " + navigationProperty.a() + ".");
                        }

                        navigationProperty.a(fromRole.x());
                        navigationProperty.b(fromRole.b());
                        navigationProperty.a(fromRole.c());
                        navigationProperty.c(fromRole.y());
                        // A non-zero value from either role is passed to navigationProperty.b, so
                        // when both roles are non-zero the to role's value is the one kept.
                        if (fromRole.d() != 0)
                        {
                            navigationProperty.b(fromRole.d());
                        }

                        ipw200jf toRole = association.a(navigationProperty.h());
                        if (toRole == null)
                        {
                            throw new ipw200p1(903, "Cannot find to role: " + navigationProperty.h() + ".");
                        }

                        navigationProperty.d(toRole.x());
                        navigationProperty.e(toRole.b());
                        navigationProperty.c(toRole.c());
                        navigationProperty.f(toRole.y());
                        if (toRole.d() != 0)
                        {
                            navigationProperty.b(toRole.d());
                        }
                    }
                }
            }
            // Selects the first entity set, which raises property events. When the schema declared
            // no entity set, this throws 432.
            j(0);
        }
        /// <summary>
        /// 查找表的索引
        /// </summary>
        private int findIndex(ipw200g list, String name, bool qualified)
        {
            // Returns the first match, comparing name without case to item.w(), or to item.v()
            // plus '.' plus item.w() when qualified. Example: v() 'NS' and w() 'Product' match
            // 'ns.product' when qualified. An empty name gives -1.
            if (e(name))
            {
                return -1;
            }
            for (int index = 0; index < list.ad(); index++)
            {
                ipw200jq item = (ipw200jq)list.e(index);
                if (e(name, (qualified ? item.v() + "." : "") + item.w()))
                {
                    return index;
                }
            }
            return -1;
        }

        private ipw200jg findEntry(String xpath)
        {
            if (e(xpath))
            {
                return null;
            }
            // The path is lowercased first, so the markers are found whatever case the caller
            // used. XML paths use 'entry[n]' and JSON paths use '/json/value/[n]'.
            xpath = xpath.ToLower();
            bool isJson = false;
            int start = xpath.IndexOf("entry[");
            if (start < 0)
            {
                start = xpath.IndexOf("/json/value/[");
                isJson = true;
            }
            else
            {
                isJson = false;
            }
            if (start >= 0)
            {
                // The number runs from just after the marker (6 or 13 characters) to the first
                // ']/' in the whole path. '/feed/entry[2]/content/properties/name' yields '2' and
                // the second entry; a non-number, zero, or a number above the count gives null.
                int end = xpath.IndexOf("]/");
                if (end != -1)
                {
                    String indexText;
                    if (isJson)
                    {
                        indexText = ipw200pz.a(xpath, start + 13, end);
                    }
                    else
                    {
                        indexText = ipw200pz.a(xpath, start + 6, end);
                    }
                    int index = 0;
                    try
                    {
                        index = int.Parse(indexText);
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                    // Both the JSON and the XML index are 1-based and shifted down by one.
                    // Out-of-range values give null.
                    if (isJson && index > 0 && index <= o())
                    {
                       return (ipw200jg)entries.e(index - 1);
                    }

                    if (!isJson && index > 0 && index <= o())
                    {
                        return (ipw200jg)entries.e(index - 1);
                    }

                    return null;
                }
            }
            else
            {
                // Without a bracketed index, 'entry/' or 'json/' means the first entry, or
                // emptyEntry when there are none. A path that does not start with '/' means the
                // current entry, and any other absolute path gives null.
                if (xpath.IndexOf("entry/") >= 0 || xpath.IndexOf("json/") >= 0)
                {
                    if (o() > 0)
                    {
                        return (ipw200jg)entries.e(0);
                    }
                    return emptyEntry;
                }
                if (xpath[0] != '/')
                {
                    return currentEntry();
                }
            }
            return null;
        }

        private String getRelativePath(String xpath, ipw200jg entry)
        {
            if (e(xpath))
            {
                return "";
            }
            // When entry.b() is true, the part of the path that selects the entry is removed and
            // the rest is returned for the entry to resolve.
            if (entry != null && entry.b())
            {
                int index = xpath.IndexOf("entry[");
                if (index >= 0)
                {
                    // The text after the first ']/' that follows 'entry[' is kept:
                    // 'feed/entry[2]/title' becomes 'title'.
                    return ipw200pz.a(xpath, xpath.IndexOf("]/", index) + 2);
                }
                else if (xpath.IndexOf("entry/") >= 0)
                {
                    // Drops the first six characters, the length of 'entry/'; the json/ branch
                    // below drops five in the same way.
                    return ipw200pz.a(xpath, 6);
                }
                else if (xpath.IndexOf("json/value/[") >= 0)
                {
                    // Searching for ']/' from index 12 skips past the marker. With no closing part
                    // the result is empty, which v and f turn into error 207.
                    index = xpath.IndexOf("]/", 12);
                    if (index < 0)
                    {
                        return "";
                    }
                    return ipw200pz.a(xpath, index + 2);
                }
                else if (xpath.IndexOf("json/") >= 0)
                {
                    return ipw200pz.a(xpath, 5);
                }
                return xpath;
            }
            // Otherwise the path is cut to start at 'content/properties/' when present, or else at
            // 'properties/'.
            int propertiesIndex = xpath.IndexOf("properties/");
            if (propertiesIndex >= 0)
            {
                if (xpath.IndexOf("content/properties/") >= 0)
                {
                    propertiesIndex = xpath.IndexOf("content/properties/");
                }
                return ipw200pz.a(xpath, propertiesIndex);
            }
            String basePath = null;
            // A bare property name is prefixed with the first item's path up to and including
            // 'properties/' and then resolved again: base '.../content/properties/Name' and xpath
            // 'Price' give 'content/properties/Price'. With no such item the result is empty.
            if (entry != null && entry.d().ad() != 0)
            {
                basePath = ((ipw200jl)entry.d().e(0)).d();
            }
            if (basePath != null)
            {
                int baseIndex = basePath.IndexOf("properties/");
                xpath = ipw200pz.a(basePath, 0, baseIndex + 11) + xpath;
                return getRelativePath(xpath, entry);
            }
            return "";
        }
        /// <summary>
        /// 获取dataservices的版本
        /// </summary>
        private void updateVersion(String version)
        {
            // Maps version text to odataVersion codes: '4.0' to 2, '3.0' to 1, '2.0' and '1.0' to
            // 0, and 'auto' to 3. Any other text keeps the current code. Only an actual change is
            // logged through di.
            if (!ipw200pz.c(version))
            {
                int newVersion = odataVersion;
                if (version.StartsWith("4.0"))
                {
                    newVersion = 2;
                }
                else if (version.StartsWith("3.0"))
                {
                    newVersion = 1;
                }
                else if (version.StartsWith("2.0"))
                {
                    newVersion = 0;
                }
                else if (version.StartsWith("1.0"))
                {
                    newVersion = 0;
                }
                else if (ipw200pz.c(version, "auto"))
                {
                    newVersion = 3;
                }
                if (newVersion != odataVersion)
                {
                    di(1, "Changing OData Version to " + version, "Info");
                    odataVersion = newVersion;
                }
            }
        }
        /// <summary>
        /// add request headers depends on diff version of odata
        /// </summary>
        private void setAccept()
        {
            // Traced by case: a version below 2 or format 1 gives the XML list; version 2 with
            // format 0 gives full-metadata JSON; version 3 with format 0 gives verbose JSON;
            // version 2 or 3 with any other format passes nothing.
            if (odataVersion < 2 || requestFormat == 1)
            {
                bb("application/atom+xml,application/atomsvc+xml,application/xml");
            }
            else if (odataVersion == 2 && requestFormat == 0)
            {
                bb("application/json;odata.metadata=full");
            }
            else if (requestFormat == 0)
            {
                bb("application/json;odata=verbose");
            }
        }
        /// <summary>
        /// 设置版本号
        /// </summary>
        private void addVersionHeaders()
        {
            // Code 3 (auto) sends both OData-MaxVersion 4.0 and MaxDataServiceVersion 3.0. Any
            // header the caller already supplied is left as it is, because addHeader checks first.
            switch (odataVersion)
            {
                case 2:
                    {
                        addHeader("OData-MaxVersion", "4.0");
                        break;
                    }
                case 1:
                    {
                        addHeader("MinDataServiceVersion", "3.0");
                        addHeader("MaxDataServiceVersion", "3.0");
                        break;
                    }
                case 0:
                    {
                        addHeader("MinDataServiceVersion", "2.0");
                        addHeader("MaxDataServiceVersion", "2.0");
                        break;
                    }
                default:
                    {
                        addHeader("OData-MaxVersion", "4.0");
                        addHeader("MaxDataServiceVersion", "3.0");
                        break;
                    }
            }
        }

        private void addHeader(String name, String value)
        {
            // Skipped when hasHeader already finds the name. New lines are placed in front of the
            // existing base header text.
            if (!hasHeader(name))
            {
                String header = name + ": " + value + "\r\n" + base.c1();
                base.c0(header);
            }
        }

        private bool useJson()
        {
            // JSON bodies are built only for 4.0 with format 0; auto mode (3) and format 1 send
            // Atom.
            return odataVersion == 2 && requestFormat == 0;
        }
        /// <summary>
        /// 执行添加操作
        /// </summary>
        public void av()
        {
            // In auto mode the metadata is fetched first. Its response headers can move
            // odataVersion to a concrete code before the body format is chosen, and that fetch
            // also rebuilds the schema lists. The current entry is then sent with action 2, POST.
            if (odataVersion == 3)
            {
                ax();
            }
            ipw200jg entry = currentEntry();
            String uri = serviceRootUri;
            uri = appendPath(uri, resourcePath, j());
            uri = appendQuery(uri, queryParams);
            setAccept();
            addVersionHeaders();
            if (useJson())
            {
                cy("application/json");
                sendRequest(2, uri, entry.j());
                return;
            }
            cy("application/atom+xml");
            sendRequest(2, uri, entry.a(xmlDataParser.af(), false, odataVersion));
        }
        /// <summary>
        /// odata do action
        /// </summary>
        public void a(String method, String uri, String data)
        {
            // Known verbs map to action codes: GET 1, POST 2, HEAD 3, PUT 5, DELETE 6. MERGE sends
            // code 5 with the verb given to bj; any other verb keeps code 1 and is also given to
            // bj. A null or empty method means GET.
            if (e(method))
            {
                method = "GET";
            }
            method = method.ToUpper();
            int action = 1;
            bool customVerb = false;
            
            if(e (method, "GET"))
            {
                action = 1;
            }
            else if(e(method, "DELETE"))
            {
                action = 6;
            }
            else if(e(method, "HEAD"))
            {
                action = 3;
            }
            else if(e(method, "POST"))
            {
                action = 2;
            }
            else if(e(method, "PUT"))
            {
                action = 5;
            }
            else if(e(method, "MERGE"))
            {
                bj(method);
                customVerb = true;
                action = 5;
            }
            else
            {
                bj(method);
                customVerb = true;
            }
            try
            {
                sendRequest(action, uri, data);
            }
            finally
            {
                // The verb is cleared even when the request throws, so the next call does not
                // carry it over.
                if (customVerb)
                {
                    bj("");
                }
            }
        }
        /// <summary>
        /// 删除操作
        /// </summary>
        public void aw()
        {
            // The entry's ETag goes into If-Match unless some header already contains 'If-Match'.
            // The request uses action 6 with no body.
            if (!e(p()) && !hasHeader("If-Match"))
            {
                base.c0("If-Match:" + p() + "\r\n" + base.c1());
            }
            String uri = serviceRootUri;
            uri = appendPath(uri, resourcePath, j());
            uri = appendQuery(uri, queryParams);
            sendRequest(6, uri, "");
            // After the request, entryIndex is passed to entries.c4. If the count is then at or
            // below entryIndex, the last index is selected: with 3 entries at index 2, a count of
            // 2 leads to g(1). A count of 0 leads to g(-1), which clears the list.
            entries.c4(entryIndex);
            if (entryIndex >= entries.ad())
            {
                g(entries.ad() - 1);
            }
        }

        private bool hasHeader(String name)
        {
            // A case-insensitive substring search over the base and extra headers, so the name
            // counts as present if it appears anywhere in that text.
            String temp = base.c1() + extraHeaders;
            if (e(temp))
            {
                return false;
            }
            temp = temp.ToLower();
            return temp.IndexOf(name.ToLower()) >= 0;
        }
        /// <summary>
        ///  Gets the value of the specified XPath
        /// </summary>
        public String v(String xpath)
        {
            // findEntry chooses the entry and getRelativePath the part inside it. No entry, or an
            // empty remainder, gives error 207; f below follows the same rule.
            ipw200jg entry = findEntry(xpath);
            String pathPart = getRelativePath(xpath, entry);
            if (entry != null && (!e(pathPart)))
            {
                return entry.gh(pathPart);
            }
            throw new ipw200p1(207, "Invalid xPath, please check if xPath is correct.");            
        }
        /// <summary>
        /// 更改xpath上的值
        /// </summary>
        public void f(String xpath, String value)
        {
            ipw200jg entry = findEntry(xpath);
            String pathPart = getRelativePath(xpath, entry);
            if (entry != null && (!e(pathPart)))
            {
                entry.gn(pathPart, value);
                return;
            }
            throw new ipw200p1(207, "Invalid xPath, please check if xPath is correct.");
        }

        public void ax()
        {
            // Requires serviceRootUri. '$metadata' is appended without encoding unless the root
            // already contains it. The response reaches parseSchema when its root is edmx.
            if (e(serviceRootUri))
            {
                throw new ipw200p1(901, "The ServiceRootURI must be set before get schema.");
            }
            String uri = serviceRootUri;
            if (uri.IndexOf("$metadata") < 0)
            {
                uri = appendPath(uri, "$metadata", false);
            }
            sendRequest(1, uri, "");
        }

        public void ay()
        {
            if (e(serviceRootUri))
            {
                throw new ipw200p1(901, "The ServiceRootURI must be set before do action.");
            }
            // Example: root 'svc', resourcePath 'Products', empty queryParams and top '5' give
            // 'svc/Products?$top=' followed by g('5', true). queryParams always come before the
            // system options.
            String aboutURI = serviceRootUri;
            aboutURI = appendPath(aboutURI, resourcePath, j());
            aboutURI = appendQuery(aboutURI, queryParams);
            if (!e(filter))
            {
                aboutURI = appendQuery(aboutURI, "$filter=" + g(filter, true));
            }
            if (!e(orderBy))
            {
                aboutURI = appendQuery(aboutURI, "$orderby=" + g(orderBy, true));
            }
            if (!e(select))
            {
                aboutURI = appendQuery(aboutURI, "$select=" + g(select, true));
            }
            if (!e(skip))
            {
                aboutURI = appendQuery(aboutURI, "$skip=" + g(skip, true));
            }
            if (!e(top))
            {
                aboutURI = appendQuery(aboutURI, "$top=" + g(top, true));
            }
            if (!e(skipToken))
            {
                aboutURI = appendQuery(aboutURI, "$skiptoken=" + g(skipToken, true));
            }
            setAccept();
            addVersionHeaders();
            sendRequest(1, aboutURI, "");
        }
        /// <summary>
        /// 清除缓存数据
        /// </summary>
        public override void dl()
        {
            init();
        }

        public void w(String name)
        {
            // Matches the unqualified entity set name without case and selects the first match; j
            // then raises property events for the new type.
            int index = findIndex(entitySets, name, false);
            if (index < 0)
            {
                throw new ipw200p1(432, "Could not find schema entity: " + name + ".");
            }
            j(index);
        }

        public void x(String name)
        {
            // Looks up the property by unqualified name within the current type. A missing type
            // and a missing property both give 432 with the same message.
            ipw200jd entityType = currentEntityType();
            if (entityType == null)
            {
                throw new ipw200p1(432, "Could not find schema property: " + name + ".");
            }
            int index = findIndex(entityType.c(), name, false);
            if (index < 0)
            {
                throw new ipw200p1(432, "Could not find schema property: " + name + ".");
            }
            k(index);
        }

        public void y(String name)
        {
            // Sets complexTypeIndex directly, without checking that the selected property has this
            // type, then calls l(0), which throws 432 when that complex type has no properties.
            int index = findIndex(complexTypes, name, false);
            if (index < 0)
            {
                throw new ipw200p1(432, "Could not find schema complex type: " + name + ".");
            }
            complexTypeIndex = index;
            l(0);
        }

        public void g(String xpath, String value)
        {
            byte[] body;
           bool updateLocal = true;
            String method = "";
            // In auto mode the metadata is fetched first, as in av, so the JSON or XML choice
            // below uses the version the server reported.
            if (odataVersion == 3)
            {
                ax();
            }
            if (useJson())
            {
                int valueType;
                // An xpath that exists in the last JSON document keeps its value type, and the
                // local copy is updated afterwards. A missing one is sent as type 2 and the local
                // copy is left alone.
                if (jsonDataParser.j(xpath))
                {
                    valueType = jsonDataParser.t();
                }
                else
                {
                    valueType = 2;
                    updateLocal = false;
                }
                // The type name from v() gets a leading '#' if it lacks one and is sent as
                // '@odata.type' before the changed value. The request uses code 5 with the verb
                // PATCH passed through bj.
                String typeName = v();
                if (!ipw200pz.c(typeName) && typeName[0] != '#')
                {
                    typeName = "#" + typeName;
                }
                ipw200g values = new ipw200g();
                if (!ipw200pz.c(typeName))
                {
                    values.Add(new ipw200jj("@odata.type", typeName, 2));
                }
                values.Add(new ipw200jj(xpath, value, valueType));
                ipw200jh cjsonbuilder = new ipw200jh();
                body = cjsonbuilder.b(values);
                method = "PATCH";
                cy("application/json");
            }
            else
            {
                // Only the element at xpath in the last parsed XML is written: its name, every
                // namespace from xmlDataParser.af() as xmlns or xmlns:prefix, its own attributes
                // with their prefixes, and then the new value as text.
                xmlDataParser.u(xpath);
                ipw200lf element = xmlDataParser.dnz;
                ipw200ll writer = new ipw200ll(null, ((ipw200pw)this).s);
                writer.g(" ");
                writer.a("1.0", true, true);
                writer.b(element.a(), element.b());
                for (int nsIndex = 0; nsIndex < xmlDataParser.af().ad(); nsIndex++)
                {
                    ipw200lg attribute = (ipw200lg)xmlDataParser.af().e(nsIndex);
                    String prefix = "xmlns";
                    if (!e(attribute.b()))
                    {
                        prefix = prefix + ":" + attribute.b();
                    }
                    writer.b(prefix, "", attribute.a());
                }
                for (int attrIndex = 0; attrIndex < element.drl.ad(); attrIndex++)
                {
                    ipw200lb attribute2 = (ipw200lb)element.drl.d(attrIndex);
                    String name = attribute2.c();
                    if (!e(name))
                    {
                        name += ":";
                    }
                    name += attribute2.a();
                    writer.b(name, attribute2.b(), attribute2.d());
                }
                writer.i(value);
                writer.j();
                body = writer.g();
                cy("application/xml");
            }
            if (!e(p()) && (!hasHeader("If-Match")))
            {
                base.c0("If-Match:" + p() + "\r\n" + base.c1());
            }
            String uri = serviceRootUri;
            uri = appendPath(uri, resourcePath, j());
            uri = appendQuery(uri, queryParams);
            if (!ipw200pz.c(method))
            {
                bj(method);
            }
            try
            {
                sendRequest(5, uri, body);
            }
            finally
            {
                if (!ipw200pz.c(method))
                {
                    bj("");
                }
            }
            // Runs only after the server request returned without error; f can still throw 207
            // when the path cannot be resolved locally.
            if (updateLocal)
            {
                f(xpath, value);
            }
            // A new ETag in the response replaces the entry's ETag for the next conditional
            // request.
            String etag = getETagHeader();
            if (!e(etag))
            {
                i(etag);
            }
        }
        public void az()
        {
            // Sends the whole current entry with code 5 and an If-Match from its ETag. Unlike av
            // and g, this does not fetch metadata in auto mode first.
            ipw200jg entry = currentEntry();

            if (!e(p()) && !hasHeader("If-Match"))
            {
                base.c0("If-Match:" + p() + "\r\n" + base.c1());
            }

            String uri = serviceRootUri;
            uri = appendPath(uri, resourcePath, j());
            uri = appendQuery(uri, queryParams);
            setAccept();
            addVersionHeaders();

            if (useJson())
            {
                cy("application/json");
                sendRequest(5, uri, entry.j());
            }
            else
            {
                cy("application/atom+xml");
                sendRequest(5, uri, entry.a(xmlDataParser.af(), false, odataVersion));
            }
        }

        public bool z(String xpath)
        {
            return xmlDataParser.n(xpath);
        }

        protected internal override String d4(ipw200px item)
        {
            // Handles named settings. When item.c() is true, the current value is returned as
            // text; otherwise the value from the item is stored and an empty string returned.
            // Unknown names go to the base class.
            if (item.a("TransferredHeaders"))
            {
                if (item.c())
                    return b9();
            }
            else if ((item.a("ReadFile") || item.a("ReadJSONFile")) && !item.c())
            {
                ipw200p5 buffer = new ipw200p5();
                ipw200r stream = null;
                try
                {
                    // The file is read in 16384-byte chunks into buffer until a read returns 0 or
                    // less. An IOException becomes error 305, and the stream is closed in finally
                    // with close errors ignored.
                    stream = ipw200r.a(new ipw200m(ipw200r.a(new ipw200u(item.e()))));
                    byte[] chunk = new byte[16384];
                    int read = 0;
                    while ((read = stream.f2(chunk, 0, chunk.Length)) > 0)
                    {
                        buffer.c(chunk, 0, read);
                    }
                }
                catch (System.IO.IOException)
                {
                    throw new ipw200p1(305, "Can't read file \"" + item.e() + "\".");
                }
                finally
                {
                    if (stream != null)
                    {
                        try
                        {
                            stream.f4();
                        }
                        catch (System.IO.IOException)
                        {
                        }
                    }
                }
                // ReadJSONFile parses with an empty content type. ReadFile goes through parseXml,
                // so a metadata file fills the schema lists just as a response would, with no
                // request sent.
                if (item.a("ReadJSONFile"))
                {
                    parseJson(buffer.f(), "");
                }
                else
                {
                    parseXml(buffer.f());
                }
            }
            else if (item.a("NameAndEmailFormat"))
            {
                if (item.c())
                    return "" + getNameAndEmailFormat();

                // Rejected with 905 unless the value is from 0 to 2.
                setNameAndEmailFormat(item.h());

            }
            else if (item.a("GenerateEntryXML") && item.c())
            {
                // Only reading is handled; setting GenerateEntryXML falls through and returns an
                // empty string.
                return ipw200pz.g(currentEntry().a(xmlDataParser.af(), true, odataVersion));
            }
            else if (item.a("EncodeResourcePath"))
            {
                if (item.c())
                    return "" + j();

                a(item.g());
            }
            else if (item.a("RequestFormat"))
            {
                if (item.c())
                    return "" + requestFormat;
                // Stored without a range check; values other than 0 and 1 change which branch
                // setAccept takes.
                requestFormat = item.h();
            }
            else
            {
                return base.d4(item);
            }
            return "";
        }

        public virtual void aa(String name)
        {
            if (fEventHandler != null)
            {
                fEventHandler.FireEntity(name);
            }
        }

        private void fireEntry(ipw200jg entry)
        {
            // Passes the entry's gi, gj, ak and g values, in that order, to the entry event.
            a(entry.gi(), entry.gj(), entry.ak(), entry.g());
        }

        public virtual void a(String first, String second, String third, String fourth)
        {
            if (fEventHandler != null)
            {
                fEventHandler.FireEntry(first, second, third, fourth);
            }
        }

        public virtual void b(String name, String typeName, bool flag)
        {
            if (fEventHandler != null)
            {
                fEventHandler.FireProperty(name, typeName, flag);
            }
        }

        public override void da(int code, String description)
        {
            if (fEventHandler != null)
            {
                fEventHandler.FireConnected(code, description);
            }
        }

        public override void dh(int code, String description)
        {
            // The base handler runs before the event is raised.
            base.dh(code, description);
            if (fEventHandler != null)
            {
                fEventHandler.FireDisconnected(code, description);
            }
        }

        public override void db(String field, String value)
        {
            // Every received header passes through here. OData-Version and DataServiceVersion
            // update odataVersion before the event is raised, and this is how auto mode settles on
            // a version.
            if (ipw200pz.c(field, "OData-Version") || ipw200pz.c(field, "DataServiceVersion"))
            {
                updateVersion(value);
            }
            if (fEventHandler != null)
            {
                fEventHandler.FireHeader(field, value);
            }
        }

        public override void dg(String name, String value, String expires, String domain, String path, bool secure)
        {
            if (fEventHandler != null)
            {
                fEventHandler.FireSetCookie(name, value, expires, domain, path, secure);
            }
        }

        public override void de(int direction)
        {
            // Transfer start, progress and end events are passed on only for direction 1; other
            // directions are dropped.
            if (direction == 1)
            {
                if (fEventHandler != null)
                {
                    fEventHandler.FireStartTransfer(direction);
                }
            }
        }

        public override void ge(int direction, long bytesTransferred, int percentDone, byte[] text)
        {
            if (direction == 1)
            {
                if (fEventHandler != null)
                {
                    fEventHandler.FireTransfer(direction, bytesTransferred, percentDone, text);
                }
            }
        }

        public override void df(int direction)
        {
            if (direction == 1)
            {
                if (fEventHandler != null)
                {
                    fEventHandler.FireEndTransfer(direction);
                }
            }
        }

        public override void FireError(int code, string description)
        {
            if (fEventHandler != null)
            {
                fEventHandler.FireError(code, description);
            }
        }

        public override void dd(String httpVersion, int statusCode, String description)
        {
            if (fEventHandler != null)
            {
                fEventHandler.FireStatus(httpVersion, statusCode, description);
            }
        }

        public override void di(int logLevel, String message, String logType)
        {
            if (fEventHandler != null)
            {
                fEventHandler.FireLog(logLevel, message, logType);
            }
        }
    }
}
