/*
 * Records one element that the writer has opened: its prefix, local name and namespace, whether
 * content was written inside it, and the namespace mappings declared on it.
 */
using nsoftware.core.j2cs;
namespace nsoftware.core {
	internal class OpenElement {
		public string localName;
		public string prefix;
		public string namespaceUri;
		public bool hasContent;
		public ics200c namespaces = new ics200c();
		public OpenElement(string prefix, string localName, string namespaceUri) {
			this.localName = localName;
			this.namespaceUri = namespaceUri;
			this.prefix = prefix;
		}
		/// <summary>
		/// For prefix "x" and local name "a" this gives "x:a"; an empty prefix gives just "a".
		/// </summary>
		public string GetQualifiedName() {
			if (prefix.Length > 0) {
				return prefix + ":" + localName;
			}
			return localName;
		}
		public ics200iv AddNamespace(string prefix, string uri) {
			ics200iv mapping = new ics200iv(uri, prefix);
			namespaces.Add(mapping);
			return mapping;
		}
		/// <summary>
		/// Scans from the newest mapping back, so a later mapping for the same prefix wins; returns
		/// null when none matches.
		/// </summary>
		public ics200iv FindNamespace(string prefix) {
			for (int index = namespaces.a() - 1; index >= 0; index--) {
				ics200iv mapping = (ics200iv) namespaces.c(index);
				if (mapping.b().Equals(prefix)) {
					return mapping;
				}
			}
			return null;
		}
	}
}
