namespace nsoftware.core
{
	/// <summary>
	/// Stands for the product's hidden string table, whose strings are not available here: each
	/// member the code reads throws, so only the job that needs that string fails.
	/// </summary>
	internal static class ZenleRixStrs
	{
		public static string ICS03CC { get { throw new ics200ee(601, "The string ICS03CC of the product's hidden string table is not available."); } }
	}
}
