/*
 * Holds three ics200ap objects, each freshly created by the constructor, so none starts null.
 */
namespace nsoftware.core
{
	internal class ApTriple
	{
		public ics200ap First;
		public ics200ap Second;
		public ics200ap Third;
		public ApTriple()
		{
			First = new ics200ap();
			Second = new ics200ap();
			Third = new ics200ap();
		}
	}
}
