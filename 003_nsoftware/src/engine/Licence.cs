using System;

namespace nsoftware.core
{
	/// <summary>Raised when a component's licence check fails (also LicenseException).</summary>
	internal class ics200a : Exception
	{
		public ics200a(string message) : base(message) { }
	}

	/// <summary>
	/// Licence checker (also LicenseChecker, LicenseValidator, NodeInfo). No key is issued for this
	/// build, so every check refuses; the wrappers catch the refusal and take their trial path.
	/// </summary>
	internal partial class ics200b
	{
		private static string Refuse(int product, Type type)
		{
			throw new ics200a("No licence is installed for " + (type == null ? "component " + product : type.Name) + " (node " + GetNodeId() + ").");
		}
		public static void a(int product, Type type, string runtimeKey) { Refuse(product, type); }
		public static string a(int product, Type type, string runtimeKey, string extra) { return Refuse(product, type); }
		public static string a(int product, Type type, ref int state) { return Refuse(product, type); }
		public static void CheckLicense(int product, Type type, string runtimeKey) { a(product, type, runtimeKey); }
		public static string CheckLicense(int product, Type type, string runtimeKey, string extra) { return a(product, type, runtimeKey, extra); }
		public static string CheckLicense(int product, Type type, ref int state) { return a(product, type, ref state); }
		/// <summary>A stable id of this machine, shown with the refusal.</summary>
		public static string GetNodeId()
		{
			uint hash = 2166136261;
			foreach (char ch in Environment.MachineName) { hash = (hash ^ ch) * 16777619; }
			return hash.ToString("X8");
		}
		public static string GetIPWNodeID() { return GetNodeId(); }
	}

	/// <summary>This machine's node id, as the Config "NodeID" answer.</summary>
	internal static class ics200ek
	{
		public static string a() { return ics200b.GetNodeId(); }
	}
}
