/*
 * Pairs an identifier member with content under ipw200m3(160), and encoding writes both under tag
 * 48. On decoding, the content is parsed as ipw200mf only when the identifier's bde equals the one
 * string checked here. Decoding returns early with the offset reached when a member reports j
 * false.
 */
using System;

namespace nsoftware.core
{
	internal class ipw200md : ipw200ey
	{
		internal ipw200me a = new ipw200me();

		internal ipw200m3 b = new ipw200m3(160);

		public ipw200md()
		{
			this.bcy = 48;
		}

		public override void cw(ipw200fb output)
		{
			ipw200fb content = new ipw200fb();
			a.cw(content);
			this.b.cw(content);
			content.h(this.bcy);
			output.a(content.ac());
		}

		protected internal override int cx(byte[] data, int offset)
		{
			offset = a.ir(data, offset);
			if (!a.j)
			{
				return offset;
			}
			if (a.bde.Equals("1.2.840.113549.1.9.22.1"))
			{
				offset = this.b.a(data, offset, new ipw200mf());
				if (!this.b.j)
				{
					return offset;
				}
			}
			else
			{
				new ipw200p1(224, "Unrecognized Content-Type object identifier " + a.bde);
			}
			offset = this.f(data, offset);
			return offset;
		}
	}
}
