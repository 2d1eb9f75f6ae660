/*
 * Has the same layout as ipw200l2: an ipw200nr and an ipw200e5 are required and an ipw200e1 may
 * follow, all under tag 48. Decoding stops with the offset reached when a member reports j false.
 * Presence of the optional member is decided once, by peeking at the next tag byte, and is put off
 * while no byte is available.
 */
namespace nsoftware.core
{
	internal class ipw200l3 : ipw200ey
	{
		private volatile bool optionalChecked;

		internal ipw200nr dvu = new ipw200nr();

		internal ipw200e5 b = new ipw200e5();

		internal ipw200e1 c = new ipw200e1();

		public ipw200l3()
		{
			this.bcy = 48;
		}

		public override void cw(ipw200fb output)
		{
			ipw200fb content = new ipw200fb();
			dvu.cw(content);
			this.b.cw(content);
			if (this.c.b())
			{
				c.cw(content);
			}
			content.h(this.bcy);
			output.a(content.ac());
		}

		protected internal override int cx(byte[] data, int offset)
		{
			offset = dvu.ir(data, offset);
			if (!dvu.j)
			{
				return offset;
			}
			offset = this.b.ir(data, offset);
			if (!this.b.j)
			{
				return offset;
			}
			if (!this.optionalChecked)
			{
				if (offset >= data.Length)
				{
					return offset;
				}
				this.checkOptional(data, offset);
			}
			if (this.c.b())
			{
				offset = this.c.ir(data, offset);
			}
			offset = this.f(data, offset);
			return offset;
		}

		private void checkOptional(byte[] data, int offset)
		{
			// Unlike ipw200l2, this sets presence both ways: tag byte 2 turns c on and any other
			// byte turns it off.
			this.c.b(this.e(data, offset) == 2);
			this.optionalChecked = true;
		}
	}
}
