using System;
using nsoftware.core.j2cs;

namespace nsoftware.core {
	/// <summary>
	/// Base of the components' engines: the lock s, configuration through a2(string) and h6, the
	/// error a handler threw (a(Exception)), shared constants.
	/// </summary>
	internal class iph200kl : IDisposable {
		public static readonly byte[] akz = new byte[0];
		public static readonly byte[] alb = new byte[] { 13, 10 };
		public static readonly byte[] i = System.Text.Encoding.ASCII.GetBytes(Environment.NewLine);
		public static readonly string j = "/";
		/// <summary>GSS-API (Kerberos) available: no.</summary>
		public static readonly bool k = false;
		/// <summary>FIPS-only mode: off.</summary>
		public static readonly bool l = false;

		internal object s;
		protected object owner;
		private Exception handlerError;

		public iph200kl(object owner, object lockObject) {
			this.owner = owner;
			s = lockObject ?? new object();
		}

		/// <summary>Stores an exception an event handler threw; the running operation rethrows it.</summary>
		public void a(Exception e) {
			handlerError = e;
		}

		/// <summary>Throws and clears the stored handler error.</summary>
		protected void ah() {
			Exception e = handlerError;
			handlerError = null;
			if (e != null) throw e is iph200kq ? (iph200kq)e : new iph200kq(e);
		}

		public object ek() { return s; }
		public void dg(object value) { s = value; }

		public virtual void go(object sender) {
			owner = sender;
		}

		/// <summary>Resets settings to their defaults.</summary>
		public virtual void h5() { }

		/// <summary>Configuration: "name=value" sets, "name" reads.</summary>
		public string a2(string setting) {
			return h6(new iph200km(setting)) ?? "";
		}

		protected internal virtual string h6(iph200km setting) {
			return "";
		}

		public virtual void Dispose() { }
	}

	/// <summary>Firewall/proxy settings of a connection.</summary>
	internal class iph200f5 {
		public bool a;
		public int b;
		public string c = "";
		public int d;
		public string e = "";
		public string f = "";
	}

	/// <summary>Base of SSH channels.</summary>
	internal class iph200kh : ICloneable {
		public virtual object Clone() {
			return MemberwiseClone();
		}
	}
}
