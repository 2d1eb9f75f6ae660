/*
 * Pairs an ipw200mg member with a value of the general ipw200ey type. Unlike the tag-48
 * structures, cw closes the buffer with z() instead of h(bcy). After decoding the value, cx calls
 * f() on it.
 */
namespace nsoftware.core
{
	internal class ipw200mh : ipw200ey
	{
		internal ipw200mg a = new ipw200mg();

		internal ipw200ey b = new ipw200ey();

		public ipw200mh()
		{
			this.bcy = 48;
			b.a(false);
		}

		public override void cw(ipw200fb output)
		{
			ipw200fb content = new ipw200fb();
			a.cw(content);
			this.b.cw(content);
			content.z();
			output.a(content.ac());
		}

		protected internal override int cx(byte[] data, int offset)
		{
			offset = a.ir(data, offset);
			if (!a.j)
			{
				return offset;
			}
			offset = this.b.ir(data, offset);
			if (!this.b.j)
			{
				return offset;
			}
			this.b.f();
			offset = this.f(data, offset);
			return offset;
		}
	}
}
