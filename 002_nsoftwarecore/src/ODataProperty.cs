/*
 * Holds one entry property: slash-separated name, text value, type name, null flag, raw attribute
 * text and XPath, filled by the entry readers and read by the JSON and Atom writers.
 */
using System;
using nsoftware.core.j2cs;
namespace nsoftware.core {
	class ODataProperty : ipw200pq {
		private String attributes;
		private String name;
		private String value;
		private String xPath;
		private bool isNull;
		private String typeName;
		public ODataProperty() {
		}
		public ODataProperty(String propertyName, String propertyValue) {
			SetName(propertyName);
			SetValue(propertyValue);
		}
		public ODataProperty(String propertyName, String
		     propertyValue, String propertyType) {
			SetName(propertyName);
			SetValue(propertyValue);
			SetTypeName(propertyType);
		}
		public String GetAttributes() {
			return attributes;
		}
		public void SetAttributes(String text) {
			attributes = text;
		}
		public String GetName() {
			return name;
		}
		public void SetName(String text) {
			name = text;
		}
		public String GetValue() {
			return value;
		}
		/// <summary>
		/// The null flag becomes whether the text is empty, so SetIsNull must run afterwards to
		/// override it.
		/// </summary>
		public void SetValue(String text) {
			value = text;
			isNull = ipw200jb.e(text);
		}
		public String GetXPath() {
			return xPath;
		}
		internal void SetXPath(String text) {
			xPath = text;
		}
		public bool IsNull() {
			return isNull;
		}
		/// <summary>
		/// Marking null clears the value to ""; clearing the flag leaves the value unchanged.
		/// </summary>
		public void SetIsNull(bool flag) {
			isNull = flag;
			if (flag)
				value = "";
		}
		public String GetTypeName() {
			return typeName;
		}
		public void SetTypeName(String text) {
			typeName = text;
		}
		/// <summary>
		/// Substring match: Edm.Double, Edm.Float or any Edm.Int name gives 3, written unquoted;
		/// Edm.Boolean gives 4; anything else, including no type, gives 2, written quoted.
		/// </summary>
		public int GetValueKind() {
			if (!ipw200pz.c(typeName)) {
				if (typeName.IndexOf("Edm.Double") >= 0 || typeName.IndexOf("Edm.Float") >= 0
				     || typeName.IndexOf("Edm.Int") >= 0)
					return 3;
				if (typeName.IndexOf("Edm.Boolean") >= 0)
					return 4;
			}
			return 2;
		}
		public override Object Clone() {
			return MemberwiseClone();
		}
	}
}
