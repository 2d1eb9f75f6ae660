/*
 * Declares a public class holding no state, with only an empty constructor.
 */
namespace nsoftware.core
{
	using System.ComponentModel.Design;

	public class AboutTypeEditor
	{
		public AboutTypeEditor()
		{
		}
	}
}
