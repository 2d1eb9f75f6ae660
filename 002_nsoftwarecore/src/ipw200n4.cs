/*
 * Encodes three required members, then an optional ipw200mk set under tag 160, then any
 * unrecognised bytes after it, all under tag 48. Decoding uses g to find where the content ends.
 * Bytes left between the optional set and that end are stored in trailing and written back
 * unchanged.
 */
namespace nsoftware.core
{
	internal class ipw200n4 : ipw200ey
	{
		internal byte[] trailing;

		private bool optionalChecked;

		internal ipw200mw dvw = new ipw200mw();

		internal ipw200n6 b = new ipw200n6();

		internal ipw200n5 c = new ipw200n5();

		internal ipw200mk d = new ipw200mk();

		public ipw200n4()
		{
			this.bcy = 48;
			// The set starts out absent and carries tag 160 instead of 49.
			this.d.b(false);
			this.d.bcy = 160;
		}

		public override void cw(ipw200fb output)
		{
			ipw200fb content = new ipw200fb();
			dvw.cw(content);
			this.b.cw(content);
			this.c.cw(content);
			if (this.d.b())
			{
				this.d.b(160);
				this.d.cw(content);
			}
			if (this.trailing != null)
			{
				content.c(this.trailing);
			}
			content.h(this.bcy);
			output.a(content.ac());
		}

		protected internal override int cx(byte[] data, int offset)
		{
			// end marks where the content stops; e.g. offset 10 and g 100 give end 110.
			int end = offset + this.g;
			offset = dvw.ir(data, offset);
			if (!dvw.j)
			{
				return offset;
			}
			offset = this.b.ir(data, offset);
			if (!this.b.j)
			{
				return offset;
			}
			offset = this.c.ir(data, offset);
			if (!this.c.j)
			{
				return offset;
			}
			// If the required members use up the content, there is no optional set to look for.
			if (offset == end)
			{
				offset = this.f(data, offset);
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
			if (this.d.b())
			{
				offset = this.d.ir(data, offset);
			}
			// Continuing the example, if the set ends at 104, the 6 bytes at 104 to 109 become
			// trailing and offset moves to 110. Nothing is kept when end lies past the data.
			if (offset < end && end <= data.Length)
			{
				this.trailing = ipw200pz.k(data, offset, end - offset);
				offset = end;
			}
			offset = this.f(data, offset);
			return offset;
		}

		private void checkOptional(byte[] data, int offset)
		{
			if (this.e(data, offset) == 160)
			{
				this.d.b(true);
			}
			this.optionalChecked = true;
		}
	}
}
