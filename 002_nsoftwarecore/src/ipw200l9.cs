/*
 * Writes a set of ipw200l8 attributes under tag 49 and throws ipw200p1 code 222 for any element of
 * another type. iq supplies new ipw200l8 elements, and ipw200l6 holds this set as its optional
 * member.
 */
using System;

namespace nsoftware.core
{
	internal class ipw200l9 : ipw200e9
	{
		public ipw200l9()
		{
			this.bcy = 49;
		}

		public override void cw(ipw200fb output)
		{
			ipw200fb content = new ipw200fb();
			for (int i = 0; i < this.b.ad(); i++)
			{
				if (!(this.b.e(i) is ipw200l8))
				{
					throw new ipw200p1(222, "Type validation error in PKCS12AttrSet.");
				}
				((ipw200l8)this.b.e(i)).cw(content);
			}
			content.h(this.bcy);
			output.a(content.ac());
		}

		protected internal override ipw200ey iq()
		{
			return new ipw200l8();
		}
	}
}
