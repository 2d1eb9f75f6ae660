/*
 * Data holder whose Clone is a shallow MemberwiseClone, so a copy shares its byte arrays and both
 * ics200c lists with the original instead of duplicating them.
 */
using System;

using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ics200k9 : ics200dz
	{
		public override System.Object Clone()
		{
			return base.MemberwiseClone();
		}
		public System.String a = "";
		public int c;
		public System.String b = "";
		public long e;
		public long f;
		public long g;
		public long h;
		public byte[] d = ics200eb.bhy;
		public ics200c i = new ics200c();
		public ics200c j = new ics200c();
		public bool k;
		public int l;
		public byte[] m = ics200eb.bhy;
		public byte[] n = ics200eb.bhy;
	}
}
