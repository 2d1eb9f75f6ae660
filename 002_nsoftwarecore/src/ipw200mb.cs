/*
 * Adds nothing to ipw200nw; ipw200l6 decodes its content into this type for one identifier value.
 */
namespace nsoftware.core
{
	internal class ipw200mb : ipw200nw
	{
		public ipw200mb()
		{
		}
	}
}
