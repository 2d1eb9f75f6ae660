/*
 * Holds one public ics200c list and has no behaviour of its own.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	internal class ics200k7
	{
		public ics200c a = new ics200c();
	}
}
