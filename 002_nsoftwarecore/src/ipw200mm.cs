/*
 * Writes a list of ipw200ml sets under tag 48 and throws code 222 for any other element type. iq
 * supplies new ipw200ml elements, and ipw200mn wraps one of these lists.
 */
using System;

namespace nsoftware.core
{
	internal class ipw200mm : ipw200e9
	{
		public ipw200mm()
		{
			this.bcy = 48;
		}

		public override void cw(ipw200fb output)
		{
			ipw200fb content = new ipw200fb();
			for (int i = 0; i < this.b.ad(); i++)
			{
				if (!(this.b.e(i) is ipw200ml))
				{
					throw new ipw200p1(222, "Type validation error in RDNSequence.");
				}
				((ipw200ml)this.b.e(i)).cw(content);
			}
			content.h(this.bcy);
			output.a(content.ac());
		}

		protected internal override ipw200ey iq()
		{
			return new ipw200ml();
		}
	}
}
