/*
 * Encodes an ipw200e5 followed by an ipw200e1 under tag 48, and both are required. Decoding reads
 * them in that order and returns the offset reached early if either reports j false.
 */
namespace nsoftware.core
{
	internal class ipw200mc : ipw200ey
	{
		internal ipw200e5 a = new ipw200e5();

		internal ipw200e1 b = new ipw200e1();

		public ipw200mc()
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
			offset = this.b.ir(data, offset);
			if (!this.b.j)
			{
				return offset;
			}
			offset = this.f(data, offset);
			return offset;
		}
	}
}
