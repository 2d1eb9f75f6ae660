/*
 * a() parses d as two header integers, then reads ics200k5 records until the reader runs dry,
 * handing the second header value to each record. a(int) finds the first record whose g matches,
 * loads e from its byte block, passes its h to f and writes its parts joined by / into g;
 * otherwise it returns false.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ics200k6
	{
		public void  a()
		{
			ics200d4 reader = new ics200d4(ics200fm.i(d.a()));
			cpz = reader.j();
			b = reader.j();
			while(reader.e() > 0)
			{
				ics200k5 record = new ics200k5();
				record.a(b, reader);
				c.Add(record);
			}
		}
		public bool a(int A_0)
		{
			if(d.d() > 0)
			{
				for(int index = 0; index < c.a(); index++)
				{
					ics200k5 record = (ics200k5) c.c(index);
					if(A_0 == record.g)
					{
						e.b(record.j.b(), record.j.e());
						f.a(record.h);
						g.c();
						
						for(int part = 0; part < record.b; part++)
						{
							if(part != 0)
								g.d("/");
							g.d(record.i.a(part));
						}
						return true;
					}
				}
			}
			return false;
		}
		public ics200c c = new ics200c();
		public ics200d0 d = new ics200d0();
		public ics200d0 e = new ics200d0();
		public ics200d0 f = new ics200d0();
		public ics200d0 g = new ics200d0();
		public int cpz;
		public int b;
	}
}
