/*
 * Handles calls that take one combined remote path by splitting it with ics200lt.a into bucket
 * text and key text. The bucket is selected through i, and the key goes to an inherited call. The
 * listing method and the key-less branch of e call bp repeatedly until b1(ax()) is no longer
 * positive, then clear the values they set in finally blocks. Renaming always fails with error
 * 601.
 */
using System;

using nsoftware.async;
using nsoftware.core.j2cs;

namespace nsoftware.core {
	class ics200nt: ics200om {
		ics200nw component;

		//public interface impl

		public ics200nt(Object marshallingDelegate, object csharpObject, ics200nw component_): base(marshallingDelegate, csharpObject) {
			component = component_;
		}

		//protected and private methods
		private bool ObjectExists(string objectName) {
			try {
				ae(objectName);
				return true;
			} catch (ics200ee) {
				return false;
			}
		}

		/// <summary>
		/// Required by all methods except the listing one; an empty bucket fails with 604.
		/// </summary>
		private void UseBucket(ics200d0 bucket) {
			if (bucket.d() == 0) {
				throw new ics200ee(604, "RemotePath must be specified.");
			} else {
				i(bucket.a());
			}
		}

		public void b(string remotePath) {
			ics200d0 bucket = new ics200d0();
			ics200d0 key = new ics200d0();
			ics200lt.a(remotePath, bucket, key, true);
			UseBucket(bucket);
			ac(key.a());
		}

		public void c(string remotePath) {
			ics200d0 bucket = new ics200d0();
			ics200d0 key = new ics200d0();
			ics200lt.a(remotePath, bucket, key, true);
			UseBucket(bucket);
			ad(key.a());
		}

		public void a(string remotePath, bool recursive) {
			ics200d0 bucket = new ics200d0();
			ics200d0 key = new ics200d0();
			ics200lt.a(remotePath, bucket, key, true);
			// Without a bucket, bn runs instead, and the key and recursive flag are not used.
			if (bucket.d() == 0) {
				bn();
				return;
			}
			i(bucket.a());
			if (!recursive) {
				m("/");
			}
			if (key.d() > 0) {
				// A key such as docs is passed to o as docs/.
				if (!key.h("/")) {
					key.d("/");
				}
				o(key.a());
				this.c(true);
			}
			try {
				while (true) {
					bp();
					if (b1(ax()) <= 0) {
						break;
					}
				}
			} finally {
				// Reached even if bp throws, so m, o, n and c(false) are restored for later calls.
				m("");
				o("");
				n("");
				this.c(false);
			}
		}

		public void d(string remotePath) {
			ics200d0 bucket = new ics200d0();
			ics200d0 key = new ics200d0();
			ics200lt.a(remotePath, bucket, key, true);
			UseBucket(bucket);
			if (key.d() == 0) {
				bk();
			} else {
				if (!key.h("/")) {
					key.d("/");
				}
				ab(key.a());
			}
		}

		public void e(string remotePath) {
			ics200d0 bucket = new ics200d0();
			ics200d0 key = new ics200d0();
			ics200lt.a(remotePath, bucket, key, true);
			UseBucket(bucket);
			// With no key, the items that hm returns after each bp page are passed one by one to
			// ac, and bl runs after the final page.
			if (key.d() == 0) {
				try {
					while (true) {
						bp();
						for (int index = 0; index < hm().a(); index++) {
							ac(((ics200ou) hm().c(index)).f());
						}
						if (b1(ax()) <= 0) {
							break;
						}
					}
				} finally {
					n("");
				}
				bl();
			} else {
				if (!key.h("/")) {
					key.d("/");
				}
				ac(key.a());
			}
		}

		public void a(string oldName, string newName) {
			throw new ics200ee(601, "RenameFile is not supported for IBMStorage.");
		}

		public void b(string remotePath, bool overwrite) {
			ics200d0 bucket = new ics200d0();
			ics200d0 key = new ics200d0();
			ics200lt.a(remotePath, bucket, key, true);
			UseBucket(bucket);
			// An existing key blocks the call with 608 only when overwrite is false; otherwise no
			// lookup is made.
			if (!overwrite && this.ObjectExists(key.a())) {
				throw new ics200ee(608, "Item with the same name already exists.");
			}
			ab(key.a());
		}
	}
}
