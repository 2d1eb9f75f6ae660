using System;
using System.Net.Sockets;
using System.Collections.Generic;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
    internal class AtomFeed : ipw200pq
    {

        private int rightsType;

        private int subtitleType;

        private int titleType;

        private ipw200lf feedElement;

        public bool xmlChanged;

        public AtomFeed()
        {
            feedElement = new ipw200lf();
            feedElement.d("feed");
        }

        #pragma warning disable 1591

        public void SetFeedElement(ipw200lf element)
        {
            feedElement = element;
        }

        public ipw200lf GetFeedElement()
        {
            return feedElement;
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

        #pragma warning restore 1591

        private int GetTypeAttribute(string path)
        {
            ipw200lf element = feedElement;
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

        #pragma warning disable 1591

        protected internal string GetValue(string path)
        {
            string[] parts = ipw200pz.d(path, "/");
            ipw200lf element = feedElement;
            string attribute = "";
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i];
                int at = part.IndexOf("@");
                if (at > 0)
                {
                    if (ipw200pz.a(part, at - 1, at).Equals("["))
                    {
                        if (part.IndexOf("@", at + 1) > at)
                        {
                            at = part.IndexOf("@", at + 1);
                            attribute = ipw200pz.a(part, at + 1);
                            part = ipw200pz.a(part, 0, at);
                            ipw200i tokens = new ipw200i(part, "/");
                            if (tokens.b() && (element != null))
                            {
                                element = element.a(tokens, false);
                            }
                        }
                    }
                    else
                    {
                        attribute = ipw200pz.a(part, at + 1);
                        part = ipw200pz.a(part, 0, at);
                        element = element.i(part);
                    }
                }
                else
                {
                    element = element.i(part);
                }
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

        /// <summary> An email associated with the author/contributor of the feed.</summary>
        /// <returns>The email value, or an empty string if the element is absent.</returns>
        public string GetAuthorEmail()
        {
            return GetValue("author/email");
        }

        /// <summary> The name of the author/contributor of the feed.</summary>
        /// <returns>The name value, or an empty string if the element is absent.</returns>
        public string GetAuthorName()
        {
            return GetValue("author/name");
        }

        /// <summary> The URI associated with the author/contributor of the feed.</summary>
        /// <returns>The uri value, or an empty string if the element is absent.</returns>
        public string GetAuthorUri()
        {
            return GetValue("author/uri");
        }

        /// <summary> The category's human readable display text.</summary>
        /// <returns>The label value, or an empty string if the attribute is absent.</returns>
        public string GetCategoryLabel()
        {
            return GetValue("category@label");
        }

        /// <summary> The namespace URI associated with the category.</summary>
        /// <returns>The scheme value, or an empty string if the attribute is absent.</returns>
        public string GetCategoryScheme()
        {
            return GetValue("category@scheme");
        }

        /// <summary> The category's machine readable short name.</summary>
        /// <returns>The term value, or an empty string if the attribute is absent.</returns>
        public string GetCategoryTerm()
        {
            return GetValue("category@term");
        }

        /// <summary> An email associated with the contributor of the feed.</summary>
        /// <returns>The email value, or an empty string if the element is absent.</returns>
        public string GetContributorEmail()
        {
            return GetValue("contributor/email");
        }

        /// <summary> The name of the contributor of the feed.</summary>
        /// <returns>The name value, or an empty string if the element is absent.</returns>
        public string GetContributorName()
        {
            return GetValue("contributor/name");
        }

        /// <summary> The URI of the contributor of the feed.</summary>
        /// <returns>The uri value, or an empty string if the element is absent.</returns>
        public string GetContributorUri()
        {
            return GetValue("contributor/uri");
        }

        /// <summary> The software that was used to generate this feed.</summary>
        /// <returns>The generator value, or an empty string if the element is absent.</returns>
        public string GetGenerator()
        {
            return GetValue("generator");
        }

        /// <summary> A URL to a small image serving as an iconic visual identification for this feed.</summary>
        /// <returns>The icon value, or an empty string if the element is absent.</returns>
        public string GetIcon()
        {
            return GetValue("icon");
        }

        /// <summary> The feed's unique identifier.</summary>
        /// <returns>The id value, or an empty string if the element is absent.</returns>
        public string GetId()
        {
            return GetValue("id");
        }

        /// <summary> The IRI of the referenced resource; typically a web page.</summary>
        /// <returns>The href value, or an empty string if the attribute is absent.</returns>
        public string GetLinkHref()
        {
            return GetValue("link@href");
        }

        /// <summary> The language of the referenced resource.</summary>
        /// <returns>The hreflang value, or an empty string if the attribute is absent.</returns>
        public string GetLinkHrefLang()
        {
            return GetValue("link@hreflang");
        }

        /// <summary> The length/size of the link contents in bytes.</summary>
        /// <returns>The length value, or an empty string if the attribute is absent.</returns>
        public string GetLinkLength()
        {
            return GetValue("link@length");
        }

        /// <summary> The relationship to the feed of the referenced document.</summary>
        /// <returns>The rel value, or an empty string if the attribute is absent.</returns>
        public string GetLinkRel()
        {
            return GetValue("link@rel");
        }

        /// <summary> A human readable information label describing the link.</summary>
        /// <returns>The title value, or an empty string if the attribute is absent.</returns>
        public string GetLinkTitle()
        {
            return GetValue("link@title");
        }

        /// <summary> The type of the referenced resource.</summary>
        /// <returns>The type value, or an empty string if the attribute is absent.</returns>
        public string GetLinkType()
        {
            return GetValue("link@type");
        }

        /// <summary> A URL to a larger image serving as a display logo for this feed.</summary>
        /// <returns>The logo value, or an empty string if the element is absent.</returns>
        public string GetLogo()
        {
            return GetValue("logo");
        }

        /// <summary> The feed's rights element.</summary>
        /// <returns>The rights value, or an empty string if the element is absent.</returns>
        public string GetRights()
        {
            return GetValue("rights");
        }

        /// <summary> The feed's rights type (text | html | xhtml).</summary>
        /// <returns>The rights type value, or the last set rights type if the attribute is absent.</returns>
        public int GetRightsType()
        {
            int type = GetTypeAttribute("rights@type");
            if (type != -1)
            {
                return type;
            }
            return rightsType;
        }

        /// <summary> The feed's subtitle.</summary>
        /// <returns>The subtitle value, or an empty string if the element is absent.</returns>
        public string GetSubtitle()
        {
            return GetValue("subtitle");
        }

        /// <summary> The feed's subtitle type (text | html | xhtml)</summary>
        /// <returns>The subtitle type value, or the last set subtitle type if the attribute is absent.</returns>
        public int GetSubtitleType()
        {
            int type = GetTypeAttribute("subtitle@type");
            if (type != -1)
            {
                return type;
            }
            return subtitleType;
        }

        /// <summary> The title of the feed.</summary>
        /// <returns>The title value, or an empty string if the element is absent.</returns>
        public string GetTitle()
        {
            return GetValue("title");
        }

        /// <summary> The feed's title type (text | html | xhtml).</summary>
        /// <returns>The title type value, or the last set title type if the attribute is absent.</returns>
        public int GetTitleType()
        {
            int type = GetTypeAttribute("title@type");
            if (type != -1)
            {
                return type;
            }
            return titleType;
        }

        /// <summary> The most recent time the feed was modified in a way the publisher considers significant.</summary>
        /// <returns>The updated value, or an empty string if the element is absent.</returns>
        public string GetUpdated()
        {
            return GetValue("updated");
        }

        /// <summary> Sets the email element of the first author/contributor of the feed.</summary>
        /// <param name="value">The email value, or an empty string to remove the element.</param>
        public void SetAuthorEmail(string value)
        {
            SetValue("author/email", value);
        }

        /// <summary> Sets the name element of the first author/contributor of the feed.</summary>
        /// <param name="value">The name value, or an empty string to remove the element.</param>
        public void SetAuthorName(string value)
        {
            SetValue("author/name", value);
        }

        /// <summary> Sets the URI element of the first author/contributor of the feed.</summary>
        /// <param name="value">The URI value, or an empty string to remove the element.</param>
        public void SetAuthorUri(string value)
        {
            SetValue("author/uri", value);
        }

        /// <summary> Sets the label attribute of the first category element.</summary>
        /// <param name="value">The label value, or an empty string to remove the attribute.</param>
        public void SetCategoryLabel(string value)
        {
            SetValue("category@label", value);
        }

        /// <summary> Sets the scheme attribute of the first category element.</summary>
        /// <param name="value">The scheme value, or an empty string to remove the attribute.</param>
        public void SetCategoryScheme(string value)
        {
            SetValue("category@scheme", value);
        }

        /// <summary> Sets the term attribute of the first category element.</summary>
        /// <param name="value">The term value, or an empty string to remove the attribute.</param>
        public void SetCategoryTerm(string value)
        {
            SetValue("category@term", value);
        }

        /// <summary> Sets the email element of the first contributor of the feed.</summary>
        /// <param name="value">The email value, or an empty string to remove the element.</param>
        public void SetContributorEmail(string value)
        {
            SetValue("contributor/email", value);
        }

        /// <summary> Sets the name element of the first contributor of the feed.</summary>
        /// <param name="value">The name value, or an empty string to remove the element.</param>
        public void SetContributorName(string value)
        {
            SetValue("contributor/name", value);
        }

        /// <summary> Sets the URI element of the first contributor of the feed.</summary>
        /// <param name="value">The uri value, or an empty string to remove the element.</param>
        public void SetContributorUri(string value)
        {
            SetValue("contributor/uri", value);
        }

        /// <summary> Sets the software that was used to generate this feed.</summary>
        /// <param name="value">The new generator value, or an empty string to remove the element.</param>
        public void SetGenerator(string value)
        {
            SetValue("generator", value);
        }

        /// <summary> Sets the URL to a small image serving as an iconic visual identification for this feed.</summary>
        /// <param name="value">The new icon value, or an empty string to remove the element.</param>
        public void SetIcon(string value)
        {
            SetValue("icon", value);
        }

        /// <summary> Sets the unique feed identifier.</summary>
        /// <param name="value">The new id value, or an empty string to remove the value.</param>
        public void SetId(string value)
        {
            SetValue("id", value);
        }

        /// <summary> Sets the href attribute of the first link referenced in this feed.  This attribute should contain the IRI of the referenced resource; typically a web  page.</summary>
        /// <param name="value">The new href value, or an empty string to remove the attribute.</param>
        public void SetLinkHref(string value)
        {
            SetValue("link@href", value);
        }

        /// <summary> Sets the hreflang attribute of the first link referenced in this feed.</summary>
        /// <param name="value">The new hreflang value, or an empty string to remove the attribute.</param>
        public void SetLinkHrefLang(string value)
        {
            SetValue("link@hreflang", value);
        }

        /// <summary> Sets the length attribute of the first link referenced in this feed.  It should contain the length/size of the link contents in bytes.</summary>
        /// <param name="value">The new length value, or an empty string to remove the attribute.</param>
        public void SetLinkLength(string value)
        {
            SetValue("link@length", value);
        }

        /// <summary> Sets the rel attribute of the first link referenced in this feed.  The rel attribute should contain the relationship to the feed of  the referenced document.</summary>
        /// <param name="value">The new rel value, or an empty string to remove the attribute.</param>
        public void SetLinkRel(string value)
        {
            SetValue("link@rel", value);
        }

        /// <summary> Sets the title attribute of the first link referenced in this feed.  This attribute should contain a human readable information label describing  the link.</summary>
        /// <param name="value">The new title value, or an empty string to remove the attribute.</param>
        public void SetLinkTitle(string value)
        {
            SetValue("link@title", value);
        }

        /// <summary> Sets the type attribute of the first link referenced in this feed.  This attribute should contain the type of the referenced resource.</summary>
        /// <param name="value">The new type value, or an empty string to remove the attribute.</param>
        public void SetLinkType(string value)
        {
            SetValue("link@type", value);
        }

        /// <summary> Sets the URL to the image serving as a display logo for this feed.</summary>
        /// <param name="value">The new logo value, or an empty string to remove the element.</param>
        public void SetLogo(string value)
        {
            SetValue("logo", value);
        }

        /// <summary> Sets the rights element.</summary>
        /// <param name="value">The new rights value, or an empty string to remove the element.</param>
        public void SetRights(string value)
        {
            SetValue("rights", value);
            SetTypeAttribute("rights@type", GetRightsType(), value.Length == 0);
        }

        /// <summary> Sets the rights type of the feed rights element.</summary>
        /// <param name="type">The new rights type value. (text | html | xhtml)</param>
        public void SetRightsType(int type)
        {
            rightsType = type;
            SetTypeAttribute("rights@type", type, false);
        }

        /// <summary> Sets the subtitle element.</summary>
        /// <param name="value">The new subtitle value, or an empty string to remove the element.</param>
        public void SetSubtitle(string value)
        {
            SetValue("subtitle", value);
            SetTypeAttribute("subtitle@type", GetSubtitleType(), value.Length == 0);
        }

        /// <summary> Sets the subtitle type of the feed subtitle element.</summary>
        /// <param name="type">The new subtitle type value. (text | html | xhtml)</param>
        public void SetSubtitleType(int type)
        {
            subtitleType = type;
            SetTypeAttribute("subtitle@type", type, false);
        }

        /// <summary> Sets the title element.</summary>
        /// <param name="value">The new title value, or an empty string to remove the element.</param>
        public void SetTitle(string value)
        {
            SetValue("title", value);
            SetTypeAttribute("title@type", GetTitleType(), value.Length == 0);
        }

        /// <summary> Sets the title type of the feed title element.</summary>
        /// <param name="type">The new title type value. (text | html | xhtml)</param>
        public void SetTitleType(int type)
        {
            titleType = type;
            SetTypeAttribute("title@type", type, false);
        }

        /// <summary> Sets the updated element.</summary>
        /// <param name="value">The new updated value, or an empty string to remove the element.</param>
        public void SetUpdated(string value)
        {
            SetValue("updated", value);
        }

        #pragma warning disable 1591

        private void SetTypeAttribute(string path, int type, bool removeElement)
        {
            ipw200lf element = feedElement;
            string attributeName = "";
            attributeName = ipw200pz.a(path, path.IndexOf("@") + 1);
            path = ipw200pz.a(path, 0, path.IndexOf("@"));
            if (removeElement && feedElement.i(path) != null)
            {
                feedElement.h(path);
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
                return;
            }
            attribute.dqz = TypeToString(type);
        }

        public void SetValue(string path, string value)
        {
            if (value.Length == 0)
            {
                RemoveValue(path);
                return;
            }
            string[] parts = ipw200pz.d(path, "/");
            ipw200lf element = feedElement;
            string attributeName = "";
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i];
                if (part.IndexOf("@") > 0)
                {
                    attributeName = ipw200pz.a(part, part.IndexOf("@") + 1);
                    part = ipw200pz.a(part, 0, part.IndexOf("@"));
                }
                if (FindChild(part, element) != null)
                {
                    element = FindChild(part, element);
                    continue;
                }
                ipw200lf child = new ipw200lf();
                child.a("", part, "http://www.w3.org/2005/Atom/");
                element.b(child);
                element = element.i(part);
            }
            if (attributeName.Length > 0)
            {
                ipw200lb attribute = null;
                attribute = FindAttribute(element.drl, attributeName);
                if (attribute == null)
                {
                    attribute = new ipw200lb(attributeName, "", "", value);
                    element.drl.Add(attribute);
                    return;
                }
                attribute.dqz = value;
                return;
            }
            element.j(value);
        }

        private void RemoveValue(string path)
        {
            string[] parts = ipw200pz.d(path, "/");
            ipw200lf element = feedElement;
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
                if (element.f() == 0 && element.drl.Size() == 0)
                {
                    ipw200lf empty = element;
                    element = element.i();
                    element.c(empty);
                    continue;
                }
                break;
            }
        }

        private ipw200lf FindChild(string name, ipw200lf parent)
        {
            if (name.IndexOf("[") > -1)
            {
                string baseName = ipw200pz.a(name, 0, name.IndexOf("["));
                int position = 1;
                int wanted = Int32.Parse(ipw200pz.a(name, name.IndexOf("[") + 1, name.Length - 1));
                bool found = false;
                for (int i = 0; i < parent.f(); i++)
                {
                    ipw200lf child = parent.b(i);
                    if (child.g(baseName))
                    {
                        if (position == wanted)
                        {
                            found = true;
                            parent = child;
                            break;
                        }
                        position++;
                    }
                }
                if (!found)
                {
                    ipw200lf created = null;
                    for (; position <= wanted; position++)
                    {
                        created = new ipw200lf();
                        created.a("", baseName, "");
                        parent.b(created);
                    }
                    parent = created;
                }
            }
            else
            {
                parent = parent.i(name);
            }
            return parent;
        }

        #pragma warning restore 1591

        /// <summary>Writes the feed to the specified output stream.</summary>
        /// <param name="output">The ipw200p5 object to which the data is written</param>
        public void WriteXml(ipw200p5 output)
        {
            this.WriteElements(feedElement, output, "\t", false);
            this.WriteElements(feedElement, output, "\t", true);
        }

        #pragma warning disable 1591

        private void WriteElements(ipw200lf parent, ipw200p5 output, string indent, bool entriesPass)
        {
            for (int i = 0; i < parent.f(); i++)
            {
                ipw200lf child = parent.b(i);
                if ((parent != feedElement) || entriesPass || !ipw200pz.c("entry", child.a()))
                {
                    if ((parent == feedElement & entriesPass) && !ipw200pz.c("entry", child.a()))
                    {
                        continue;
                    }
                    output.c("\r\n" + indent + "<" + child.a());
                    for (int j = 0; j < child.drl.Size(); j++)
                    {
                        ipw200lb attribute = (ipw200lb)child.drl.ElementAt(j);
                        string name = (attribute.c().Length > 0) ? attribute.c() + ":" + attribute.a() : attribute.a();
                        output.c(" " + name + "=\"" + AtomFeed.EscapeXml(attribute.d(), true) + "\"");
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
                            WriteElements(child, output, indent + "\t", entriesPass);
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
        }

        private void WriteContent(ipw200lf element, ipw200p5 output)
        {
            if (FindAttribute(element.drl, "type") == null)
            {
                output.c(AtomFeed.EscapeXml(element.n(), false));
                return;
            }
            string typeName = FindAttribute(element.drl, "type").d();
            string text;
            switch (ParseType(typeName))
            {
                case 0:
                    output.c(AtomFeed.EscapeXml(element.n(), false));
                    break;
                case 1:
                    output.c(AtomFeed.EscapeXml(element.n(), false));
                    break;
                case 2:
                    text = element.n();
                    if (text.IndexOf("div") < 0 || text.IndexOf(">") < text.IndexOf("div"))
                    {
                        text = "<div xmlns=\"http://www.w3.org/1999/xhtml\">" + text + "</div>";
                    }
                    output.c(text);
                    break;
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

        private string TypeToString(int type)
        {
            switch (type)
            {
                case 0:
                    return "text";
                case 1:
                    return "html";
                case 2:
                    return "xhtml";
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
