/*
 * Writes a set of ipw200ey values under tag 49. Any ipw200ey passes the type check, and iq
 * supplies plain ipw200ey elements.
 */
using System;

namespace nsoftware.core
{
	internal class ipw200mi : ipw200e9
	{
		public ipw200mi()
		{
			this.bcy = 49;
		}

		public override void cw(ipw200fb output)
		{
			ipw200fb content = new ipw200fb();
			for (int i = 0; i < this.b.ad(); i++)
			{
				if (!(this.b.e(i) is ipw200ey))
				{
					throw new ipw200p1(222, "Type validation error in SetOfAttributeValues.");
				}
				((ipw200ey)this.b.e(i)).cw(content);
			}
			content.h(this.bcy);
			output.a(content.ac());
		}

		protected internal override ipw200ey iq()
		{
			return new ipw200ey();
		}
	}
}
