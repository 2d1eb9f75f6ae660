/*
 * Holds two records for the generic cloud storage code. ics200nx keeps account settings behind
 * paired getters and setters that map null strings to empty ones. ics200nz keeps one directory
 * entry that only its constructors set, so an entry cannot change once it is built.
 */
using System;

namespace nsoftware.core
{
	/// <summary>Account record behind CloudStorageAccount.</summary>
	internal class ics200nx : ICloneable
	{
		/// <summary>
		/// Every string field starts empty and can only be set through a null-to-empty setter, so
		/// none is ever null.
		/// </summary>
		private string accessKey = "";
		private string account = "";
		private string applicationKey = "";
		private string applicationKeyId = "";
		/// <summary>
		/// authMechanism has no initializer, so it starts at 0, the same code as
		/// CSAuthMechanisms.camNone.
		/// </summary>
		private int authMechanism;
		private string hadoopUrl = "";
		private string password = "";
		private string projectId = "";
		private string secretKey = "";
		private string user = "";
		public string b() { return accessKey; }
		public void a(string value) { accessKey = value ?? ""; }
		public string c() { return account; }
		public void b(string value) { account = value ?? ""; }
		public string d() { return applicationKey; }
		public void c(string value) { applicationKey = value ?? ""; }
		public string e() { return applicationKeyId; }
		public void d(string value) { applicationKeyId = value ?? ""; }
		public int f() { return authMechanism; }
		/// <summary>
		/// a(int) is the only setter that does not take a string.
		/// </summary>
		public void a(int value) { authMechanism = value; }
		public string g() { return hadoopUrl; }
		public void e(string value) { hadoopUrl = value ?? ""; }
		public string h() { return password; }
		public void f(string value) { password = value ?? ""; }
		public string i() { return projectId; }
		public void g(string value) { projectId = value ?? ""; }
		public string j() { return secretKey; }
		public void h(string value) { secretKey = value ?? ""; }
		public string k() { return user; }
		public void i(string value) { user = value ?? ""; }
		public object Clone() { return MemberwiseClone(); }
	}

	/// <summary>Directory entry record behind CSDirEntry.</summary>
	internal class ics200nz : ICloneable
	{
		private string fileName = "";
		private string fileTime = "";
		private long fileSize;
		private bool isDir;
		/// <summary>
		/// Leaves fileName and fileTime empty, fileSize at 0 and isDir false.
		/// </summary>
		public ics200nz() { }
		/// <summary>
		/// Null names or times become empty strings, and fileSize is stored as given, so a negative
		/// size is kept.
		/// </summary>
		public ics200nz(string fileName, bool isDir, long fileSize, string fileTime) { this.fileName = fileName ?? ""; this.isDir = isDir; this.fileSize = fileSize; this.fileTime = fileTime ?? ""; }
		public string a() { return fileName; }
		public string b() { return fileTime; }
		public long c() { return fileSize; }
		public bool d() { return isDir; }
		/// <summary>
		/// The entry holds only strings and value types, so the clone shares no changeable state.
		/// </summary>
		public object Clone() { return MemberwiseClone(); }
	}
}
