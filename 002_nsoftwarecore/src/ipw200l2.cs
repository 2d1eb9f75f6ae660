/*
 * Encodes and decodes two required members followed by an optional ipw200l3, wrapped under tag 48.
 * Encoding writes the members into a scratch buffer, includes the optional one only when c.b() is
 * true, then wraps the buffer and appends it. Decoding reads the members in order and returns the
 * offset reached as soon as one reports j false. It decides only once whether the optional member
 * is present.
 */
namespace nsoftware.core
{
	internal class ipw200l2 : ipw200ey
	{
		private volatile bool optionalChecked;

		internal ipw200mw dvt = new ipw200mw();

		internal ipw200m5 b = new ipw200m5();

		internal ipw200l3 c = new ipw200l3();

		public ipw200l2()
		{
			this.bcy = 48;
		}

		public override void cw(ipw200fb output)
		{
			ipw200fb content = new ipw200fb();
			dvt.cw(content);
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
			offset = dvt.ir(data, offset);
			if (!dvt.j)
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
				// With no byte left to peek at, the decision is put off: optionalChecked stays
				// false and a later call checks again.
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

		/// <summary>
		/// Tag byte 48 marks the optional member present; any other tag leaves c's setting as it
		/// was.
		/// </summary>
		private void checkOptional(byte[] data, int offset)
		{
			if (this.e(data, offset) == 48)
			{
				this.c.b(true);
			}
			this.optionalChecked = true;
		}
	}
}
