/*
 * Writes a list of ipw200m5 entries under tag 48. cw throws ipw200p1 code 222 if any element has
 * another type, and iq supplies new ipw200m5 elements.
 */
using System;

namespace nsoftware.core
{
	internal class ipw200l4 : ipw200e9
	{
		public ipw200l4()
		{
			this.bcy = 48;
		}

		public override void cw(ipw200fb output)
		{
			ipw200fb content = new ipw200fb();
			for (int i = 0; i < this.b.ad(); i++)
			{
				if (!(this.b.e(i) is ipw200m5))
				{
					throw new ipw200p1(222, "Type validation error in ContentInfos.");
				}
				((ipw200m5)this.b.e(i)).cw(content);
			}
			content.h(this.bcy);
			output.a(content.ac());
		}

		protected internal override ipw200ey iq()
		{
			return new ipw200m5();
		}
	}
}
