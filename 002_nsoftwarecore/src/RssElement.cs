/*
 * Models one RSS element as a name, a text value, attributes and child elements held in the
 * inherited collection. Instances are loaded from parser nodes or built through SetProperty, whose
 * "child@attribute" paths find or create children and set Modified. WriteTo writes the start tag,
 * escaped or raw content, each child in turn and the end tag, then clears Modified. Elements named
 * under image/ or textInput/ can still be looked up but are never written.
 */
namespace nsoftware.core {
internal class RssElement : j2cs.ipw200g {

	/// <summary>
	/// SetProperty sets this flag, and WriteTo and Reset clear it; RssItem relies on it to know
	/// when its cached XML is stale.
	/// </summary>
	internal bool Modified = false;

	/// <summary>
	/// 0 makes WriteContent escape the value, and any other number writes it raw; the mode is
	/// passed down to every child when writing.
	/// </summary>
	public int ContentMode = 0;

	private string name = "";

	private string value = "";

	internal j2cs.ipw200g Attributes = new j2cs.ipw200g();

	internal j2cs.ipw200g ExtraNodes = new j2cs.ipw200g();

	public RssElement(string elementName, string elementValue) 	{
		this.name = elementName;
		this.value = elementValue;
	}

	public RssElement(ipw200lh parser, ipw200lf node, bool withChildren)
	{
		this.Load(parser, node, withChildren);
	}

	protected internal void Load(ipw200lh parser, ipw200lf node, bool withChildren)
	{
		this.name = node.a();
		// An image parent is matched in any letter case, but textinput only in lower case; both
		// add a prefix that the write methods skip.
		ipw200lf parent = node.i();
		if (parent != null && parent.a().ToLower().Equals("image"))
		{
			this.name = "image/" + this.name;
		}
		else
		{
			if (parent != null && parent.a().Equals("textinput"))
			{
				this.name = "textInput/" + this.name;
			}
		}
		this.Attributes = node.drl;
		ipw200lf current = node;
		// Without children the value holds only the node's own text, so 16 is enough; with
		// children the buffer is sized as drp minus dro.
		int capacity = 16;
		if (withChildren)
		{
			capacity = current.drp - current.dro;
		}
		j2cs.ipw200q builder = new j2cs.ipw200q(capacity);
		builder.a(current.drn.ToString());
		if (withChildren)
		{
			for (ipw200lf child = current.g(); child != null; child = child.h())
			{
				builder.a(parser.b(child.drq, child.drr));
			}
		}
		this.value = builder.c();
	}

	/// <summary>
	/// Returns the count as a string, for example "3" for three children with exactly that name.
	/// </summary>
	public string CountChildren(string childName) 	{
		int count = 0;
		int num = 0;
		while (num < this.ad())
		{
			if (this.GetChild(num).GetName().Equals(childName))
			{
				count++;
			}
			num++;
		}
		return "" + count;
	}

	/// <summary>
	/// "enclosure@url" reads attribute url of child enclosure, and a path without "@" returns the
	/// child's value. A missing child gives "", while a missing attribute gives null.
	/// </summary>
	public string GetProperty(string path) 	{
		string[] parts = ipw200pz.d(path, "@");
		RssElement child = this.FindChild(parts[0]);
		if (child == null)
		{
			return "";
		}
		if (parts.Length <= 1)
		{
			return child.GetValue();
		}
		return child.GetAttribute(parts[1]);
	}

	/// <summary>
	/// Creates the child when it is absent; Modified is set on this element, not on the child.
	/// </summary>
	public void SetProperty(string path, string text) 	{
		string[] parts = ipw200pz.d(path, "@");
		RssElement child = this.FindChild(parts[0]);
		if (child == null)
		{
			child = new RssElement(parts[0], "");
			this.Add(child);
		}
		if (parts.Length > 1)
		{
			child.SetAttribute(parts[1], text);
		}
		else
		{
			child.SetValue(text);
		}
		this.Modified = true;
	}

	public string GetName()
	{
		return this.name;
	}

	public string GetValue()
	{
		return this.value;
	}

	public void SetValue(string text)
	{
		this.value = text;
	}

	public string GetAttribute(string attributeName) 	{
		ipw200lb attribute = this.FindAttribute(attributeName);
		if (attribute != null)
		{
			return attribute.dqz;
		}
		return null;
	}

	private ipw200lb FindAttribute(string attributeName) 	{
		int num = 0;
		while (num < this.Attributes.ad())
		{
			if (((ipw200lb)this.Attributes.d(num)).a().Equals(attributeName))
			{
				return (ipw200lb)this.Attributes.d(num);
			}
			num++;
		}
		return null;
	}

	public void SetAttribute(string attributeName, string text) 	{
		ipw200lb attribute = this.FindAttribute(attributeName);
		if (attribute == null)
		{
			this.Attributes.Add(attribute = new ipw200lb());
			attribute.dqw = attributeName;
		}
		attribute.dqz = text;
	}

	public RssElement GetChild(int index)
	{
		return (RssElement)this.d(index);
	}

	public RssElement FindChild(string childName) 	{
		for (int i = 0; i < this.ad(); i++)
		{
			RssElement child = this.GetChild(i);
			if (child.GetName().Equals(childName))
			{
				return child;
			}
			// Indexed names count from the first child whose name is a prefix of the requested
			// name: if "category[1]" first matches a child at position 2, position 3 is returned.
			if (childName.StartsWith(child.GetName()) && childName.EndsWith("]"))
			{
				return this.GetChild(i + int.Parse(ipw200pz.a(childName, childName.IndexOf("[") + 1, childName.Length - 1)));
			}
		}
		return null;
	}

	public void WriteStartTag(j2cs.ipw200q output)
	{
		if (this.name.StartsWith("image/") || this.name.ToLower().StartsWith("textinput/"))
		{
			return;
		}
		output.a("<" + this.name);
		this.WriteAttributes(output);
		if (this.HasContent())
		{
			// With only children the tag line ends so they start on new lines; with no value and
			// no children the tag self-closes.
			output.a((this.value.Length > 0) ? ">" : ">\r\n");
		}
		else
		{
			output.a("/>\r\n");
		}
	}

	public bool HasContent()
	{
		return this.value.Length > 0 || this.ad() > 0;
	}

	public void WriteAttributes(j2cs.ipw200q output)
	{
		int num = 0;
		while (num < this.Attributes.ad())
		{
			ipw200lb attribute = (ipw200lb)this.Attributes.d(num);
			output.a(" ");
			// A non-empty dqy is written before the attribute name, followed by a colon.
			if (attribute.dqy.Length > 0)
			{
				output.a(attribute.dqy + ":");
			}
			output.a(string.Concat(new string[]
			{
				attribute.dqw,
				"=\"",
				RssElement.Escape(attribute.dqz, true),
				"\""
			}));
			num++;
		}
	}

	public void WriteEndTag(j2cs.ipw200q output)
	{
		if (this.name.StartsWith("image/") || this.name.ToLower().StartsWith("textinput/"))
		{
			return;
		}
		if (this.HasContent())
		{
			output.a("</" + this.name + ">\r\n");
		}
	}

	public virtual void WriteContent(j2cs.ipw200q output)
	{
		if (this.name.StartsWith("image/") || this.name.ToLower().StartsWith("textinput/"))
		{
			return;
		}
		if (this.HasContent())
		{
			output.a((this.ContentMode == 0) ? RssElement.Escape(this.value, false) : this.value);
			for (int i = 0; i < this.ad(); i++)
			{
				this.GetChild(i).SetContentMode(this.ContentMode);
				this.GetChild(i).WriteTo(output);
			}
		}
	}

	public void SetContentMode(int mode)
	{
		this.ContentMode = mode;
	}

	/// <summary>
	/// Quotes are escaped only inside attribute values: a"b&lt;c becomes a&amp;quot;b&amp;lt;c in
	/// an attribute but a"b&amp;lt;c in content.
	/// </summary>
	private static string Escape(string text, bool inAttribute) 	{
		j2cs.ipw200q builder = new j2cs.ipw200q();
		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			switch (c)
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
				if (inAttribute)
				{
					builder.a("&quot;");
				}
				else
				{
					builder.a(c);
				}
				break;
			default:
				builder.a(c);
				break;
			}
		}
		return builder.c();
	}

	public void WriteTo(j2cs.ipw200q output)
	{
		this.WriteStartTag(output);
		this.WriteContent(output);
		this.WriteEndTag(output);
		this.Modified = false;
	}

	public virtual void Reset()
	{
		this.Clear();
		this.Attributes.Clear();
		this.ExtraNodes.Clear();
		// Only an element named item loses its name on Reset.
		if (this.name.Equals("item"))
		{
			this.name = "";
		}
		this.value = "";
		this.Modified = false;
	}

	public override object Clone() 	{
		return base.Clone();
	}
}
}
