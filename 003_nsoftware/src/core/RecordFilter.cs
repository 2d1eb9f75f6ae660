/*
 * Holds filter values in six ics200d0 text fields and two integers. Matches reads only text4,
 * text1 and text2; the other fields are just stored and returned.
 */
using System;

namespace nsoftware.core
{
	internal class RecordFilter : ICloneable
	{
		private ics200d0 text1 = new ics200d0();
		private ics200d0 text2 = new ics200d0();
		private int integer1;
		private ics200d0 text3 = new ics200d0();
		private ics200d0 text4 = new ics200d0();
		private ics200d0 text5 = new ics200d0();
		private ics200d0 text6 = new ics200d0();
		private int integer2;

		public RecordFilter()
		{
			Reset();
		}

		/// <summary>
		/// Called by the constructor. It zeroes both integers and runs c() on each text field in
		/// place, keeping the same ics200d0 instances.
		/// </summary>
		public void Reset()
		{
			integer1 = 0;
			integer2 = 0;
			text1.c();
			text2.c();
			text3.c();
			text4.c();
			text5.c();
			text6.c();
		}

		/// <summary>
		/// Each of text4, text1 and text2 passes when its d() is 0, or else when its f() is true
		/// for first, second and third respectively. One failure returns false.
		/// </summary>
		internal bool Matches(string first, string second, string third)
		{
			return text4.d() == 0 || text4.f(first)
				? text1.d() == 0 || text1.f(second) ? text2.d() == 0 || text2.f(third) : false
				: false;
		}

		public string GetText1()
		{
			return text1.a();
		}

		public void SetText1(string value)
		{
			text1.e(value);
		}

		public string GetText2()
		{
			return text2.a();
		}

		public void SetText2(string value)
		{
			text2.e(value);
		}

		public int GetInteger1()
		{
			return integer1;
		}

		public void SetInteger1(int value)
		{
			integer1 = value;
		}

		public string GetText3()
		{
			return text3.a();
		}

		public void SetText3(string value)
		{
			text3.e(value);
		}

		public string GetText4()
		{
			return text4.a();
		}

		public void SetText4(string value)
		{
			text4.e(value);
		}

		public string GetText5()
		{
			return text5.a();
		}

		public void SetText5(string value)
		{
			text5.e(value);
		}

		public string GetText6()
		{
			return text6.a();
		}

		public void SetText6(string value)
		{
			text6.e(value);
		}

		public int GetInteger2()
		{
			return integer2;
		}

		public void SetInteger2(int value)
		{
			integer2 = value;
		}

		/// <summary>
		/// MemberwiseClone copies the integers but shares the ics200d0 fields, so SetText or Reset
		/// on the clone acts on the original's text instances.
		/// </summary>
		public virtual object Clone()
		{
			return this.MemberwiseClone();
		}
	}
}
