/*
 * Keeps the g content bytes seen while decoding and, when they are present, writes them back under
 * tag bcy instead of using the base encoding.
 */
namespace nsoftware.core
{
	internal class ipw200mo : ipw200e2
	{
		internal byte[] a;

		public override void cw(ipw200fb output)
		{
			if (this.a != null)
			{
				output.b(this.a, this.bcy);
				return;
			}
			base.cw(output);
		}

		protected internal override int cx(byte[] data, int offset)
		{
			if (this.g > 0)
			{
				this.a = ipw200pz.k(data, offset, this.g);
			}
			return base.cx(data, offset);
		}

		public ipw200mo()
		{
		}
	}
}
