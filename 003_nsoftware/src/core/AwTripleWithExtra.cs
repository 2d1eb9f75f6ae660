/*
 * Nests an AwTriple beside one more ics200aw, so construction builds four ics200aw instances in
 * all.
 */
namespace nsoftware.core
{
	internal class AwTripleWithExtra
	{
		public AwTriple Group;
		public ics200aw Extra;
		public AwTripleWithExtra()
		{
			Group = new AwTriple();
			Extra = new ics200aw();
		}
	}
}
