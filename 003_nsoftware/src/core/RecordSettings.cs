/*
 * Holds 28 settings: 21 ics200d0 text fields, three integers, three flags and one long. Each is
 * read through a getter returning a() or the raw value, and written through a setter calling e()
 * or assigning directly. Two copy paths share differently: Clone copies references, while CopyFrom
 * copies values through the accessors. Reset, run by the constructor, covers every field.
 */
using System;

namespace nsoftware.core
{
	internal class RecordSettings : ICloneable
	{
		/// <summary>
		/// The text fields are created here once. Reset, the setters and CopyFrom work on these
		/// instances and never replace them.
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
		/// <summary>
		/// integer1, flag1, flag2, long1, integer2, flag3 and integer3 start at 0 or false, both
		/// from field defaults and again from Reset.
		/// </summary>
		private int integer1;
		private bool flag1;
		private ics200d0 text17 = new ics200d0();
		private ics200d0 text18 = new ics200d0();
		private bool flag2;
		private long long1;
		private int integer2;
		private ics200d0 text19 = new ics200d0();
		private bool flag3;
		private ics200d0 text20 = new ics200d0();
		private int integer3;
		private ics200d0 text21 = new ics200d0();

		public RecordSettings()
		{
			Reset();
		}

		/// <summary>
		/// Covers all seven scalars and all 21 text fields. On a clone, the c() calls act on
		/// ics200d0 instances the original still holds.
		/// </summary>
		public void Reset()
		{
			integer1 = 0;
			flag1 = false;
			flag2 = false;
			long1 = 0;
			integer2 = 0;
			flag3 = false;
			integer3 = 0;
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
			text17.c();
			text18.c();
			text19.c();
			text20.c();
			text21.c();
		}

		public string GetText1()
		{
			return text1.a();
		}

		/// <summary>
		/// Text setters hand the value to e() on the existing instance. A null value reaches e() as
		/// is, since nothing here checks it.
		/// </summary>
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

		public string GetText9()
		{
			return text9.a();
		}

		public void SetText9(string value)
		{
			text9.e(value);
		}

		public string GetText10()
		{
			return text10.a();
		}

		public void SetText10(string value)
		{
			text10.e(value);
		}

		public string GetText11()
		{
			return text11.a();
		}

		public void SetText11(string value)
		{
			text11.e(value);
		}

		public string GetText12()
		{
			return text12.a();
		}

		public void SetText12(string value)
		{
			text12.e(value);
		}

		public string GetText13()
		{
			return text13.a();
		}

		public void SetText13(string value)
		{
			text13.e(value);
		}

		public string GetText14()
		{
			return text14.a();
		}

		public void SetText14(string value)
		{
			text14.e(value);
		}

		public string GetText15()
		{
			return text15.a();
		}

		public void SetText15(string value)
		{
			text15.e(value);
		}

		public string GetText16()
		{
			return text16.a();
		}

		public void SetText16(string value)
		{
			text16.e(value);
		}

		public int GetInteger1()
		{
			return integer1;
		}

		/// <summary>
		/// Scalar setters store the value as given, with no range check; 0 and false are the values
		/// Reset restores.
		/// </summary>
		public void SetInteger1(int value)
		{
			integer1 = value;
		}

		public bool GetFlag1()
		{
			return flag1;
		}

		public void SetFlag1(bool value)
		{
			flag1 = value;
		}

		public string GetText17()
		{
			return text17.a();
		}

		public void SetText17(string value)
		{
			text17.e(value);
		}

		public string GetText18()
		{
			return text18.a();
		}

		public void SetText18(string value)
		{
			text18.e(value);
		}

		public bool GetFlag2()
		{
			return flag2;
		}

		public void SetFlag2(bool value)
		{
			flag2 = value;
		}

		public long GetLong1()
		{
			return long1;
		}

		public void SetLong1(long value)
		{
			long1 = value;
		}

		public int GetInteger2()
		{
			return integer2;
		}

		public void SetInteger2(int value)
		{
			integer2 = value;
		}

		public string GetText19()
		{
			return text19.a();
		}

		public void SetText19(string value)
		{
			text19.e(value);
		}

		public bool GetFlag3()
		{
			return flag3;
		}

		public void SetFlag3(bool value)
		{
			flag3 = value;
		}

		public string GetText20()
		{
			return text20.a();
		}

		public void SetText20(string value)
		{
			text20.e(value);
		}

		public int GetInteger3()
		{
			return integer3;
		}

		public void SetInteger3(int value)
		{
			integer3 = value;
		}

		public string GetText21()
		{
			return text21.a();
		}

		public void SetText21(string value)
		{
			text21.e(value);
		}

		/// <summary>
		/// A shallow MemberwiseClone: the scalars are copied, but the clone refers to the same 21
		/// ics200d0 objects. Text setters and Reset on either object therefore act on instances
		/// both share, while scalar changes stay separate.
		/// </summary>
		public virtual object Clone()
		{
			return this.MemberwiseClone();
		}

		/// <summary>
		/// Copies each of the 28 fields from source through its getter and this object's setter.
		/// Text passes through source's a() and this object's e(), so the two objects keep separate
		/// ics200d0 instances. A null source throws NullReferenceException on the first call,
		/// before anything changes. Copying from itself rewrites each field with its own value.
		/// </summary>
		public void CopyFrom(RecordSettings source)
		{
			SetText1(source.GetText1());
			SetText2(source.GetText2());
			SetText3(source.GetText3());
			SetText4(source.GetText4());
			SetText5(source.GetText5());
			SetText6(source.GetText6());
			SetText7(source.GetText7());
			SetText8(source.GetText8());
			SetText9(source.GetText9());
			SetText10(source.GetText10());
			SetText11(source.GetText11());
			SetText12(source.GetText12());
			SetText13(source.GetText13());
			SetText14(source.GetText14());
			SetText15(source.GetText15());
			SetText16(source.GetText16());
			// Each setter writes only its own field, so the order of these calls follows the
			// declarations and has no effect on the result.
			SetInteger1(source.GetInteger1());
			SetFlag1(source.GetFlag1());
			SetText17(source.GetText17());
			SetText18(source.GetText18());
			SetFlag2(source.GetFlag2());
			SetLong1(source.GetLong1());
			SetInteger2(source.GetInteger2());
			SetText19(source.GetText19());
			SetFlag3(source.GetFlag3());
			SetText20(source.GetText20());
			SetInteger3(source.GetInteger3());
			SetText21(source.GetText21());
		}
	}
}
