/*
 * Wraps the stream e and, while reading, writes an extra period whenever a period begins a line
 * (at the start or right after a line feed), keeping unread input in pending between calls.
 */
namespace nsoftware.core
{
	class ipw200jv : j2cs.ipw200r
	{
		byte[] pending = new byte[0];
		int pendingOffset;
		int pendingCount;
		bool atLineStart = true;
		internal j2cs.ipw200r e;

		internal ipw200jv(j2cs.ipw200r source)
		{
			e = source;
		}

		public override int f0()
		{
			byte[] single = new byte[1];
			if (f2(single, 0, 1) != -1)
			{
				return single[0] & 0xFF;
			}
			return -1;
		}

		public override int f2(byte[] buffer, int offset, int count)
		{
			if (count > pendingCount)
			{
				byte[] previous = pending;
				pending = new byte[count];
				j2cs.ipw200b.a(previous, pendingOffset, pending, 0, pendingCount);
				int read = e.f2(pending, pendingCount, count - pendingCount);
				// A -1 from the source ends the read only when nothing is still pending.
				if (read == -1)
				{
					if (pendingCount == 0)
					{
						return -1;
					}
				}
				else
				{
					pendingCount += read;
				}
				pendingOffset = 0;
			}
			int written = 0;
			int end = (pendingOffset + pendingCount);
			while (written < count && pendingOffset < end)
			{
				// Emitting the period without advancing pendingOffset makes the same byte go out
				// again next pass as ordinary data.
				if (pending[pendingOffset] == 46 && atLineStart)
				{
					buffer[offset + written++] = 46;
					atLineStart = false;
				}
				else
				{
					atLineStart = pending[pendingOffset] == 10;
					buffer[offset + written++] = pending[pendingOffset++];
				}
			}
			pendingCount = end - pendingOffset;
			return written;
		}

		public override void f4()
		{
			e.f4();
		}
	}
}
