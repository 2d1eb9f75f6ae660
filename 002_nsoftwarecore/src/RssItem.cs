/*
 * Represents one RSS item whose fields are child elements reached through property paths, plus a
 * cached XML string. The parsing constructor and SetXml fill that cache from source text. GetXml
 * rebuilds the cache through WriteTo only while Modified is set, and every setter turns it on
 * through SetProperty or SetOtherXml. Markup given to SetOtherXml is written after the child
 * elements.
 */
using System;

namespace nsoftware.core {
internal class RssItem : RssElement {

	public RssItem() : this("", "", "")
	{
	}

	public RssItem(string title, string description) : this(title, description, "")
	{
	}

	/// <summary>
	/// GetXml returns this cached XML until the item is modified.
	/// </summary>
	private string xml = "";

	private string otherXml = "";

	/// <summary>
	/// Default for guid@isPermaLink when the guid has no such attribute; it is stored so that a
	/// flag set before the guid can be applied by SetGuid.
	/// </summary>
	private bool isPermaLink = true;

	public RssItem(string title, string description, string link) : base("item", "")
	{
		// Starts modified so the first GetXml serializes the item; an empty title, description or
		// link still becomes a child and is written as a self-closing tag.
		this.Modified = true;
		this.SetTitle(title);
		this.SetDescription(description);
		this.SetLink(link);
	}

	internal RssItem(ipw200lh parser, ipw200lf node, bool withChildren) : base(parser, node, withChildren)
	{
		j2cs.ipw200q builder = new j2cs.ipw200q("<item");
		j2cs.ipw200g namespaces = node.drk;
		for (int i = 0; i < namespaces.ad(); i++)
		{
			ipw200lg ns = (ipw200lg)namespaces.d(i);
			// An empty prefix becomes a default xmlns declaration; any other prefix is written as
			// xmlns:prefix.
			if (ns.b().Length > 0)
			{
				builder.a(" xmlns:" + ns.b() + "=\"" + ns.a() + "\"");
			}
			else
			{
				builder.a(" xmlns=\"" + ns.a() + "\"");
			}
		}
		builder.a(">" + parser.b(node.drq, node.drr) + "</item>");
		this.xml = builder.c();
	}

	public string GetXml()
	{
		if (this.Modified)
		{
			j2cs.ipw200q builder = new j2cs.ipw200q();
			this.WriteTo(builder);
			this.xml = builder.c();
		}
		return this.xml;
	}

	public void SetXml(string text) 	{
		this.Reset();
		ipw200lh parser = new ipw200lh(this, new object());
		parser.b(text, true);
		ipw200lf root = parser.dny;
		// The root is loaded without its children's text, then each child node becomes its own
		// element loaded with its content.
		this.Load(parser, root, false);
		for (ipw200lf node = root.g(); node != null; node = node.h())
		{
			RssElement element = new RssElement(parser, node, true);
			if (element != null)
			{
				this.Add(element);
			}
		}
		// Caches the given text and clears Modified, so GetXml returns the text unchanged until a
		// setter runs.
		this.xml = text;
		this.Modified = false;
	}

	public string GetAuthor()
	{
		return this.GetProperty("author");
	}

	public string GetCategory()
	{
		return this.GetProperty("category");
	}

	public string GetCategoryDomain()
	{
		return this.GetProperty("category@domain");
	}

	public string GetComments()
	{
		return this.GetProperty("comments");
	}

	public string GetDescription()
	{
		return this.GetProperty("description");
	}

	public string GetEnclosureLength()
	{
		return this.GetProperty("enclosure@length");
	}

	public string GetEnclosureType()
	{
		return this.GetProperty("enclosure@type");
	}

	public string GetEnclosureUrl()
	{
		return this.GetProperty("enclosure@url");
	}

	public string GetGuid()
	{
		return this.GetProperty("guid");
	}

	public bool GetGuidIsPermaLink()
	{
		// A non-empty attribute overrides the stored flag, and only the exact text "true" counts
		// as true, so "TRUE" gives false.
		if (this.GetProperty("guid@isPermaLink").Length > 0)
		{
			this.isPermaLink = this.GetProperty("guid@isPermaLink").Equals("true");
		}
		return this.isPermaLink;
	}

	public string GetLink()
	{
		return this.GetProperty("link");
	}

	public string GetPubDate()
	{
		return this.GetProperty("pubDate");
	}

	public string GetSource()
	{
		return this.GetProperty("source");
	}

	public string GetSourceUrl()
	{
		return this.GetProperty("source@url");
	}

	public string GetTitle()
	{
		return this.GetProperty("title");
	}

	public void SetAuthor(string text)
	{
		this.SetProperty("author", text);
	}

	public void SetCategory(string text)
	{
		this.SetProperty("category", text);
	}

	public void SetCategoryDomain(string text)
	{
		this.SetProperty("category@domain", text);
	}

	public void SetComments(string text)
	{
		this.SetProperty("comments", text);
	}

	public void SetDescription(string text)
	{
		this.SetProperty("description", text);
	}

	public void SetEnclosureLength(string text)
	{
		this.SetProperty("enclosure@length", text);
	}

	public void SetEnclosureType(string text)
	{
		this.SetProperty("enclosure@type", text);
	}

	public void SetEnclosureUrl(string text)
	{
		this.SetProperty("enclosure@url", text);
	}

	public void SetGuid(string text)
	{
		this.SetProperty("guid", text);
		// An empty guid blanks the attribute; otherwise the stored flag is written with it.
		if (text.Length == 0)
		{
			this.SetProperty("guid@isPermaLink", "");
			return;
		}
		this.SetProperty("guid@isPermaLink", this.isPermaLink ? "true" : "false");
	}

	public void SetGuidIsPermaLink(bool permaLink)
	{
		this.isPermaLink = permaLink;
		// Without a guid the flag is only stored, and a later SetGuid writes it.
		if (this.GetGuid().Length > 0)
		{
			this.SetProperty("guid@isPermaLink", permaLink ? "true" : "false");
		}
	}

	public void SetLink(string text)
	{
		this.SetProperty("link", text);
	}

	public void SetPubDate(string text)
	{
		this.SetProperty("pubDate", text);
	}

	public void SetSource(string text)
	{
		this.SetProperty("source", text);
	}

	public void SetSourceUrl(string text)
	{
		this.SetProperty("source@url", text);
	}

	public void SetTitle(string text)
	{
		this.SetProperty("title", text);
	}

	public void SetOtherXml(string text)
	{
		this.otherXml = text;
		this.Modified = true;
	}

	public override object Clone() 	{
		RssItem copy = new RssItem();
		for (int i = 0; i < this.ad(); i++)
		{
			if (this.d(i) is ICloneable)
			{
				copy.Add(((RssElement)this.d(i)).Clone());
			}
			else
			{
				copy.Add(this.d(i));
			}
		}
		copy.SetOtherXml(this.otherXml);
		return copy;
	}

	public override void WriteContent(j2cs.ipw200q output)
	{
		base.WriteContent(output);
		// otherXml is appended unescaped after the child elements and before the end tag.
		if (this.otherXml.Length > 0)
		{
			output.a(this.otherXml + "\r\n");
		}
	}
}
}
