/*
 * Parses a reply into an XDocument and walks it with a cursor. a(string) stores text and w()
 * parses it, placing the cursor on the root; both must run before any path lookup. Find resolves a
 * path from the root when it starts with "/", else from the cursor. d(path) and b(path) move the
 * cursor and record a positional path. c(path) only tests a path. The remaining getters read the
 * cursor element and return "" or 0 when there is none.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	/// <summary>Child element record: d() name, l() text.</summary>
	internal class ics200k0
	{
		private XElement element;
		public ics200k0(XElement element) { this.element = element; }
		public string d() { return element.Name.LocalName; }
		public string l() { return element.Value; }
	}

	/// <summary>
	/// XML reply holder over System.Xml.Linq with the components' path syntax:
	/// "/Root/Child/[2]/Name" (1-based "[n]" selects a child element by position, "name[n]" the
	/// n-th of that name, ".." the parent). Names match by local name, so namespaces are ignored.
	/// </summary>
	internal class ics200mc
	{
		private string text = "";
		private XDocument document;
		private XElement current;
		private string currentPath = "";

		public ics200mc(object owner, object context) { }

		public void u() { text = ""; document = null; current = null; currentPath = ""; }
		public void a(bool buildDom) { }
		public string b0(string setting) { return ""; }
		public void a(string input) { text = input ?? ""; }
		public void a(string name, string ns, string value) { }

		/// <summary>Parses the text loaded with a(string).</summary>
		public void w()
		{
			try
			{
				// On a parse error the previous document and cursor stay as they were and code 101
				// is thrown.
				document = XDocument.Parse(text, LoadOptions.None);
			}
			catch (XmlException ex)
			{
				throw new ics200ee(ex, 101, "Invalid XML in the reply: " + ex.Message);
			}
			// The cursor starts at the root, with path "/" plus its local name.
			current = document.Root;
			currentPath = current == null ? "" : "/" + current.Name.LocalName;
		}

		private XElement Find(string path)
		{
			if (document == null || document.Root == null || string.IsNullOrEmpty(path)) return null;
			XElement node = null;
			string[] steps = path.Split('/');
			int start = 0;
			// An absolute path starts with no node and must match the root first; a relative path
			// starts at the cursor.
			if (path.StartsWith("/")) { start = 1; }
			else node = current;
			for (int i = start; i < steps.Length; i++)
			{
				string step = steps[i];
				// Empty steps are skipped, so "a//b" resolves like "a/b".
				if (step.Length == 0) continue;
				if (node == null && start == 1)
				{
					// Only the part before "[" is compared with the root's local name, and "*" or
					// an empty name accepts any root.
					if (!NameMatches(document.Root, step, out int rootIndex) || rootIndex > 1) return null;
					node = document.Root;
					continue;
				}
				if (node == null) return null;
				if (step == ".") continue;
				// From the root, ".." gives null.
				if (step == "..") { node = node.Parent; continue; }
				int index = 1;
				string name = step;
				int open = step.IndexOf('[');
				if (open >= 0 && step.EndsWith("]"))
				{
					string inside = step.Substring(open + 1, step.Length - open - 2);
					name = step.Substring(0, open);
					// With no name or "*", every child element counts; "A[2]" counts only children
					// named A. Children A, B, A: both "[3]" and "A[2]" select the third child.
					var candidates = node.Elements().Where(e => name.Length == 0 || name == "*" || e.Name.LocalName == name).ToList();
					if (inside == "last()" || inside == "last") index = candidates.Count;
					else if (!int.TryParse(inside, out index)) return null;
					// An index of 0, beyond the count, or not a number yields no element.
					if (index < 1 || index > candidates.Count) return null;
					node = candidates[index - 1];
					continue;
				}
				// A plain name takes the first child with that local name.
				node = node.Elements().FirstOrDefault(e => name == "*" || e.Name.LocalName == name);
				if (node == null) return null;
			}
			return node;
		}

		private static bool NameMatches(XElement element, string step, out int index)
		{
			index = 1;
			int open = step.IndexOf('[');
			string name = open >= 0 ? step.Substring(0, open) : step;
			return name == "*" || name.Length == 0 || element.Name.LocalName == name;
		}

		private static string PathOf(XElement element)
		{
			if (element.Parent == null) return "/" + element.Name.LocalName;
			int position = element.ElementsBeforeSelf().Count() + 1;
			// Below the root every level is a 1-based position among all sibling elements: the
			// root's first child's second child is "/Root/[1]/[2]".
			return PathOf(element.Parent) + "/[" + position + "]";
		}

		/// <summary>Moves to path; throws when it names no element.</summary>
		public void b(string path)
		{
			if (!d(path)) throw new ics200ee(102, "XPath not found: " + path);
		}
		/// <summary>Moves to path when it exists.</summary>
		public bool d(string path)
		{
			XElement node = Find(path);
			// A failed move leaves the cursor and its path unchanged.
			if (node == null) return false;
			current = node;
			currentPath = PathOf(node);
			return true;
		}
		/// <summary>Whether path names an element (the current node stays).</summary>
		public bool c(string path) { return Find(path) != null; }

		public string e(string attribute)
		{
			if (current == null) return "";
			// Matches by local name and takes the first such attribute; returns "" when absent.
			XAttribute found = current.Attributes().FirstOrDefault(a => a.Name.LocalName == attribute);
			return found == null ? "" : found.Value;
		}
		public int h() { return current == null ? 0 : current.Elements().Count(); }
		public ics200c j()
		{
			ics200c children = new ics200c();
			if (current != null) foreach (XElement child in current.Elements()) children.Add(new ics200k0(child));
			return children;
		}
		public string l() { return current == null ? "" : current.Name.LocalName; }
		/// <summary>
		/// Positional path of the cursor's parent; "" at the root.
		/// </summary>
		public string n() { return current == null || current.Parent == null ? "" : PathOf(current.Parent); }
		public string p() { return currentPath; }
		/// <summary>
		/// r() returns the element's own markup without formatting; s() returns all descendant text
		/// joined together.
		/// </summary>
		public string r() { return current == null ? "" : current.ToString(SaveOptions.DisableFormatting); }
		public string s() { return current == null ? "" : current.Value; }
	}
}
