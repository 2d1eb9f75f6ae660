/*
 * Adds nothing to ipw200e3; ipw200l6 uses this type for its identifier member.
 */
namespace nsoftware.core
{
	internal class ipw200l7 : ipw200e3
	{
		public ipw200l7()
		{
		}
	}
}
