/*
 * Adds nothing to ipw200e3; it serves as the first member of ipw200mh and ipw200mj.
 */
namespace nsoftware.core
{
	internal class ipw200mg : ipw200e3
	{
		public ipw200mg()
		{
		}
	}
}
