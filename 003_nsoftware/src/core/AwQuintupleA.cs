/*
 * Groups five ics200aw objects in public fields, and the constructor fills every field with its
 * own separate new instance.
 */
namespace nsoftware.core
{
	internal class AwQuintupleA
	{
		public ics200aw First;
		public ics200aw Second;
		public ics200aw Third;
		public ics200aw Fourth;
		public ics200aw Fifth;
		public AwQuintupleA()
		{
			First = new ics200aw();
			Second = new ics200aw();
			Third = new ics200aw();
			Fourth = new ics200aw();
			Fifth = new ics200aw();
		}
	}
}
