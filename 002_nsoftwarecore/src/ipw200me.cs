/*
 * Adds nothing to ipw200e3; it serves as ipw200md's first member.
 */
namespace nsoftware.core
{
	internal class ipw200me : ipw200e3
	{
		public ipw200me()
		{
		}
	}
}
