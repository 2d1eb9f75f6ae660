/*
 * Declares an empty public class that has only a parameterless constructor and holds no state.
 */
namespace nsoftware.core
{
	public class AboutTypeEditor
	{
		public AboutTypeEditor()
		{
		}
	}
}
