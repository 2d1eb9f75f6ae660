/*
 * Reads one record from a shared reader in a fixed field order: a leading size, a counted list of
 * parts, several integers and a length-prefixed byte block.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ics200k5
	{
		public ics200k5()
		{
			cpy = 0;
			b = 0;
			c = 0;
			d = 0;
			e = 0;
			f = 0;
			g = 0;
		}
		public void  a(int A_0, ics200d4 A_1)
		{
			cpy = A_1.m();
			int startPosition = A_1.b();
			b = A_1.k();
			
			h.c(A_1.n(A_1.k()));
			int length;
			for(int index = 0; index < b; index++)
			{
				i.a(ics200ec.f(A_1.n(A_1.k())));
			}
			if(A_0 != 1)
				c = A_1.m();
			d = A_1.m();
			e = A_1.j();
			g = A_1.k();
			length = A_1.k();
			j.b(A_1.n(length), length);
			// f is read only if the leading size, less what was consumed since startPosition,
			// leaves at least 4 bytes.
			if(cpy - A_1.b() + startPosition >= 4)
				f = A_1.m();
		}
		public int cpy;
		public int b;
		public int c;
		public int d;
		public int e;
		public int f;
		public int g;
		public ics200d0 h = new ics200d0();
		public ics200d1 i = new ics200d1();
		public ics200lk j = new ics200lk();
	}
}
