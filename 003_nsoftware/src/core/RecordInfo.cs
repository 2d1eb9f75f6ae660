/*
 * Holds one record's values in nine ics200d0 text fields, three longs and two integers. Each has a
 * getter returning the field's a() and a setter passing the value to e(). Nothing here relates the
 * fields to one another.
 */
using System;

namespace nsoftware.core
{
	internal class RecordInfo : ICloneable
	{
		/// <summary>
		/// Each text field is created once here and kept for the object's life. Reset and the
		/// setters act on these instances rather than replacing them.
		/// </summary>
		private ics200d0 text1 = new ics200d0();
		private ics200d0 text2 = new ics200d0();
		private ics200d0 text3 = new ics200d0();
		private ics200d0 text4 = new ics200d0();
		private ics200d0 text5 = new ics200d0();
		private long long1;

		private ics200d0 text6 = new ics200d0();
		private ics200d0 text7 = new ics200d0();
		private ics200d0 text8 = new ics200d0();
		private int integer1;

		private int integer2;
		private ics200d0 text9 = new ics200d0();
		private long long2;

		private long long3;

		public RecordInfo()
		{
			Reset();
		}

		/// <summary>
		/// Sets the three longs and two integers to 0 and runs c() on each of the nine text fields.
		/// The constructor calls it, so a new instance starts in this state.
		/// </summary>
		public void Reset()
		{
			long1 = 0;
			integer1 = 0;
			integer2 = 0;
			long2 = 0;
			long3 = 0;
			text1.c();
			text2.c();
			text3.c();
			text4.c();
			text5.c();
			text6.c();
			text7.c();
			text8.c();
			text9.c();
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

		public long GetLong1()
		{
			return long1;
		}

		public void SetLong1(long value)
		{
			long1 = value;
		}

		public string GetText6()
		{
			return text6.a();
		}

		public void SetText6(string value)
		{
			text6.e(value);
		}

		public string GetText7()
		{
			return text7.a();
		}

		public void SetText7(string value)
		{
			text7.e(value);
		}

		public string GetText8()
		{
			return text8.a();
		}

		public void SetText8(string value)
		{
			text8.e(value);
		}

		public int GetInteger1()
		{
			return integer1;
		}

		public void SetInteger1(int value)
		{
			integer1 = value;
		}

		public int GetInteger2()
		{
			return integer2;
		}

		public void SetInteger2(int value)
		{
			integer2 = value;
		}

		public string GetText9()
		{
			return text9.a();
		}

		public void SetText9(string value)
		{
			text9.e(value);
		}

		public long GetLong2()
		{
			return long2;
		}

		public void SetLong2(long value)
		{
			long2 = value;
		}

		public long GetLong3()
		{
			return long3;
		}

		public void SetLong3(long value)
		{
			long3 = value;
		}

		/// <summary>
		/// A shallow copy: longs and integers are copied, but the clone holds the same nine
		/// ics200d0 instances. SetText or Reset on either object therefore acts on instances both
		/// share.
		/// </summary>
		public virtual object Clone()
		{
			return this.MemberwiseClone();
		}
	}
}
