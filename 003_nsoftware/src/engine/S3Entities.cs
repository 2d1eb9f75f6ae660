/*
 * Plain records for S3 bucket listings, metadata name/value pairs, object versions and multipart
 * upload parts. Every string field starts as "" and every string setter turns null into "", so the
 * string getters never return null. Setters are overloads that share letters, and the compiler
 * picks one by argument type. The letter a setter does not always write what getter a() returns.
 * Clone is MemberwiseClone; the fields are only strings and value types, so a clone shares nothing
 * it could change. The two subclasses add only constructors that pass every argument straight to
 * their base record.
 */
using System;

namespace nsoftware.core
{
	/// <summary>S3 bucket record: a() name, b() creation date, c() owner id, d() owner name.</summary>
	internal class ics200os : ICloneable
	{
		private string name = "", creationDate = "", ownerId = "", ownerName = "";
		public ics200os() { }
		/// <summary>
		/// Goes through the setters, so a null argument is stored as "" rather than null.
		/// </summary>
		public ics200os(string name, string creationDate, string ownerId, string ownerName) { a(name); b(creationDate); c(ownerId); d(ownerName); }
		public string a() { return name; }
		public void a(string value) { name = value ?? ""; }
		public string b() { return creationDate; }
		public void b(string value) { creationDate = value ?? ""; }
		public string c() { return ownerId; }
		public void c(string value) { ownerId = value ?? ""; }
		public string d() { return ownerName; }
		public void d(string value) { ownerName = value ?? ""; }
		public object Clone() { return MemberwiseClone(); }
	}

	/// <summary>Metadata entry: a() name, b() value.</summary>
	internal class ics200ot : ICloneable
	{
		private string name = "", value = "";
		public ics200ot() { }
		public ics200ot(string name, string value) { a(name); b(value); }
		public string a() { return name; }
		public void a(string text) { name = text ?? ""; }
		public string b() { return value; }
		public void b(string text) { value = text ?? ""; }
		public object Clone() { return MemberwiseClone(); }
	}

	/// <summary>
	/// S3 object record. Getters: b() deleted, c() ETag, d() last modified, e() latest version,
	/// f() name, g() owner name, h() owner id, i() size, j() storage class, k() upload id,
	/// l() version id.
	/// </summary>
	internal class S3ObjectEntity : ICloneable
	{
		/// <summary>
		/// Eight string fields here are set by the letters a through h, but the getters use b
		/// through l in another order. Always check the setter body before assuming it matches the
		/// getter of the same letter.
		/// </summary>
		private string eTag = "", lastModified = "", name = "", ownerName = "", ownerId = "", storageClass = "", uploadId = "", versionId = "";
		private long size;
		private bool deleted, latestVersion;
		public S3ObjectEntity() { }
		public S3ObjectEntity(string name, string lastModified, long size, string storageClass, string eTag, string ownerId, string ownerName, string versionId)
		{
			// Overload choice decides the field. c(name) writes the name field, although c()
			// returns the ETag. a(size) binds to a(long) and a(eTag) binds to a(string).
			c(name); b(lastModified); a(size); f(storageClass); a(eTag); e(ownerId); d(ownerName); h(versionId);
		}
		public bool b() { return deleted; }
		public string c() { return eTag; }
		public string d() { return lastModified; }
		public bool e() { return latestVersion; }
		public string f() { return name; }
		public string g() { return ownerName; }
		public string h() { return ownerId; }
		public long i() { return size; }
		public string j() { return storageClass; }
		public string k() { return uploadId; }
		public string l() { return versionId; }
		/// <summary>
		/// a(bool) writes deleted while b(bool) writes latestVersion. a(true) and a("x") therefore
		/// change two unrelated fields.
		/// </summary>
		public void a(bool value) { deleted = value; }
		public void b(bool value) { latestVersion = value; }
		public void a(string value) { eTag = value ?? ""; }
		public void b(string value) { lastModified = value ?? ""; }
		public void c(string value) { name = value ?? ""; }
		public void d(string value) { ownerName = value ?? ""; }
		public void e(string value) { ownerId = value ?? ""; }
		/// <summary>
		/// An int argument converts to long here, so a(5) sets size to 5. a(5) cannot reach a(bool)
		/// or a(string).
		/// </summary>
		public void a(long value) { size = value; }
		public void f(string value) { storageClass = value ?? ""; }
		public void g(string value) { uploadId = value ?? ""; }
		public void h(string value) { versionId = value ?? ""; }
		public object Clone() { return MemberwiseClone(); }
	}

	/// <summary>S3 object record as the cores create it.</summary>
	internal class ics200ou : S3ObjectEntity
	{
		public ics200ou() { }
		/// <summary>
		/// Adds no state; every argument goes unchanged to the S3ObjectEntity constructor.
		/// </summary>
		public ics200ou(string name, string lastModified, long size, string storageClass, string eTag, string ownerId, string ownerName, string versionId) : base(name, lastModified, size, storageClass, eTag, ownerId, ownerName, versionId) { }
	}

	/// <summary>Multipart part record as the cores create it.</summary>
	internal class ics200ov : S3PartEntity
	{
		public ics200ov() { }
		/// <summary>
		/// Adds no state; the seven arguments go unchanged to the S3PartEntity constructor.
		/// </summary>
		public ics200ov(int partNumber, string objectName, string lastModified, long size, string eTag, string ownerId, string ownerName) : base(partNumber, objectName, lastModified, size, eTag, ownerId, ownerName) { }
	}

	/// <summary>
	/// Multipart part record. Getters: a() ETag, b() object name, c() last modified,
	/// d() owner name, e() owner id, f() part number, g() size.
	/// </summary>
	internal class S3PartEntity : ICloneable
	{
		public S3PartEntity() { }
		public S3PartEntity(int partNumber, string objectName, string lastModified, long size, string eTag, string ownerId, string ownerName)
		{
			// Three a overloads are in play. a(partNumber) binds to a(int), a(size) to a(long) and
			// a(eTag) to a(string).
			a(partNumber); b(objectName); c(lastModified); a(size); a(eTag); e(ownerId); d(ownerName);
		}
		private string eTag = "", objectName = "", lastModified = "", ownerName = "", ownerId = "";
		private int partNumber;
		private long size;
		public string a() { return eTag; }
		public string b() { return objectName; }
		public string c() { return lastModified; }
		public string d() { return ownerName; }
		public string e() { return ownerId; }
		public int f() { return partNumber; }
		public long g() { return size; }
		public void a(string value) { eTag = value ?? ""; }
		public void b(string value) { objectName = value ?? ""; }
		public void c(string value) { lastModified = value ?? ""; }
		public void d(string value) { ownerName = value ?? ""; }
		public void e(string value) { ownerId = value ?? ""; }
		/// <summary>
		/// An int literal chooses this overload, so a(3) sets the part number. Only a(3L) or a long
		/// variable reaches the size setter below.
		/// </summary>
		public void a(int value) { partNumber = value; }
		public void a(long value) { size = value; }
		/// <summary>
		/// Named wrappers that return exactly what the letter getters return, for callers that use
		/// the longer names.
		/// </summary>
		public string GetETag() { return a(); }
		public string GetObjectName() { return b(); }
		public string GetLastModified() { return c(); }
		public string GetOwnerDisplayName() { return d(); }
		public string GetOwnerId() { return e(); }
		public int GetPartNumber() { return f(); }
		public long GetSize() { return g(); }
		public object Clone() { return MemberwiseClone(); }
	}
}
