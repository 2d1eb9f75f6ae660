/*
 * Pairs two distinct ics200aw objects, each newly created by the constructor.
 */
namespace nsoftware.core
{
	internal class AwPair
	{
		public ics200aw First;
		public ics200aw Second;
		public AwPair()
		{
			First = new ics200aw();
			Second = new ics200aw();
		}
	}
}
