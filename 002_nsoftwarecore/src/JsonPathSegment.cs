/*
 * Classifies one slash-separated JSON path segment as an array (kind 1: a name starting with '['
 * that also contains ']'), a leaf (kind 2) or an object (kind 0), for ODataJsonWriter.
 */
using System;
using nsoftware.core.j2cs;
namespace nsoftware.core {
	class JsonPathSegment : ipw200pq {
		private String name = "";
		private int kind = 5;
		public JsonPathSegment(String segmentName, bool hasChildren) {
			name = segmentName;
			kind = DetermineKind(segmentName, hasChildren);
		}
		public String GetName() {
			return name;
		}
		public bool IsArray()
		{
			return kind == 1;
		}
		public bool IsObject() {
			return kind == 0;
		}
		private static int DetermineKind(String segmentName, bool hasChildren)
		{
			if (!ipw200pz.c(segmentName) && segmentName[0] == '[' && segmentName
			    .IndexOf(']') > 0)
				return 1;
			if (!hasChildren)
				return 2;
			return 0;
		}
	}
}
