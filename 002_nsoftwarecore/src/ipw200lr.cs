/*
 * Holds a name and a value, both "" by default. Setters a and b overwrite them, and Clone makes a
 * shallow copy that shares the same strings.
 */
using System;

namespace nsoftware.core
{
	internal class ipw200lr : ipw200pq
	{
		internal string duy;

		internal string duz;

		public ipw200lr() : this("", "")
		{
		}

		public ipw200lr(String name, String value)
		{
			duy = name;
			duz = value;
		}

		#region Public field accessors

		public String a()
		{
			return duy;
		}

		public String b()
		{
			return duz;
		}

		public void a(String name)
		{
			duy = name;
		}

		public void b(String value)
		{
			duz = value;
		}
		#endregion /* Public field accessors */

		public override Object Clone()
		{
			return MemberwiseClone();
		}
	}
}
