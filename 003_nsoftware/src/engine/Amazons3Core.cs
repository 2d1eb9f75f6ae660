/*
 * Gives the Amazons3 wrapper named properties and methods over ics200mg, whose members have one-
 * or two-letter names. Each member here is a single forwarding call, with no logic or state of its
 * own. Getters and setters of one property go to differently named base methods, and many setters
 * share a name with unrelated base members, told apart only by parameter type. The C# overload
 * rules therefore decide which base member each call reaches, and changing a parameter type here
 * can silently route the call elsewhere.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	/// <summary>
	/// The Amazons3 wrapper's view of its core: PascalCase members over ics200mg's obfuscated ones.
	/// </summary>
	internal class Amazons3Core : ics200mg
	{
		/// <summary>
		/// Both arguments go straight to the ics200mg constructor, and nothing else is set up here.
		/// </summary>
		public Amazons3Core(object owner, object context) : base(owner, context) { }
		/// <summary>
		/// The setter and the Overwrite getter both call cg, told apart by arity: cg(value) takes
		/// an object, while cg() returns a bool.
		/// </summary>
		public object SyncRoot { get { return gi(); } set { cg(value); } }
		public string Charset { get { return gl(); } }
		/// <summary>
		/// f(string) backs AccessKey, f(bool) backs UseVirtualHosting and f(string, string) backs
		/// AddQueryParam.
		/// </summary>
		public string AccessKey { get { return ai(); } set { f(value); } }
		/// <summary>
		/// e(int) sets the policy, e(bool) sets UseSSL and e(string, string) adds metadata. No
		/// range check is made on the int here.
		/// </summary>
		public int AccessPolicy { get { return aj(); } set { e(value); } }
		/// <summary>
		/// i(string) sets Bucket, while i(bool) sets Overwrite.
		/// </summary>
		public string Bucket { get { return am(); } set { i(value); } }
		/// <summary>
		/// There is no setter, and the list an() returns is passed through as it comes, not copied
		/// here.
		/// </summary>
		public ics200c Buckets { get { return an(); } }
		public string ContentDisposition { get { return ao(); } set { j(value); } }
		public string ContentType { get { return ap(); } set { k(value); } }
		public int EncryptionAlgorithm { get { return b7(); } set { l(value); } }
		/// <summary>
		/// The getter is ca(), but the setter is ao(value). ao() with no argument is the
		/// ContentDisposition getter, so getter and setter names do not pair up.
		/// </summary>
		public string EncryptionPassword { get { return ca(); } set { ao(value); } }
		/// <summary>
		/// r(int) sets FollowRedirects, while r(string) sets PartMarker.
		/// </summary>
		public int FollowRedirects { get { return d0(); } set { r(value); } }
		/// <summary>
		/// Read-only, and it calls de() on each read, so it shows the base state at that moment.
		/// </summary>
		public bool Idle { get { return de(); } }
		/// <summary>
		/// ap() is the ContentType getter, yet ap(value) sets LocalFile.
		/// </summary>
		public string LocalFile { get { return cc(); } set { ap(value); } }
		public string LocalHost { get { return g8(); } set { g6(value); } }
		public ics200c Metadata { get { return at(); } }
		public byte[] ObjectData { get { return av(); } set { a(value); } }
		public string ObjectDelimiter { get { return aw(); } set { m(value); } }
		public string ObjectMarker { get { return ax(); } set { n(value); } }
		public string ObjectPrefix { get { return ay(); } set { o(value); } }
		public ics200c Objects { get { return au(); } }
		public string OtherHeaders { get { return a0(); } set { q(value); } }
		public bool Overwrite { get { return cg(); } set { i(value); } }
		public ics200c ParsedHeaders { get { return d2(); } }
		public string PartMarker { get { return a2(); } set { r(value); } }
		public ics200c Parts { get { return a1(); } }
		public ics200c QueryParams { get { return a4(); } }
		public string Range { get { return a5(); } set { t(value); } }
		public string Region { get { return a6(); } set { u(value); } }
		public string SecretKey { get { return a9(); } set { x(value); } }
		public ics200fl SSLCert { get { return cl(); } set { cm(value); } }
		/// <summary>
		/// Read-only, unlike SSLCert above, which can also be set.
		/// </summary>
		public ics200fl SSLServerCert { get { return e9(); } }
		public int Timeout { get { return f5(); } set { cx(value); } }
		public bool UseSSL { get { return bd(); } set { e(value); } }
		public bool UseVirtualHosting { get { return be(); } set { f(value); } }
		public string VersionId { get { return bf(); } set { y(value); } }
		public string VersionMarker { get { return bg(); } set { z(value); } }
		public bool VersioningEnabled { get { return bh(); } set { h(value); } }
		public void AbortMultipartUpload(string objectName, string uploadId) { d(objectName, uploadId); }
		public void AddMetadata(string name, string value) { e(name, value); }
		public void AddQueryParam(string name, string value) { f(name, value); }
		public bool BucketExists() { return bj(); }
		public void CompleteMultipartUpload(string objectName, string uploadId) { g(objectName, uploadId); }
		/// <summary>
		/// a is overloaded five ways: (string, string, string) copies an object, (string, string,
		/// string, int, string) copies a part, (string, int, string) uploads a part, (string, int)
		/// builds a link and (byte[]) sets ObjectData.
		/// </summary>
		public void CopyObject(string srcObjectName, string destBucket, string destObjectName) { a(srcObjectName, destBucket, destObjectName); }
		public void CopyPart(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId) { a(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId); }
		public void CreateBucket() { bk(); }
		public void CreateObject(string objectName) { ab(objectName); }
		public void DeleteBucket() { bl(); }
		public void DeleteObject(string objectName) { ac(objectName); }
		public string GetBucketLocation() { return bm(); }
		/// <summary>
		/// expires reaches a(string, int) with no conversion or check.
		/// </summary>
		public string GetLink(string objectName, int expires) { return a(objectName, expires); }
		public void GetObject(string objectName) { ad(objectName); }
		public void GetObjectInfo(string objectName) { ae(objectName); }
		public void GetTorrent(string objectName) { af(objectName); }
		public void ListBuckets() { bn(); }
		public void ListMultipartUploads() { bo(); }
		public void ListObjects() { bp(); }
		public void ListParts(string objectName, string uploadId) { h(objectName, uploadId); }
		public void ListVersions() { bq(); }
		public void ResetHeaders() { bi(); }
		public void SendCustomRequest(string httpMethod, string objectName, string requestBody) { b(httpMethod, objectName, requestBody); }
		/// <summary>
		/// b(ics200m) sets the download stream and c(ics200m) the upload stream, while b(string,
		/// string, string) is SendCustomRequest.
		/// </summary>
		public void SetDownloadStream(ics200m stream) { b(stream); }
		public void SetUploadStream(ics200m stream) { c(stream); }
		/// <summary>
		/// The string comes back from ag unchanged.
		/// </summary>
		public string StartMultipartUpload(string objectName) { return ag(objectName); }
		public void UpdateBucketACL() { br(); }
		public void UpdateObjectACL(string objectName) { ah(objectName); }
		public void UploadPart(string objectName, int partNumber, string uploadId) { a(objectName, partNumber, uploadId); }
		/// <summary>
		/// The setting string goes to b0, and its answer is returned as it is.
		/// </summary>
		public string Config(string setting) { return b0(setting); }
		public void DoEvents() { ga(); }
		public void Interrupt() { cy(); }
		/// <summary>
		/// Reset, Interrupt and DoEvents each forward to one parameterless base method: hq, cy and
		/// ga.
		/// </summary>
		public void Reset() { hq(); }
	}
}
