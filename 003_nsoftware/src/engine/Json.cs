using System;
using System.Globalization;
using System.Text;
using System.Text.Json;
using System.Xml;
using System.Xml.Linq;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	/// <summary>
	/// JSON reply holder (parsed with System.Text.Json) as a tree of ics200k0 nodes under a root
	/// named "json", navigated with the components' paths: "/json/entries/[2]/name" ("[n]" is the
	/// n-th child, 1-based; ".." the parent; a path without a leading "/" is relative to the
	/// current node). Node types (c()): 0 object, 1 array, 2 string, 3 number, 4 boolean, 5 null.
	/// </summary>
	internal class ics200k1
	{
		private string text = "";
		private XElement root;
		/// <summary>The current node.</summary>
		internal ics200k0 cok;

		public ics200k1(object owner, object context) { }

		// options the callers set (DOM building, relaxed parsing): the tree is always built
		public void a(bool value) { }
		public void b(bool value) { }
		public void c(bool value) { }
		public void d(int value) { }

		/// <summary>Clears the document.</summary>
		public void j() { text = ""; root = null; cok = null; }
		/// <summary>Loads and parses text.</summary>
		public void j(string input) { b(input); ad(); }
		public void b(string input) { text = input ?? ""; }

		/// <summary>Parses the loaded text; the current node becomes the root.</summary>
		public void ad()
		{
			try
			{
				using (JsonDocument document = JsonDocument.Parse(text, new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip }))
				{
					root = Build("json", document.RootElement);
				}
			}
			catch (JsonException ex)
			{
				throw new ics200ee(ex, 101, "Invalid JSON: " + ex.Message);
			}
			cok = JsonNode.Wrap(root);
		}

		private static XElement Build(string name, JsonElement value)
		{
			XElement element = new XElement(JsonNode.Encode(name));
			int type;
			switch (value.ValueKind)
			{
				case JsonValueKind.Object:
					type = 0;
					foreach (JsonProperty property in value.EnumerateObject()) element.Add(Build(property.Name, property.Value));
					break;
				case JsonValueKind.Array:
					type = 1;
					foreach (JsonElement item in value.EnumerateArray()) element.Add(Build("item", item));
					break;
				case JsonValueKind.String: type = 2; element.Value = value.GetString(); break;
				case JsonValueKind.Number: type = 3; element.Value = value.GetRawText(); break;
				case JsonValueKind.True:
				case JsonValueKind.False: type = 4; element.Value = value.GetRawText(); break;
				default: type = 5; break;
			}
			element.AddAnnotation(new JsonNode.Info { Type = type, Raw = type < 2 ? value.GetRawText() : null });
			return element;
		}

		private XElement Find(string path)
		{
			if (root == null || path == null) return null;
			XElement node = path.StartsWith("/") ? null : Current;
			foreach (string step in path.Split('/'))
			{
				if (step.Length == 0 || step == ".") continue;
				if (node == null)
				{
					if (step != "json" && step != "*") return null;
					node = root;
					continue;
				}
				if (step == "..") { node = node.Parent; if (node == null) return null; continue; }
				string name = step;
				int index = 1;
				int open = step.IndexOf('[');
				if (open >= 0 && step.EndsWith("]"))
				{
					name = step.Substring(0, open);
					string inside = step.Substring(open + 1, step.Length - open - 2);
					if (inside == "last()") index = -1;
					else if (!int.TryParse(inside, out index) || index < 1) return null;
				}
				XElement found = null;
				int seen = 0;
				foreach (XElement child in node.Elements())
				{
					if (name.Length > 0 && name != "*" && JsonNode.Decode(child.Name.LocalName) != name) continue;
					seen++;
					found = child;
					if (seen == index) break;
				}
				if (found == null || (index > 0 && seen != index)) return null;
				node = found;
			}
			return node ?? (path.StartsWith("/") ? root : null);
		}

		private XElement Current { get { return cok == null ? root : JsonNode.Element(cok); } }

		/// <summary>Whether path names a node (the current node stays).</summary>
		public bool g(string path) { return Find(path) != null; }
		/// <summary>Moves to path; throws when it names no node.</summary>
		public void h(string path)
		{
			XElement node = Find(path);
			if (node == null) throw new ics200ee(102, "XPath not found: " + path);
			cok = JsonNode.Wrap(node);
		}
		public void c(string path) { h(path); }
		/// <summary>The current node.</summary>
		public ics200k0 r() { return cok; }
		/// <summary>Number of children of the current node.</summary>
		public int am() { XElement node = Current; int count = 0; if (node != null) foreach (XElement child in node.Elements()) count++; return count; }
		/// <summary>Name of the current node.</summary>
		public string y() { XElement node = Current; return node == null ? "" : JsonNode.Decode(node.Name.LocalName); }
		/// <summary>Value of the current node: the text of a scalar, the JSON text of an object or array.</summary>
		public string aq() { return cok == null ? "" : cok.i(); }
		/// <summary>Type of the current node.</summary>
		public int ap() { return cok == null ? 5 : cok.c(); }
	}

	/// <summary>JSON members of the shared tree node ics200k0 (it wraps an XElement).</summary>
	internal static class JsonNode
	{
		internal class Info { public int Type; public string Raw; }

		private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<ics200k0, XElement> elements = new System.Runtime.CompilerServices.ConditionalWeakTable<ics200k0, XElement>();

		/// <summary>The node for a JSON element (the element stays reachable from it).</summary>
		internal static ics200k0 Wrap(XElement element)
		{
			if (element == null) return null;
			ics200k0 node = new ics200k0(element);
			elements.Add(node, element);
			return node;
		}
		internal static XElement Element(ics200k0 node) { XElement element; return elements.TryGetValue(node, out element) ? element : null; }

		internal static string Encode(string name) { return XmlConvert.EncodeLocalName(name.Length == 0 ? "_" : name); }
		internal static string Decode(string name) { return XmlConvert.DecodeName(name); }

		/// <summary>First child, or null.</summary>
		public static ics200k0 g(this ics200k0 node)
		{
			foreach (XElement child in Element(node).Elements()) return Wrap(child);
			return null;
		}
		/// <summary>Next sibling, or null.</summary>
		public static ics200k0 h(this ics200k0 node)
		{
			XNode next = Element(node).NextNode;
			while (next != null && !(next is XElement)) next = next.NextNode;
			return Wrap((XElement)next);
		}
		/// <summary>Node type: 0 object, 1 array, 2 string, 3 number, 4 boolean, 5 null.</summary>
		public static int c(this ics200k0 node)
		{
			Info info = Element(node).Annotation<Info>();
			return info == null ? 2 : info.Type;
		}
		/// <summary>Value: text of a scalar (empty for null), JSON text of an object or array.</summary>
		public static string i(this ics200k0 node)
		{
			XElement element = Element(node);
			Info info = element.Annotation<Info>();
			if (info != null && info.Raw != null) return info.Raw;
			if (info != null && info.Type == 5) return "";
			return element.Value;
		}
		/// <summary>Decoded member name.</summary>
		public static string k(this ics200k0 node) { return Decode(Element(node).Name.LocalName); }
	}

	/// <summary>
	/// JSON text writer used to build request bodies: ae/af open and close an object, ag/ah an
	/// array, d(name) names the next member, e(text) appends text as it stands, b(value, kind) a value of a
	/// kind (0 raw, 1 number, 2 string, 3 boolean), j() the text so far.
	/// </summary>
	internal class ics200k1w
	{
		private StringBuilder sb = new StringBuilder();
		private bool needComma;
		private string pendingName;

		public void a() { sb.Clear(); needComma = false; pendingName = null; }
		public string j() { return sb.ToString(); }

		private void Start()
		{
			if (needComma) sb.Append(',');
			if (pendingName != null)
			{
				Quote(pendingName);
				sb.Append(':');
				pendingName = null;
			}
		}
		public void ae() { Start(); sb.Append('{'); needComma = false; }
		public void af() { sb.Append('}'); needComma = true; }
		public void ag() { Start(); sb.Append('['); needComma = false; }
		public void ah() { sb.Append(']'); needComma = true; }
		public void d(string name) { pendingName = name ?? ""; }
		public void e(string value) { Start(); sb.Append(value); needComma = true; }
		public void b(string value, int kind)
		{
			Start();
			if (kind == 2) Quote(value ?? "");
			else if (kind == 3) sb.Append(string.Equals(value, "true", StringComparison.OrdinalIgnoreCase) ? "true" : "false");
			else sb.Append(string.IsNullOrEmpty(value) ? "null" : value);
			needComma = true;
		}
		public void b(long value) { b(value.ToString(CultureInfo.InvariantCulture), 1); }
		public void b(bool value) { b(value ? "true" : "false", 3); }

		private void Quote(string value)
		{
			sb.Append(JsonSerializer.Serialize(value, new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
		}
	}
}
