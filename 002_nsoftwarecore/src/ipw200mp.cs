/*
 * Encodes an ipw200mn followed by an ipw200mo under tag 48. Both keep their raw bytes once
 * decoded, so re-encoding reproduces those bytes. Decoding returns the offset reached if either
 * member reports j false.
 */
namespace nsoftware.core
{
	internal class ipw200mp : ipw200ey
	{
		internal ipw200mn a = new ipw200mn();

		internal ipw200mo b = new ipw200mo();

		public ipw200mp()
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
