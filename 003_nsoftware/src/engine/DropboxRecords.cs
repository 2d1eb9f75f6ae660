/*
 * Holds the plain Dropbox records: account, resource and shared link. Each keeps private fields
 * behind short getter and setter methods, maps null strings to empty ones, and has an a() reset to
 * the initial values. Each also has a Clone that, because every field is a string or value type,
 * yields an independent copy. The resource record can also copy another record into itself, and
 * the shared link record adds Get-prefixed getters that read the same fields as its short ones.
 */
using System;

namespace nsoftware.core
{
	/// <summary>Account record behind DropboxAccount.</summary>
	internal class ics200n2 : ICloneable
	{
		/// <summary>
		/// Setters overload by argument type: a(string) sets country, a(long) teamTotalSpace and
		/// a(int) type. So a(2) sets type, while a(2L) sets teamTotalSpace.
		/// </summary>
		private string country = "";
		public string b() { return country; }
		public void a(string value) { country = value ?? ""; }
		private string displayName = "";
		public string c() { return displayName; }
		public void b(string value) { displayName = value ?? ""; }
		private string email = "";
		public string d() { return email; }
		public void c(string value) { email = value ?? ""; }
		private string firstName = "";
		public string e() { return firstName; }
		public void d(string value) { firstName = value ?? ""; }
		private string homeNamespaceId = "";
		public string f() { return homeNamespaceId; }
		public void e(string value) { homeNamespaceId = value ?? ""; }
		private string homePath = "";
		public string g() { return homePath; }
		public void f(string value) { homePath = value ?? ""; }
		private string id = "";
		public string h() { return id; }
		public void g(string value) { id = value ?? ""; }
		private string lastName = "";
		public string i() { return lastName; }
		public void h(string value) { lastName = value ?? ""; }
		private string rootNamespaceId = "";
		public string j() { return rootNamespaceId; }
		public void i(string value) { rootNamespaceId = value ?? ""; }
		private string teamId = "";
		public string k() { return teamId; }
		public void j(string value) { teamId = value ?? ""; }
		private string teamMemberId = "";
		public string l() { return teamMemberId; }
		public void k(string value) { teamMemberId = value ?? ""; }
		private string teamName = "";
		public string m() { return teamName; }
		public void l(string value) { teamName = value ?? ""; }
		private long teamTotalSpace = 0;
		public long n() { return teamTotalSpace; }
		/// <summary>
		/// The four long setters follow field order: a is teamTotalSpace, b teamUsedSpace, c
		/// totalSpace and d usedSpace. Each one shares its name with a string setter.
		/// </summary>
		public void a(long value) { teamTotalSpace = value; }
		private long teamUsedSpace = 0;
		public long o() { return teamUsedSpace; }
		public void b(long value) { teamUsedSpace = value; }
		private long totalSpace = 0;
		public long p() { return totalSpace; }
		public void c(long value) { totalSpace = value; }
		private int type = 0;
		public int q() { return type; }
		public void a(int value) { type = value; }
		private long usedSpace = 0;
		public long r() { return usedSpace; }
		public void d(long value) { usedSpace = value; }
		/// <summary>
		/// Resets all seventeen fields to the values they start with.
		/// </summary>
		public void a() { country = ""; displayName = ""; email = ""; firstName = ""; homeNamespaceId = ""; homePath = ""; id = ""; lastName = ""; rootNamespaceId = ""; teamId = ""; teamMemberId = ""; teamName = ""; teamTotalSpace = 0; teamUsedSpace = 0; totalSpace = 0; type = 0; usedSpace = 0; }
		public object Clone() { return MemberwiseClone(); }
	}
	/// <summary>Resource record behind DropboxResource.</summary>
	internal class ics200n3 : ICloneable
	{
		/// <summary>
		/// a(int) sets accessType, a(string) clientModifiedTime, a(bool) deleted and a(long) size.
		/// </summary>
		private int accessType = 0;
		public int b() { return accessType; }
		public void a(int value) { accessType = value; }
		private string clientModifiedTime = "";
		public string c() { return clientModifiedTime; }
		public void a(string value) { clientModifiedTime = value ?? ""; }
		private bool deleted = false;
		public bool d() { return deleted; }
		public void a(bool value) { deleted = value; }
		private string exportExtension = "";
		public string e() { return exportExtension; }
		public void b(string value) { exportExtension = value ?? ""; }
		private string hash = "";
		public string f() { return hash; }
		public void c(string value) { hash = value ?? ""; }
		private string id = "";
		public string g() { return id; }
		public void d(string value) { id = value ?? ""; }
		private string modifiedTime = "";
		public string h() { return modifiedTime; }
		public void e(string value) { modifiedTime = value ?? ""; }
		private string name = "";
		public string i() { return name; }
		public void f(string value) { name = value ?? ""; }
		private string parentShareId = "";
		public string j() { return parentShareId; }
		public void g(string value) { parentShareId = value ?? ""; }
		private string path = "";
		public string k() { return path; }
		public void h(string value) { path = value ?? ""; }
		private string revision = "";
		public string l() { return revision; }
		public void i(string value) { revision = value ?? ""; }
		private string shareId = "";
		public string m() { return shareId; }
		public void j(string value) { shareId = value ?? ""; }
		private long size = 0;
		public long n() { return size; }
		public void a(long value) { size = value; }
		private int type = 0;
		public int o() { return type; }
		/// <summary>
		/// b(int) sets type, whereas a(int) sets accessType, so a(1) and b(1) change different
		/// fields.
		/// </summary>
		public void b(int value) { type = value; }
		/// <summary>
		/// Resets all fourteen fields, with strings to empty, numbers to 0 and deleted to false.
		/// </summary>
		public void a() { accessType = 0; clientModifiedTime = ""; deleted = false; exportExtension = ""; hash = ""; id = ""; modifiedTime = ""; name = ""; parentShareId = ""; path = ""; revision = ""; shareId = ""; size = 0; type = 0; }
		/// <summary>Copies every field of other.</summary>
		public void a(ics200n3 other) { accessType = other.accessType; clientModifiedTime = other.clientModifiedTime; deleted = other.deleted; exportExtension = other.exportExtension; hash = other.hash; id = other.id; modifiedTime = other.modifiedTime; name = other.name; parentShareId = other.parentShareId; path = other.path; revision = other.revision; shareId = other.shareId; size = other.size; type = other.type; }
		/// <summary>
		/// Clone builds a new record, while a(ics200n3) fills this one from another. The latter
		/// throws NullReferenceException on null, because it reads other's fields directly.
		/// </summary>
		public object Clone() { return MemberwiseClone(); }
	}
	/// <summary>Shared link record behind DropboxSharedLink (also DropboxSharedLinkCore).</summary>
	internal class ics200n4 : ICloneable
	{
		/// <summary>
		/// Each field has a short getter and a Get-prefixed getter that return the same field, so
		/// b() and GetCanRevoke always agree.
		/// </summary>
		private bool canRevoke = false;
		public bool b() { return canRevoke; }
		public bool GetCanRevoke() { return canRevoke; }
		public void a(bool value) { canRevoke = value; }
		private string expires = "";
		public string c() { return expires; }
		public string GetExpires() { return expires; }
		public void a(string value) { expires = value ?? ""; }
		private string id = "";
		public string d() { return id; }
		public string GetId() { return id; }
		public void b(string value) { id = value ?? ""; }
		private string name = "";
		public string e() { return name; }
		public string GetName() { return name; }
		public void c(string value) { name = value ?? ""; }
		private string path = "";
		public string f() { return path; }
		public string GetPath() { return path; }
		public void d(string value) { path = value ?? ""; }
		private int type = 0;
		public int g() { return type; }
		/// <summary>
		/// The Get-prefixed getter for type is GetResourceType.
		/// </summary>
		public int GetResourceType() { return type; }
		/// <summary>
		/// a(int) sets type and b(int) sets visibility, while a(bool) sets canRevoke and a(string)
		/// sets expires.
		/// </summary>
		public void a(int value) { type = value; }
		private string url = "";
		public string h() { return url; }
		public string GetURL() { return url; }
		public void e(string value) { url = value ?? ""; }
		private int visibility = 0;
		public int i() { return visibility; }
		public int GetVisibility() { return visibility; }
		public void b(int value) { visibility = value; }
		/// <summary>
		/// Resets the eight fields, with canRevoke to false, the ints to 0 and the strings to
		/// empty.
		/// </summary>
		public void a() { canRevoke = false; expires = ""; id = ""; name = ""; path = ""; type = 0; url = ""; visibility = 0; }
		/// <summary>
		/// Every field is a string, int or bool, so the clone is independent of the original.
		/// </summary>
		public object Clone() { return MemberwiseClone(); }
	}
}
