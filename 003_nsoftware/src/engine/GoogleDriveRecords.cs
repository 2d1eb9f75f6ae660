/*
 * Holds Google Drive records as plain mutable objects: account, change, permission, resource and
 * shared drive. Each value lives in a private field that starts at false, 0 or the empty string.
 * It is read through a letter getter and written through a setter overload picked by argument
 * type. String setters turn null into the empty string, so no string getter returns null. Clone
 * copies with MemberwiseClone, and every class except the change record has a no-argument a() that
 * restores the initial values.
 */
using System;

namespace nsoftware.core
{
	/// <summary>Account record behind GDriveAccount (also GDriveAccountCore).</summary>
	internal class ics200n5 : ICloneable
	{
		/// <summary>
		/// Getter and setter letters are assigned per type in field order, so a(bool), a(long) and
		/// a(string) write three different fields. An int literal such as a(5) converts to long and
		/// sets driveUsage. Each Get-named getter returns the same field as the letter getter
		/// beside it.
		/// </summary>
		private bool canCreateSharedDrives = false;
		public bool b() { return canCreateSharedDrives; }
		public bool GetCanCreateSharedDrives() { return canCreateSharedDrives; }
		public void a(bool value) { canCreateSharedDrives = value; }
		private long driveUsage = 0;
		public long c() { return driveUsage; }
		public long GetDriveUsage() { return driveUsage; }
		public void a(long value) { driveUsage = value; }
		private string email = "";
		public string d() { return email; }
		public string GetEmail() { return email; }
		public void a(string value) { email = value ?? ""; }
		private string name = "";
		public string e() { return name; }
		public string GetName() { return name; }
		public void b(string value) { name = value ?? ""; }
		private string permissionId = "";
		public string f() { return permissionId; }
		public string GetPermissionId() { return permissionId; }
		public void c(string value) { permissionId = value ?? ""; }
		private long storageQuota = 0;
		public long g() { return storageQuota; }
		public long GetStorageQuota() { return storageQuota; }
		/// <summary>
		/// The long setters a, b, c and d cover driveUsage, storageQuota, storageUsage and
		/// trashUsage in that order; none rejects a negative value.
		/// </summary>
		public void b(long value) { storageQuota = value; }
		private long storageUsage = 0;
		public long h() { return storageUsage; }
		public long GetStorageUsage() { return storageUsage; }
		public void c(long value) { storageUsage = value; }
		private long trashUsage = 0;
		public long i() { return trashUsage; }
		public long GetTrashUsage() { return trashUsage; }
		public void d(long value) { trashUsage = value; }
		/// <summary>
		/// Puts every field back to its initializer value, matching a new instance, so an instance
		/// can be refilled without leftover values.
		/// </summary>
		public void a() { canCreateSharedDrives = false; driveUsage = 0; email = ""; name = ""; permissionId = ""; storageQuota = 0; storageUsage = 0; trashUsage = 0; }
		/// <summary>
		/// Every field is a bool, long or string, and strings are immutable, so the shallow copy
		/// shares nothing mutable: later setter calls on either object leave the other unchanged.
		/// </summary>
		public object Clone() { return MemberwiseClone(); }
	}
	/// <summary>Change record behind GDriveChange (also GDriveChangeCore).</summary>
	internal class ics200n6 : ICloneable
	{
		/// <summary>
		/// Unlike the other records, this one has no reset method, and its Get-named getters call
		/// the letter getters rather than reading the fields.
		/// </summary>
		private bool removed = false;
		private string resourceId = "";
		private string sharedDriveId = "";
		private string time = "";
		private int changeType = 0;
		public bool b() { return removed; }
		public string c() { return resourceId; }
		public string d() { return sharedDriveId; }
		public string e() { return time; }
		public int f() { return changeType; }
		public void a(bool value) { removed = value; }
		public void a(string value) { resourceId = value ?? ""; }
		public void b(string value) { sharedDriveId = value ?? ""; }
		public void c(string value) { time = value ?? ""; }
		/// <summary>
		/// a(0) binds to a(int) and sets changeType, while a(false) and a("x") set removed and
		/// resourceId.
		/// </summary>
		public void a(int value) { changeType = value; }
		public bool GetRemoved() { return b(); }
		public string GetResourceId() { return c(); }
		public string GetSharedDriveId() { return d(); }
		public string GetTime() { return e(); }
		public int GetChangeType() { return f(); }
		public object Clone() { return MemberwiseClone(); }
	}
	/// <summary>Permission record behind GDrivePermission.</summary>
	internal class ics200n7 : ICloneable
	{
		/// <summary>
		/// Only letter accessors exist here; the string setters a, b and c reach domain, email and
		/// id in field order.
		/// </summary>
		private bool allowFileDiscovery = false;
		public bool b() { return allowFileDiscovery; }
		public void a(bool value) { allowFileDiscovery = value; }
		private string domain = "";
		public string c() { return domain; }
		public void a(string value) { domain = value ?? ""; }
		private string email = "";
		public string d() { return email; }
		public void b(string value) { email = value ?? ""; }
		private string id = "";
		public string e() { return id; }
		public void c(string value) { id = value ?? ""; }
		/// <summary>
		/// modOp, role and type take any int through a(int), b(int) and c(int); nothing checks the
		/// range.
		/// </summary>
		private int modOp = 0;
		public int f() { return modOp; }
		public void a(int value) { modOp = value; }
		private int role = 0;
		public int g() { return role; }
		public void b(int value) { role = value; }
		private int type = 0;
		public int h() { return type; }
		public void c(int value) { type = value; }
		public void a() { allowFileDiscovery = false; domain = ""; email = ""; id = ""; modOp = 0; role = 0; type = 0; }
		public object Clone() { return MemberwiseClone(); }
	}
	/// <summary>Resource record behind GDriveResource.</summary>
	internal class ics200n8 : ICloneable
	{
		/// <summary>
		/// Getter and setter letters are counted separately, so they seldom match for one field.
		/// For example, h() returns mD5Checksum while h(string) sets modifiedTime, and b() returns
		/// contentAccessible while b(bool) sets starred.
		/// </summary>
		private bool contentAccessible = false;
		public bool b() { return contentAccessible; }
		public void a(bool value) { contentAccessible = value; }
		private string createdTime = "";
		public string c() { return createdTime; }
		public void a(string value) { createdTime = value ?? ""; }
		private string description = "";
		public string d() { return description; }
		public void b(string value) { description = value ?? ""; }
		private string extension = "";
		public string e() { return extension; }
		public void c(string value) { extension = value ?? ""; }
		private string folderColor = "";
		public string f() { return folderColor; }
		public void d(string value) { folderColor = value ?? ""; }
		private string id = "";
		public string g() { return id; }
		public void e(string value) { id = value ?? ""; }
		private string mD5Checksum = "";
		public string h() { return mD5Checksum; }
		public void f(string value) { mD5Checksum = value ?? ""; }
		private string mIMEType = "";
		public string i() { return mIMEType; }
		public void g(string value) { mIMEType = value ?? ""; }
		private string modifiedTime = "";
		public string j() { return modifiedTime; }
		public void h(string value) { modifiedTime = value ?? ""; }
		private string name = "";
		public string k() { return name; }
		public void i(string value) { name = value ?? ""; }
		private string originalName = "";
		public string l() { return originalName; }
		public void j(string value) { originalName = value ?? ""; }
		private string owner = "";
		public string m() { return owner; }
		public void k(string value) { owner = value ?? ""; }
		private string ownerEmail = "";
		public string n() { return ownerEmail; }
		public void l(string value) { ownerEmail = value ?? ""; }
		private string parentIds = "";
		public string o() { return parentIds; }
		public void m(string value) { parentIds = value ?? ""; }
		/// <summary>
		/// a(long) sets size, but a(5) picks the exact match a(int) and sets type, so a size held
		/// in an int must be cast to long to reach this field.
		/// </summary>
		private long size = 0;
		public long p() { return size; }
		public void a(long value) { size = value; }
		private bool starred = false;
		public bool q() { return starred; }
		public void b(bool value) { starred = value; }
		private string sharedDriveId = "";
		public string r() { return sharedDriveId; }
		public void n(string value) { sharedDriveId = value ?? ""; }
		private bool trashed = false;
		public bool s() { return trashed; }
		public void c(bool value) { trashed = value; }
		private int type = 0;
		public int t() { return type; }
		public void a(int value) { type = value; }
		private bool viewed = false;
		public bool u() { return viewed; }
		public void d(bool value) { viewed = value; }
		private string viewLink = "";
		public string v() { return viewLink; }
		public void o(string value) { viewLink = value ?? ""; }
		/// <summary>
		/// Resets all 21 fields to their initial values; a field added to the class must be added
		/// here too, or it keeps its value across a reset.
		/// </summary>
		public void a() { contentAccessible = false; createdTime = ""; description = ""; extension = ""; folderColor = ""; id = ""; mD5Checksum = ""; mIMEType = ""; modifiedTime = ""; name = ""; originalName = ""; owner = ""; ownerEmail = ""; parentIds = ""; size = 0; starred = false; sharedDriveId = ""; trashed = false; type = 0; viewed = false; viewLink = ""; }
		public object Clone() { return MemberwiseClone(); }
	}
	/// <summary>Shared drive record behind GDriveSharedDrive.</summary>
	internal class GDriveSharedDriveCore : ICloneable
	{
		/// <summary>
		/// capabilities and restrictions are single ints set by a(int) and b(int); b(string) sets
		/// id instead, and e() reads it back.
		/// </summary>
		private int capabilities = 0;
		public int b() { return capabilities; }
		public void a(int value) { capabilities = value; }
		private string createdTime = "";
		public string c() { return createdTime; }
		public void a(string value) { createdTime = value ?? ""; }
		private bool hidden = false;
		public bool d() { return hidden; }
		public void a(bool value) { hidden = value; }
		private string id = "";
		public string e() { return id; }
		public void b(string value) { id = value ?? ""; }
		private string name = "";
		public string f() { return name; }
		public void c(string value) { name = value ?? ""; }
		private int restrictions = 0;
		public int g() { return restrictions; }
		public void b(int value) { restrictions = value; }
		public void a() { capabilities = 0; createdTime = ""; hidden = false; id = ""; name = ""; restrictions = 0; }
		public object Clone() { return MemberwiseClone(); }
	}
}
