/*
 * Reads one association End: its Role and Type attributes, a multiplicity code (1 for "1", 2 for
 * "*", 0 otherwise) and an OnDelete code (1 only for a Cascade action).
 */
using System;
using nsoftware.core.j2cs;
namespace nsoftware.core {
	class ODataAssociationEnd : ODataSchemaElement {
		private String role = "";
		public String GetRole() {
			return role;
		}
		/// <summary>
		/// Drops the schema namespace and its separator, e.g. namespace NS turns NS.Product into
		/// Product.
		/// </summary>
		public String GetEndType() {
			return StripNamespace(endType);
		}
		public int GetMultiplicity() {
			return multiplicity;
		}
		public int GetOnDelete() {
			return onDelete;
		}
		private String endType = "";
		private int multiplicity;
		private int onDelete;
		public ODataAssociationEnd(String schemaNs, ipw200lh reader)
		     : base(schemaNs, reader, 1) {
			String path = reader.ax();
			role = reader.i("Role");
			endType = reader.i("Type");
			String multiplicityText = reader.i("Multiplicity");
			if (ipw200jb.e(multiplicityText, "1"))
				multiplicity = 1;
			else if (ipw200jb.e(multiplicityText, "*"))
				multiplicity = 2;
			else
				multiplicity = 0;
			// onDelete stays 0 when the End has no OnDelete child.
			if (reader.v(reader.ax() + "/OnDelete")) {
				if (ipw200jb.e(reader.i("Action"), "Cascade"))
					onDelete = 1;
				else
					onDelete = 0;
			}
			reader.u(path);
		}
	}
}
