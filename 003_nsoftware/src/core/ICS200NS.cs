/*
 * Maps a generic set of file calls onto the inherited request methods: delete goes to m, listing
 * to q, directory creation to r, upload to s, rename to d and status to c. Download first caches
 * the file status so the download reuses it.
 */
using System;

using nsoftware.async;
using nsoftware.core.j2cs;

namespace nsoftware.core {
	class ics200ns : ics200oj {
		ics200nw component;
		private ics200lv dateFormatter = new ics200lv();
		private ics200d0 dateText = new ics200d0();

		//public interface impl
		public ics200ns(Object marshallingDelegate, object csharpObject, ics200nw component_) : base(marshallingDelegate, csharpObject) {
			component = component_;
		}

		/// <summary>
		/// dateText is shared across calls, so it is cleared first. If formatting throws, the raw
		/// number is written instead.
		/// </summary>
		public string a(long time) {
			dateText.c();
			try {
				dateFormatter.a(time);
				dateFormatter.a(dateText, "yyyy-MM-ddTHH:mm:ss.xxx'Z'");
			} catch (System.Exception) {
				dateText.a(time);
			}
			return dateText.a();
		}

		public void a(string path) {
			m(path);
		}

		/// <summary>
		/// The status is put alone in the resource list so that the download's GetResourceInfo
		/// finds it there and does not send a second GETFILESTATUS.
		/// </summary>
		public void b(string path) {
			ics200ol resource = new ics200ol();
			c(path, resource);
			w().Clear();
			w().Add(resource);
			n(path);
		}

		/// <summary>
		/// Any ics200ee from the status request is reported as false.
		/// </summary>
		public bool c(string path) {
			ics200ol resource = new ics200ol();
			try {
				c(path, resource);
				return true;
			} catch (ics200ee) {
				return false;
			}
		}

		public void d(string path) {
			q(path);
		}

		public void e(string path) {
			r(path);
		}

		public void f(string path) {
			a(path);
		}

		/// <summary>
		/// Keeps the path up to and including the '/' located by c, then appends newName, e.g.
		/// /d/old.txt with new.txt gives /d/new.txt.
		/// </summary>
		public void a(string path, string newName) {
			ics200d0 newPath = new ics200d0();
			newPath.e(path);
			newPath.a(0, newPath.c('/') + 1);
			newPath.d(newName);
			d(path, newPath.a());
		}

		public void g(string path) {
			s(path);
		}
	}
}
