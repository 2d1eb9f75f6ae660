using System;

namespace nsoftware.core
{
	/// <summary>
	/// The engine's error: a numeric code and a message (also known to the wrappers as
	/// CoreException, IcsError and InternalException).
	/// </summary>
	internal class ics200ee : Exception
	{
		private int code;

		public ics200ee(int code, string message) : base(message) { this.code = code; }
		public ics200ee(Exception inner, int code, string message) : base(message, inner) { this.code = code; }
		public ics200ee(Exception inner) : this(inner, inner is ics200ee ? ((ics200ee)inner).code : -1, inner.Message) { }
		public ics200ee(string message) : this(-1, message) { }

		public int a() { return code; }
		public string b() { return Message; }
		public int Error { get { return code; } }
		public int GetCode() { return code; }
		public string GetDescription() { return Message; }
		public string getMessage() { return Message; }

		/// <summary>Turns any exception into an ics200ee, keeping one that already is.</summary>
		public static ics200ee d(Exception ex) { return ex as ics200ee ?? new ics200ee(ex); }
		/// <summary>Code of any exception; an exception read as text gives its message.</summary>
		public static int c(Exception ex) { return d(ex).a(); }
		public static implicit operator string(ics200ee ex) { return ex.b(); }
	}

	/// <summary>Wraps an inner engine object into its public type (used by the list classes).</summary>
	internal delegate object ics200d2(object inner);

	/// <summary>The same wrapping callback under the name the list classes use.</summary>
	internal delegate object WrapDelegate(object inner);

	/// <summary>Enumerator over an inner list that hands out wrapped items.</summary>
	internal class ics200d3 : System.Collections.IEnumerator
	{
		private System.Collections.IEnumerator inner;
		private ics200d2 wrap;
		public ics200d3(System.Collections.IEnumerator inner, ics200d2 wrap) { this.inner = inner; this.wrap = wrap; }
		public object Current { get { object o = inner.Current; return o == null || wrap == null ? o : wrap(o); } }
		public bool MoveNext() { return inner.MoveNext(); }
		public void Reset() { inner.Reset(); }
		public void Dispose() { }
	}

	/// <summary>The wrapping enumerator under the name the list classes use.</summary>
	internal class WrappingEnumerator : ics200d3
	{
		public WrappingEnumerator(System.Collections.IEnumerator inner, WrapDelegate wrap) : base(inner, wrap == null ? null : new ics200d2(wrap)) { }
	}

	/// <summary>The engine's error under the name some wrappers catch.</summary>
	internal class InternalException : ics200ee
	{
		public InternalException(int code, string message) : base(code, message) { }
	}

	/// <summary>
	/// One "Name=Value" (or bare "Name" to read) request passed to the cores' ho() overrides.
	/// a(name) matches the name, c() is true for a read, e()/g()/h()/i() give the value.
	/// </summary>
	internal class ics200ea
	{
		private string name;
		private string value;
		private bool isGet;
		private int index = -1;

		public ics200ea(string setting)
		{
			int eq = setting.IndexOf('=');
			isGet = eq < 0;
			name = (isGet ? setting : setting.Substring(0, eq)).Trim();
			value = isGet ? "" : setting.Substring(eq + 1);
			int open = name.IndexOf('[');
			if (open > 0 && name.EndsWith("]"))
			{
				int.TryParse(name.Substring(open + 1, name.Length - open - 2), out index);
				name = name.Substring(0, open);
			}
		}

		public bool a(string candidate) { return string.Equals(name, candidate, StringComparison.OrdinalIgnoreCase); }
		public int a() { return index; }
		public bool c() { return isGet; }
		public string d() { return name; }
		public string e() { return value; }
		public string f() { return value; }
		public bool g() { string v = value.Trim(); return v.Equals("true", StringComparison.OrdinalIgnoreCase) || v == "1" || v.Equals("yes", StringComparison.OrdinalIgnoreCase); }
		public int h() { int v; int.TryParse(value.Trim(), out v); return v; }
		public long i() { long v; long.TryParse(value.Trim(), out v); return v; }
	}
}
