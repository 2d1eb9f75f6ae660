/*
 * Holds a link's title, href and rel; Clone makes a member-wise copy that shares the same strings.
 */
using System;
using nsoftware.core.j2cs;
namespace nsoftware.core {
	class ODataLink : ipw200pq {
		private String title;
		private String href;
		private String rel;
		public ODataLink() {
		}
		public ODataLink(String linkTitle, String linkHref, String linkRel) {
			title = linkTitle;
			href = linkHref;
			rel = linkRel;
		}
		public String GetHref() {
			return href;
		}
		public String GetTitle() {
			return title;
		}
		public String GetRel() {
			return rel;
		}
		public override Object Clone() {
			return MemberwiseClone();
		}
	}
}
