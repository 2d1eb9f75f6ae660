using System;

namespace nsoftware.core {
	/// <summary>
	/// SFTP over a session channel running an external server command. The client enables this
	/// path only through a setting no caller sets (useSessionChannel), so it holds the settings the
	/// client hands it and refuses the operations.
	/// </summary>
	internal class iph200k4 : iph200lh {
		private string remoteFile = "", remotePath = "", exec = "";
		private bool overwrite;

		internal iph200k4(iph200lf owner, string type, string name) : base(owner, type, name) { }

		private static iph200kq Refused() {
			return new iph200kq(1020, "SFTP over a session channel is not available.");
		}

		public void a(bool value) { overwrite = value; }
		public void b(bool value) { }
		public void b(byte[] eol) { }
		public void b(int version) { }
		public void c(int mode) { }
		public void d(int size) { }
		public void g(int limit) { }
		public void h(string command) { exec = command; }
		public void a(iph200k7 listener) { }
		public void f(string file) { remoteFile = file; }
		public string l() { return remoteFile; }
		public string k() { return remotePath; }
		public void l(string path) { throw Refused(); }
		public void h(bool async) { throw Refused(); }
		public void i(bool async) { throw Refused(); }
		public void l(bool async) { throw Refused(); }
		public void m(bool async) { throw Refused(); }
		public void a(iph200k9 attributes, bool async) { throw Refused(); }
		public iph200k9 k(bool async) { throw Refused(); }
		public void a(string path, string file) { throw Refused(); }
		public void b(string name, bool async) { throw Refused(); }
		public void c(string path, bool async) { throw Refused(); }
		public void d(string path, bool async) { throw Refused(); }
		public void d(byte[] handle) { throw Refused(); }
		public void n(string path) { throw Refused(); }
		public long aa() { return 0; }
		public long ab() { return 0; }
		public void ai() { }
		public void hh() { }
	}
}
