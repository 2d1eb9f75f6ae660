/*
 * Holds four flags, two ints and three ics200d0 text holders. The constructor runs the same reset
 * as a(), which sets every flag to false and both ints to 0, then calls c() on each holder. k()
 * returns a shallow copy whose holders are shared with this object.
 */
using System;
using System.Runtime.CompilerServices;

namespace nsoftware.core
{
	internal class ics200mm : Object
	{
		private bool flag1;
		private bool flag2;
		private bool flag3;
		private bool flag4;
		private int number1;
		private ics200d0 text1 = new ics200d0();
		private ics200d0 text2 = new ics200d0();
		private ics200d0 text3 = new ics200d0();
		private int number2;
		public ics200mm()
		{
			a();
		}

		public void a()
		{
			flag1 = bool.Parse("false");
			flag2 = bool.Parse("false");
			flag3 = bool.Parse("false");
			flag4 = bool.Parse("false");
			number1 = 0;
			number2 = 0;
			text1.c();
			text2.c();
			text3.c();
		}

		public String b()
		{
			return text1.a();
		}

		public void a(String value)
		{
			text1.e(value);
		}

		public bool c()
		{
			return flag1;
		}

		public void a(bool value)
		{
			flag1 = value;
		}

		public bool d()
		{
			return flag2;
		}

		public void b(bool value)
		{
			flag2 = value;
		}

		public bool e()
		{
			return flag3;
		}

		public void c(bool value)
		{
			flag3 = value;
		}

		public bool f()
		{
			return flag4;
		}

		public void d(bool value)
		{
			flag4 = value;
		}

		public int g()
		{
			return number1;
		}

		/// <summary>
		/// The int setters are told apart by name, not by type: a(int) writes number1, read by g(),
		/// and b(int) writes number2, read by j().
		/// </summary>
		public void a(int value)
		{
			number1 = value;
		}

		public String h()
		{
			return text2.a();
		}

		public void b(String value)
		{
			text2.e(value);
		}

		public String i()
		{
			return text3.a();
		}

		public void c(String value)
		{
			text3.e(value);
		}

		public int j()
		{
			return number2;
		}

		public void b(int value)
		{
			number2 = value;
		}

		public virtual Object k()
		{
			return this.MemberwiseClone();
		}
	}
}
