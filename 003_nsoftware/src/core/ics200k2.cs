/*
 * Keeps a growable int stack: the push that fills the array doubles it at once, so the next push
 * always has room. Pop and peek read the top; reset zeroes the count.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ics200k2
	{
		public void  a()
		{
			count = 0;
		}
		public void  a(int A_0)
		{
			items[count++] = A_0;
			if(count == capacity)
			{
				capacity *= 2;
				int[] grown = new int[capacity];
				j2cs.ics200a.a(items, 0, grown, 0, count);
				items = grown;
			}
		}
		public int b()
		{
			return items[--count];
		}
		public int c()
		{
			return items[count - 1];
		}
		public int d()
		{
			return count;
		}
		private int[] items = new int[16];
		private int capacity = 16;
		private int count;
	}
}
