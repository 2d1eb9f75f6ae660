/*
 * Writes a set of ipw200mh entries under tag 49 and throws ipw200p1 code 222 for any other type.
 * iq supplies new ipw200mh elements, and ipw200mm holds a list of these sets.
 */
using System;

namespace nsoftware.core
{
	internal class ipw200ml : ipw200e9
	{
		public ipw200ml()
		{
			this.bcy = 49;
		}

		public override void cw(ipw200fb output)
		{
			ipw200fb content = new ipw200fb();
			for (int i = 0; i < this.b.ad(); i++)
			{
				if (!(this.b.e(i) is ipw200mh))
				{
					throw new ipw200p1(222, "Type validation error in RDNSequence.");
				}
				((ipw200mh)this.b.e(i)).cw(content);
			}
			content.h(this.bcy);
			output.a(content.ac());
		}

		protected internal override ipw200ey iq()
		{
			return new ipw200mh();
		}
	}
}
