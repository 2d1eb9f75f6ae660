/*
 * Base for metadata schema elements: keeps the schema namespace and Name attribute and, for
 * top-level elements, the Documentation Summary and LongDescription text.
 */
using System;
using nsoftware.core.j2cs;
namespace nsoftware.core {
	abstract class ODataSchemaElement : ipw200pq {
		private String schemaNamespace = "";
		private String name = "";
		private String longDescription = "";
		private String summary = "";
		internal protected int level = 1;
		public ODataSchemaElement() {
		}
		public ODataSchemaElement(String schemaNs, ipw200lh reader, int elementLevel) {
			schemaNamespace = schemaNs;
			name = reader.i("Name");
			// Only levels below 2 read documentation, and the reader is moved back to the
			// element's path afterwards.
			if (elementLevel < 2) {
				String path = reader.ax();
				if (reader.v(path + "/Documentation/Summary"))
					summary = reader.aw();
				if (reader.v(path + "/Documentation/LongDescription"))
					longDescription = reader.aw();
				reader.u(path);
			}
			level = elementLevel;
		}
		public String GetNamespace() {
			return schemaNamespace;
		}
		public String GetName() {
			return name;
		}
		public String GetLongDescription() {
			return longDescription;
		}
		public void SetLongDescription(String value) {
			longDescription = value;
		}
		public String GetSummary() {
			return summary;
		}
		public void SetSummary(String value) {
			summary = value;
		}
		/// <summary>
		/// Removes the namespace plus one separator character, e.g. namespace NS turns NS.Order
		/// into Order; names not starting with the namespace pass through.
		/// </summary>
		protected internal String StripNamespace(String typeName) {
			if (!ipw200jb.e(typeName) && typeName.StartsWith(schemaNamespace))
				typeName = ipw200pz.a(typeName
				      , schemaNamespace.Length + 1);
			return typeName;
		}
	}
}
