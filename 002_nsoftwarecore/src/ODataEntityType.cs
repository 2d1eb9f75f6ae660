/*
 * Extends the complex-type read with the entity key and navigation properties, taken from
 * Key/PropertyRef Name attributes and NavigationProperty children in document order.
 */
using System;
using nsoftware.core.j2cs;
namespace nsoftware.core {
	class ODataEntityType : ODataComplexType {
		private ipw200g navigationProperties = new ipw200g();
		private String[] keys;
		public String[] GetKeys() {
			return keys;
		}
		public ipw200g GetNavigationProperties() {
			return navigationProperties;
		}
		public ODataEntityType(String schemaNs, ipw200lh reader, int elementLevel)
		     : base(schemaNs, reader, elementLevel) {
			String path = reader.ax();
			int index = 1;
			ipw200g keyNames = new ipw200g();
			for (; reader.v(path + "/Key/PropertyRef[" + index + "]"); index++)
				keyNames.Add(reader.i("Name"));
			// keys stays null, not an empty array, when no PropertyRef exists.
			if (keyNames.ad() > 0) {
				keys = new String[keyNames.ad()];
				for (int keyIndex = 0; keyIndex < keyNames.ad(); keyIndex++)
					keys[keyIndex] = (String) (keyNames.e(keyIndex));
			}
			// The key loop left index past the last PropertyRef, so it restarts at 1.
			index = 1;
			for (; reader.v(path + "/NavigationProperty[" + index + "]"); index++)
				navigationProperties.Add(new ipw200jm(GetNamespace(), reader, elementLevel));
			reader.u(path);
		}
	}
}
