/*
 * A plain property holder in which each getter has a setter of the same kind under a different
 * letter. No setter checks or combines values. Strings start as "", the list as a new ipw200g, the
 * number as 0 and the flag as false.
 */
using System;
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ipw200ls
	{
		internal ipw200ls()
		{
		}

		public String a()
		{
			return valueA;
		}

		public void a(String value)
		{
			valueA = value;
		}

		public String b()
		{
			return valueB;
		}

		public void b(String value)
		{
			valueB = value;
		}

		/// <summary>
		/// Paired with a(byte[]); the value starts as ipw200pw.bie.
		/// </summary>
		public byte[] c()
		{
			return data;
		}

        /// <summary>
        /// Stores whatever ipw200pz.q returns for the value, so c() returns that result rather than
        /// the argument as given.
        /// </summary>
        public void a(byte[] value) {
            data = ipw200pz.q(value);
        }

		/// <summary>
		/// Paired with c(String).
		/// </summary>
		public String d()
		{
			return valueD;
		}

		public void c(String value)
		{
			valueD = value;
		}

		/// <summary>
		/// Paired with d(String).
		/// </summary>
		public String e()
		{
			return valueE;
		}

		public void d(String value)
		{
			valueE = value;
		}

		/// <summary>
		/// Paired with a(ipw200g); the getter hands out the stored list itself.
		/// </summary>
		public ipw200g f() {
            return list;
		}

        public void a(ipw200g value) {
			list = value;
		}

		/// <summary>
		/// From here each String getter pairs with the setter two letters earlier: g with e, h with
		/// f, i with g, then k with h through r with o.
		/// </summary>
		public String g()
		{
			return valueG;
		}

		public void e(String value)
		{
			valueG = value;
		}

		public String h()
		{
			return valueH;
		}

		public void f(String value)
		{
			valueH = value;
		}

		public String i()
		{
			return valueI;
		}

		public void g(String value)
		{
			valueI = value;
		}

		/// <summary>
		/// Paired with a(int).
		/// </summary>
		public int j()
		{
			return number;
		}

		public void a(int value)
		{
			number = value;
		}

		public String k()
		{
			return valueK;
		}

		public void h(String value)
		{
			valueK = value;
		}

		public String l()
		{
			return valueL;
		}

		public void i(String value)
		{
			valueL = value;
		}

		public String m()
		{
			return valueM;
		}

		public void j(String value)
		{
			valueM = value;
		}

		public String n()
		{
			return valueN;
		}

		public void k(String value)
		{
			valueN = value;
		}

		public String o()
		{
			return valueO;
		}

		public void l(String value)
		{
			valueO = value;
		}

		public String p()
		{
			return valueP;
		}

		public void m(String value)
		{
			valueP = value;
		}

		public String q()
		{
			return valueQ;
		}

		public void n(String value)
		{
			valueQ = value;
		}

		public String r()
		{
			return valueR;
		}

		public void o(String value)
		{
			valueR = value;
		}

		/// <summary>
		/// Paired with a(bool).
		/// </summary>
		public bool s()
		{
			return flag;
		}

		public void a(bool value)
		{
			flag = value;
		}

		private int number = 0;

		private byte[] data = ipw200pw.bie;

		private String valueD = "";

		private String valueE = "";

		private String valueG = "";

		private String valueH = "";

		private String valueI = "";

		private String valueK = "";

		private String valueL = "";

		private String valueM = "";

		private String valueN = "";

		private String valueO = "";

		private String valueP = "";

		private String valueQ = "";

		private String valueR = "";

		private bool flag = false;

		private String valueA = "";

		private String valueB = "";

		private ipw200g list = new ipw200g();
	}
}
