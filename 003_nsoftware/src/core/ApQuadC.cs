/*
 * Holds four ics200ap objects in public fields, each given its own new instance by the
 * constructor.
 */
namespace nsoftware.core
{
	internal class ApQuadC
	{
		public ics200ap First;
		public ics200ap Second;
		public ics200ap Third;
		public ics200ap Fourth;
		public ApQuadC()
		{
			First = new ics200ap();
			Second = new ics200ap();
			Third = new ics200ap();
			Fourth = new ics200ap();
		}
	}
}
