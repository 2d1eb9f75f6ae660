/*
 * Writes a list of ipw200l6 entries under tag 48. cw throws ipw200p1 code 222 if any element has
 * another type, and iq supplies new ipw200l6 elements.
 */
using System;

namespace nsoftware.core
{
	internal class ipw200l5 : ipw200e9
	{
		public ipw200l5()
		{
			this.bcy = 48;
		}

		public override void cw(ipw200fb output)
		{
		    var content = new ipw200fb();
			for (int i = 0; i < this.b.ad(); i++)
			{
				if (!(this.b.e(i) is ipw200l6))
				{
					throw new ipw200p1(222, "Type validation error in SafeContents.");
				}
				((ipw200l6)this.b.e(i)).cw(content);
			}
			content.h(this.bcy);
			output.a(content.ac());
		}

		protected internal override ipw200ey iq()
		{
			return new ipw200l6();
		}
	}
}
