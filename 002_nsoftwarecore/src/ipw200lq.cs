/*
 * Holds one contact entry keyed by an ipw200ln address, with string and int fields and an optional
 * owner. Setting the main string through a(String) notifies the owner via h.b(this). Equality
 * follows the address's bare form.
 */
using System;

namespace nsoftware.core
{
	internal class ipw200lq : ipw200pq
	{
		internal ipw200ln dut;

		internal int duw;

		internal ipw200lm h;

		internal string duu = "";

		internal string duv = "";

		internal string dux = "";

		internal string f = "";

		internal string g = "Available.";

		#region public methods

		public ipw200lq(ipw200lm owner)
		{
			dux = "";
			dut = null;
			duv = "";
			duu = "";
			duw = 0;
			h = owner;
		}

		public ipw200lq() : this(null)
		{
			// do nothing
		}

		public override bool Equals(Object item)
		{
			// Compares addresses, so entries for one bare address with different parts after '/'
			// are equal. An ipw200ln can also be compared directly.
			if (item is ipw200lq) return (this.dut.Equals(((ipw200lq) item).dut));
			if (item is ipw200ln) return (this.dut.Equals(item));
			return (false);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		#endregion /* Public methods */

		#region Public field accessors

		public String a()
		{
			return dux;
		}

		public String b()
		{
			// Returns the full form, including the part after '/'.
			return dut.b;
		}

		public String c()
		{
			return duv;
		}

		public String d()
		{
			return duu;
		}

		public int e()
		{
			return duw;
		}

		public void a(String value)
		{
			dux = value;
			// Without an owner the value is stored and no one is notified.
			if (h != null) h.b(this);
		}

		public void b(String value)
		{
			duv = value;
		}
		#endregion /* Public field accessors */

		public override Object Clone()
		{
			// MemberwiseClone is shallow, so the clone shares the same address object and owner.
			return base.MemberwiseClone();
		}
	}
}
