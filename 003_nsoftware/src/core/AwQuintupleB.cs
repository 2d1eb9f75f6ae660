/*
 * Groups five ics200aw objects, each newly created by the constructor; the fields are not
 * readonly, so callers can replace them.
 */
namespace nsoftware.core
{
	internal class AwQuintupleB
	{
		public ics200aw First;
		public ics200aw Second;
		public ics200aw Third;
		public ics200aw Fourth;
		public ics200aw Fifth;
		public AwQuintupleB()
		{
			First = new ics200aw();
			Second = new ics200aw();
			Third = new ics200aw();
			Fourth = new ics200aw();
			Fifth = new ics200aw();
		}
	}
}
