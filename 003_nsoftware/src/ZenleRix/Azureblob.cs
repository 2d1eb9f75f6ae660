/*
 * Forwards the settings and operations of a designer-visible component to the one ics200mj held in
 * obj, which the constructor builds with this instance and a private lock object. Operations first
 * pass a license gate that runs DoLicenseCheck once per instance, unless a runtime key given at
 * construction already ran it, and then call obj with their arguments unchanged. Each Async
 * variant shares one busy marker, asyncMethodName, so only one can be pending at a time; it runs
 * the same obj call on the thread pool and reports the outcome through its own Completed event.
 * The public Fire methods build an args object, call the matching handler, and route any handler
 * exception to OnError and to obj.
 */
using System;
using nsoftware.core;
using System.Threading;
using System.ComponentModel;
using System.Threading.Tasks;
using nsoftware.core.j2cs;

namespace nsoftware.ZenleRix{
	/// <summary>
	/// A component wrapper around ics200mj. It turns its ics200ee failures into
	/// ZenleRixAzureblobException and forwards its callbacks as .NET events.
	/// </summary>
	public class Azureblob : System.ComponentModel.Component, nsoftware.core.IAzureblobEvents, nsoftware.core.ISSLEvents, nsoftware.core.ICloudbaseEvents{
		/// <summary>
		/// Sole backing object. Properties read and write it, operations call it, and Dispose
		/// disposes it. It is assigned only in the string constructor and never replaced
		/// afterwards.
		/// </summary>
		private ics200mj obj;
		/// <summary>
		/// Lock object created in the constructor and handed to ics200mj. This class never locks on
		/// it itself, and SyncRoot reads its value from obj rather than from this field.
		/// </summary>
		private object syncObj;
		/// <summary>
		/// Runtime license key. It is set by the string constructor when non-empty, by the
		/// RuntimeLicense setter, or cached by the RuntimeLicense getter after a lookup. Null or
		/// empty means no key is known, and DoLicenseCheck passes whatever it holds, null included.
		/// </summary>
		private string rtk;
		/// <summary>
		/// Becomes true once DoLicenseCheck has returned, and every operation tests it first so
		/// later calls skip the check. Nothing in this class sets it back to false, not even a new
		/// RuntimeLicense value.
		/// </summary>
		private bool rtk_pass;
		private object uiContext;
		private static bool IsAndroid;
		private static System.Reflection.Assembly UIAssembly;

		static Azureblob(){}

		/// <summary>
		/// Passes an empty key, so the string constructor leaves rtk and rtk_pass unset and the
		/// license check waits for the first operation, or for a Config call with any name other
		/// than the three it answers locally.
		/// </summary>
		public Azureblob()
		    : this(""){}

		/// <summary>
		/// The chained Azureblob("") call finishes first, so obj already exists and has its
		/// starting values by the time the context object is stored.
		/// </summary>
		public Azureblob(object context)
		    : this("")
		{
			uiContext = context;
		}

		/// <summary>
		/// Busy marker shared by every Async method. "" means no Async call is pending. Any other
		/// value is the name of the pending method, set on the caller's thread and cleared on the
		/// thread-pool thread in that method's finally block.
		/// </summary>
		string asyncMethodName = "";

		/// <summary>
		/// Builds obj and applies starting values before it looks at the key. A null or empty rtk
		/// leaves the check for the first operation. A non-empty one is stored and checked at once,
		/// and rtk_pass is then set so no operation repeats the check.
		/// </summary>
		public Azureblob(string rtk){
			try{
				// The lock object must exist before ics200mj is constructed, because it is passed
				// into that constructor together with this component.
				syncObj = new object();
				obj = new ics200mj(this, syncObj);
				// These five calls use the same obj members as the Authorization,
				// EncryptionAlgorithm, LocalFile, Overwrite and Timeout setters, with "", 0, "",
				// false and 60. The last of these matches Timeout's DefaultValue(60). An ics200ee
				// from any of them is caught below and dropped, so it does not stop construction.
				obj.i("");
				obj.l(0);
				obj.ap("");
				obj.i((bool)(false));
				obj.cx(60);
			}catch(ics200ee ee){}

			if (rtk != null && rtk.Length > 0) {
				this.rtk = rtk;
				// DoLicenseCheck catches ics200a itself, so only other exception types can leave
				// the constructor here, and in that case rtk_pass is not set on the next line.
				DoLicenseCheck();
				rtk_pass = true;
			}
		}

		/// <summary>
		/// Releases obj. Dispose(bool) is the only caller.
		/// </summary>
		private void MyDispose() {
			obj.Dispose();
		}

		/// <summary>
		/// MyDispose runs whatever the disposing flag is. The finally makes Component's own
		/// disposal run even if obj.Dispose throws, and that exception then continues to the
		/// caller.
		/// </summary>
		protected override void Dispose(bool disposing) {
			try {
				MyDispose();
			} finally {
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Runs the runtime license check with the constant 34, this type and the key in rtk, which
		/// may be null or empty when the component was built without one. Only ics200a is handled
		/// here. Any other exception goes to the operation that triggered the check before that
		/// operation sets rtk_pass, so the next call checks again.
		/// </summary>
		private void DoLicenseCheck() {
			try {
				nsoftware.core.ics200b.a((int)(34), typeof(Azureblob), rtk);
			}
			catch (ics200a le) {
				// The title is fixed and the message comes from the caught exception.
				string title = "ZenleRix 2020 (Azureblob)";
				string error = le.Message;
				ShowTrialDialog(error, title);
				rtk_pass = true;
			}
		}

		private void ShowTrialDialog(string error, string title) {
			return;
		}

		#region ComponentPropertyDescriptors
		/// <summary>
		/// Both get and set go to obj with no try/catch, unlike the other properties, so an
		/// ics200ee from either one reaches the caller unwrapped.
		/// </summary>
		[Description("Gets or sets an object that can be used to synchronize access to this component.")]
		public object SyncRoot {get{return obj.gi();}set{obj.cg(value);}}

		[Description("Runtime license key (derived automatically from the development license).")]
		[Category("AzureBlob")]
		[DefaultValue("")]
		public string RuntimeLicense {
			// Returns the stored key if there is one. Otherwise it asks ics200b.a with the same
			// constant and type that DoLicenseCheck uses, ignores any exception from that lookup,
			// and caches a non-null result in rtk so later reads return it directly. Returns ""
			// rather than null when nothing is found.
			get { 
				if (rtk != null && rtk.Length > 0) { return rtk; }
				try {
				int error = 0;
				rtk = nsoftware.core.ics200b.a((int)(34), typeof(Azureblob), ref error);
				} catch (System.Exception) {}
				if (rtk != null) return rtk;
				return "";
			}
			// Null and "" leave rtk unchanged, and any other value is stored. "-" then clears the
			// key: the first branch sets rtk to "-", the second resets it to null, and the next
			// get performs a new lookup. rtk_pass is left as it is, so a check that has already
			// run is not repeated for the new key.
			set { 
				if (value != null && value.Length > 0) {
					rtk = value;
				}
				if (value=="-") {
					rtk = null;
				}
			}
		}

		[DefaultValue("ZenleRix 2020 - www.nsoftware.com")]
		[Description("Information about the component. Click to visit the product web page.")]
		public string About { 
			// Returns a fixed string. The setter discards any value assigned to it.
			get { return "ZenleRix 2020 [Build 7803]"; }
			set { }
		}

		/// <summary>
		/// Nothing is cached in this class. Each get asks obj and each set goes straight to obj, so
		/// the value read is whatever obj holds at that moment.
		/// </summary>
		[Description("The Azure access key to use for authentication.")]
		[Category("AzureBlob")]
		[DefaultValue("")]
		public string AccessKey {get {
			try{
				return obj.y();
			}catch(ics200ee e){
				// Every property and method converts ics200ee into ZenleRixAzureblobException,
				// so callers only ever see the public exception type.
				throw new ZenleRixAzureblobException(e);
			}
		}

		set {
			try{
				obj.g(value);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		}
		/// <summary>
		/// Each read builds a new AzureAccessPolicyList over obj.z() cast to ics200cf, with false
		/// as its second argument, so two reads give two wrapper instances. Blobs, Blocks, Metadata
		/// and QueryParams also pass false; Containers, PageRanges and ParsedHeaders pass true.
		/// </summary>
		[Category("AzureBlob")]
		[Description("A collection of access policies.")]
		public AzureAccessPolicyList AccessPolicies {get {
			try{
				return new AzureAccessPolicyList((ics200cf)obj.z(), false);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		}
		[Description("The Azure storage account name.")]
		[Category("AzureBlob")]
		[DefaultValue("")]
		public string Account {get {
			try{
				return obj.ab();
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		set {
			try{
				obj.h(value);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		}
		/// <summary>
		/// Starts as "" because the constructor calls the same obj.i(string) member with an empty
		/// string. obj.i with a bool argument is a separate overload, used by Overwrite.
		/// </summary>
		[Description("OAuth 2.0 Authorization Token.")]
		[Category("AzureBlob")]
		[DefaultValue("")]
		public string Authorization {get {
			try{
				return obj.ac();
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		set {
			try{
				obj.i(value);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		}
		/// <summary>
		/// The setter clones a non-null array before handing it on, so later edits to the caller's
		/// array do not reach obj through this call, and null is passed through as null. The getter
		/// does not clone here: it returns obj.ae()'s array as it is.
		/// </summary>
		[Description("The data that was downloaded, or that should be uploaded.")]
		[Category("AzureBlob")]
		public byte[] BlobDataB {get {
			try{
				return (byte[])((byte[])obj.ae());
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		set {
			try{
				obj.a((byte[])(value != null ? (byte[])value.Clone() : null));
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		}
		/// <summary>
		/// Text view of the same bytes as BlobDataB. Both directions go through ics200k.a with
		/// obj.gl() as the second argument, which is the value every Fire method stores in its args
		/// object's Charset. Unlike the BlobDataB setter, this one takes no Clone of its own.
		/// </summary>
		[Description("The data that was downloaded, or that should be uploaded.")]
		[Category("AzureBlob")]
		[DefaultValue("")]
		public string BlobData {get {
			try{
				return ics200k.a((byte[])obj.ae(), obj.gl());
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		set {
			try{
				obj.a((byte[])ics200k.a(value, obj.gl()));
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		}

		/// <summary>
		/// Takes an offset and length in addition to the array and passes all three to ics200ec.i,
		/// handing its result to obj. This method makes no range check and takes no Clone of its
		/// own.
		/// </summary>
		public void SetBlobData(byte[] value, int offset, int length){
			try{
				obj.a((byte[])ics200ec.i(value, offset, length));
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}
		/// <summary>
		/// A plain pass-through like AccessKey: obj.af() on get and obj.j(value) on set, with
		/// ics200ee rewrapped.
		/// </summary>
		[Description("The delimiter string to use when listing blobs.")]
		[Category("AzureBlob")]
		[DefaultValue("")]
		public string BlobDelimiter {get {
			try{
				return obj.af();
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		set {
			try{
				obj.j(value);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		}
		[Description("A marker indicating what page of blobs to return next.")]
		[Category("AzureBlob")]
		[DefaultValue("")]
		public string BlobMarker {get {
			try{
				return obj.ag();
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		set {
			try{
				obj.k(value);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		}
		/// <summary>
		/// Each read wraps obj.ad() in a new AzureBlobBlobList built with false as its second
		/// argument. Containers builds its list the same way but passes true.
		/// </summary>
		[Description("A collection of blobs.")]
		[Category("AzureBlob")]
		public AzureBlobBlobList Blobs {get {
			try{
				return new AzureBlobBlobList((ics200cf)obj.ad(), false);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		}
		[Description("A collection of blocks.")]
		[Category("AzureBlob")]
		public AzureBlobBlockList Blocks {get {
			try{
				return new AzureBlobBlockList((ics200cf)obj.ah(), false);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		}
		/// <summary>
		/// obj.l with a string is this setter, while obj.l with an int is the EncryptionAlgorithm
		/// setter that the constructor calls with 0. The overload is chosen by argument type, so
		/// changing a value's type here would bind to the other one.
		/// </summary>
		[Description("Selects a container.")]
		[Category("AzureBlob")]
		[DefaultValue("")]
		public string Container {get {
			try{
				return obj.ai();
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		set {
			try{
				obj.l(value);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		}
		[Description("A marker indicating what page of containers to return next.")]
		[Category("AzureBlob")]
		[DefaultValue("")]
		public string ContainerMarker {get {
			try{
				return obj.ak();
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		set {
			try{
				obj.m(value);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		}
		/// <summary>
		/// Same pattern as Blobs, except the AzureBlobContainerList is constructed with true as its
		/// second argument.
		/// </summary>
		[Description("A collection of containers.")]
		[Category("AzureBlob")]
		public AzureBlobContainerList Containers {get {
			try{
				return new AzureBlobContainerList((ics200cf)obj.aj(), true);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		}
		/// <summary>
		/// obj stores this value as an int. The getter casts it to AzureblobEncryptionAlgorithms
		/// and the setter casts it back. C# enum casts do not validate, so an int that names no
		/// member still comes back as an enum value.
		/// </summary>
		[Description("The encryption algorithm.")]
		[Category("AzureBlob")]
		[DefaultValue(AzureblobEncryptionAlgorithms.eaAES)]
		public AzureblobEncryptionAlgorithms EncryptionAlgorithm {get {
			try{
				return (AzureblobEncryptionAlgorithms)obj.b7();
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		set {
			try{
				obj.l((int)value);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		}
		[Description("The encryption password.")]
		[Category("AzureBlob")]
		[DefaultValue("")]
		public string EncryptionPassword {get {
			try{
				return obj.ca();
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		set {
			try{
				obj.ao(value);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		}
		/// <summary>
		/// A null from obj.fb() gives null; otherwise each read wraps the result in a new Firewall.
		/// The setter casts obj to ics200ep and passes value.Unwrap(), or null when value is null,
		/// so assigning null clears the setting through the same call.
		/// </summary>
		[Description("A set of properties related to firewall access.")]
		[Category("AzureBlob")]
		public Firewall Firewall {get {
			try{
				ics200em val = obj.fb();
				return (val == null) ? null:new Firewall(val);
			}
			catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}
		set {
			try{
				((ics200ep)obj).a((value == null) ? null:value.Unwrap());
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}
		}

		/// <summary>
		/// The designer serializer finds this method by name for the Firewall property. It reports
		/// true whenever the getter yields a wrapper, that is, whenever obj.fb() is non-null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeFirewall() { return (this.Firewall != null); }

		/// <summary>
		/// Read-only, with true as the designer default. It is read from obj and does not consult
		/// asyncMethodName, the Async busy marker.
		/// </summary>
		[Description("The current status of the component.")]
		[Category("AzureBlob")]
		[DefaultValue(true)]
		public bool Idle {get {
			try{
				return obj.de();
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		}
		[Description("The lease Id to include when making requests.")]
		[Category("AzureBlob")]
		[DefaultValue("")]
		public string LeaseId {get {
			try{
				return obj.am();
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		set {
			try{
				obj.o(value);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		}
		/// <summary>
		/// Starts as "" from the constructor's obj.ap("") call, which uses the same member as this
		/// setter. obj.ap with no argument, which PageRanges reads, is a different overload.
		/// </summary>
		[Description("The location of the local file.")]
		[Category("AzureBlob")]
		[DefaultValue("")]
		public string LocalFile {get {
			try{
				return obj.cc();
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		set {
			try{
				obj.ap(value);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		}
		[Description("The name of the local host or user-assigned IP interface through which connections are initiated or accepted.")]
		[Category("AzureBlob")]
		[DefaultValue("")]
		public string LocalHost {get {
			try{
				return obj.g8();
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		set {
			try{
				obj.g6(value);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		}
		[Description("A collection of metadata items.")]
		[Category("AzureBlob")]
		public AzureMetadataList Metadata {get {
			try{
				return new AzureMetadataList((ics200cf)obj.an(), false);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		}
		[Description("Other headers as determined by the user (optional).")]
		[Category("AzureBlob")]
		[DefaultValue("")]
		public string OtherHeaders {get {
			try{
				return obj.ao();
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		set {
			try{
				obj.p(value);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		}
		/// <summary>
		/// Starts as false because the constructor calls the same obj.i(bool) member that this
		/// setter uses.
		/// </summary>
		[Description("Whether to overwrite the local file, or remote blob.")]
		[Category("AzureBlob")]
		[DefaultValue(false)]
		public bool Overwrite {get {
			try{
				return obj.cg();
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		set {
			try{
				obj.i(value);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		}
		/// <summary>
		/// Built over obj.ap() with true as the list's second argument, like Containers and
		/// ParsedHeaders, and rebuilt on every read.
		/// </summary>
		[Description("A collection of page range items.")]
		[Category("AzureBlob")]
		public AzureRangeList PageRanges {get {
			try{
				return new AzureRangeList((ics200cf)obj.ap(), true);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		}
		/// <summary>
		/// Has a getter only. Each read wraps obj.d2() in a new HeaderList constructed with true.
		/// </summary>
		[Description("Collection of headers returned from the last request.")]
		[Category("AzureBlob")]
		public HeaderList ParsedHeaders {get {
			try{
				return new HeaderList((ics200cf)obj.d2(), true);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		}
		[Description("A prefix used to restrict the results returned when listing blobs or containers.")]
		[Category("AzureBlob")]
		[DefaultValue("")]
		public string Prefix {get {
			try{
				return obj.aq();
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		set {
			try{
				obj.q(value);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		}
		/// <summary>
		/// Same null handling as Firewall, but the setter casts obj to ics200j9 instead of ics200ep
		/// before passing value.Unwrap().
		/// </summary>
		[Description("A set of properties related to proxy access.")]
		[Category("AzureBlob")]
		public Proxy Proxy {get {
			try{
				ics200ey val = obj.dh();
				return (val == null) ? null:new Proxy(val);
			}
			catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}
		set {
			try{
				((ics200j9)obj).a((value == null) ? null:value.Unwrap());
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeProxy() { return (this.Proxy != null); }

		[Description("Additional query parameters to be included in the request.")]
		[Category("AzureBlob")]
		public QueryParamList QueryParams {get {
			try{
				return new QueryParamList((ics200cf)obj.ar(), false);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		}
		/// <summary>
		/// The getter calls obj.@as(); the @ is required because as is a C# keyword.
		/// </summary>
		[Description("The range of bytes to request.")]
		[Category("AzureBlob")]
		[DefaultValue("")]
		public string Range {get {
			try{
				return obj.@as();
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		set {
			try{
				obj.r(value);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		}
		[Description("The blob snapshot to make requests against.")]
		[Category("AzureBlob")]
		[DefaultValue("")]
		public string Snapshot {get {
			try{
				return obj.av();
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		set {
			try{
				obj.s(value);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		}
		/// <summary>
		/// The setter uses the ics200ep cast like Firewall but calls b instead of a. A null value
		/// passes null, and a non-null one passes its Unwrap() result.
		/// </summary>
		[Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
		[Category("AzureBlob")]
		public Certificate SSLAcceptServerCert {get {
			try{
				ics200fl val = obj.e6();
				return (val == null) ? null:new Certificate(val);
			}
			catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}
		set {
			try{
				((ics200ep)obj).b((value == null) ? null:value.Unwrap());
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLAcceptServerCert() { return (SSLAcceptServerCert != null); }

		/// <summary>
		/// The setter calls obj.cm with a certificate argument directly, without a cast. The
		/// StartByte getter calls obj.cm() with no argument, which is a different overload.
		/// </summary>
		[Description("The certificate to be used during SSL negotiation.")]
		[Category("AzureBlob")]
		public Certificate SSLCert {get {
			try{
				ics200fl val = obj.cl();
				return (val == null) ? null:new Certificate(val);
			}
			catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}
		set {
			try{
				obj.cm((value == null) ? null:value.Unwrap());
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLCert() { return (SSLCert != null); }

		/// <summary>
		/// Read-only. Each read wraps obj.e9() in a new Certificate, or returns null when obj.e9()
		/// is null.
		/// </summary>
		[Description("The server certificate for the last established connection.")]
		[Category("AzureBlob")]
		public Certificate SSLServerCert {get {
			try{
				ics200fl val = obj.e9();
				return (val == null) ? null:new Certificate(val);
			}
			catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}
		}

		/// <summary>
		/// Returns false unconditionally, so the designer never persists this read-only property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		private bool ShouldSerializeSSLServerCert() { return false; }

		/// <summary>
		/// Its setter reaches obj through the ics200lt cast, and its getter uses obj.cm(). The
		/// value is a long, and this class applies no bounds to it.
		/// </summary>
		[Description("The byte offset from which to resume the upload or download.")]
		[Category("AzureBlob")]
		[DefaultValue(0L)]
		public long StartByte {get {
			try{
				return obj.cm();
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		set {
			try{
				((ics200lt)obj).c(value);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		}
		/// <summary>
		/// The constructor already set 60 through the same obj.cx call, so the DefaultValue matches
		/// a new instance.
		/// </summary>
		[Description("A timeout for the component.")]
		[Category("AzureBlob")]
		[DefaultValue(60)]
		public int Timeout {get {
			try{
				return obj.f5();
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		set {
			try{
				obj.cx(value);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		}
		/// <summary>
		/// The setter is obj.c(bool). Other obj.c overloads serve AddQueryParam, DeleteBlob and
		/// SetUploadStream and are picked by argument type.
		/// </summary>
		[Description("Whether to use SSL/TLS when connecting.")]
		[Category("AzureBlob")]
		[DefaultValue(true)]
		public bool UseSSL {get {
			try{
				return obj.ax();
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		set {
			try{
				obj.c(value);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		}
		#endregion

		#region Azureblob Methods
		/// <summary>
		/// Every synchronous operation has this shape: the license gate, one obj call with the
		/// arguments unchanged, and ics200ee rewrapped. No argument is validated here, and the
		/// caller's thread blocks until obj returns.
		/// </summary>
		public void AbortCopy(string destBlob
		, string copyId)
		{
			// Once DoLicenseCheck returns, rtk_pass is set and later calls skip this line. If it
			// throws something other than ics200a, rtk_pass stays false and the next call runs the
			// check again.
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				obj.a(destBlob, copyId);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		/// <summary>
		/// Checks the license and the busy marker on the caller's thread, then runs the same obj
		/// call through Task.Run. A failure does not fault the returned Task: it is caught,
		/// recorded, and reported only through AbortCopyCompleted, so with no handler attached the
		/// failure goes unseen.
		/// </summary>
		public Task AbortCopyAsync(string destBlob
		, string copyId)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			// Throws before any work starts if another Async call on this instance is still
			// pending. For example, calling this while GetBlobAsync runs gives "The previous call
			// to 'GetBlobAsync' has not yet completed." Synchronous methods do not consult this
			// marker.
			if (asyncMethodName.Length > 0) { throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }

			// Set on the caller's thread before Task.Run, so an Async call made right after this
			// one returns already sees the marker.
			asyncMethodName = "AbortCopyAsync";
			return Task.Run(() =>
			{
				// Holds a caught failure for the finally block. The catch then returns, so the
				// Task ends as completed rather than faulted.
				ics200ee _exception = null;
				try {
			obj.a(destBlob, copyId);
	}
	catch (ics200ee e) { _exception = e; return; }
	finally
	{
		// Cleared before the Completed handler runs, so a handler may start the next Async call.
		// If something other than ics200ee escapes the try, the finally still clears the marker
		// and raises the event with _exception null, and that exception then faults the Task.
		asyncMethodName = "";
		if (AbortCopyCompleted != null)
		{
			// On success ErrorCode stays 0 and Description stays null, the field defaults. On
			// failure they are copied from _exception.a() and _exception.b(). The handler runs on
			// the thread-pool thread that did the work.
			AzureblobAsyncCompletedEventArgs e = new AzureblobAsyncCompletedEventArgs();
			if (_exception != null) { e._ErrorCode = _exception.a(); e._Description = _exception.b(); }
			AbortCopyCompleted(this, e);
		}
	}
				return;
			});
		}
		/// <summary>
		/// blockListType goes to obj as a raw int, with no enum conversion or range check here.
		/// </summary>
		public void AddBlock(string id
		, int blockListType)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				obj.b(id, blockListType);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		/// <summary>
		/// Follows AbortCopyAsync. The lambda captures id and blockListType, which are read when
		/// the pool thread runs.
		/// </summary>
		public Task AddBlockAsync(string id
		, int blockListType)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) { throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }

			asyncMethodName = "AddBlockAsync";
			return Task.Run(() =>
			{
				ics200ee _exception = null;
				try {
			obj.b(id, blockListType);
	}
	catch (ics200ee e) { _exception = e; return; }
	finally
	{
		asyncMethodName = "";
		if (AddBlockCompleted != null)
		{
			AzureblobAsyncCompletedEventArgs e = new AzureblobAsyncCompletedEventArgs();
			if (_exception != null) { e._ErrorCode = _exception.a(); e._Description = _exception.b(); }
			AddBlockCompleted(this, e);
		}
	}
				return;
			});
		}
		/// <summary>
		/// Calls obj.b(string, string), while AddBlock calls obj.b(string, int) and PutPages calls
		/// obj.b(string, long). Changing a parameter type here could bind silently to a different
		/// overload.
		/// </summary>
		public void AddMetadata(string name
		, string value)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				obj.b(name, value);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		public Task AddMetadataAsync(string name
		, string value)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) { throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }

			asyncMethodName = "AddMetadataAsync";
			return Task.Run(() =>
			{
				ics200ee _exception = null;
				try {
			obj.b(name, value);
	}
	catch (ics200ee e) { _exception = e; return; }
	finally
	{
		asyncMethodName = "";
		if (AddMetadataCompleted != null)
		{
			AzureblobAsyncCompletedEventArgs e = new AzureblobAsyncCompletedEventArgs();
			if (_exception != null) { e._ErrorCode = _exception.a(); e._Description = _exception.b(); }
			AddMetadataCompleted(this, e);
		}
	}
				return;
			});
		}
		/// <summary>
		/// Calls obj.c(string, string); DeleteBlob's obj.c(string, int) is a different overload
		/// picked by the second argument's type.
		/// </summary>
		public void AddQueryParam(string name
		, string value)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				obj.c(name, value);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		public Task AddQueryParamAsync(string name
		, string value)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) { throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }

			asyncMethodName = "AddQueryParamAsync";
			return Task.Run(() =>
			{
				ics200ee _exception = null;
				try {
			obj.c(name, value);
	}
	catch (ics200ee e) { _exception = e; return; }
	finally
	{
		asyncMethodName = "";
		if (AddQueryParamCompleted != null)
		{
			AzureblobAsyncCompletedEventArgs e = new AzureblobAsyncCompletedEventArgs();
			if (_exception != null) { e._ErrorCode = _exception.a(); e._Description = _exception.b(); }
			AddQueryParamCompleted(this, e);
		}
	}
				return;
			});
		}
		/// <summary>
		/// Single-argument pass-through to obj.t. The Async twin below follows AbortCopyAsync.
		/// </summary>
		public void AppendBlock(string appendBlob
		)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				obj.t(appendBlob);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		public Task AppendBlockAsync(string appendBlob
		)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) { throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }

			asyncMethodName = "AppendBlockAsync";
			return Task.Run(() =>
			{
				ics200ee _exception = null;
				try {
			obj.t(appendBlob);
	}
	catch (ics200ee e) { _exception = e; return; }
	finally
	{
		asyncMethodName = "";
		if (AppendBlockCompleted != null)
		{
			AzureblobAsyncCompletedEventArgs e = new AzureblobAsyncCompletedEventArgs();
			if (_exception != null) { e._ErrorCode = _exception.a(); e._Description = _exception.b(); }
			AppendBlockCompleted(this, e);
		}
	}
				return;
			});
		}
		/// <summary>
		/// Both offsets are longs passed through unchanged, with no page alignment or sign check
		/// here. CreateBlob's obj.a call differs from this one only by an int second argument.
		/// </summary>
		public void ClearPages(string pageBlob
		, long byteOffset
		, long pageCount)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				obj.a(pageBlob, byteOffset, pageCount);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		public Task ClearPagesAsync(string pageBlob
		, long byteOffset
		, long pageCount)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) { throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }

			asyncMethodName = "ClearPagesAsync";
			return Task.Run(() =>
			{
				ics200ee _exception = null;
				try {
			obj.a(pageBlob, byteOffset, pageCount);
	}
	catch (ics200ee e) { _exception = e; return; }
	finally
	{
		asyncMethodName = "";
		if (ClearPagesCompleted != null)
		{
			AzureblobAsyncCompletedEventArgs e = new AzureblobAsyncCompletedEventArgs();
			if (_exception != null) { e._ErrorCode = _exception.a(); e._Description = _exception.b(); }
			ClearPagesCompleted(this, e);
		}
	}
				return;
			});
		}

		/// <summary>
		/// Three names are answered locally, before the license gate and without obj: NodeID from
		/// ics200ek.a(), BuildInfo as a fixed string, and LicenseInfo from ics200b.a with the
		/// current rtk. Every other name passes the gate and goes to obj.b0, and its ics200ee is
		/// rewrapped.
		/// </summary>
		public string Config(string configurationString) {
			// The comparisons are exact and case-sensitive, so "nodeid" or "BuildInfo " skips
			// these branches and goes to obj.b0.
			if (configurationString == "NodeID") {
				return ics200ek.a();
			}
			if (configurationString == "BuildInfo") {
				return "20.0.7803";
			}
			// rtk may be null or empty here, because this branch comes before the license gate.
			if (configurationString == "LicenseInfo") {
				return nsoftware.core.ics200b.a((int)34, typeof(Azureblob), rtk, "");
			}
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try {
				return obj.b0(configurationString);
			} catch (ics200ee e) {
				throw new ZenleRixAzureblobException(e);
			}
		}

		/// <summary>
		/// Returns obj's result cast to string. Any other runtime type would raise
		/// InvalidCastException, and that would not be rewrapped.
		/// </summary>
		public string CopyBlob(string srcBlob
		, string destBlob
		, string destContainer)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				return (string)obj.a(srcBlob, destBlob, destContainer);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		/// <summary>
		/// Differs from the other Async methods on failure. With no CopyBlobCompleted handler, the
		/// catch throws ZenleRixAzureblobException, the finally still clears the marker, and the
		/// Task faults. With a handler attached, the Task completes with null and the error goes
		/// only to the event.
		/// </summary>
		public Task<string> CopyBlobAsync(string srcBlob
		, string destBlob
		, string destContainer)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) { throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }

			asyncMethodName = "CopyBlobAsync";
			return Task.Run(() =>
			{
				ics200ee _exception = null;
				// Stays null when the call fails and a handler is attached.
				string returnValue = null;
				try {
			returnValue = (string)obj.a(srcBlob, destBlob, destContainer);
	}
	catch (ics200ee e) { _exception = e; if (CopyBlobCompleted == null) throw new ZenleRixAzureblobException(e); return returnValue; }
	finally
	{
		asyncMethodName = "";
		if (CopyBlobCompleted != null)
		{
			AzureblobAsyncCompletedEventArgs e = new AzureblobAsyncCompletedEventArgs();
			if (_exception != null) { e._ErrorCode = _exception.a(); e._Description = _exception.b(); }
			CopyBlobCompleted(this, e);
		}
	}
				return returnValue;
			});
		}
		/// <summary>
		/// blobType and pageBlobSize are passed through unchanged, with pageBlobSize given whatever
		/// the blob type is.
		/// </summary>
		public void CreateBlob(string blob
		, int blobType
		, long pageBlobSize)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				obj.a(blob, blobType, pageBlobSize);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		public Task CreateBlobAsync(string blob
		, int blobType
		, long pageBlobSize)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) { throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }

			asyncMethodName = "CreateBlobAsync";
			return Task.Run(() =>
			{
				ics200ee _exception = null;
				try {
			obj.a(blob, blobType, pageBlobSize);
	}
	catch (ics200ee e) { _exception = e; return; }
	finally
	{
		asyncMethodName = "";
		if (CreateBlobCompleted != null)
		{
			AzureblobAsyncCompletedEventArgs e = new AzureblobAsyncCompletedEventArgs();
			if (_exception != null) { e._ErrorCode = _exception.a(); e._Description = _exception.b(); }
			CreateBlobCompleted(this, e);
		}
	}
				return;
			});
		}
		/// <summary>
		/// Takes no arguments, so whatever this call acts on must already be in obj, for example
		/// through the Container property.
		/// </summary>
		public void CreateContainer(
		)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				obj.ay();
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		/// <summary>
		/// Follows AbortCopyAsync. With no arguments, the lambda captures only this instance.
		/// </summary>
		public Task CreateContainerAsync()
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) { throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }

			asyncMethodName = "CreateContainerAsync";
			return Task.Run(() =>
			{
				ics200ee _exception = null;
				try {
			obj.ay();
	}
	catch (ics200ee e) { _exception = e; return; }
	finally
	{
		asyncMethodName = "";
		if (CreateContainerCompleted != null)
		{
			AzureblobAsyncCompletedEventArgs e = new AzureblobAsyncCompletedEventArgs();
			if (_exception != null) { e._ErrorCode = _exception.a(); e._Description = _exception.b(); }
			CreateContainerCompleted(this, e);
		}
	}
				return;
			});
		}
		/// <summary>
		/// Returns obj.u(blob) cast to string.
		/// </summary>
		public string CreateSnapshot(string blob
		)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				return (string)obj.u(blob);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		/// <summary>
		/// On failure the Task completes with null even when no handler is attached; only
		/// CopyBlobAsync throws in that case.
		/// </summary>
		public Task<string> CreateSnapshotAsync(string blob
		)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) { throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }

			asyncMethodName = "CreateSnapshotAsync";
			return Task.Run(() =>
			{
				ics200ee _exception = null;
				string returnValue = null;
				try {
			returnValue = (string)obj.u(blob);
	}
	catch (ics200ee e) { _exception = e; return returnValue; }
	finally
	{
		asyncMethodName = "";
		if (CreateSnapshotCompleted != null)
		{
			AzureblobAsyncCompletedEventArgs e = new AzureblobAsyncCompletedEventArgs();
			if (_exception != null) { e._ErrorCode = _exception.a(); e._Description = _exception.b(); }
			CreateSnapshotCompleted(this, e);
		}
	}
				return returnValue;
			});
		}
		/// <summary>
		/// deleteAction is an int passed straight to obj.c(string, int).
		/// </summary>
		public void DeleteBlob(string blob
		, int deleteAction)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				obj.c(blob, deleteAction);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		public Task DeleteBlobAsync(string blob
		, int deleteAction)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) { throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }

			asyncMethodName = "DeleteBlobAsync";
			return Task.Run(() =>
			{
				ics200ee _exception = null;
				try {
			obj.c(blob, deleteAction);
	}
	catch (ics200ee e) { _exception = e; return; }
	finally
	{
		asyncMethodName = "";
		if (DeleteBlobCompleted != null)
		{
			AzureblobAsyncCompletedEventArgs e = new AzureblobAsyncCompletedEventArgs();
			if (_exception != null) { e._ErrorCode = _exception.a(); e._Description = _exception.b(); }
			DeleteBlobCompleted(this, e);
		}
	}
				return;
			});
		}
		public void DeleteContainer(
		)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				obj.az();
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		public Task DeleteContainerAsync()
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) { throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }

			asyncMethodName = "DeleteContainerAsync";
			return Task.Run(() =>
			{
				ics200ee _exception = null;
				try {
			obj.az();
	}
	catch (ics200ee e) { _exception = e; return; }
	finally
	{
		asyncMethodName = "";
		if (DeleteContainerCompleted != null)
		{
			AzureblobAsyncCompletedEventArgs e = new AzureblobAsyncCompletedEventArgs();
			if (_exception != null) { e._ErrorCode = _exception.a(); e._Description = _exception.b(); }
			DeleteContainerCompleted(this, e);
		}
	}
				return;
			});
		}
		/// <summary>
		/// Returns nothing. Any data this call produces has to be read afterwards from the
		/// component's properties or from events.
		/// </summary>
		public void GetBlob(string blob
		)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				obj.v(blob);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		public Task GetBlobAsync(string blob
		)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) { throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }

			asyncMethodName = "GetBlobAsync";
			return Task.Run(() =>
			{
				ics200ee _exception = null;
				try {
			obj.v(blob);
	}
	catch (ics200ee e) { _exception = e; return; }
	finally
	{
		asyncMethodName = "";
		if (GetBlobCompleted != null)
		{
			AzureblobAsyncCompletedEventArgs e = new AzureblobAsyncCompletedEventArgs();
			if (_exception != null) { e._ErrorCode = _exception.a(); e._Description = _exception.b(); }
			GetBlobCompleted(this, e);
		}
	}
				return;
			});
		}
		public void GetBlobInfo(string blob
		)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				obj.w(blob);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		public Task GetBlobInfoAsync(string blob
		)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) { throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }

			asyncMethodName = "GetBlobInfoAsync";
			return Task.Run(() =>
			{
				ics200ee _exception = null;
				try {
			obj.w(blob);
	}
	catch (ics200ee e) { _exception = e; return; }
	finally
	{
		asyncMethodName = "";
		if (GetBlobInfoCompleted != null)
		{
			AzureblobAsyncCompletedEventArgs e = new AzureblobAsyncCompletedEventArgs();
			if (_exception != null) { e._ErrorCode = _exception.a(); e._Description = _exception.b(); }
			GetBlobInfoCompleted(this, e);
		}
	}
				return;
			});
		}
		/// <summary>
		/// Casts obj.a0()'s result to int. The Async twin returns the same value through
		/// Task&lt;int&gt;.
		/// </summary>
		public int GetContainerACL(
		)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				return (int)obj.a0();
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		public Task<int> GetContainerACLAsync()
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) { throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }

			asyncMethodName = "GetContainerACLAsync";
			return Task.Run(() =>
			{
				ics200ee _exception = null;
				// new int() is 0, so a failed call's Task result is 0; only
				// GetContainerACLCompleted carries the error code and description.
				int returnValue = new int();
				try {
			returnValue = (int)obj.a0();
	}
	catch (ics200ee e) { _exception = e; return returnValue; }
	finally
	{
		asyncMethodName = "";
		if (GetContainerACLCompleted != null)
		{
			AzureblobAsyncCompletedEventArgs e = new AzureblobAsyncCompletedEventArgs();
			if (_exception != null) { e._ErrorCode = _exception.a(); e._Description = _exception.b(); }
			GetContainerACLCompleted(this, e);
		}
	}
				return returnValue;
			});
		}
		public void GetContainerInfo(
		)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				obj.a1();
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		public Task GetContainerInfoAsync()
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) { throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }

			asyncMethodName = "GetContainerInfoAsync";
			return Task.Run(() =>
			{
				ics200ee _exception = null;
				try {
			obj.a1();
	}
	catch (ics200ee e) { _exception = e; return; }
	finally
	{
		asyncMethodName = "";
		if (GetContainerInfoCompleted != null)
		{
			AzureblobAsyncCompletedEventArgs e = new AzureblobAsyncCompletedEventArgs();
			if (_exception != null) { e._ErrorCode = _exception.a(); e._Description = _exception.b(); }
			GetContainerInfoCompleted(this, e);
		}
	}
				return;
			});
		}
		/// <summary>
		/// permissions, startTime and expiryTime stay strings and are not parsed or checked here;
		/// obj receives them as given.
		/// </summary>
		public string GetLink(string blob
		, string permissions
		, string startTime
		, string expiryTime)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				return (string)obj.a(blob, permissions, startTime, expiryTime);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		public Task<string> GetLinkAsync(string blob
		, string permissions
		, string startTime
		, string expiryTime)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) { throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }

			asyncMethodName = "GetLinkAsync";
			return Task.Run(() =>
			{
				ics200ee _exception = null;
				string returnValue = null;
				try {
			returnValue = (string)obj.a(blob, permissions, startTime, expiryTime);
	}
	catch (ics200ee e) { _exception = e; return returnValue; }
	finally
	{
		asyncMethodName = "";
		if (GetLinkCompleted != null)
		{
			AzureblobAsyncCompletedEventArgs e = new AzureblobAsyncCompletedEventArgs();
			if (_exception != null) { e._ErrorCode = _exception.a(); e._Description = _exception.b(); }
			GetLinkCompleted(this, e);
		}
	}
				return returnValue;
			});
		}
		/// <summary>
		/// Calls obj.d(string, string); ListBlocks uses obj.d(string, int), so the argument types
		/// decide which overload runs.
		/// </summary>
		public void GetUserDelegationKey(string startTime
		, string expiryTime)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				obj.d(startTime, expiryTime);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		public Task GetUserDelegationKeyAsync(string startTime
		, string expiryTime)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) { throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }

			asyncMethodName = "GetUserDelegationKeyAsync";
			return Task.Run(() =>
			{
				ics200ee _exception = null;
				try {
			obj.d(startTime, expiryTime);
	}
	catch (ics200ee e) { _exception = e; return; }
	finally
	{
		asyncMethodName = "";
		if (GetUserDelegationKeyCompleted != null)
		{
			AzureblobAsyncCompletedEventArgs e = new AzureblobAsyncCompletedEventArgs();
			if (_exception != null) { e._ErrorCode = _exception.a(); e._Description = _exception.b(); }
			GetUserDelegationKeyCompleted(this, e);
		}
	}
				return;
			});
		}
		/// <summary>
		/// Has no Async twin and does not consult asyncMethodName, so it can be called from another
		/// thread while an Async call is pending. It still passes the license gate first.
		/// </summary>
		public void Interrupt(
		)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				obj.cy();
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		/// <summary>
		/// leaseAction and duration are ints, and newLeaseId is a string passed as given. All four
		/// go to one obj.a overload distinguished by this parameter list.
		/// </summary>
		public void Lease(string blob
		, int leaseAction
		, string newLeaseId
		, int duration)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				obj.a(blob, leaseAction, newLeaseId, duration);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		public Task LeaseAsync(string blob
		, int leaseAction
		, string newLeaseId
		, int duration)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) { throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }

			asyncMethodName = "LeaseAsync";
			return Task.Run(() =>
			{
				ics200ee _exception = null;
				try {
			obj.a(blob, leaseAction, newLeaseId, duration);
	}
	catch (ics200ee e) { _exception = e; return; }
	finally
	{
		asyncMethodName = "";
		if (LeaseCompleted != null)
		{
			AzureblobAsyncCompletedEventArgs e = new AzureblobAsyncCompletedEventArgs();
			if (_exception != null) { e._ErrorCode = _exception.a(); e._Description = _exception.b(); }
			LeaseCompleted(this, e);
		}
	}
				return;
			});
		}
		/// <summary>
		/// Takes no arguments; its listing inputs, such as Prefix, BlobDelimiter and BlobMarker,
		/// are properties already stored in obj.
		/// </summary>
		public void ListBlobs(
		)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				obj.a2();
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		public Task ListBlobsAsync()
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) { throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }

			asyncMethodName = "ListBlobsAsync";
			return Task.Run(() =>
			{
				ics200ee _exception = null;
				try {
			obj.a2();
	}
	catch (ics200ee e) { _exception = e; return; }
	finally
	{
		asyncMethodName = "";
		if (ListBlobsCompleted != null)
		{
			AzureblobAsyncCompletedEventArgs e = new AzureblobAsyncCompletedEventArgs();
			if (_exception != null) { e._ErrorCode = _exception.a(); e._Description = _exception.b(); }
			ListBlobsCompleted(this, e);
		}
	}
				return;
			});
		}
		/// <summary>
		/// blockListType is passed through as an int, the same way AddBlock passes it.
		/// </summary>
		public void ListBlocks(string blockBlob
		, int blockListType)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				obj.d(blockBlob, blockListType);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		public Task ListBlocksAsync(string blockBlob
		, int blockListType)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) { throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }

			asyncMethodName = "ListBlocksAsync";
			return Task.Run(() =>
			{
				ics200ee _exception = null;
				try {
			obj.d(blockBlob, blockListType);
	}
	catch (ics200ee e) { _exception = e; return; }
	finally
	{
		asyncMethodName = "";
		if (ListBlocksCompleted != null)
		{
			AzureblobAsyncCompletedEventArgs e = new AzureblobAsyncCompletedEventArgs();
			if (_exception != null) { e._ErrorCode = _exception.a(); e._Description = _exception.b(); }
			ListBlocksCompleted(this, e);
		}
	}
				return;
			});
		}
		/// <summary>
		/// Takes no arguments; ContainerMarker and Prefix are read from obj's state, not passed
		/// here.
		/// </summary>
		public void ListContainers(
		)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				obj.a3();
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		public Task ListContainersAsync()
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) { throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }

			asyncMethodName = "ListContainersAsync";
			return Task.Run(() =>
			{
				ics200ee _exception = null;
				try {
			obj.a3();
	}
	catch (ics200ee e) { _exception = e; return; }
	finally
	{
		asyncMethodName = "";
		if (ListContainersCompleted != null)
		{
			AzureblobAsyncCompletedEventArgs e = new AzureblobAsyncCompletedEventArgs();
			if (_exception != null) { e._ErrorCode = _exception.a(); e._Description = _exception.b(); }
			ListContainersCompleted(this, e);
		}
	}
				return;
			});
		}
		/// <summary>
		/// One-string pass-through to obj.x. Its Async twin follows AbortCopyAsync.
		/// </summary>
		public void ListPageRanges(string pageBlob
		)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				obj.x(pageBlob);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		public Task ListPageRangesAsync(string pageBlob
		)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) { throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }

			asyncMethodName = "ListPageRangesAsync";
			return Task.Run(() =>
			{
				ics200ee _exception = null;
				try {
			obj.x(pageBlob);
	}
	catch (ics200ee e) { _exception = e; return; }
	finally
	{
		asyncMethodName = "";
		if (ListPageRangesCompleted != null)
		{
			AzureblobAsyncCompletedEventArgs e = new AzureblobAsyncCompletedEventArgs();
			if (_exception != null) { e._ErrorCode = _exception.a(); e._Description = _exception.b(); }
			ListPageRangesCompleted(this, e);
		}
	}
				return;
			});
		}
		/// <summary>
		/// Returns obj.e's result cast to string. The Async twin yields null when the call fails.
		/// </summary>
		public string PutBlock(string blockBlob
		, string blockId)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				return (string)obj.e(blockBlob, blockId);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		public Task<string> PutBlockAsync(string blockBlob
		, string blockId)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) { throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }

			asyncMethodName = "PutBlockAsync";
			return Task.Run(() =>
			{
				ics200ee _exception = null;
				string returnValue = null;
				try {
			returnValue = (string)obj.e(blockBlob, blockId);
	}
	catch (ics200ee e) { _exception = e; return returnValue; }
	finally
	{
		asyncMethodName = "";
		if (PutBlockCompleted != null)
		{
			AzureblobAsyncCompletedEventArgs e = new AzureblobAsyncCompletedEventArgs();
			if (_exception != null) { e._ErrorCode = _exception.a(); e._Description = _exception.b(); }
			PutBlockCompleted(this, e);
		}
	}
				return returnValue;
			});
		}
		/// <summary>
		/// blockList is one string handed to obj without being split or validated here.
		/// </summary>
		public void PutBlockList(string blockBlob
		, string blockList)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				obj.f(blockBlob, blockList);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		public Task PutBlockListAsync(string blockBlob
		, string blockList)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) { throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }

			asyncMethodName = "PutBlockListAsync";
			return Task.Run(() =>
			{
				ics200ee _exception = null;
				try {
			obj.f(blockBlob, blockList);
	}
	catch (ics200ee e) { _exception = e; return; }
	finally
	{
		asyncMethodName = "";
		if (PutBlockListCompleted != null)
		{
			AzureblobAsyncCompletedEventArgs e = new AzureblobAsyncCompletedEventArgs();
			if (_exception != null) { e._ErrorCode = _exception.a(); e._Description = _exception.b(); }
			PutBlockListCompleted(this, e);
		}
	}
				return;
			});
		}
		/// <summary>
		/// writeOffset is a long passed through unchanged; this method does not check alignment or
		/// range.
		/// </summary>
		public void PutPages(string pageBlob
		, long writeOffset)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				obj.b(pageBlob, writeOffset);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		public Task PutPagesAsync(string pageBlob
		, long writeOffset)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) { throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }

			asyncMethodName = "PutPagesAsync";
			return Task.Run(() =>
			{
				ics200ee _exception = null;
				try {
			obj.b(pageBlob, writeOffset);
	}
	catch (ics200ee e) { _exception = e; return; }
	finally
	{
		asyncMethodName = "";
		if (PutPagesCompleted != null)
		{
			AzureblobAsyncCompletedEventArgs e = new AzureblobAsyncCompletedEventArgs();
			if (_exception != null) { e._ErrorCode = _exception.a(); e._Description = _exception.b(); }
			PutPagesCompleted(this, e);
		}
	}
				return;
			});
		}
		/// <summary>
		/// Has no Async twin. It calls obj.hq() and leaves rtk, rtk_pass and asyncMethodName
		/// untouched.
		/// </summary>
		public void Reset(
		)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				obj.hq();
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		/// <summary>
		/// httpMethod, blob and requestBody go to obj.b(string, string, string) as given; this
		/// method does not check the method name.
		/// </summary>
		public void SendCustomRequest(string httpMethod
		, string blob
		, string requestBody)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				obj.b(httpMethod, blob, requestBody);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		public Task SendCustomRequestAsync(string httpMethod
		, string blob
		, string requestBody)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) { throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }

			asyncMethodName = "SendCustomRequestAsync";
			return Task.Run(() =>
			{
				ics200ee _exception = null;
				try {
			obj.b(httpMethod, blob, requestBody);
	}
	catch (ics200ee e) { _exception = e; return; }
	finally
	{
		asyncMethodName = "";
		if (SendCustomRequestCompleted != null)
		{
			AzureblobAsyncCompletedEventArgs e = new AzureblobAsyncCompletedEventArgs();
			if (_exception != null) { e._ErrorCode = _exception.a(); e._Description = _exception.b(); }
			SendCustomRequestCompleted(this, e);
		}
	}
				return;
			});
		}
		/// <summary>
		/// Calls the single-int obj.b overload with publicAccess unchanged.
		/// </summary>
		public void SetContainerACL(int publicAccess
		)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				obj.b(publicAccess);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		public Task SetContainerACLAsync(int publicAccess
		)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) { throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }

			asyncMethodName = "SetContainerACLAsync";
			return Task.Run(() =>
			{
				ics200ee _exception = null;
				try {
			obj.b(publicAccess);
	}
	catch (ics200ee e) { _exception = e; return; }
	finally
	{
		asyncMethodName = "";
		if (SetContainerACLCompleted != null)
		{
			AzureblobAsyncCompletedEventArgs e = new AzureblobAsyncCompletedEventArgs();
			if (_exception != null) { e._ErrorCode = _exception.a(); e._Description = _exception.b(); }
			SetContainerACLCompleted(this, e);
		}
	}
				return;
			});
		}
		/// <summary>
		/// Wraps the stream through ics200m.a, casts the result to ics200eh, and passes it to
		/// obj.b. A null stream is not rejected here, and there is no Async twin.
		/// </summary>
		public void SetDownloadStream(System.IO.Stream downloadStream
		)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				obj.b((ics200eh)ics200m.a(downloadStream));
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}
		/// <summary>
		/// Same wrapping as SetDownloadStream, but hands the result to obj.c instead of obj.b.
		/// </summary>
		public void SetUploadStream(System.IO.Stream uploadStream
		)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				obj.c((ics200eh)ics200m.a(uploadStream));
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		/// <summary>
		/// Calls obj.y(string); the AccessKey getter uses the no-argument obj.y().
		/// </summary>
		public void UndeleteBlob(string blob
		)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				obj.y(blob);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		public Task UndeleteBlobAsync(string blob
		)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) { throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }

			asyncMethodName = "UndeleteBlobAsync";
			return Task.Run(() =>
			{
				ics200ee _exception = null;
				try {
			obj.y(blob);
	}
	catch (ics200ee e) { _exception = e; return; }
	finally
	{
		asyncMethodName = "";
		if (UndeleteBlobCompleted != null)
		{
			AzureblobAsyncCompletedEventArgs e = new AzureblobAsyncCompletedEventArgs();
			if (_exception != null) { e._ErrorCode = _exception.a(); e._Description = _exception.b(); }
			UndeleteBlobCompleted(this, e);
		}
	}
				return;
			});
		}
		/// <summary>
		/// Calls obj.z(string); AccessPolicies reads the no-argument obj.z().
		/// </summary>
		public void UpdateBlobInfo(string blob
		)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				obj.z(blob);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		public Task UpdateBlobInfoAsync(string blob
		)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) { throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }

			asyncMethodName = "UpdateBlobInfoAsync";
			return Task.Run(() =>
			{
				ics200ee _exception = null;
				try {
			obj.z(blob);
	}
	catch (ics200ee e) { _exception = e; return; }
	finally
	{
		asyncMethodName = "";
		if (UpdateBlobInfoCompleted != null)
		{
			AzureblobAsyncCompletedEventArgs e = new AzureblobAsyncCompletedEventArgs();
			if (_exception != null) { e._ErrorCode = _exception.a(); e._Description = _exception.b(); }
			UpdateBlobInfoCompleted(this, e);
		}
	}
				return;
			});
		}
		/// <summary>
		/// One-string pass-through to obj.aa. Its Async twin follows AbortCopyAsync.
		/// </summary>
		public void UpdateMetadata(string blob
		)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				obj.aa(blob);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		public Task UpdateMetadataAsync(string blob
		)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) { throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }

			asyncMethodName = "UpdateMetadataAsync";
			return Task.Run(() =>
			{
				ics200ee _exception = null;
				try {
			obj.aa(blob);
	}
	catch (ics200ee e) { _exception = e; return; }
	finally
	{
		asyncMethodName = "";
		if (UpdateMetadataCompleted != null)
		{
			AzureblobAsyncCompletedEventArgs e = new AzureblobAsyncCompletedEventArgs();
			if (_exception != null) { e._ErrorCode = _exception.a(); e._Description = _exception.b(); }
			UpdateMetadataCompleted(this, e);
		}
	}
				return;
			});
		}
		/// <summary>
		/// newSize and newSequenceNum are longs and sequenceNumAction is an int, all passed through
		/// unchanged to the four-argument obj.a overload.
		/// </summary>
		public void UpdatePageBlob(string pageBlob
		, long newSize
		, int sequenceNumAction
		, long newSequenceNum)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			try{
				obj.a(pageBlob, newSize, sequenceNumAction, newSequenceNum);
			}catch(ics200ee e){
				throw new ZenleRixAzureblobException(e);
			}
		}

		public Task UpdatePageBlobAsync(string pageBlob
		, long newSize
		, int sequenceNumAction
		, long newSequenceNum)
		{
			if (!rtk_pass) { DoLicenseCheck(); rtk_pass = true; }
			if (asyncMethodName.Length > 0) { throw new InvalidOperationException("The previous call to '" + asyncMethodName + "' has not yet completed."); }

			asyncMethodName = "UpdatePageBlobAsync";
			return Task.Run(() =>
			{
				ics200ee _exception = null;
				try {
			obj.a(pageBlob, newSize, sequenceNumAction, newSequenceNum);
	}
	catch (ics200ee e) { _exception = e; return; }
	finally
	{
		asyncMethodName = "";
		if (UpdatePageBlobCompleted != null)
		{
			AzureblobAsyncCompletedEventArgs e = new AzureblobAsyncCompletedEventArgs();
			if (_exception != null) { e._ErrorCode = _exception.a(); e._Description = _exception.b(); }
			UpdatePageBlobCompleted(this, e);
		}
	}
				return;
			});
		}
		#endregion

		#region Azureblob Events

		/// <summary>
		/// Each Completed event has its own delegate type even though all share one signature. Each
		/// is raised only from the finally block of its matching Async method, never by the
		/// synchronous method.
		/// </summary>
		public delegate void OnAbortCopyCompletedHandler(object sender, AzureblobAsyncCompletedEventArgs e);
		public event OnAbortCopyCompletedHandler AbortCopyCompleted;


		public delegate void OnAddBlockCompletedHandler(object sender, AzureblobAsyncCompletedEventArgs e);
		public event OnAddBlockCompletedHandler AddBlockCompleted;


		public delegate void OnAddMetadataCompletedHandler(object sender, AzureblobAsyncCompletedEventArgs e);
		public event OnAddMetadataCompletedHandler AddMetadataCompleted;


		public delegate void OnAddQueryParamCompletedHandler(object sender, AzureblobAsyncCompletedEventArgs e);
		public event OnAddQueryParamCompletedHandler AddQueryParamCompleted;


		public delegate void OnAppendBlockCompletedHandler(object sender, AzureblobAsyncCompletedEventArgs e);
		public event OnAppendBlockCompletedHandler AppendBlockCompleted;

		public delegate void OnBlobListHandler(object sender, AzureblobBlobListEventArgs e);
		[Description("Fires once for each blob returned when listing blobs.")]
		public event OnBlobListHandler OnBlobList;
		/// <summary>
		/// Does nothing when no handler is attached; the args object is built only when one is. All
		/// arguments are copied into internal fields, and BlobType and LeaseState stay raw ints.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireBlobList(string name, string container, int blobType, string snapshot, long contentLength, string contentType, string createdTime, string modifiedTime, string ETag, bool softDeleted, bool isLeased, int leaseState) {
			if (OnBlobList != null) {
				AzureblobBlobListEventArgs e = new AzureblobBlobListEventArgs();
				// Stored so the args' string properties can decode bytes with the same value that
				// BlobData uses.
				e.Charset = obj.gl();
				e._Name = name;
				e._Container = container;
				e._BlobType = blobType;
				e._Snapshot = snapshot;
				e._ContentLength = contentLength;
				e._ContentType = contentType;
				e._CreatedTime = createdTime;
				e._ModifiedTime = modifiedTime;
				e._ETag = ETag;
				e._SoftDeleted = softDeleted;
				e._IsLeased = isLeased;
				e._LeaseState = leaseState;

				// A handler exception does not propagate from here. It is wrapped in an ics200ee
				// with code -1, reported through OnError by ReportEventError, and then passed to
				// obj through the ics200d9 cast.
				try { OnBlobList(this, e); }
				catch (System.Exception _ex) {
					// For example, an InvalidOperationException with message "x" becomes "An
					// unhandled error occurred in the BlobList event handler: x".
					ics200ee _ce = new ics200ee(_ex, -1, "An unhandled error occurred in the BlobList event handler: " + _ex.Message);
					ReportEventError(_ce);
					((ics200d9)obj).b(_ce);
				}

			}
		}
		public delegate void OnBlockListHandler(object sender, AzureblobBlockListEventArgs e);
		[Description("Fires once for each block returned when listing blocks.")]
		public event OnBlockListHandler OnBlockList;
		/// <summary>
		/// Same pattern as FireBlobList, with an id and two int values copied into the args.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireBlockList(string id, int blockType, int size) {
			if (OnBlockList != null) {
				AzureblobBlockListEventArgs e = new AzureblobBlockListEventArgs();
				e.Charset = obj.gl();
				e._Id = id;
				e._BlockType = blockType;
				e._Size = size;

				try { OnBlockList(this, e); }
				catch (System.Exception _ex) {
					ics200ee _ce = new ics200ee(_ex, -1, "An unhandled error occurred in the BlockList event handler: " + _ex.Message);
					ReportEventError(_ce);
					((ics200d9)obj).b(_ce);
				}

			}
		}

		public delegate void OnClearPagesCompletedHandler(object sender, AzureblobAsyncCompletedEventArgs e);
		public event OnClearPagesCompletedHandler ClearPagesCompleted;

		public delegate void OnContainerListHandler(object sender, AzureblobContainerListEventArgs e);
		[Description("Fires once for each container returned when listing containers.")]
		public event OnContainerListHandler OnContainerList;
		/// <summary>
		/// Same pattern as FireBlobList. modifiedTime stays a string and leaseState a raw int.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireContainerList(string name, string modifiedTime, string ETag, bool isLeased, int leaseState) {
			if (OnContainerList != null) {
				AzureblobContainerListEventArgs e = new AzureblobContainerListEventArgs();
				e.Charset = obj.gl();
				e._Name = name;
				e._ModifiedTime = modifiedTime;
				e._ETag = ETag;
				e._IsLeased = isLeased;
				e._LeaseState = leaseState;

				try { OnContainerList(this, e); }
				catch (System.Exception _ex) {
					ics200ee _ce = new ics200ee(_ex, -1, "An unhandled error occurred in the ContainerList event handler: " + _ex.Message);
					ReportEventError(_ce);
					((ics200d9)obj).b(_ce);
				}

			}
		}

		public delegate void OnCopyBlobCompletedHandler(object sender, AzureblobAsyncCompletedEventArgs e);
		public event OnCopyBlobCompletedHandler CopyBlobCompleted;


		public delegate void OnCreateBlobCompletedHandler(object sender, AzureblobAsyncCompletedEventArgs e);
		public event OnCreateBlobCompletedHandler CreateBlobCompleted;


		public delegate void OnCreateContainerCompletedHandler(object sender, AzureblobAsyncCompletedEventArgs e);
		public event OnCreateContainerCompletedHandler CreateContainerCompleted;


		public delegate void OnCreateSnapshotCompletedHandler(object sender, AzureblobAsyncCompletedEventArgs e);
		public event OnCreateSnapshotCompletedHandler CreateSnapshotCompleted;


		public delegate void OnDeleteBlobCompletedHandler(object sender, AzureblobAsyncCompletedEventArgs e);
		public event OnDeleteBlobCompletedHandler DeleteBlobCompleted;


		public delegate void OnDeleteContainerCompletedHandler(object sender, AzureblobAsyncCompletedEventArgs e);
		public event OnDeleteContainerCompletedHandler DeleteContainerCompleted;

		public delegate void OnEndTransferHandler(object sender, AzureblobEndTransferEventArgs e);
		[Description("Fired when a document finishes transferring.")]
		public event OnEndTransferHandler OnEndTransfer;
		/// <summary>
		/// direction is copied as an int; FireStartTransfer builds the same shape with a separate
		/// args class.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireEndTransfer(int direction) {
			if (OnEndTransfer != null) {
				AzureblobEndTransferEventArgs e = new AzureblobEndTransferEventArgs();
				e.Charset = obj.gl();
				e._Direction = direction;

				try { OnEndTransfer(this, e); }
				catch (System.Exception _ex) {
					ics200ee _ce = new ics200ee(_ex, -1, "An unhandled error occurred in the EndTransfer event handler: " + _ex.Message);
					ReportEventError(_ce);
					((ics200d9)obj).b(_ce);
				}

			}
		}

		public delegate void OnErrorHandler(object sender, AzureblobErrorEventArgs e);
		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;
		/// <summary>
		/// Unlike the other Fire methods, a handler exception here does not go through
		/// ReportEventError, which would raise OnError again with the handler that just threw. It
		/// only goes to obj.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireError(int errorCode, string description) {
			if (OnError != null) {
				AzureblobErrorEventArgs e = new AzureblobErrorEventArgs();
				e.Charset = obj.gl();
				e._ErrorCode = errorCode;
				e._Description = description;

				try { OnError(this, e); }
				catch (System.Exception _ex) {
					ics200ee _ce = new ics200ee(_ex, -1, "An unhandled error occurred in the Error event handler: " + _ex.Message);
					((ics200d9)obj).b(_ce);
				}

			}
		}
		public delegate void OnFragmentCompleteHandler(object sender, AzureblobFragmentCompleteEventArgs e);
		[Description("Fires after each block in an automatic block-based upload is complete.")]
		public event OnFragmentCompleteHandler OnFragmentComplete;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireFragmentComplete(int fragmentNumber, int fragmentCount, bool[] interrupt) {
			if (OnFragmentComplete != null) {
				AzureblobFragmentCompleteEventArgs e = new AzureblobFragmentCompleteEventArgs();
				e.Charset = obj.gl();
				e._FragmentNumber = fragmentNumber;
				e._FragmentCount = fragmentCount;
				e._Interrupt = interrupt[0];

				try { OnFragmentComplete(this, e); }
				catch (System.Exception _ex) {
					ics200ee _ce = new ics200ee(_ex, -1, "An unhandled error occurred in the FragmentComplete event handler: " + _ex.Message);
					ReportEventError(_ce);
					((ics200d9)obj).b(_ce);
				}
				// Runs after the catch, so the handler's Interrupt value is returned even when the
				// handler threw after setting it.
				interrupt[0] = e._Interrupt;
			}
		}

		public delegate void OnGetBlobCompletedHandler(object sender, AzureblobAsyncCompletedEventArgs e);
		public event OnGetBlobCompletedHandler GetBlobCompleted;


		public delegate void OnGetBlobInfoCompletedHandler(object sender, AzureblobAsyncCompletedEventArgs e);
		public event OnGetBlobInfoCompletedHandler GetBlobInfoCompleted;


		public delegate void OnGetContainerACLCompletedHandler(object sender, AzureblobAsyncCompletedEventArgs e);
		public event OnGetContainerACLCompletedHandler GetContainerACLCompleted;


		public delegate void OnGetContainerInfoCompletedHandler(object sender, AzureblobAsyncCompletedEventArgs e);
		public event OnGetContainerInfoCompletedHandler GetContainerInfoCompleted;


		public delegate void OnGetLinkCompletedHandler(object sender, AzureblobAsyncCompletedEventArgs e);
		public event OnGetLinkCompletedHandler GetLinkCompleted;


		public delegate void OnGetUserDelegationKeyCompletedHandler(object sender, AzureblobAsyncCompletedEventArgs e);
		public event OnGetUserDelegationKeyCompletedHandler GetUserDelegationKeyCompleted;

		public delegate void OnHeaderHandler(object sender, AzureblobHeaderEventArgs e);
		[Description("Fired every time a header line comes in.")]
		public event OnHeaderHandler OnHeader;
		/// <summary>
		/// Same pattern as FireBlobList, with one header field and its value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireHeader(string field, string value) {
			if (OnHeader != null) {
				AzureblobHeaderEventArgs e = new AzureblobHeaderEventArgs();
				e.Charset = obj.gl();
				e._Field = field;
				e._Value = value;

				try { OnHeader(this, e); }
				catch (System.Exception _ex) {
					ics200ee _ce = new ics200ee(_ex, -1, "An unhandled error occurred in the Header event handler: " + _ex.Message);
					ReportEventError(_ce);
					((ics200d9)obj).b(_ce);
				}

			}
		}

		public delegate void OnLeaseCompletedHandler(object sender, AzureblobAsyncCompletedEventArgs e);
		public event OnLeaseCompletedHandler LeaseCompleted;


		public delegate void OnListBlobsCompletedHandler(object sender, AzureblobAsyncCompletedEventArgs e);
		public event OnListBlobsCompletedHandler ListBlobsCompleted;


		public delegate void OnListBlocksCompletedHandler(object sender, AzureblobAsyncCompletedEventArgs e);
		public event OnListBlocksCompletedHandler ListBlocksCompleted;


		public delegate void OnListContainersCompletedHandler(object sender, AzureblobAsyncCompletedEventArgs e);
		public event OnListContainersCompletedHandler ListContainersCompleted;


		public delegate void OnListPageRangesCompletedHandler(object sender, AzureblobAsyncCompletedEventArgs e);
		public event OnListPageRangesCompletedHandler ListPageRangesCompleted;

		public delegate void OnLogHandler(object sender, AzureblobLogEventArgs e);
		[Description("Fires once for each log message.")]
		public event OnLogHandler OnLog;
		/// <summary>
		/// logLevel, message and logType are copied as given; nothing is filtered here.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireLog(int logLevel, string message, string logType) {
			if (OnLog != null) {
				AzureblobLogEventArgs e = new AzureblobLogEventArgs();
				e.Charset = obj.gl();
				e._LogLevel = logLevel;
				e._Message = message;
				e._LogType = logType;

				try { OnLog(this, e); }
				catch (System.Exception _ex) {
					ics200ee _ce = new ics200ee(_ex, -1, "An unhandled error occurred in the Log event handler: " + _ex.Message);
					ReportEventError(_ce);
					((ics200d9)obj).b(_ce);
				}

			}
		}
		public delegate void OnMetadataListHandler(object sender, AzureblobMetadataListEventArgs e);
		[Description("Fires once for each metadata item returned when listing metadata.")]
		public event OnMetadataListHandler OnMetadataList;
		/// <summary>
		/// Same pattern as FireBlobList, with container, blob, snapshot and one name/value pair.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireMetadataList(string container, string blob, string snapshot, string name, string value) {
			if (OnMetadataList != null) {
				AzureblobMetadataListEventArgs e = new AzureblobMetadataListEventArgs();
				e.Charset = obj.gl();
				e._Container = container;
				e._Blob = blob;
				e._Snapshot = snapshot;
				e._Name = name;
				e._Value = value;

				try { OnMetadataList(this, e); }
				catch (System.Exception _ex) {
					ics200ee _ce = new ics200ee(_ex, -1, "An unhandled error occurred in the MetadataList event handler: " + _ex.Message);
					ReportEventError(_ce);
					((ics200d9)obj).b(_ce);
				}

			}
		}
		public delegate void OnPrefixListHandler(object sender, AzureblobPrefixListEventArgs e);
		[Description("Fires once for each common prefix returned when listing blobs.")]
		public event OnPrefixListHandler OnPrefixList;
		/// <summary>
		/// Copies one prefix string into the args.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FirePrefixList(string prefix) {
			if (OnPrefixList != null) {
				AzureblobPrefixListEventArgs e = new AzureblobPrefixListEventArgs();
				e.Charset = obj.gl();
				e._Prefix = prefix;

				try { OnPrefixList(this, e); }
				catch (System.Exception _ex) {
					ics200ee _ce = new ics200ee(_ex, -1, "An unhandled error occurred in the PrefixList event handler: " + _ex.Message);
					ReportEventError(_ce);
					((ics200d9)obj).b(_ce);
				}

			}
		}
		public delegate void OnProgressHandler(object sender, AzureblobProgressEventArgs e);
		[Description("Fires during an upload or download to indicate transfer progress.")]
		public event OnProgressHandler OnProgress;
		/// <summary>
		/// All four values are copied as given. percentDone is not recomputed from bytesTransferred
		/// and totalBytes here.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireProgress(int direction, long bytesTransferred, long totalBytes, int percentDone) {
			if (OnProgress != null) {
				AzureblobProgressEventArgs e = new AzureblobProgressEventArgs();
				e.Charset = obj.gl();
				e._Direction = direction;
				e._BytesTransferred = bytesTransferred;
				e._TotalBytes = totalBytes;
				e._PercentDone = percentDone;

				try { OnProgress(this, e); }
				catch (System.Exception _ex) {
					ics200ee _ce = new ics200ee(_ex, -1, "An unhandled error occurred in the Progress event handler: " + _ex.Message);
					ReportEventError(_ce);
					((ics200d9)obj).b(_ce);
				}

			}
		}

		public delegate void OnPutBlockCompletedHandler(object sender, AzureblobAsyncCompletedEventArgs e);
		public event OnPutBlockCompletedHandler PutBlockCompleted;


		public delegate void OnPutBlockListCompletedHandler(object sender, AzureblobAsyncCompletedEventArgs e);
		public event OnPutBlockListCompletedHandler PutBlockListCompleted;


		public delegate void OnPutPagesCompletedHandler(object sender, AzureblobAsyncCompletedEventArgs e);
		public event OnPutPagesCompletedHandler PutPagesCompleted;

		public delegate void OnSSLServerAuthenticationHandler(object sender, AzureblobSSLServerAuthenticationEventArgs e);
		[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;
		/// <summary>
		/// certEncoded is stored by reference, not copied. accept must have at least one element:
		/// its first value seeds Accept, and the handler's choice is written back after the call.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
			if (OnSSLServerAuthentication != null) {
				AzureblobSSLServerAuthenticationEventArgs e = new AzureblobSSLServerAuthenticationEventArgs();
				e.Charset = obj.gl();
				e._CertEncodedB = certEncoded;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._Status = status;
				e._Accept = accept[0];

				try { OnSSLServerAuthentication(this, e); }
				catch (System.Exception _ex) {
					ics200ee _ce = new ics200ee(_ex, -1, "An unhandled error occurred in the SSLServerAuthentication event handler: " + _ex.Message);
					ReportEventError(_ce);
					((ics200d9)obj).b(_ce);
				}
				// Like the interrupt write-back, this runs after the catch, so a handler that
				// throws still returns the Accept it last set.
				accept[0] = e._Accept;
			}
		}
		public delegate void OnSSLStatusHandler(object sender, AzureblobSSLStatusEventArgs e);
		[Description("Shows the progress of the secure connection.")]
		public event OnSSLStatusHandler OnSSLStatus;
		/// <summary>
		/// Same pattern as FireBlobList, with a single message string.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireSSLStatus(string message) {
			if (OnSSLStatus != null) {
				AzureblobSSLStatusEventArgs e = new AzureblobSSLStatusEventArgs();
				e.Charset = obj.gl();
				e._Message = message;

				try { OnSSLStatus(this, e); }
				catch (System.Exception _ex) {
					ics200ee _ce = new ics200ee(_ex, -1, "An unhandled error occurred in the SSLStatus event handler: " + _ex.Message);
					ReportEventError(_ce);
					((ics200d9)obj).b(_ce);
				}

			}
		}

		public delegate void OnSendCustomRequestCompletedHandler(object sender, AzureblobAsyncCompletedEventArgs e);
		public event OnSendCustomRequestCompletedHandler SendCustomRequestCompleted;


		public delegate void OnSetContainerACLCompletedHandler(object sender, AzureblobAsyncCompletedEventArgs e);
		public event OnSetContainerACLCompletedHandler SetContainerACLCompleted;

		public delegate void OnStartTransferHandler(object sender, AzureblobStartTransferEventArgs e);
		[Description("Fired when a document starts transferring (after the headers).")]
		public event OnStartTransferHandler OnStartTransfer;
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireStartTransfer(int direction) {
			if (OnStartTransfer != null) {
				AzureblobStartTransferEventArgs e = new AzureblobStartTransferEventArgs();
				e.Charset = obj.gl();
				e._Direction = direction;

				try { OnStartTransfer(this, e); }
				catch (System.Exception _ex) {
					ics200ee _ce = new ics200ee(_ex, -1, "An unhandled error occurred in the StartTransfer event handler: " + _ex.Message);
					ReportEventError(_ce);
					((ics200d9)obj).b(_ce);
				}

			}
		}

		public delegate void OnTransferHandler(object sender, AzureblobTransferEventArgs e);
		[Description("Fired while a document transfers (delivers document).")]
		public event OnTransferHandler OnTransfer;
		/// <summary>
		/// text is stored by reference in _TextB. The args' Text property decodes it with Charset
		/// on every read.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void FireTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
			if (OnTransfer != null) {
				AzureblobTransferEventArgs e = new AzureblobTransferEventArgs();
				e.Charset = obj.gl();
				e._Direction = direction;
				e._BytesTransferred = bytesTransferred;
				e._PercentDone = percentDone;
				e._TextB = text;

				try { OnTransfer(this, e); }
				catch (System.Exception _ex) {
					ics200ee _ce = new ics200ee(_ex, -1, "An unhandled error occurred in the Transfer event handler: " + _ex.Message);
					ReportEventError(_ce);
					((ics200d9)obj).b(_ce);
				}

			}
		}


		public delegate void OnUndeleteBlobCompletedHandler(object sender, AzureblobAsyncCompletedEventArgs e);
		public event OnUndeleteBlobCompletedHandler UndeleteBlobCompleted;


		public delegate void OnUpdateBlobInfoCompletedHandler(object sender, AzureblobAsyncCompletedEventArgs e);
		public event OnUpdateBlobInfoCompletedHandler UpdateBlobInfoCompleted;


		public delegate void OnUpdateMetadataCompletedHandler(object sender, AzureblobAsyncCompletedEventArgs e);
		public event OnUpdateMetadataCompletedHandler UpdateMetadataCompleted;


		public delegate void OnUpdatePageBlobCompletedHandler(object sender, AzureblobAsyncCompletedEventArgs e);
		public event OnUpdatePageBlobCompletedHandler UpdatePageBlobCompleted;
		#endregion

		/// <summary>
		/// Raises OnError directly without a try, so an exception thrown by the OnError handler
		/// leaves the Fire method's catch block. Charset is not set on these args, so it stays
		/// null.
		/// </summary>
		private void ReportEventError(ics200ee ce) {
			if (OnError != null) {
				AzureblobErrorEventArgs args = new AzureblobErrorEventArgs();
				args._ErrorCode = ce.a();
				args._Description = ce.b();
				OnError (this, args);
			}
		}
	}
}
