/*
 * Reads an association schema element and its two End children, and looks up an end by its role
 * name.
 */
using System;
using nsoftware.core.j2cs;
namespace nsoftware.core {
	class ODataAssociation : ODataSchemaElement {
		private ODataAssociationEnd firstEnd;
		private ODataAssociationEnd secondEnd;
		public ODataAssociation(String schemaNs, ipw200lh reader)
		     : base(schemaNs, reader, 1) {
			// The path from ax() is saved so that, after u() moves to End[1] and End[2], the
			// reader is returned to the association.
			String path = reader.ax();
			reader.u(path + "/End[1]");
			firstEnd = new ODataAssociationEnd(GetNamespace(), reader);
			reader.u(path + "/End[2]");
			secondEnd = new ODataAssociationEnd(GetNamespace(), reader);
			reader.u(path);
		}
		/// <summary>
		/// The first end wins if both roles match; null when neither matches.
		/// </summary>
		public ODataAssociationEnd GetEnd(String role) {
			if (ipw200jb.e(role, firstEnd.GetRole()))
				return firstEnd;
			else if (ipw200jb.e(role, secondEnd.GetRole()))
				return secondEnd;
			return null;
		}
	}
}
