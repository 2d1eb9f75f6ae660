/*
 * Builds JSON text in a buffer from entries with slash-separated names, opening and closing nested
 * objects and arrays as the sorted names change. needsComma carries across calls, so whatever
 * follows a sibling gets a leading comma. Write drives the process and returns the bytes from
 * ToBytes.
 */
using System;
using nsoftware.core.j2cs;
namespace nsoftware.core {
	class ODataJsonWriter : ipw200pq {
		private ipw200pr buffer = new ipw200pr();
		private bool needsComma;
		public Byte[] ToBytes() {
			return ipw200pz.f(buffer.a());
		}
		public void BeginObject() {
			if (needsComma)
				buffer.a(',');
			buffer.a('{');
			needsComma = false;
		}
		public void EndObject() {
			buffer.a('}');
			needsComma = true;
		}
		public void BeginArray() {
			if (needsComma)
				buffer.a(',');
			buffer.a('[');
			needsComma = false;
		}
		public void EndArray() {
			buffer.a(']');
			needsComma = true;
		}
		/// <summary>
		/// needsComma is cleared so the value after the colon gets no comma.
		/// </summary>
		public void WriteName(String name) {
			if (needsComma)
				buffer.a(',');
			needsComma = false;
			buffer.a('"');
			AppendEscaped(name);
			buffer.b("\":");
		}
		public void WriteString(String value) {
			WriteValue(value, true);
		}
		public void WriteValue(String value, bool quoted) {
			if (needsComma)
				buffer.a(',');
			if (quoted) {
				buffer.a('"');
				AppendEscaped(value);
				buffer.a('"');
			} else
				buffer.b(value);
			needsComma = true;
		}
		private void AppendEscaped(String text) {
			if (text == null) {
				buffer.b(text);
				return;
			}
			for (int i = 0; i < text.Length; i++) {
				char c = text[i];
				if (c == '"' || c == '\\') {
					buffer.a('\\');
					buffer.a(c);
				} else if (c < ' ')
					buffer.b("\\u" + ((int) c).ToString("x4"));
				else
					buffer.a(c);
			}
		}
		public Byte[] Write(ipw200g values) {
			this.BeginObject();
			if (values.ad() > 0) {
				SortValues(values);
				ipw200g openSegments = new ipw200g();
				for (int index = 0; index < values.ad(); index++) {
					JsonValueEntry entry = (JsonValueEntry) (values.e(index));
					OpenPath(entry.Name, openSegments);
					int kind = entry.Kind;
					// Kinds 0, 1 and 3 to 5 are written raw; kind 2 and others are quoted. Raw
					// values are not escaped.
					if (kind == 0 || kind == 1 || (kind >= 3 && kind <= 5))
						WriteValue(entry.Value, false);
					else
						WriteString(entry.Value);
				}
				// The first segment is a top-level name with no brace of its own, so closing stops
				// above it and the root brace closes next.
				while (openSegments.ad() > 1) {
					JsonPathSegment segment = (JsonPathSegment) (openSegments.e(openSegments.ad() - 1));
					if (segment.IsArray())
						EndArray();
					else if (segment.IsObject())
						this.EndObject();
					openSegments.c4(openSegments.ad() - 1);
				}
			}
			this.EndObject();
			return this.ToBytes();
		}
		/// <summary>
		/// Same early-exit bubble sort as in ODataEntry, keeping names with shared leading segments
		/// adjacent.
		/// </summary>
		private void SortValues(ipw200g list)
		{
			if (list == null || list.ad() <= 1)
				return;
			int last = list.ad() - 1;
			bool swapped = false;
			{
				for (int pass = 0; pass < last; pass++) {
					swapped = false;
					for (int index = last; index > pass; index--) {
						String current = ((JsonValueEntry) (list.e(index))).Name;
						String previous = ((JsonValueEntry) (list.e(index - 1))).Name;
						if (current.CompareTo(previous)
						    < 0) {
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
		/// A leading /json in any case is removed. Example: after A/B, path A/C pops B without
		/// closing, since the brace before B also holds C, then writes "C":; path D instead closes
		/// that brace before writing "D":.
		/// </summary>
		private void OpenPath(String path, ipw200g openSegments)
		{
			if (ipw200jb.e(path))
				throw new ipw200p1(906, "Name cannot be empty.");
			if (path.ToLower().StartsWith("/json"))
				path = ipw200pz.a(path, 5);
			String[] parts = ipw200pz.d(path, "/");
			int depth = 0;
			{
				depth = 0;
				for (; depth < openSegments.ad(); depth++) {
					if (depth >= parts.Length || !ipw200jb.e(parts[depth], ((JsonPathSegment) (
					                                             openSegments.e(depth))).GetName()))
						break;
				}
				for (; openSegments.ad() > depth; openSegments.c4(openSegments.ad() - 1)) {
					JsonPathSegment last = (JsonPathSegment) (openSegments.e(openSegments.ad() - 1));
					if (openSegments.ad() - depth > 1) {
						if (last.IsArray())
							EndArray();
						else if (last.IsObject())
							this.EndObject();
					}
				}
				int opened = 0;
				for (; depth < parts.Length; depth++) {
					// Each segment of a multi-part path, its last included, counts as an object
					// whose preceding brace is closed through it; a single-part name is a leaf.
					JsonPathSegment segment = new JsonPathSegment(parts[depth], (parts.Length > 1));
					if (segment.IsArray())
						this.BeginArray();
					else {
						if (opened > 0)
							this.BeginObject();
						WriteName(segment.GetName());
					}
					opened++;
					openSegments.Add(segment);
				}
			}
		}
	}
}
