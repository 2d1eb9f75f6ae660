/*
 * Adds nothing to ipw200n4; ipw200l6 decodes its content into this type for one identifier value.
 */
namespace nsoftware.core
{
	internal class ipw200ma : ipw200n4
	{
		public ipw200ma()
		{
		}
	}
}
