/*
 * Holds three ics200aw objects, each freshly created by the constructor, so none starts null.
 */
namespace nsoftware.core
{
	internal class AwTriple
	{
		public ics200aw First;
		public ics200aw Second;
		public ics200aw Third;
		public AwTriple()
		{
			First = new ics200aw();
			Second = new ics200aw();
			Third = new ics200aw();
		}
	}
}
