/*
 * Adds nothing to ipw200mj; ipw200l9 accepts only elements of this type.
 */
namespace nsoftware.core
{
	internal class ipw200l8 : ipw200mj
	{
		public ipw200l8()
		{
		}
	}
}
