/*
 * Keeps one text holder with an index and a count; both constructors reset first, starting the
 * index at -1 and the count at 0, and e() returns a shallow copy that shares the same ics200d0.
 */
using System;
using System.Runtime.CompilerServices;

namespace nsoftware.core
{
	internal class ics200ml : Object
	{
		private ics200d0 textValue = new ics200d0();
		private int indexValue;
		private int countValue;
		public ics200ml()
		{
			a();
		}

		/// <summary>
		/// The count argument goes to b(int), so new ics200ml("x", 3) leaves c() at -1 and d() at
		/// 3.
		/// </summary>
		public ics200ml(String text, int count)
		{
			a();
			a(text);
			b(count);
		}

		public void a()
		{
			indexValue = -1;
			countValue = 0;
			textValue.c();
		}

		public void a(ics200d0 target)
		{
			target.c();
			target.d(textValue.a(), textValue.d());
		}

		public String b()
		{
			return textValue.a();
		}

		public void a(String value)
		{
			textValue.e(value);
		}

		public int c()
		{
			return indexValue;
		}

		public void a(int value)
		{
			indexValue = value;
		}

		public int d()
		{
			return countValue;
		}

		public void b(int value)
		{
			countValue = value;
		}

		public virtual Object e()
		{
			return this.MemberwiseClone();
		}
	}
}
