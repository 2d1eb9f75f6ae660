/*
 * Tracks one file transfer with three parts: an output target for incoming data, an input source
 * for outgoing data, and a running byte count. Each side is either a stream the caller supplies or
 * a file opened here, and d and f record which. Closing therefore releases only files opened here
 * unless forced. Reads and writes add to g, which a() passes to the base class.
 */
using System;

namespace nsoftware.core
{
	internal class ipw200lp : ipw200h1
	{

		internal nsoftware.core.j2cs.ipw200r c;

		/// <summary>
		/// True when c was opened from a local file here rather than supplied by the caller; f does
		/// the same for e.
		/// </summary>
		internal bool d;

		internal nsoftware.core.j2cs.ipw200r e;

		internal bool f;

		/// <summary>
		/// Counts the bytes passed through a(byte[]) and b(byte[]).
		/// </summary>
		internal long g;

		internal int j;

		internal int k;

		internal bool l;

		internal string dur = "";

		internal string dus = "";

		/// <summary>
		/// h holds the file name and i the file's last-write time as text.
		/// </summary>
		internal string h = "";

		internal string i = "";

        internal ipw200lp(int id) {
            k = id;
        }

		/// <summary>
		/// A supplied stream takes priority. Otherwise a file named h is created under localDir. If
		/// there is no stream and either localDir or h is empty, nothing changes.
		/// </summary>
		public void a(string localDir, nsoftware.core.j2cs.ipw200r stream, bool overwrite) {
			if (stream != null) {
				d = false;
				c = stream;
			} else if (localDir != null && localDir.Length > 0 && h != null && h.Length > 0) {
				d = true;
				if (!localDir.EndsWith("/")) localDir = localDir + "/";
				// Rejects names that resolve outside localDir, such as "../x".
				if (!isInsideFolder(localDir, localDir + h)) throw new ipw200p1(new System.IO.IOException("File name \"" + h + "\" refers to a location outside of the local directory."));
                // This check runs before the file is opened, so a refused overwrite leaves the
                // existing file untouched.
                if (!overwrite && new nsoftware.core.j2cs.ipw200e(localDir + h).e()) throw new ipw200p1(613, "LocalFile exists and Overwrite is set to False.");
				try {
                    c = nsoftware.core.j2cs.ipw200r.a(new nsoftware.core.j2cs.ipw200n(nsoftware.core.j2cs.ipw200r.a(new nsoftware.core.j2cs.ipw200v(localDir + h))));
				} catch (System.IO.IOException ex) {
					throw new ipw200p1(ex);
				}
			}
		}

		/// <summary>
		/// Both paths are made absolute and the folder gets a trailing separator. The path must be
		/// strictly longer than the folder and start with it under ordinal comparison. Example: for
		/// folder "/in/", "/in/a" passes, "/in/../b" resolves to "/b" and fails, and "/in/."
		/// resolves to the folder itself and fails on length.
		/// </summary>
		private static bool isInsideFolder(string folder, string path) {
			string baseFull = System.IO.Path.GetFullPath(folder);
			if (!baseFull.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) && !baseFull.EndsWith(System.IO.Path.AltDirectorySeparatorChar.ToString())) baseFull = baseFull + System.IO.Path.DirectorySeparatorChar;
			string full = System.IO.Path.GetFullPath(path);
			return full.Length > baseFull.Length && full.StartsWith(baseFull, StringComparison.Ordinal);
		}

		public void a(string localFile, nsoftware.core.j2cs.ipw200r stream, string fileName) {
			if (stream != null) {
				f = false;
				e = stream;
				// A supplied stream without a name gets "unnamedfile".
				if (fileName != null && fileName.Length > 0) h = fileName; else h = "unnamedfile";
			} else if (localFile != null && localFile.Length > 0) {
				f = true;
                e = nsoftware.core.j2cs.ipw200r.a(new nsoftware.core.j2cs.ipw200m(nsoftware.core.j2cs.ipw200r.a(new nsoftware.core.j2cs.ipw200u(localFile))));
				System.IO.FileInfo file = new System.IO.FileInfo(localFile);
				h = file.Name;
                i = ipw200fh.a(file.LastWriteTime, "yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'");
			}
			// Whichever way e was set, base.a receives e.gc().
			if (e != null) base.a(e.gc());
		}

		public void a(byte[] data) {
			if (data == null || data.Length == 0) return;
			// The count grows even when there is no output stream.
			g = g + data.Length;
			if (c != null) c.f8(data);
		}

		public int b(byte[] buffer) {
			int count = e.f1(buffer);
			if (count > 0) g = g + count;
			return count;
		}

		/// <summary>
		/// force also closes streams the caller supplied.
		/// </summary>
		public void a(bool force) {
			if (c != null && (d || force)) c.f4();
			if (e != null && (f || force)) e.f4();
		}

		/// <summary>
		/// Behaves like a(bool) but discards IOException, so cleanup cannot throw it.
		/// </summary>
		public void b(bool force) {
			try {
				a(force);
			} catch (System.IO.IOException) {
			}
		}

		public int a() {
			return base.b(g);
		}
	}
}
