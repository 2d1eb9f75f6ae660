/*
 * Holds the XML declaration settings, which default to version 1.0, utf-8 encoding and standalone;
 * XmlDocumentProcessor writes a declaration only while the version is non-empty.
 */
namespace nsoftware.core {
	internal class XmlDeclarationInfo : ics200dz {
		private string version = "1.0";
		private string encoding = "utf-8";
		private bool standalone = true;
		public XmlDeclarationInfo() {}
		public void Reset() {
			version = "1.0";
			encoding = "utf-8";
			standalone = true;
		}
		public string GetVersion() {
			return version;
		}
		public string GetEncoding() {
			return encoding;
		}
		public bool IsStandalone() {
			return standalone;
		}
		public bool IsVersionEmpty() {
			return version.Length <= 0;
		}

		public override object Clone()
		{
			return MemberwiseClone();
		}
	}
}
