using System.IO;
using System.Xml.Linq;

namespace nsoftware.core
{
	/// <summary>JSON-service base members the Box core (and the B2 core) call.</summary>
	internal partial class ics200m4
	{
		private bool closeUploadStream;

		/// <summary>Whether path names a node (the current node stays).</summary>
		protected internal bool ag(string path) { return dpd.g(path); }
		/// <summary>Whether the current node is a JSON null.</summary>
		protected internal bool be() { return dpd.ap() == 5; }
		/// <summary>Value of the current node as a number.</summary>
		protected internal int bc() { return (int)bd(); }
		/// <summary>Path of the current node, such as "/json/entries/[2]".</summary>
		protected internal string a5()
		{
			XElement node = dpd.r() == null ? null : JsonNode.Element(dpd.r());
			string path = "";
			for (; node != null && node.Parent != null; node = node.Parent)
			{
				JsonNode.Info parent = node.Parent.Annotation<JsonNode.Info>();
				int index = 1;
				for (XNode before = node.PreviousNode; before != null; before = before.PreviousNode) if (before is XElement) index++;
				path = (parent != null && parent.Type == 1 ? "/[" + index + "]" : "/" + JsonNode.Decode(node.Name.LocalName)) + path;
			}
			return "/json" + path;
		}
		/// <summary>The values of the current array node into list.</summary>
		protected internal void a(ics200d1 list)
		{
			list.b();
			for (ics200k0 item = dpd.r() == null ? null : dpd.r().g(); item != null; item = item.h()) list.a(item.i());
		}
		/// <summary>Writes the values as an array (a member when name is not empty).</summary>
		protected internal void a(string name, ics200d1 values, int kind)
		{
			if (name.Length > 0) dpc.d(name);
			dpc.ag();
			for (int i = 0; i < values.a(); i++) dpc.b(values.a(i), kind);
			dpc.ah();
		}
		/// <summary>Writes a null member.</summary>
		protected internal void af(string name) { dpc.d(name); dpc.b("null", 0); }
		/// <summary>Sends the next request body from a file.</summary>
		protected internal void bj(string path) { g(new ics200p(path)); }
		/// <summary>Whether the upload stream is closed once an upload is done.</summary>
		protected internal bool ev() { return closeUploadStream; }
		protected internal void ac(bool value) { closeUploadStream = value; }
	}

	/// <summary>List of numbers: b(n) adds, a(i) gets, b() counts.</summary>
	internal class ics200lw
	{
		private System.Collections.Generic.List<int> items = new System.Collections.Generic.List<int>();
		public void b(int value) { items.Add(value); }
		public int a(int index) { return items[index]; }
		public int b() { return items.Count; }
	}
}
