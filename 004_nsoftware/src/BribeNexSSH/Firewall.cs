using System;
using nsoftware.core;

namespace nsoftware.BribeNexSSH {
	/// <summary>Firewall/proxy settings of a connection; every property reads and writes the inner object.</summary>
	public class Firewall {
		private iph200f5 obj;

		public Firewall() {
			obj = new iph200f5();
		}

		internal Firewall(iph200f5 obj) {
			this.obj = obj;
		}

		internal iph200f5 Unwrap() {
			return obj;
		}

		public bool AutoDetect { get { return obj.a; } set { obj.a = value; } }
		/// <summary>0 none, 1 HTTP CONNECT tunnel (the values of the callers' FirewallTypes).</summary>
		public int FirewallType { get { return obj.b; } set { obj.b = value; } }
		public string Host { get { return obj.c; } set { obj.c = value ?? ""; } }
		public int Port { get { return obj.d; } set { obj.d = value; } }
		public string User { get { return obj.e; } set { obj.e = value ?? ""; } }
		public string Password { get { return obj.f; } set { obj.f = value ?? ""; } }
	}
}
