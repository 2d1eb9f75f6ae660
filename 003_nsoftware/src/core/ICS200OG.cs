/*
 * Passes 2 to the generic base and supplies its item types and collections. hi, hj and hk each
 * create a fresh ics200oh, ics200oi or ics200ov, while hl, hm and hn return the same three stored
 * collections on every call, so items gathered in one step stay visible to the next. ho handles
 * AccessKey, SecretKey and StorageClass itself, rejects a fixed list of names and passes the rest
 * to the base. The storage class is kept as text in dej and exposed as a code from 1 to 5.
 */
using System;

using nsoftware.async;
using nsoftware.core.j2cs;

namespace nsoftware.core {
	class ics200og: ics200or<ics200oh, ics200oi, ics200ov> {

		private nsoftware.core.j2cs.ics200c bucketItems = new nsoftware.core.j2cs.ics200c();
		private nsoftware.core.j2cs.ics200c objectItems = new nsoftware.core.j2cs.ics200c();
		private nsoftware.core.j2cs.ics200c partItems = new nsoftware.core.j2cs.ics200c();

		//public interface impl
		public ics200og(Object marshallingDelegate, object csharpObject): base(marshallingDelegate, csharpObject, 2) {
		}

		protected internal override ics200oh hi() {
			return new ics200oh();
		}

		protected internal override ics200oi hj() {
			return new ics200oi();
		}

		protected internal override ics200ov hk() {
			return new ics200ov();
		}

		protected internal override nsoftware.core.j2cs.ics200c hl() {
			return bucketItems;
		}

		protected internal override nsoftware.core.j2cs.ics200c hm() {
			return objectItems;
		}

		protected internal override nsoftware.core.j2cs.ics200c hn() {
			return partItems;
		}

		/// <summary>
		/// When setting.c() holds, the current value is returned. Otherwise the new value is
		/// applied and the method falls through to return an empty string.
		/// </summary>
		protected internal override string ho(ics200ea setting) {
			if (setting.a("AccessKey")) {
				if (setting.c()) {
					return ai();
				}
				f(setting.e());
			} else if (setting.a("SecretKey")) {
				if (setting.c()) {
					return a9();
				}
				x(setting.e());
			} else if (setting.a("StorageClass")) {
				if (setting.c()) {
					// String.Concat turns the integer code into its decimal text, e.g. 4 becomes
					// "4".
					return String.Concat(this.GetStorageClass());
				}
				SetStorageClass(setting.h());
			} else {
				// These names are rejected with 202 here, so base.ho never handles them for this
				// class.
				if (setting.a("CopyPartRange")
					|| setting.a("EnableTransferAcceleration")
					|| setting.a("IncludePartMD5")
					|| setting.a("MaxParts")
					|| setting.a("PartNumberMarker")
					|| setting.a("ProductToken")
					|| setting.a("ResponseCacheControl")
					|| setting.a("ResponseContentDisposition")
					|| setting.a("ResponseContentEncoding")
					|| setting.a("ResponseContentLanguage")
					|| setting.a("ResponseContentType")
					|| setting.a("ResponseExpires")
					|| setting.a("SessionToken")
					|| setting.a("SimpleUploadLimit")
					|| setting.a("UserToken")
					|| setting.a("UseServerSideEncryption")
					|| setting.a("UseTransferAcceleration")) {
					throw new ics200ee(202, "Unknown config property name \"" + setting.d() + "\".");
				}
				return base.ho(setting);
			}
			return "";
		}

		/// <summary>
		/// Tests dej with f against each name in order, and the first match decides the code, e.g.
		/// NEARLINE gives 4. No match gives 1.
		/// </summary>
		private int GetStorageClass() {
			if (dej.f("MULTI_REGIONAL")) {
				return 2;
			}
			if (dej.f("REGIONAL")) {
				return 3;
			}
			if (dej.f("NEARLINE")) {
				return 4;
			}
			if (dej.f("COLDLINE")) {
				return 5;
			}
			return 1;
		}

		/// <summary>
		/// Codes 2 to 5 store the matching name. Code 1 and any other value, including negative
		/// ones, call dej.c() instead.
		/// </summary>
		private void SetStorageClass(int storageClass) {
			switch (storageClass) {
				case 2: {
					dej.e("MULTI_REGIONAL");
					break;
				}
				case 3: {
					dej.e("REGIONAL");
					break;
				}
				case 4: {
					dej.e("NEARLINE");
					break;
				}
				case 5: {
					dej.e("COLDLINE");
					break;
				}
				default: {
					dej.c();
					break;
				}
			}
		}

		/// <summary>
		/// Left empty, so callbacks the base raises through hp are ignored here.
		/// </summary>
		public override void hp(int kind, string name, string id, long size, string value1, string value2, string value3) {
		}
	}
}
