/*
 * Exposes the Ibmstorage core through Java-style calls. Each get_X or set_X accessor and each
 * lowercase operation is a single call to one member of the same partial class, which gets the
 * arguments unchanged and whose result is returned as is. No checks or state are added, so any
 * rules the core keeps on call order or values apply unchanged. Many short member names are reused
 * for different properties, so which overload runs is decided only by the argument types and
 * count.
 */
using nsoftware.core.j2cs;

namespace nsoftware.core
{
	/// <summary>The Ibmstorage wrapper's Java-style calls onto the core.</summary>
	internal partial class ics200om
	{
		/// <summary>
		/// The sync object is read through gi() but written through cg(object), while cg() with no
		/// arguments backs get_Overwrite; the two differ only in their parameters.
		/// </summary>
		public object getSyncObject() { return gi(); }
		public void setSyncObject(object value) { cg(value); }
		/// <summary>
		/// Charset, Idle, SSLServerCert and the Buckets, Metadata, Objects, Parts, ParsedHeaders
		/// and QueryParams collections get no setter here.
		/// </summary>
		public string get_Charset() { return gl(); }
		public string get_AccessKey() { return ai(); }
		public void set_AccessKey(string value) { f(value); }
		public int get_AccessPolicy() { return aj(); }
		public void set_AccessPolicy(int value) { e(value); }
		public string get_Bucket() { return am(); }
		public void set_Bucket(string value) { i(value); }
		public ics200c get_Buckets() { return an(); }
		public string get_ContentDisposition() { return ao(); }
		public void set_ContentDisposition(string value) { j(value); }
		public string get_ContentType() { return ap(); }
		public void set_ContentType(string value) { k(value); }
		/// <summary>
		/// EncryptionAlgorithm is written through l(int), which takes any int; no range check is
		/// made at this layer.
		/// </summary>
		public int get_EncryptionAlgorithm() { return b7(); }
		public void set_EncryptionAlgorithm(int value) { l(value); }
		public string get_EncryptionPassword() { return ca(); }
		/// <summary>
		/// EncryptionPassword is written through ao(string), while ao() with no argument returns
		/// ContentDisposition, so changing either signature rebinds the other accessor.
		/// </summary>
		public void set_EncryptionPassword(string value) { ao(value); }
		public ics200em get_Firewall() { return fb(); }
		public void set_Firewall(ics200em value) { a(value); }
		public int get_FollowRedirects() { return d0(); }
		public void set_FollowRedirects(int value) { r(value); }
		public bool get_Idle() { return de(); }
		public string get_LocalFile() { return cc(); }
		/// <summary>
		/// LocalFile is written through ap(string), the name whose parameterless form backs
		/// get_ContentType, while ContentType itself is written through k.
		/// </summary>
		public void set_LocalFile(string value) { ap(value); }
		public string get_LocalHost() { return g8(); }
		public void set_LocalHost(string value) { g6(value); }
		public ics200c get_Metadata() { return at(); }
		public byte[] get_ObjectData() { return av(); }
		public void set_ObjectData(byte[] value) { a(value); }
		public string get_ObjectDelimiter() { return aw(); }
		public void set_ObjectDelimiter(string value) { m(value); }
		public string get_ObjectMarker() { return ax(); }
		public void set_ObjectMarker(string value) { n(value); }
		public string get_ObjectPrefix() { return ay(); }
		public void set_ObjectPrefix(string value) { o(value); }
		public ics200c get_Objects() { return au(); }
		public string get_OtherHeaders() { return a0(); }
		public void set_OtherHeaders(string value) { q(value); }
		/// <summary>
		/// Overwrite is written through i(bool), while i(string) sets Bucket; an argument of the
		/// other type would compile against the other property.
		/// </summary>
		public bool get_Overwrite() { return cg(); }
		public void set_Overwrite(bool value) { i(value); }
		public ics200c get_ParsedHeaders() { return d2(); }
		public string get_PartMarker() { return a2(); }
		/// <summary>
		/// PartMarker is written through r(string), while r(int) sets FollowRedirects.
		/// </summary>
		public void set_PartMarker(string value) { r(value); }
		public ics200c get_Parts() { return a1(); }
		public ics200ey get_Proxy() { return dh(); }
		public void set_Proxy(ics200ey value) { a(value); }
		public ics200c get_QueryParams() { return a4(); }
		public string get_Range() { return a5(); }
		public void set_Range(string value) { t(value); }
		public string get_Region() { return a6(); }
		public void set_Region(string value) { u(value); }
		public string get_SecretKey() { return a9(); }
		public void set_SecretKey(string value) { x(value); }
		public ics200fl get_SSLAcceptServerCert() { return e6(); }
		public void set_SSLAcceptServerCert(ics200fl value) { b(value); }
		public ics200fl get_SSLCert() { return cl(); }
		public void set_SSLCert(ics200fl value) { cm(value); }
		public ics200fl get_SSLServerCert() { return e9(); }
		public long get_StartByte() { return cm(); }
		public void set_StartByte(long value) { c(value); }
		public int get_Timeout() { return f5(); }
		public void set_Timeout(int value) { cx(value); }
		public bool get_UseSSL() { return bd(); }
		/// <summary>
		/// UseSSL is written through e(bool); e(int) sets AccessPolicy and e(string, string) adds
		/// metadata.
		/// </summary>
		public void set_UseSSL(bool value) { e(value); }
		public bool get_UseVirtualHosting() { return be(); }
		public void set_UseVirtualHosting(bool value) { f(value); }
		public string get_VersionId() { return bf(); }
		public void set_VersionId(string value) { y(value); }
		public string get_VersionMarker() { return bg(); }
		public void set_VersionMarker(string value) { z(value); }
		public bool get_VersioningEnabled() { return bh(); }
		public void set_VersioningEnabled(bool value) { h(value); }
		/// <summary>
		/// abortMultipartUpload, completeMultipartUpload and listParts pass objectName first and
		/// uploadId second, to d, g and h respectively.
		/// </summary>
		public void abortMultipartUpload(string objectName, string uploadId) { d(objectName, uploadId); }
		public void addMetadata(string name, string value) { e(name, value); }
		public void addQueryParam(string name, string value) { f(name, value); }
		public bool bucketExists() { return bj(); }
		public void completeMultipartUpload(string objectName, string uploadId) { g(objectName, uploadId); }
		public void copyObject(string srcObjectName, string destBucket, string destObjectName) { a(srcObjectName, destBucket, destObjectName); }
		public void copyPart(string srcObjectName, string destBucket, string destObjectName, int destPartNumber, string destUploadId) { a(srcObjectName, destBucket, destObjectName, destPartNumber, destUploadId); }
		public void createBucket() { bk(); }
		public void createObject(string objectName) { ab(objectName); }
		public void deleteBucket() { bl(); }
		public void deleteObject(string objectName) { ac(objectName); }
		public string getBucketLocation() { return bm(); }
		/// <summary>
		/// expires is passed on as given, with no range check here.
		/// </summary>
		public string getLink(string objectName, int expires) { return a(objectName, expires); }
		public void getObject(string objectName) { ad(objectName); }
		public void getObjectInfo(string objectName) { ae(objectName); }
		public void getTorrent(string objectName) { af(objectName); }
		public void listBuckets() { bn(); }
		public void listMultipartUploads() { bo(); }
		public void listObjects() { bp(); }
		public void listParts(string objectName, string uploadId) { h(objectName, uploadId); }
		public void listVersions() { bq(); }
		public void resetHeaders() { bi(); }
		/// <summary>
		/// The HTTP method, object name and request body reach b as the same strings, in that
		/// order.
		/// </summary>
		public void sendCustomRequest(string httpMethod, string objectName, string requestBody) { b(httpMethod, objectName, requestBody); }
		/// <summary>
		/// The download and upload streams are set through b(ics200m) and c(ics200m); no null check
		/// is made here.
		/// </summary>
		public void setDownloadStream(ics200m stream) { b(stream); }
		public void setUploadStream(ics200m stream) { c(stream); }
		public string startMultipartUpload(string objectName) { return ag(objectName); }
		public void updateBucketACL() { br(); }
		public void updateObjectACL(string objectName) { ah(objectName); }
		public void uploadPart(string objectName, int partNumber, string uploadId) { a(objectName, partNumber, uploadId); }
		/// <summary>
		/// The reply to the setting string is returned unchanged from b0.
		/// </summary>
		public string config(string setting) { return b0(setting); }
		public void doEvents() { ga(); }
		/// <summary>
		/// doEvents, interrupt and reset take no arguments and forward to ga, cy and hq.
		/// </summary>
		public void interrupt() { cy(); }
		public void reset() { hq(); }
	}
}
