/*
 * Plain holder for an int and two byte arrays, with no behaviour.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ics200k8
	{
		public int a;
		public byte[] b;
		public byte[] c;
	}
}
