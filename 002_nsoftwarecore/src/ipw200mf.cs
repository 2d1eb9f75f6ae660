/*
 * Adds nothing to ipw200e5; ipw200md decodes its content into this type for one identifier.
 */
namespace nsoftware.core
{
	internal class ipw200mf : ipw200e5
	{
		public ipw200mf()
		{
		}
	}
}
