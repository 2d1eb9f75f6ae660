/*
 * Builds and reads byte records on top of ipw200gh, using its bro and brm fields directly: a() is
 * true while bro is below brm, and gx() reports 16 less than brm.
 */
namespace nsoftware.core
{
	internal class ipw200j8 : ipw200gh
	{
		#region CIMD members

		public ipw200j8()
		#region function body
		{
			m(0);
			m(0);
			m(0);
			m(0);
		}
		#endregion function body

		public ipw200j8(byte[] data)
		#region function body
			: base(data)
		{
			ab();
			ab();
			ab();
			ab();
		}
		#endregion function body

		public override int gx()
		#region function body
		{
			return brm - 16;
		}
		#endregion function body


		public bool a()
		#region function body
		{
			return bro < brm;
		}
		#endregion function body


		#endregion

		#region ICOData members

		public override void gy(byte[] data)
		#region function body
		{
			// Only the low 8 bits of the length go into the prefix, so a 300-byte array is written
			// as 44 followed by all 300 bytes.
			j(data.Length & 255);
			b(data, 0, data.Length);
		}
		#endregion function body


		public override byte[] gz()
		#region function body
		{
			return p(y() & 255);
		}
		#endregion function body


		#endregion

		public void a(int type, byte[] value)
		#region function body
		{
			k(type);
			k(value.Length);
			b(value, 0, value.Length);
		}
		#endregion function body


		public void a(int count)
		#region function body
		{
			o(count);
			bro += count;
		}
		#endregion function body

	}
}
