using System;
using System.Text.Json;

namespace nsoftware.core
{
	/// <summary>JSON reader for small replies: j(text) loads, h("/json/Name") selects, aq() text.</summary>
	internal class ics200k1
	{
		private JsonDocument document;
		private JsonElement current;
		public ics200k1(object owner, object context) { }
		public void a(bool buildDom) { }
		public void d(int options) { }
		public void j(string text)
		{
			try { document = JsonDocument.Parse(text ?? ""); current = document.RootElement; }
			catch (JsonException ex) { throw new ics200ee(ex, 101, "Invalid JSON: " + ex.Message); }
		}
		/// <summary>Selects a path such as "/json/AccessKeyId" ("/json" is the root).</summary>
		public void h(string path)
		{
			JsonElement node = document.RootElement;
			foreach (string step in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
			{
				if (step == "json") continue;
				if (node.ValueKind != JsonValueKind.Object || !node.TryGetProperty(step, out node)) throw new ics200ee(102, "JSON path not found: " + path);
			}
			current = node;
		}
		public string aq() { return current.ValueKind == JsonValueKind.String ? current.GetString() : current.GetRawText(); }
	}
}
