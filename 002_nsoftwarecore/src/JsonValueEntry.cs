/*
 * Carries one name, value and value kind into ODataJsonWriter.Write, where the kind decides
 * quoting.
 */
using System;
using nsoftware.core.j2cs;
namespace nsoftware.core {
	class JsonValueEntry : ipw200pq {
		public String Name;
		public String Value;
		public int Kind;
		public JsonValueEntry(String name, String value, int kind)
		     {
			Name = name;
			Value = value;
			Kind = kind;
		}
	}
}
