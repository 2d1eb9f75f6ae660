/*
 * Reads the Property[1], Property[2], ... children in order until one is missing, making an
 * ipw200jp for each, then returns the reader to the type's path.
 */
using System;
using nsoftware.core.j2cs;
namespace nsoftware.core {
	class ODataComplexType : ODataSchemaElement {
		private ipw200g properties = new ipw200g();
		public ipw200g GetProperties() {
			return properties;
		}
		public ODataComplexType(String schemaNs, ipw200lh reader, int elementLevel)
		     : base(schemaNs, reader, elementLevel) {
			String path = reader.ax();
			for (int index = 1; reader.v(path + "/Property[" + index + "]"); index++)
				properties.Add(new ipw200jp(GetNamespace(), reader, elementLevel));
			reader.u(path);
		}
	}
}
