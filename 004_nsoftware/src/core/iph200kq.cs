using System;

namespace nsoftware.core {
	/// <summary>
	/// The library's error: a numeric code (a()) and a message (b()). Wrapping another exception
	/// keeps its code when it is one of these.
	/// </summary>
	internal class iph200kq : Exception {
		private int code;

		public iph200kq(string message) : this(-1, message) { }

		public iph200kq(int code, string message) : base(message) {
			this.code = code;
		}

		public iph200kq(Exception inner) : base(d(inner), inner) {
			this.code = c(inner);
		}

		public iph200kq(Exception inner, int code, string message) : base(message, inner) {
			this.code = code;
		}

		public int a() {
			return code;
		}

		public string b() {
			return Message;
		}

		/// <summary>Code of any exception: its own for this type, -1 otherwise.</summary>
		public static int c(Exception e) {
			return e is iph200kq ? ((iph200kq)e).a() : -1;
		}

		/// <summary>Message of any exception, never null.</summary>
		public static string d(Exception e) {
			return e == null ? "" : (e.Message ?? "");
		}
	}

	/// <summary>Licence check failure.</summary>
	internal class iph200a : Exception {
		public iph200a(string message) : base(message) { }
	}

	/// <summary>
	/// Licence checker. No licence key is issued for this build, so every check refuses; the
	/// components' own trial path then decides what happens.
	/// </summary>
	internal class iph200b {
		public static void a(int productId, Type component, string runtimeKey) {
			throw new iph200a("No valid license was found for " + component.Name + " (product " + productId + ").");
		}

		public static string a(int productId, Type component, ref int state) {
			state = 0;
			return null;
		}

		public static string a(int productId, Type component, string runtimeKey, string reserved) {
			return "No license installed.";
		}
	}

	/// <summary>Identifier of this machine, for licence requests.</summary>
	internal class iph200ev {
		public static string a() {
			return Environment.MachineName;
		}
	}
}
