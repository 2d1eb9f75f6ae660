/*
 * Holds one record of values: sixteen ics200d0 text holders, four flags, two longs and three ints.
 * Each value is read by a no-argument method and written by an overloaded one-argument setter. The
 * constructor and a() share one reset path, and aa() hands out a shallow copy.
 */
using System;
using System.Runtime.CompilerServices;


namespace nsoftware.core
{
	internal class ics200mk : Object
	{
		private bool flag1;
		private long number1;
		private bool flag2;
		private bool flag3;
		private int count1;
		private int index1;
		private long number2;
		private bool flag4;
		private int count2;
		/// <summary>
		/// Every holder is created by its field initializer, which runs before the constructor
		/// body, so a() can call c() on all sixteen without a null check.
		/// </summary>
		private ics200d0 text1 = new ics200d0();
		private ics200d0 text2 = new ics200d0();
		private ics200d0 text3 = new ics200d0();
		private ics200d0 text4 = new ics200d0();
		private ics200d0 text5 = new ics200d0();
		private ics200d0 text6 = new ics200d0();
		private ics200d0 text7 = new ics200d0();
		private ics200d0 text8 = new ics200d0();
		private ics200d0 text9 = new ics200d0();
		private ics200d0 text10 = new ics200d0();
		private ics200d0 text11 = new ics200d0();
		private ics200d0 text12 = new ics200d0();
		private ics200d0 text13 = new ics200d0();
		private ics200d0 text14 = new ics200d0();
		private ics200d0 text15 = new ics200d0();
		private ics200d0 text16 = new ics200d0();
		public ics200mk()
		{
			a();
		}

		/// <summary>
		/// Resets the four flags to false, number1, count1 and count2 to 0, and index1 and number2
		/// to -1, so a reset record reports s() and v() as -1 rather than 0. It then calls c() on
		/// each text holder.
		/// </summary>
		public void a()
		{
			flag1 = bool.Parse("false");
			number1 = 0;
			flag2 = bool.Parse("false");
			flag3 = bool.Parse("false");
			count1 = 0;
			index1 = -1;
			number2 = -1;
			flag4 = bool.Parse("false");
			count2 = 0;
			text1.c();
			text2.c();
			text3.c();
			text4.c();
			text5.c();
			text6.c();
			text7.c();
			text8.c();
			text9.c();
			text10.c();
			text11.c();
			text12.c();
			text13.c();
			text14.c();
			text15.c();
			text16.c();
		}

		public String b()
		{
			return text1.a();
		}

		/// <summary>
		/// Setters reuse the names a, b, c and d across parameter types, so the argument's type
		/// picks the field: a("x") writes text1, a(true) writes flag1, a(5L) writes number1 and
		/// a(5) writes count1. A plain int literal binds to the int overload, so writing number1
		/// from an int needs a long cast.
		/// </summary>
		public void a(String value)
		{
			text1.e(value);
		}

		public String c()
		{
			return text2.a();
		}

		public void b(String value)
		{
			text2.e(value);
		}

		public bool d()
		{
			return flag1;
		}

		public void a(bool value)
		{
			flag1 = value;
		}

		public String e()
		{
			return text3.a();
		}

		public void c(String value)
		{
			text3.e(value);
		}

		public String f()
		{
			return text4.a();
		}

		public void d(String value)
		{
			text4.e(value);
		}

		public String g()
		{
			return text5.a();
		}

		public void e(String value)
		{
			text5.e(value);
		}

		public String h()
		{
			return text6.a();
		}

		public void f(String value)
		{
			text6.e(value);
		}

		public String i()
		{
			return text7.a();
		}

		public void g(String value)
		{
			text7.e(value);
		}

		public String j()
		{
			return text8.a();
		}

		public void h(String value)
		{
			text8.e(value);
		}

		public long k()
		{
			return number1;
		}

		public void a(long value)
		{
			number1 = value;
		}

		public String l()
		{
			return text9.a();
		}

		public void i(String value)
		{
			text9.e(value);
		}

		public String m()
		{
			return text10.a();
		}

		public void j(String value)
		{
			text10.e(value);
		}

		public String n()
		{
			return text11.a();
		}

		public void k(String value)
		{
			text11.e(value);
		}

		public String o()
		{
			return text12.a();
		}

		public void l(String value)
		{
			text12.e(value);
		}

		public bool p()
		{
			return flag2;
		}

		public void b(bool value)
		{
			flag2 = value;
		}

		public bool q()
		{
			return flag3;
		}

		public void c(bool value)
		{
			flag3 = value;
		}

		public int r()
		{
			return count1;
		}

		public void a(int value)
		{
			count1 = value;
		}

		public int s()
		{
			return index1;
		}

		public void b(int value)
		{
			index1 = value;
		}

		public String t()
		{
			return text13.a();
		}

		public void m(String value)
		{
			text13.e(value);
		}

		public String u()
		{
			return text14.a();
		}

		public void n(String value)
		{
			text14.e(value);
		}

		public long v()
		{
			return number2;
		}

		public void b(long value)
		{
			number2 = value;
		}

		public String w()
		{
			return text15.a();
		}

		public void o(String value)
		{
			text15.e(value);
		}

		public bool x()
		{
			return flag4;
		}

		public void d(bool value)
		{
			flag4 = value;
		}

		public String y()
		{
			return text16.a();
		}

		public void p(String value)
		{
			text16.e(value);
		}

		public int z()
		{
			return count2;
		}

		public void c(int value)
		{
			count2 = value;
		}

		/// <summary>
		/// MemberwiseClone copies the references, not the objects, so the copy and this record hold
		/// the same sixteen ics200d0 instances, and a string setter called on one reaches the
		/// holder the other reads.
		/// </summary>
		public virtual Object aa()
		{
			return this.MemberwiseClone();
		}
	}
}
