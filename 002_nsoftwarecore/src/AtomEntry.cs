using System;
using System.Net.Sockets;
using System.Collections.Generic;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
    internal class AtomEntry : ipw200pq
    {

        private int contentType;

        private int rightsType;

        private int summaryType;

        private int titleType;


        public AtomEntry(string title) : this(title, "", "")
        {
        }

        public AtomEntry(string title, string content)
            : this(title, content, "")
        {
        }

        public AtomEntry(string title, string content, string linkHref) : this(null, null, -1, "")
        {
            SetTitle(title);
            SetContent(content);
            SetLinkHref(linkHref);
        }

        public AtomEntry() : this(null, null, -1, "")
        {
        }

        #pragma warning disable 1591

        protected internal ipw200lf entryElement;

        private ipw200lf feedElement;

        public int entryIndex = -1;

        public bool xmlChanged = true;

        private string cachedXml = "";

        private JavaVector namespaces = new JavaVector();

        public AtomEntry(ipw200lf element, ipw200lf feed, int index, string xml)
        {
            if (element == null)
            {
                element = new ipw200lf(feed, "", "entry", "", "entry", new JavaVector(), new JavaVector(), -1, -1);
            }
            entryElement = element;
            feedElement = feed;
            entryIndex = index;
            if (xml.Length > 0)
            {
                xmlChanged = false;
            }
            cachedXml = xml;
        }

        public ipw200lf GetEntryElement()
        {
            return entryElement;
        }

        public void SetNamespaces(JavaVector value)
        {
            namespaces = value;
        }

        protected internal ipw200lb FindAttribute(JavaVector attributes, string name)
        {
            for (int i = 0; i < attributes.Size(); i++)
            {
                if (((ipw200lb)attributes.ElementAt(i)).a().Equals(name))
                {
                    return (ipw200lb)attributes.ElementAt(i);
                }
            }
            return null;
        }

        public int GetTypeAttribute(string path)
        {
            ipw200lf element = entryElement;
            string attribute = "";
            attribute = ipw200pz.a(path, path.IndexOf("@") + 1);
            path = ipw200pz.a(path, 0, path.IndexOf("@"));
            element = element.i(path);
            if (element == null || (FindAttribute(element.drl, attribute) == null))
            {
                return -1;
            }
            return ParseType(FindAttribute(element.drl, attribute).d());
        }

        public virtual String GetValue(string path)
        {
            string[] parts = ipw200pz.d(path, "/");
            ipw200lf element = entryElement;
            string attribute = "";
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i];
                if (part.IndexOf("@") > 0)
                {
                    attribute = ipw200pz.a(part, part.IndexOf("@") + 1);
                    part = ipw200pz.a(part, 0, part.IndexOf("@"));
                }
                element = element.i(part);
                if (element == null)
                {
                    return "";
                }
            }
            if (attribute.Length > 0)
            {
                if (FindAttribute(element.drl, attribute) == null)
                {
                    return "";
                }
                return FindAttribute(element.drl, attribute).d();
            }
            return element.n();
        }

        #pragma warning restore 1591

        /// <summary>
        ///  A public method that returns the entry's author's email address.
        /// @return The author's email address. The default - the entry's author's email address.
        ///</summary>
        public String GetAuthorEmail()
        {
            return GetValue("author/email");
        }

        /// <summary>
        ///  A public method that returns the entry's author's name.
        /// @return The author's name. The default - the entry's author's name.
        ///</summary>
        public String GetAuthorName()
        {
            return GetValue("author/name");
        }

        /// <summary>
        ///  A public method that returns the entry's author's URI.
        /// @return The author's URI. The default - the entry's author's URI.
        ///</summary>
        public String GetAuthorUri()
        {
            return GetValue("author/uri");
        }

        /// <summary>
        ///  A public method that returns the entry's category's label.
        /// @return The category's label. The default - the entry's category's label.
        ///</summary>
        public String GetCategoryLabel()
        {
            return GetValue("category@label");
        }

        /// <summary>
        ///  A public method that returns the entry's category's scheme.
        /// @return The category's scheme. The default - the entry's category's scheme.
        ///</summary>
        public String GetCategoryScheme()
        {
            return GetValue("category@scheme");
        }

        /// <summary>
        ///  A public method that returns the entry's category's term.
        /// @return The category's term. The default - the entry's category's term.
        ///</summary>
        public virtual String GetCategoryTerm()
        {
            return GetValue("category@term");
        }

        /// <summary>
        ///  A public method that returns the entry's content.
        /// @return The content. The default - the entry's content.
        ///</summary>
        public String GetContent()
        {
            return GetValue("content");
        }

        /// <summary>
        ///  A public method that returns the entry's content's type.
        /// @return The content's type. The default - the entry's content's type.
        ///</summary>
        public int GetContentType()
        {
            int type = GetTypeAttribute("content@type");
            if (type != -1)
            {
                return type;
            }
            return contentType;
        }

        /// <summary>
        ///  A public method that returns the entry's contributor's email address.
        /// @return The contributor's email address. The default - the entry's contributor's email address.
        ///</summary>
        public String GetContributorEmail()
        {
            return GetValue("contributor/email");
        }

        /// <summary>
        ///  A public method that returns the entry's contributor's name.
        /// @return The contributor's name. The default - the entry's contributor's name.
        ///</summary>
        public String GetContributorName()
        {
            return GetValue("contributor/name");
        }

        /// <summary>
        ///  A public method that returns the entry's contributor's URI.
        /// @return The contributor's URI. The default - the entry's contributor's URI.
        ///</summary>
        public String GetContributorUri()
        {
            return GetValue("contributor/uri");
        }

        /// <summary>
        ///  A public method that returns the entry's copyright.
        /// @return The copyright. The default - the entry's copyright.
        ///</summary>
        public String GetCopyright()
        {
            return GetValue("copyright");
        }

        /// <summary>
        ///  A public method that returns the entry's create date.
        /// @return The create date. The default - the entry's create date.
        ///</summary>
        public String GetCreated()
        {
            return GetValue("created");
        }

        /// <summary>
        ///  A public method that returns the entry's id.
        /// @return The id. The default - the entry's id.
        ///</summary>
        public virtual String GetId()
        {
            return GetValue("id");
        }

        /// <summary>
        ///  A public method that returns the entry's issue date.
        /// @return The issue date. The default - the entry's issue date.
        ///</summary>
        public String GetIssued()
        {
            return GetValue("issued");
        }

        /// <summary>
        ///  A public method that returns the entry's link's href.
        /// @return The link's href. The default - the entry's link's href.
        ///</summary>
        public String GetLinkHref()
        {
            return GetValue("link@href");
        }

        /// <summary>
        ///  A public method that returns the entry's link's hreflang.
        /// @return The link's hreflang. The default - the entry's link's hreflang.
        ///</summary>
        public String GetLinkHrefLang()
        {
            return GetValue("link@hreflang");
        }

        /// <summary>
        ///  A public method that returns the entry's link's length.
        /// @return The link's length. The default - the entry's link's length.
        ///</summary>
        public String GetLinkLength()
        {
            return GetValue("link@length");
        }

        /// <summary>
        ///  A public method that returns the entry's link's rel.
        /// @return The link's rel. The default - the entry's link's rel.
        ///</summary>
        public String GetLinkRel()
        {
            return GetValue("link@rel");
        }

        /// <summary>
        ///  A public method that returns the entry's link's title.
        /// @return The link's title. The default - the entry's link's title.
        ///</summary>
        public String GetLinkTitle()
        {
            return GetValue("link@title");
        }

        /// <summary>
        ///  A public method that returns the entry's link's type.
        /// @return The link's type. The default - the entry's link's type.
        ///</summary>
        public String GetLinkType()
        {
            return GetValue("link@type");
        }

        /// <summary>
        ///  A public method that returns the entry's modified date.
        /// @return The modified date. The default - the entry's modified date.
        ///</summary>
        public String GetModified()
        {
            return GetValue("modified");
        }

        /// <summary>
        ///  A public method that returns the entry's publish date.
        /// @return The publish date. The default - the entry's publish date.
        ///</summary>
        public String GetPublished()
        {
            return GetValue("published");
        }

        /// <summary>
        ///  A public method that returns the entry's rights.
        /// @return The rights. The default - the entry's rights.
        ///</summary>
        public String GetRights()
        {
            return GetValue("rights");
        }

        /// <summary>
        ///  A public method that returns the entry's rights type.
        /// @return The rights type. The default - the entry's rights type.
        ///</summary>
        public int GetRightsType()
        {
            int type = GetTypeAttribute("rights@type");
            if (type != -1)
            {
                return type;
            }
            return rightsType;
        }

        /// <summary>
        ///  A public method that returns the entry's source.
        /// @return The source. The default - the entry's source.
        ///</summary>
        public String GetSource()
        {
            return GetValue("source");
        }

        /// <summary>
        ///  A public method that returns the entry's summary.
        /// @return The summary. The default - the entry's summary.
        ///</summary>
        public String GetSummary()
        {
            return GetValue("summary");
        }

        /// <summary>
        ///  A public method that returns the entry's summary type.
        /// @return The summary type. The default - the entry's summary type.
        ///</summary>
        public int GetSummaryType()
        {
            int type = GetTypeAttribute("summary@type");
            if (type != -1)
            {
                return type;
            }
            return summaryType;
        }

        /// <summary>
        ///  A public method that returns the entry's title.
        /// @return The title. The default - the entry's title.
        ///</summary>
        public virtual String GetTitle()
        {
            return GetValue("title");
        }

        /// <summary>
        ///  A public method that returns the entry's title type.
        /// @return The title type. The default - the entry's title type.
        ///</summary>
        public int GetTitleType()
        {
            int type = GetTypeAttribute("title@type");
            if (type != -1)
            {
                return type;
            }
            return titleType;
        }

        /// <summary>
        ///  A public method that returns the entry's updated date.
        /// @return The updated date. The default - the entry's updated date.
        ///</summary>
        public String GetUpdated()
        {
            return GetValue("updated");
        }

        #pragma warning disable 1591

        public void SetAuthorEmail(string value)
        {
            SetValue("author/email", value);
        }

        /// <summary>
        ///  A public method that sets the entry's author's name.
        ///</summary>
        ///<param name="value"> The author's name.</param>
        public void SetAuthorName(string value)
        {
            SetValue("author/name", value);
        }

        /// <summary>
        ///  A public method that sets the entry's author's URI.
        ///</summary>
        ///<param name="value"> The author's URI.</param>
        public void SetAuthorUri(string value)
        {
            SetValue("author/uri", value);
        }

        /// <summary>
        ///  A public method that sets the entry's category's label.
        ///</summary>
        ///<param name="value"> The category's label.</param>
        public void SetCategoryLabel(string value)
        {
            SetValue("category@label", value);
        }

        /// <summary>
        ///  A public method that sets the entry's category's scheme.
        ///</summary>
        ///<param name="value"> The category's scheme.</param>
        public void SetCategoryScheme(string value)
        {
            SetValue("category@scheme", value);
        }

        /// <summary>
        ///  A public method that sets the entry's category's term.
        ///</summary>
        ///<param name="value"> The category's term.</param>
        public void SetCategoryTerm(string value)
        {
            SetValue("category@term", value);
        }

        /// <summary>
        ///  A public method that sets the entry's content.
        ///</summary>
        ///<param name="value"> The entry's content.</param>
        public void SetContent(string value)
        {
            SetValue("content", value);
            SetTypeAttribute("content@type", GetContentType(), value.Length == 0);
        }

        /// <summary>
        ///  A public method that sets the entry's content's type.
        ///</summary>
        ///<param name="type"> The content's type.</param>
        public void SetContentType(int type)
        {
            contentType = type;
            SetTypeAttribute("content@type", type, false);
        }

        /// <summary>
        ///  A public method that sets the entry's contributor's email address.
        ///</summary>
        ///<param name="value"> The contributor's email address.</param>
        public void SetContributorEmail(string value)
        {
            SetValue("contributor/email", value);
        }

        /// <summary>
        ///  A public method that sets the entry's contributor's name.
        ///</summary>
        ///<param name="value"> The contributor's name.</param>
        public void SetContributorName(string value)
        {
            SetValue("contributor/name", value);
        }

        /// <summary>
        ///  A public method that sets the entry's contributor's URI.
        ///</summary>
        ///<param name="value"> The contributor's URI.</param>
        public void SetContributorUri(string value)
        {
            SetValue("contributor/uri", value);
        }

        /// <summary>
        ///  A public method that sets the entry's copyright.
        ///</summary>
        ///<param name="value"> The entry's copyright.</param>
        public void SetCopyright(string value)
        {
            SetValue("copyright", value);
        }

        /// <summary>
        ///  A public method that sets the entry's create date.
        ///</summary>
        ///<param name="value"> The entry's create date.</param>
        public void SetCreated(string value)
        {
            SetValue("created", value);
        }

        /// <summary>
        ///  A public method that sets the entry's id.
        ///</summary>
        ///<param name="value"> The entry's id.</param>
        public void SetId(string value)
        {
            SetValue("id", value);
        }

        /// <summary>
        ///  A public method that sets the entry's issue date.
        ///</summary>
        ///<param name="value"> The entry's issue date.</param>
        public void SetIssued(string value)
        {
            SetValue("issued", value);
        }

        /// <summary>
        ///  A public method that sets the entry's link's href.
        ///</summary>
        ///<param name="value"> The link's href.</param>
        public void SetLinkHref(string value)
        {
            SetValue("link@href", value);
        }

        /// <summary>
        ///  A public method that sets the entry's link's hreflang.
        ///</summary>
        ///<param name="value"> The link's hreflang.</param>
        public void SetLinkHrefLang(string value)
        {
            SetValue("link@hreflang", value);
        }

        /// <summary>
        ///  A public method that sets the entry's link's length.
        ///</summary>
        ///<param name="value"> The link's length.</param>
        public void SetLinkLength(string value)
        {
            SetValue("link@length", value);
        }

        /// <summary>
        ///  A public method that sets the entry's link's rel.
        ///</summary>
        ///<param name="value"> The link's rel.</param>
        public void SetLinkRel(string value)
        {
            SetValue("link@rel", value);
        }

        /// <summary>
        ///  A public method that sets the entry's link's title.
        ///</summary>
        ///<param name="value"> The link's title.</param>
        public void SetLinkTitle(string value)
        {
            SetValue("link@title", value);
        }

        /// <summary>
        ///  A public method that sets the entry's link's type.
        ///</summary>
        ///<param name="value"> The link's type.</param>
        public void SetLinkType(string value)
        {
            SetValue("link@type", value);
        }

        /// <summary>
        ///  A public method that sets the entry's modified date.
        ///</summary>
        ///<param name="value"> The entry's modified date.</param>
        public void SetModified(string value)
        {
            SetValue("modified", value);
        }

        /// <summary>
        ///  A public method that sets the entry's publish date.
        ///</summary>
        ///<param name="value"> The entry's publish date.</param>
        public void SetPublished(string value)
        {
            SetValue("published", value);
        }

        /// <summary>
        ///  A public method that sets the entry's rights.
        ///</summary>
        ///<param name="value"> The entry's rights.</param>
        public void SetRights(string value)
        {
            SetValue("rights", value);
            SetTypeAttribute("rights@type", GetRightsType(), value.Length == 0);
        }

        /// <summary>
        ///  A public method that sets the entry's rights type.
        ///</summary>
        ///<param name="type"> The rights type.</param>
        public void SetRightsType(int type)
        {
            rightsType = type;
            SetTypeAttribute("rights@type", type, false);
        }

        /// <summary>
        ///  A public method that sets the entry's source.
        ///</summary>
        ///<param name="value"> The entry's source.</param>
        public void SetSource(string value)
        {
            SetValue("source", value);
        }

        /// <summary>
        ///  A public method that sets the entry's summary.
        ///</summary>
        ///<param name="value"> The entry's summary.</param>
        public void SetSummary(string value)
        {
            SetValue("summary", value);
            SetTypeAttribute("summary@type", GetSummaryType(), value.Length == 0);
        }

        /// <summary>
        ///  A public method that sets the entry's summary type.
        ///</summary>
        ///<param name="type"> The summary type.</param>
        public void SetSummaryType(int type)
        {
            summaryType = type;
            SetTypeAttribute("summary@type", type, false);
        }

        /// <summary>
        ///  A public method that sets the entry's title.
        ///</summary>
        ///<param name="value"> The entry's title.</param>
        public void SetTitle(string value)
        {
            SetValue("title", value);
            SetTypeAttribute("title@type", GetTitleType(), value.Length == 0);
        }

        /// <summary>
        ///  A public method that sets the entry's title type.
        ///</summary>
        ///<param name="type"> The title type.</param>
        public void SetTitleType(int type)
        {
            titleType = type;
            SetTypeAttribute("title@type", type, false);
        }

        /// <summary>
        ///  A public method that sets the entry's updated date.
        ///</summary>
        ///<param name="value"> The entry's updated date.</param>
        public void SetUpdated(string value)
        {
            SetValue("updated", value);
        }

        private void SetTypeAttribute(string path, int type, bool removeElement)
        {
            ipw200lf element = entryElement;
            string attributeName = "";
            attributeName = ipw200pz.a(path, path.IndexOf("@") + 1);
            path = ipw200pz.a(path, 0, path.IndexOf("@"));
            if (removeElement)
            {
                entryElement.h(path);
            }
            if (element.i(path) != null)
            {
                element = element.i(path);
            }
            else
            {
                return;
            }
            ipw200lb attribute = null;
            attribute = FindAttribute(element.drl, attributeName);
            if (attribute == null)
            {
                attribute = new ipw200lb(attributeName, "", "", TypeToString(type));
                element.drl.Add(attribute);
            }
            else
            {
                attribute.dqz = TypeToString(type);
            }
            xmlChanged = true;
        }

        public virtual void SetValue(string path, string value)
        {
            if (value.Length == 0)
            {
                RemoveValue(path);
                return;
            }
            string[] parts = ipw200pz.d(path, "/");
            ipw200lf element = entryElement;
            string attributeName = "";
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i];
                if (part.IndexOf("@") > 0)
                {
                    attributeName = ipw200pz.a(part, part.IndexOf("@") + 1);
                    part = ipw200pz.a(part, 0, part.IndexOf("@"));
                }
                if (element.i(part) != null)
                {
                    element = element.i(part);
                }
                else
                {
                    ipw200lf child = new ipw200lf();
                    child.a("", part, "http://www.w3.org/2005/Atom/");
                    element.b(child);
                    element = element.i(part);
                }
            }
            if (attributeName.Length > 0)
            {
                ipw200lb attribute = null;
                attribute = FindAttribute(element.drl, attributeName);
                if (attribute == null)
                {
                    attribute = new ipw200lb(attributeName, "", "", value);
                    element.drl.Add(attribute);
                }
                else
                {
                    attribute.dqz = value;
                }
            }
            else
            {
                element.j(value);
            }
            xmlChanged = true;
        }

        private void RemoveValue(string path)
        {
            string[] parts = ipw200pz.d(path, "/");
            ipw200lf element = entryElement;
            string attributeName = "";
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i];
                if (part.IndexOf("@") > 0)
                {
                    attributeName = ipw200pz.a(part, part.IndexOf("@") + 1);
                    part = ipw200pz.a(part, 0, part.IndexOf("@"));
                }
                if (element.i(part) != null)
                {
                    element = element.i(part);
                    continue;
                }
                return;
            }
            if (attributeName.Length > 0)
            {
                ipw200lb attribute = null;
                attribute = FindAttribute(element.drl, attributeName);
                if (attribute == null)
                {
                    return;
                }
                element.drl.Remove(attribute);
            }
            for (int level = parts.Length - 1; level >= 0; level--)
            {
                if (element.f() == 0 && (element.drl.Size() == 0 || HasOnlyTypeAttributes(element.drl)))
                {
                    ipw200lf empty = element;
                    element = element.i();
                    element.c(empty);
                    continue;
                }
                break;
            }
            xmlChanged = true;
        }

        private bool HasOnlyTypeAttributes(JavaVector attributes)
        {
            bool onlyType = true;
            for (int i = 0; i < attributes.Size(); i++)
            {
                if (!((ipw200lb)attributes.Get(i)).a().Equals("type"))
                {
                    onlyType = false;
                }
            }
            return onlyType;
        }

        /// <summary>Returns the XML of the entry.</summary>
        public virtual String GetXml()
        {
            if (entryElement == null || entryElement.f() == 0)
            {
                return "";
            }
            if (xmlChanged || cachedXml == null || cachedXml.Length <= 0)
            {
                ipw200p5 output = new ipw200p5();
                WriteXml(output);
                cachedXml = output.g();
            }
            xmlChanged = false;
            return cachedXml;
        }

        /// <summary>
        ///  Sets the xml of the entry.
        /// @param xml The xml to set the entry to.
        ///</summary>
        public virtual void SetXml(string xml)
        {
            ipw200lh parser = new ipw200lh(this, new object());
            parser.h("http://www.w3.org/2005/Atom/");
            parser.a(xml, true, false);
            if (entryIndex > -1)
            {
                feedElement.a(parser.dny, entryIndex);
            }
            entryElement = parser.dny;
            cachedXml = xml;
            xmlChanged = false;
        }

        /// <summary>Writes the entry to the specified output stream.</summary>
        /// <param name="output">The ipw200p5 object to which the data is written</param>
        public void WriteXml(ipw200p5 output)
        {
            string indent = "";
            if (feedElement == null)
            {
                output.c("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            }
            else
            {
                indent = "\t";
            }
            output.c("\r\n" + indent + "<entry");
            for (int i = 0; i < namespaces.Size(); i++)
            {
                ipw200lg ns = (ipw200lg)namespaces.Get(i);
                output.c(" xmlns");
                if (!ns.b().Equals("xmlns"))
                {
                    output.c(":");
                    output.c(ns.b());
                }
                output.c("=\"");
                output.c(ns.a());
                output.c("\"");
            }
            output.c(">");
            WriteElements(entryElement, output, indent + "\t");
            output.c("\r\n" + indent + "</entry>");
        }

        private void WriteElements(ipw200lf parent, ipw200p5 output, string indent)
        {
            for (int i = 0; i < parent.f(); i++)
            {
                ipw200lf child = parent.b(i);
                output.c("\r\n" + indent + "<" + child.a());
                for (int j = 0; j < child.drl.Size(); j++)
                {
                    ipw200lb attribute = (ipw200lb)child.drl.ElementAt(j);
                    string name = (attribute.c().Length > 0) ? attribute.c() + ":" + attribute.a() : attribute.a();
                    output.c(" " + name + "=\"" + AtomEntry.EscapeXml(attribute.d(), true) + "\"");
                }
                if (child.f() == 0 && child.n().Length == 0)
                {
                    output.c("/>");
                }
                else
                {
                    output.c(">");
                    if (child.f() > 0)
                    {
                        WriteElements(child, output, indent + "\t");
                        output.c("\r\n" + indent + "</" + child.a() + ">");
                    }
                    else if (child.n().Length > 0)
                    {
                        WriteContent(child, output);
                        output.c("</" + child.a() + ">");
                    }
                }
            }
        }

        private void WriteContent(ipw200lf element, ipw200p5 output)
        {
            if (FindAttribute(element.drl, "type") == null)
            {
                output.c(AtomEntry.EscapeXml(element.n(), false));
                return;
            }
            string typeName = FindAttribute(element.drl, "type").d();
            switch (ParseType(typeName))
            {
                case 0:
                case 1:
                    output.c(AtomEntry.EscapeXml(element.n(), false));
                    break;
                case 2:
                    string text = element.n();
                    if (text.IndexOf("div") < 0 || text.IndexOf(">") < text.IndexOf("div"))
                    {
                        text = "<div xmlns=\"http://www.w3.org/1999/xhtml\">" + text + "</div>";
                    }
                    output.c(text);
                    break;
                case 3:
                default:
                    output.c(element.n());
                    break;
            }
        }
        private static string EscapeXml(string text, bool escapeQuotes)
        {
            ipw200q builder = new ipw200q();
            for (int i = 0; i < text.Length; i++)
            {
                char ch = text[i];
                switch (ch)
                {
                    case '<':
                        builder.a("&lt;");
                        break;
                    case '>':
                        builder.a("&gt;");
                        break;
                    case '&':
                        builder.a("&amp;");
                        break;
                    case '"':
                        if (escapeQuotes)
                        {
                            builder.a("&quot;");
                            break;
                        }
                        builder.a(ch);
                        break;
                    default:
                        builder.a(ch);
                        break;
                }
            }
            return builder.c();
        }

        private String TypeToString(int type)
        {
            switch (type)
            {
                case 0:
                    return "text";
                case 1:
                    return "html";
                case 2:
                    return "xhtml";
                case 3:
                    return "application/xml";
                default:
                    return "";
            }
        }

        private int ParseType(string typeName)
        {
            if (ipw200pz.c(typeName, "html"))
            {
                return 1;
            }
            else if (ipw200pz.c(typeName, "xhtml"))
            {
                return 2;
            }
            else if (ipw200pz.c(typeName, "application/xml"))
            {
                return 3;
            }
            return 0;
        }

        #pragma warning restore 1591
        #pragma warning disable 1591

        public override object Clone()
        {
            return this.MemberwiseClone();
        }

        #pragma warning restore 1591
    }
}
