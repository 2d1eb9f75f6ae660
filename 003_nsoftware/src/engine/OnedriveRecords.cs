/*
 * Declares the Onedrive component's event contract and two cloneable records, one for a drive and
 * one for a drive item. The contract extends ICloudbaseEvents with drive, fragment and resource
 * callbacks. Each record exposes internal fields through one-letter getters. Each Clone is
 * MemberwiseClone, and every field is a number, bool or string, so a copy changes independently of
 * its source. The enums give names to small fixed integer values for encryption, drive state,
 * drive type and resource type.
 */
using System;

namespace nsoftware.core
{
	/// <summary>Event contract of the Onedrive component (its wrapper's Fire* methods).</summary>
	public interface IOnedriveEvents : ICloudbaseEvents
	{
		void FireDriveList(string id, string name, string description, int driveType, string ownerId, string ownerName);
		/// <summary>
		/// interrupt is an array, so a value a handler stores in it is visible to the caller after
		/// the call.
		/// </summary>
		void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt);
		void FireResourceList(string id, string name, string path, string description, int resourceType, string createdTime, string modifiedTime, long size, string ETag, bool deleted);
	}

	/// <summary>Drive record behind OneDriveDrive (a Graph drive: owner, quota, type).</summary>
	internal class ics200op : ICloneable
	{
		internal long deleted, remaining, total, used;
		/// <summary>
		/// The strings start empty rather than null.
		/// </summary>
		internal string description = "", id = "", name = "", ownerId = "", ownerName = "";
		internal int state, type;
		public long b() { return deleted; }
		public string c() { return description; }
		public string d() { return id; }
		public string e() { return name; }
		public string f() { return ownerId; }
		public string g() { return ownerName; }
		public long h() { return remaining; }
		public int i() { return state; }
		public long j() { return total; }
		public int k() { return type; }
		public long l() { return used; }
		public object Clone() { return MemberwiseClone(); }
	}

	/// <summary>Resource (drive item) record behind OneDriveResource.</summary>
	internal class ics200oq : ICloneable
	{
		internal int childCount, hashAlgorithm, type;
		internal bool deleted;
		internal long size;
		internal string created = "", description = "", driveId = "", eTag = "", hash = "", id = "", mimeType = "",
			modified = "", name = "", parentId = "", parentPath = "", path = "", webUrl = "", clientModified = "";
		public int b() { return childCount; }
		public string e() { return created; }
		public bool f() { return deleted; }
		public string g() { return description; }
		public string h() { return driveId; }
		public string i() { return eTag; }
		public string j() { return hash; }
		public int k() { return hashAlgorithm; }
		public string l() { return id; }
		public string m() { return mimeType; }
		public string n() { return modified; }
		public string o() { return name; }
		public string p() { return parentId; }
		public string q() { return parentPath; }
		public string r() { return path; }
		public long s() { return size; }
		public int t() { return type; }
		public string u() { return webUrl; }
		/// <summary>
		/// The setters reuse getter letters for different fields: e(string) sets description but
		/// e() returns created, and h(string) sets id but h() returns driveId. The same holds for
		/// b, k, l, m and n. Each setter turns null into "".
		/// </summary>
		public void e(string value) { description = value ?? ""; }
		public void b(int value) { hashAlgorithm = value; }
		public void h(string value) { id = value ?? ""; }
		public void k(string value) { name = value ?? ""; }
		public void l(string value) { parentId = value ?? ""; }
		public void m(string value) { parentPath = value ?? ""; }
		public void n(string value) { path = value ?? ""; }
		public object Clone() { return MemberwiseClone(); }
	}
}

namespace nsoftware.ZenleRix
{
	public enum OnedriveEncryptionAlgorithms { eaAES = 0 }
	/// <summary>Graph quota.state: normal, nearing, critical, exceeded.</summary>
	public enum OneDriveDriveStates { dsNormal = 0, dsNearing = 1, dsCritical = 2, dsExceeded = 3 }
	/// <summary>Graph driveType: personal, business, documentLibrary.</summary>
	public enum OneDriveDriveTypes { oddtPersonal = 0, oddtBusiness = 1, oddtDocumentLibrary = 2 }
	public enum OneDriveResourceTypes { odrtFile = 0, rtFolder = 1 }
}
