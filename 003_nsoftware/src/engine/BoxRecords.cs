/*
 * Holds the plain records the Box code works with: an account, a metadata item and a resource.
 * Each is a set of private fields behind getter and setter methods with short names. String fields
 * start empty, and only null-to-empty setters, the a() reset and copying from another record
 * assign them, so none is ever null. Clone copies field by field, and since every field is a
 * string or value type, a later setter call on either copy does not show in the other. IBoxEvents
 * declares the list and fragment callbacks, and the enumerations at the end give named zero codes.
 */
using System;

namespace nsoftware.core
{
	/// <summary>Account record behind BoxAccount.</summary>
	internal class ics200m1 : ICloneable
	{
		/// <summary>
		/// Each string setter maps null to an empty string, so callers can read any string field
		/// without a null check.
		/// </summary>
		private string address = "";
		public string b() { return address; }
		public void a(string value) { address = value ?? ""; }
		private string createdTime = "";
		public string c() { return createdTime; }
		public void b(string value) { createdTime = value ?? ""; }
		private string email = "";
		public string d() { return email; }
		public void c(string value) { email = value ?? ""; }
		private string enterpriseId = "";
		public string e() { return enterpriseId; }
		public void d(string value) { enterpriseId = value ?? ""; }
		private string id = "";
		public string f() { return id; }
		public void e(string value) { id = value ?? ""; }
		private long maxUploadSize = 0;
		public long g() { return maxUploadSize; }
		/// <summary>
		/// The argument type picks the field: a(string) sets address, a(long) sets maxUploadSize
		/// and a(int) sets role. So a(5) sets role, while a(5L) or a long variable sets
		/// maxUploadSize.
		/// </summary>
		public void a(long value) { maxUploadSize = value; }
		private string modifiedTime = "";
		public string h() { return modifiedTime; }
		public void f(string value) { modifiedTime = value ?? ""; }
		private string name = "";
		public string i() { return name; }
		public void g(string value) { name = value ?? ""; }
		private string phone = "";
		public string j() { return phone; }
		public void h(string value) { phone = value ?? ""; }
		private int role = 0;
		public int k() { return role; }
		public void a(int value) { role = value; }
		private int status = 0;
		public int l() { return status; }
		/// <summary>
		/// b(int) sets status, while b(string) sets createdTime and b(long) sets totalSpace.
		/// </summary>
		public void b(int value) { status = value; }
		private string tags = "";
		public string m() { return tags; }
		public void i(string value) { tags = value ?? ""; }
		private long totalSpace = 0;
		public long n() { return totalSpace; }
		/// <summary>
		/// b(long) is totalSpace. usedSpace is set through c(long), which shares its name with the
		/// email setter c(string).
		/// </summary>
		public void b(long value) { totalSpace = value; }
		private long usedSpace = 0;
		public long o() { return usedSpace; }
		public void c(long value) { usedSpace = value; }
		/// <summary>
		/// Puts every field back to its initializer value, so a reset record matches a newly built
		/// one field for field.
		/// </summary>
		public void a() { address = ""; createdTime = ""; email = ""; enterpriseId = ""; id = ""; maxUploadSize = 0; modifiedTime = ""; name = ""; phone = ""; role = 0; status = 0; tags = ""; totalSpace = 0; usedSpace = 0; }
		/// <summary>
		/// MemberwiseClone copies references to immutable strings and the numbers by value, so the
		/// copy shares no state that a setter could change.
		/// </summary>
		public object Clone() { return MemberwiseClone(); }
	}
	/// <summary>Metadata item record behind BoxMetadata (d() modification op, i() value type).</summary>
	internal class ics200m2 : ICloneable
	{
		/// <summary>
		/// containerScope, containerSchema and resourceId are the fields the three-argument a
		/// compares. Each argument has null turned into an empty string first, so an item with
		/// resourceId "r1" and empty scope and schema gives true for a("r1", null, null).
		/// </summary>
		private string containerScope = "";
		public string b() { return containerScope; }
		public void a(string value) { containerScope = value ?? ""; }
		private string containerSchema = "";
		public string c() { return containerSchema; }
		public void b(string value) { containerSchema = value ?? ""; }
		private int modOp = 0;
		public int d() { return modOp; }
		/// <summary>
		/// a(int) sets modOp, and b(int) below sets valueType. The two int setters differ only by
		/// name.
		/// </summary>
		public void a(int value) { modOp = value; }
		private string name = "";
		public string e() { return name; }
		public void c(string value) { name = value ?? ""; }
		private string resourceId = "";
		public string f() { return resourceId; }
		public void d(string value) { resourceId = value ?? ""; }
		private string sourceName = "";
		public string g() { return sourceName; }
		public void e(string value) { sourceName = value ?? ""; }
		private string value = "";
		public string h() { return value; }
		public void f(string value) { value = value ?? ""; }
		private int valueType = 0;
		public int i() { return valueType; }
		public void b(int value) { valueType = value; }
		/// <summary>
		/// Resets all eight fields to their initial values.
		/// </summary>
		public void a() { containerScope = ""; containerSchema = ""; modOp = 0; name = ""; resourceId = ""; sourceName = ""; value = ""; valueType = 0; }
		/// <summary>Whether the item belongs to this resource, scope and schema.</summary>
		public bool a(string resourceId, string scope, string schema) { return this.resourceId == (resourceId ?? "") && containerScope == (scope ?? "") && containerSchema == (schema ?? ""); }
		/// <summary>
		/// The clone is independent for the same reason as the account record's: every field is a
		/// string or an int.
		/// </summary>
		public object Clone() { return MemberwiseClone(); }
	}
	/// <summary>Resource record behind BoxResource (ab() type: 0 file, 1 folder).</summary>
	internal class ics200m3 : ICloneable
	{
		/// <summary>
		/// The argument type picks the field: a(string) sets clientCreatedTime, a(int)
		/// sharedLinkAccess, a(bool) sharedLinkCanDownload and a(long) size. a() resets the record,
		/// and a(ics200m3) copies another record into it.
		/// </summary>
		private string clientCreatedTime = "";
		public string b() { return clientCreatedTime; }
		public void a(string value) { clientCreatedTime = value ?? ""; }
		private string clientModifiedTime = "";
		public string c() { return clientModifiedTime; }
		public void b(string value) { clientModifiedTime = value ?? ""; }
		private string createdBy = "";
		public string d() { return createdBy; }
		public void c(string value) { createdBy = value ?? ""; }
		private string createdTime = "";
		public string e() { return createdTime; }
		public void d(string value) { createdTime = value ?? ""; }
		private string description = "";
		public string f() { return description; }
		public void e(string value) { description = value ?? ""; }
		private string eTag = "";
		public string g() { return eTag; }
		public void f(string value) { eTag = value ?? ""; }
		private string expirationTime = "";
		public string h() { return expirationTime; }
		public void g(string value) { expirationTime = value ?? ""; }
		private string hash = "";
		public string i() { return hash; }
		public void h(string value) { hash = value ?? ""; }
		private string id = "";
		public string j() { return id; }
		public void i(string value) { id = value ?? ""; }
		private string modifiedBy = "";
		public string k() { return modifiedBy; }
		public void j(string value) { modifiedBy = value ?? ""; }
		private string modifiedTime = "";
		public string l() { return modifiedTime; }
		public void k(string value) { modifiedTime = value ?? ""; }
		private string name = "";
		public string m() { return name; }
		public void l(string value) { name = value ?? ""; }
		private string owner = "";
		public string n() { return owner; }
		public void m(string value) { owner = value ?? ""; }
		private string parentId = "";
		public string o() { return parentId; }
		public void n(string value) { parentId = value ?? ""; }
		private string purgeTime = "";
		public string p() { return purgeTime; }
		public void o(string value) { purgeTime = value ?? ""; }
		private string sharedLink = "";
		public string q() { return sharedLink; }
		public void p(string value) { sharedLink = value ?? ""; }
		private int sharedLinkAccess = 0;
		public int r() { return sharedLinkAccess; }
		public void a(int value) { sharedLinkAccess = value; }
		private bool sharedLinkCanDownload = false;
		public bool s() { return sharedLinkCanDownload; }
		public void a(bool value) { sharedLinkCanDownload = value; }
		private string sharedLinkDownloadURL = "";
		public string t() { return sharedLinkDownloadURL; }
		public void q(string value) { sharedLinkDownloadURL = value ?? ""; }
		private string sharedLinkExpiration = "";
		public string u() { return sharedLinkExpiration; }
		public void r(string value) { sharedLinkExpiration = value ?? ""; }
		private bool sharedLinkProtected = false;
		public bool v() { return sharedLinkProtected; }
		/// <summary>
		/// b(bool) sets sharedLinkProtected, b(int) sets syncState and b(string) sets
		/// clientModifiedTime.
		/// </summary>
		public void b(bool value) { sharedLinkProtected = value; }
		private long size = 0;
		public long w() { return size; }
		public void a(long value) { size = value; }
		private int syncState = 0;
		public int x() { return syncState; }
		public void b(int value) { syncState = value; }
		private string tags = "";
		public string y() { return tags; }
		public void s(string value) { tags = value ?? ""; }
		private bool trashed = false;
		public bool z() { return trashed; }
		public void c(bool value) { trashed = value; }
		private string trashedTime = "";
		public string aa() { return trashedTime; }
		public void t(string value) { trashedTime = value ?? ""; }
		private int type = 0;
		public int ab() { return type; }
		/// <summary>
		/// c(1) and c(true) change different fields: the int overload sets type, while the bool
		/// overload sets trashed.
		/// </summary>
		public void c(int value) { type = value; }
		private string versionId = "";
		public string ac() { return versionId; }
		public void u(string value) { versionId = value ?? ""; }
		/// <summary>
		/// Resets all 28 fields, with strings to empty, numbers to 0 and flags to false.
		/// </summary>
		public void a() { clientCreatedTime = ""; clientModifiedTime = ""; createdBy = ""; createdTime = ""; description = ""; eTag = ""; expirationTime = ""; hash = ""; id = ""; modifiedBy = ""; modifiedTime = ""; name = ""; owner = ""; parentId = ""; purgeTime = ""; sharedLink = ""; sharedLinkAccess = 0; sharedLinkCanDownload = false; sharedLinkDownloadURL = ""; sharedLinkExpiration = ""; sharedLinkProtected = false; size = 0; syncState = 0; tags = ""; trashed = false; trashedTime = ""; type = 0; versionId = ""; }
		/// <summary>Copies every field of other.</summary>
		public void a(ics200m3 other) { clientCreatedTime = other.clientCreatedTime; clientModifiedTime = other.clientModifiedTime; createdBy = other.createdBy; createdTime = other.createdTime; description = other.description; eTag = other.eTag; expirationTime = other.expirationTime; hash = other.hash; id = other.id; modifiedBy = other.modifiedBy; modifiedTime = other.modifiedTime; name = other.name; owner = other.owner; parentId = other.parentId; purgeTime = other.purgeTime; sharedLink = other.sharedLink; sharedLinkAccess = other.sharedLinkAccess; sharedLinkCanDownload = other.sharedLinkCanDownload; sharedLinkDownloadURL = other.sharedLinkDownloadURL; sharedLinkExpiration = other.sharedLinkExpiration; sharedLinkProtected = other.sharedLinkProtected; size = other.size; syncState = other.syncState; tags = other.tags; trashed = other.trashed; trashedTime = other.trashedTime; type = other.type; versionId = other.versionId; }
		/// <summary>
		/// Clone returns a new record, while a(ics200m3) copies every field into this existing one.
		/// That copy reads other's fields directly, so passing null throws NullReferenceException.
		/// </summary>
		public object Clone() { return MemberwiseClone(); }
	}
	/// <summary>
	/// Extends ICloudbaseEvents, so an implementer must supply these three methods together with
	/// whatever the base interface declares.
	/// </summary>
	public interface IBoxEvents : ICloudbaseEvents
	{
		/// <summary>
		/// interrupt is an array, so the implementation can write into one of its elements and the
		/// caller's array shows that value once the call returns.
		/// </summary>
		void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt);
		/// <summary>
		/// Its parameters match, by name and type, the fields of the metadata item record ics200m2.
		/// </summary>
		void FireMetadataList(string name, string value, int valueType, string containerScope, string containerSchema, string resourceId);
		/// <summary>
		/// Passes twelve of the resource record's values: type arrives as resourceType, size as a
		/// long and trashed as a bool.
		/// </summary>
		void FireResourceList(string id, string name, string description, int resourceType, string createdTime, string modifiedTime, long size, string versionId, string eTag, string hash, bool trashed, string sharedLink);
	}
}

namespace nsoftware.ZenleRix
{
	// Box enumerations (members as the wrappers use them; values as the core parses them).
	public enum BoxAccountRoles { arUser = 0 }
	/// <summary>
	/// Several of these enumerations name only their zero member. Casting any other int to them
	/// still yields a value, but one with no name, and ToString prints the bare number.
	/// </summary>
	public enum BoxAccountStatus { asActive = 0 }
	public enum BoxDownloadTypes { bdtFileContent = 0 }
	public enum BoxEncryptionAlgorithms { eaAES = 0 }
	public enum BoxMetadataModOps { opNone = 0 }
	public enum BoxMetadataTypes { mtString = 0 }
	public enum BoxResourceSyncStates { ssUndefined = 0 }
	/// <summary>
	/// The two codes equal the resource record's type values, 0 and 1.
	/// </summary>
	public enum BoxResourceTypes { brtFile = 0, brtFolder = 1 }
	public enum BoxSharedLinkAccess { slaOpen = 0 }
}
