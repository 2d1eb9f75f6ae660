using System;

namespace nsoftware.core
{
	/// <summary>
	/// Root of every core (also CoreComponent): sync object, charset, the Config request path
	/// (b0 → ho), and errors raised by the wrapper's event handlers, kept until the running
	/// operation can throw them.
	/// </summary>
	internal abstract partial class ics200d9 : IDisposable
	{
		/// <summary>Marks "no request body stream" for d(ics200m).</summary>
		internal static readonly j2cs.ics200m bim = null;
		protected internal object q;
		protected internal object owner;
		private ics200ee pending;
		private string charset = "UTF-8";
		private bool interrupted;

		protected ics200d9(object owner, object context)
		{
			this.owner = owner;
			q = context ?? new object();
		}

		public object gi() { return q; }
		public void cg(object value) { q = value ?? new object(); }

		public string gl() { return charset; }

		/// <summary>Applies or reads one "Name=Value" configuration setting.</summary>
		public string b0(string setting)
		{
			lock (q) { return ho(new ics200ea(setting ?? "")); }
		}

		protected internal virtual string ho(ics200ea setting)
		{
			if (setting.a("CodePage") || setting.a("Charset"))
			{
				if (setting.c()) return charset;
				charset = setting.e();
				return "";
			}
			throw new ics200ee(202, "Unknown config property name \"" + setting.d() + "\".");
		}

		/// <summary>An error from an event handler: kept and thrown by the running operation.</summary>
		public void b(ics200ee error) { pending = error; }
		public void b(Exception error) { pending = ics200ee.d(error); }
		public void error(ics200ee error) { b(error); }
		public void FireErrorPassThrough(CoreException error) { b(error); }
		public void ReportHandlerError(CoreException error) { b(error); }

		/// <summary>Throws the error an event handler left, if any.</summary>
		protected internal void ThrowPending()
		{
			ics200ee error = pending;
			pending = null;
			if (error != null) throw error;
		}

		/// <summary>Interrupt: the running transfer stops at its next step.</summary>
		public virtual void cy() { interrupted = true; }
		protected internal bool Interrupted { get { return interrupted; } set { interrupted = value; } }
		public void ga() { }

		public virtual void FireError(int code, string description)
		{
			if (owner is ICloudbaseEvents) ((ICloudbaseEvents)owner).FireError(code, description);
		}

		public virtual void Dispose() { }
	}
}
